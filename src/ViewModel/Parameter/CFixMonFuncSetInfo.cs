/*
 * Supplies selectable Fix monitoring-function items, each pairing an EFixMonFuncSetting with its
 * Resources label. Every enum value is offered.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// Fix監視モード表示用情報保持クラス
    /// </summary>
    public class CFixMonFuncSetInfo
    {
        /// <summary>
        /// Fix監視モードType
        /// </summary>
        private static Dictionary<EFixMonFuncSetting, string> DdicFixMonFuncLabelMap;

        /// <summary>
        /// Fix監視モードType
        /// </summary>
        public EFixMonFuncSetting DeFixMonFunc { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInFixMonFunc">Fix監視モードType</param>
        /// <param name="DstrInViewName">表示用文字列</param>
        public CFixMonFuncSetInfo(EFixMonFuncSetting DeInFixMonFunc, string DstrInViewName)
        {
            // This public constructor bypasses the label map and accepts any setting and label
            // pair.
            DeFixMonFunc = DeInFixMonFunc;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeFixMonFunc">Fix監視モードType</param>
        /// <returns>要素</returns>
        public static CFixMonFuncSetInfo Create(EFixMonFuncSetting DeFixMonFunc)
        {
            // The map is rebuilt on each call and has four keys: DISABLED, LOCKOUT,
            // BLANKING_FUNC_DISABLED and QUICK_BLANKING. Any other value throws
            // KeyNotFoundException. Because the field is static, every call overwrites the map for
            // all instances.
            DdicFixMonFuncLabelMap = new Dictionary<EFixMonFuncSetting, string>() {
                { EFixMonFuncSetting.DISABLED,                  Resources.Fix_FuncMonSet_Disabled},
                { EFixMonFuncSetting.LOCKOUT,                   Resources.Fix_FuncMonSet_Lockout},
                {EFixMonFuncSetting.BLANKING_FUNC_DISABLED,     Resources.Fix_FuncMonSet_BlkZoneCancel},
                {EFixMonFuncSetting.QUICK_BLANKING,             Resources.Fix_FuncMonSet_QuickBlanking},
            };

            // A fresh item is returned on every call, so reference equality between items from
            // separate calls never holds.
            return new CFixMonFuncSetInfo(DeFixMonFunc, DdicFixMonFuncLabelMap[DeFixMonFunc]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CFixMonFuncSetInfo> Create()
        {
            // Iterates all EOutputPattern-style enum values of EFixMonFuncSetting, sorted by
            // underlying value. Each one must be among the four mapped keys, or the enumeration
            // fails with KeyNotFoundException. The check happens lazily, when the sequence is
            // enumerated.
            foreach (var DeType in System.Enum.GetValues(typeof(EFixMonFuncSetting))) { yield return Create((EFixMonFuncSetting)DeType); }
        }
    }
}
