/*
 * Supplies warning-zone items, pairing each EWarningZoneType value with its Resources label. The
 * three mapped values are upper, lower and disabled.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 警告ゾーンラベル用クラス
    /// </summary>
    public class CWarningZoneTypeInfo
    {
        /// <summary>
        /// ラベルMap
        /// </summary>
        private static Dictionary<EWarningZoneType, string> DdicWarningZoneTypeLabelMap;

        /// <summary>
        /// 警告ゾーン
        /// </summary>
        public EWarningZoneType DeWarningZoneType { get; private set; }

        /// <summary>
        /// ビュー用名称
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInWarningZoneType">ゾーン</param>
        /// <param name="DstrInViewName">ビュー用名称</param>
        public CWarningZoneTypeInfo(EWarningZoneType DeInWarningZoneType, string DstrInViewName)
        {
            // This public constructor stores any pair and does not use the label map.
            DeWarningZoneType = DeInWarningZoneType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeWarningZoneType">ゾーン</param>
        /// <returns>要素</returns>
        public static CWarningZoneTypeInfo Create(EWarningZoneType DeWarningZoneType)
        {
            // The map is rebuilt on each call with three keys: ENABLED_UPPER, ENABLED_LOWER and
            // DISABLED. Any other value throws KeyNotFoundException at the lookup below.
            DdicWarningZoneTypeLabelMap = new Dictionary<EWarningZoneType, string>() {
                { EWarningZoneType.ENABLED_UPPER,   Resources.WarZone_Fucn_EnableUp},
                { EWarningZoneType.ENABLED_LOWER,   Resources.WarZone_Func_EnableLow},
                { EWarningZoneType.DISABLED,        Resources.WarZone_Fucn_Disable}
            };

            // A new item is returned every time. For example, DISABLED gives DstrViewName =
            // Resources.WarZone_Fucn_Disable.
            return new CWarningZoneTypeInfo(DeWarningZoneType, DdicWarningZoneTypeLabelMap[DeWarningZoneType]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CWarningZoneTypeInfo> Create()
        {
            // Items follow the enum's underlying-value order, not the order the map lists them in.
            // Every EWarningZoneType value must be one of the three keys for enumeration to
            // finish. Creation is deferred until the sequence is read.
            foreach (var DeType in System.Enum.GetValues(typeof(EWarningZoneType))) { yield return Create((EWarningZoneType)DeType); }
        }
    }
}
