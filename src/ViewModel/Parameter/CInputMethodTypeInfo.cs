/*
 * Supplies input-method items, pairing each EInputMethodType value, Manual or Teaching, with its
 * Resources label for display.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 入力方式ラベル用クラス
    /// </summary>
    public class CInputMethodTypeInfo
    {
        /// <summary>
        /// ラベルMap
        /// </summary>
        private static Dictionary<EInputMethodType, string> DdicInputMethodTypeLabelMap;

        /// <summary>
        /// 入力方式
        /// </summary>
        public EInputMethodType DeInputMethodType { get; private set; }

        /// <summary>
        /// ビュー用名称
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInInputMethodType">入力方式</param>
        /// <param name="DstrInViewName">ビュー用名称</param>
        public CInputMethodTypeInfo(EInputMethodType DeInInputMethodType, string DstrInViewName)
        {
            // This public constructor stores the given pair without consulting the map.
            DeInputMethodType = DeInInputMethodType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeInputMethodType">入力方式</param>
        /// <returns>要素</returns>
        public static CInputMethodTypeInfo Create(EInputMethodType DeInputMethodType)
        {
            // The map is rebuilt on every call with two keys, Manual and Teaching. Any other
            // EInputMethodType value throws KeyNotFoundException at the lookup below.
            DdicInputMethodTypeLabelMap = new Dictionary<EInputMethodType, string>() {
                { EInputMethodType.Manual,     Resources.WarZone_Setting_Manual },
                { EInputMethodType.Teaching,   Resources.WarZone_Setting_Teaching }
            };

            // A new instance is returned each time. Because the static map is replaced too,
            // concurrent callers each overwrite the shared field.
            return new CInputMethodTypeInfo(DeInputMethodType, DdicInputMethodTypeLabelMap[DeInputMethodType]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CInputMethodTypeInfo> Create()
        {
            // Yields one item per enum value, sorted by underlying value. The enumeration only
            // completes if every EInputMethodType value is Manual or Teaching. The work is
            // deferred until the result is enumerated.
            foreach (var DeType in System.Enum.GetValues(typeof(EInputMethodType))) { yield return Create((EInputMethodType)DeType); }
        }
    }
}
