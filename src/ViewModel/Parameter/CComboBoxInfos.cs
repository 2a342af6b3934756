/*
 * Provides the item types that combo boxes bind to, each pairing a settings enum value with a
 * display label. Every class follows one pattern. Create(value) rebuilds a static enum-to-label
 * map, mostly from Properties.Resources strings, and returns a new item whose properties cannot be
 * set from outside. The parameterless Create is an iterator that yields one item per value in a
 * fixed order. Because the map is rebuilt on every call, labels come from the resources as they
 * read at that moment. A value with no map entry makes Create(value) throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using SDManager3.Common.Settings;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// ABI:出力投受光器制御モード情報（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CABIOutputOpeModeInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.EABIOutputOpeMode DeABIOutputOpeMode { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        /// <summary>
        /// Unlike the other classes' maps, this one is public. It is null until the first
        /// Create(value) call, and each call replaces it.
        /// </summary>
        public static Dictionary<EABIOutputOpeMode, string> DdicOutputOpeModeLabelMap;

        /******************** コンストラク定義 ********************/
        public CABIOutputOpeModeInfo(SDManager3.Common.Settings.EABIOutputOpeMode DeInABIOutputOpeMode, string DstrInViewName)
        {
            this.DeABIOutputOpeMode = DeInABIOutputOpeMode;
            this.DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// Builds the full label map, then looks up one entry. For example, Create(INPUT_LINKAGE)
        /// returns an item with that value and the ABI_Flash2 text.
        /// </summary>
        public static CABIOutputOpeModeInfo Create(SDManager3.Common.Settings.EABIOutputOpeMode DeABIOutputOpeMode)
        {
            DdicOutputOpeModeLabelMap
             = new Dictionary<EABIOutputOpeMode, string>() 
                { 
                    {EABIOutputOpeMode.DISABLE,           Properties.Resources.Aux_ReverseOut_Disable},
                    {EABIOutputOpeMode.BLOCK_UNBLOCK_INFO, Properties.Resources.ABI_Flash1},
                    {EABIOutputOpeMode.INPUT_LINKAGE,      Properties.Resources.ABI_Flash2},
                    {EABIOutputOpeMode.OUTPUT_LINKAGE,     Properties.Resources.ABI_Flash3},
                };
            return new CABIOutputOpeModeInfo(DeABIOutputOpeMode, DdicOutputOpeModeLabelMap[DeABIOutputOpeMode]);
        }

        /// <summary>
        /// Iterator: items are made lazily as the caller enumerates. Each new enumeration calls
        /// Create again and gives new instances, and since Equals is not overridden, they do not
        /// match earlier items by reference, as a SelectedItem comparison would need.
        /// </summary>
        public static IEnumerable<CABIOutputOpeModeInfo> Create()
        {
            yield return Create(EABIOutputOpeMode.DISABLE);
            yield return Create(EABIOutputOpeMode.BLOCK_UNBLOCK_INFO);
            yield return Create(EABIOutputOpeMode.INPUT_LINKAGE);
            yield return Create(EABIOutputOpeMode.OUTPUT_LINKAGE);
        }
    }

    /// <summary>
    /// ABI:出力発光パターン情報（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CABIOutputPatternInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.EABIOutputPattern DeABIOutputPattern { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        /// <summary>
        /// Null until the first Create(value) call, after which each call replaces it.
        /// </summary>
        private static Dictionary<EABIOutputPattern, string> DdicOutputPatternLabelMap;

        /******************** コンストラク定義 ********************/
        public CABIOutputPatternInfo(SDManager3.Common.Settings.EABIOutputPattern DeInABIOutputPattern, string DstrInViewName)
        {
            this.DeABIOutputPattern = DeInABIOutputPattern;
            this.DstrViewName = DstrInViewName;
        }

        public static CABIOutputPatternInfo Create(SDManager3.Common.Settings.EABIOutputPattern DeABIOutputPattern)
        {
            // Entry order here does not set list order. The iterator below fixes the order.
            DdicOutputPatternLabelMap
             = new Dictionary<EABIOutputPattern, string>() 
                { 
                    {EABIOutputPattern.SOLID_ON, Properties.Resources.OutPattern_On},
                    {EABIOutputPattern.FLASH_1,  Properties.Resources.OutPattern_Flash1},
                    {EABIOutputPattern.FLASH_2,  Properties.Resources.OutPattern_Flash2},
                    {EABIOutputPattern.FLASH_3,  Properties.Resources.OutPattern_Flash3}
               };
            // The lookup throws for any EABIOutputPattern value outside the four keys above.
            return new CABIOutputPatternInfo(DeABIOutputPattern, DdicOutputPatternLabelMap[DeABIOutputPattern]);
        }

        public static IEnumerable<CABIOutputPatternInfo> Create()
        {
            yield return Create(EABIOutputPattern.SOLID_ON);
            yield return Create(EABIOutputPattern.FLASH_1);
            yield return Create(EABIOutputPattern.FLASH_2);
            yield return Create(EABIOutputPattern.FLASH_3);
        }
    }

    /// <summary>
    /// Function-Pattern（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CFunctionStateInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.EFunctionState DeFunctionState { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        /// <summary>
        /// Private map, rebuilt on each Create(value) call.
        /// </summary>
        private static Dictionary<EFunctionState, string> DdicFunctionStateLabelMap;

        /******************** コンストラク定義 ********************/
        public CFunctionStateInfo(SDManager3.Common.Settings.EFunctionState DeInFunctionState, string DstrInViewName)
        {
            this.DeFunctionState = DeInFunctionState;
            this.DstrViewName = DstrInViewName;
        }

        public static CFunctionStateInfo Create(SDManager3.Common.Settings.EFunctionState DeFunctionState)
        {
            DdicFunctionStateLabelMap
             = new Dictionary<EFunctionState, string>() 
                { 
                    {EFunctionState.DISABLED, Properties.Resources.Mut_BeamSet_Func_Disable},
                    {EFunctionState.ENABLE,        Properties.Resources.Mut_BeamSet_Func_Enable}
                };
            // Only DISABLED and ENABLE have labels.
            return new CFunctionStateInfo(DeFunctionState, DdicFunctionStateLabelMap[DeFunctionState]);
        }

        public static IEnumerable<CFunctionStateInfo> Create()
        {
            // Unlike its siblings, this list follows Enum.GetValues, which sorts by underlying
            // value. Every EFunctionState value must therefore have a map entry, or enumeration
            // throws when it reaches that value.
            foreach (EFunctionState DeType in Enum.GetValues(typeof(EFunctionState)))
            {
                yield return Create(DeType);
            }
        }
    }

    /// <summary>
    /// RangeSelection（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CRangeSelectionInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.ERangeSelctionFuncSetting DeRangeSelection { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        /// <summary>
        /// Shares its name with maps in other classes, but holds range-selection labels.
        /// </summary>
        private static Dictionary<ERangeSelctionFuncSetting, string> DdicOutputPatternLabelMap;

        /******************** コンストラク定義 ********************/
        public CRangeSelectionInfo(SDManager3.Common.Settings.ERangeSelctionFuncSetting DeInRangeSelection, string DstrInViewName)
        {
            this.DeRangeSelection = DeInRangeSelection;
            this.DstrViewName = DstrInViewName;
        }

        public static CRangeSelectionInfo Create(SDManager3.Common.Settings.ERangeSelctionFuncSetting DeRangeSelection)
        {
            // Two entries, one per range setting. Any other ERangeSelctionFuncSetting value throws
            // on lookup.
            DdicOutputPatternLabelMap
             = new Dictionary<ERangeSelctionFuncSetting, string>() 
                { 
                    {ERangeSelctionFuncSetting.LONG, Properties.Resources.RangeSelection_Long},
                    {ERangeSelctionFuncSetting.SHORT,  Properties.Resources.RangeSelection_Short}
                };
            return new CRangeSelectionInfo(DeRangeSelection, DdicOutputPatternLabelMap[DeRangeSelection]);
        }

        public static IEnumerable<CRangeSelectionInfo> Create()
        {
            // LONG is yielded before SHORT, so it is the first item.
            yield return Create(ERangeSelctionFuncSetting.LONG);
            yield return Create(ERangeSelctionFuncSetting.SHORT);
        }
    }

    /// <summary>
    /// TeachingMethodInfo（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CTeachingMethodInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.ETeachInMethodSetting DeTeachingMethod { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        /// <summary>
        /// Holds teaching-method labels despite its name, and is rebuilt on each Create(value)
        /// call.
        /// </summary>
        private static Dictionary<ETeachInMethodSetting, string> DdicOutputOpeModeLabelMap;

        /******************** コンストラク定義 ********************/
        public CTeachingMethodInfo(SDManager3.Common.Settings.ETeachInMethodSetting DeInTeachingMethod, string DstrInViewName)
        {
            this.DeTeachingMethod = DeInTeachingMethod;
            this.DstrViewName = DstrInViewName;
        }

        public static CTeachingMethodInfo Create(SDManager3.Common.Settings.ETeachInMethodSetting DeTeachingMethod)
        {
            // Three teach-in settings map to their own resource texts.
            DdicOutputOpeModeLabelMap
             = new Dictionary<ETeachInMethodSetting, string>() 
                { 
                    {ETeachInMethodSetting.DISABLE,             Properties.Resources.Teaching_Disable},
                    {ETeachInMethodSetting.TEACH_IN_SW,         Properties.Resources.Teaching_SW},
                    {ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED, Properties.Resources.Teaching_SW_ELSE},
                };
            return new CTeachingMethodInfo(DeTeachingMethod, DdicOutputOpeModeLabelMap[DeTeachingMethod]);
        }

        public static IEnumerable<CTeachingMethodInfo> Create()
        {
            yield return Create(ETeachInMethodSetting.DISABLE);
            yield return Create(ETeachInMethodSetting.TEACH_IN_SW);
            // List order is DISABLE, TEACH_IN_SW, then TEACH_IN_SW_AND_WIRED.
            yield return Create(ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED);
        }
    }

    /// <summary>
    /// ResetSetting（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CResetSettingInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.EResetInputSpiltTime DeResetInputSpiltTime { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        private static Dictionary<EResetInputSpiltTime, string> DdicOutputPatternLabelMap;
 
        /******************** コンストラク定義 ********************/
        public CResetSettingInfo(SDManager3.Common.Settings.EResetInputSpiltTime DeInResetInputSpiltTime, string DstrInViewName)
        {
            this.DeResetInputSpiltTime = DeInResetInputSpiltTime;
            this.DstrViewName = DstrInViewName;
        }

        public static CResetSettingInfo Create(SDManager3.Common.Settings.EResetInputSpiltTime DeResetInputSpiltTime)
        {
            // Reset split-time labels are plain digit strings, not resources, so they read the
            // same in every language. For example, TIME_300 shows "300".
            DdicOutputPatternLabelMap
             = new Dictionary<EResetInputSpiltTime, string>() 
                { 
                    {EResetInputSpiltTime.TIME_100, "100"},
                    {EResetInputSpiltTime.TIME_200, "200"},
                    {EResetInputSpiltTime.TIME_300, "300"},
                    {EResetInputSpiltTime.TIME_400, "400"},
                    {EResetInputSpiltTime.TIME_500, "500"},
                };
            return new CResetSettingInfo(DeResetInputSpiltTime, DdicOutputPatternLabelMap[DeResetInputSpiltTime]);
        }

        public static IEnumerable<CResetSettingInfo> Create()
        {
            // Five items, yielded in increasing time order.
            yield return Create(EResetInputSpiltTime.TIME_100);
            yield return Create(EResetInputSpiltTime.TIME_200);
            yield return Create(EResetInputSpiltTime.TIME_300);
            yield return Create(EResetInputSpiltTime.TIME_400);
            yield return Create(EResetInputSpiltTime.TIME_500);
        }
    }

    /// <summary>
    /// SlowResponse時間（コンボボックスで使用）を保持するクラス
    /// </summary>
    public class CSlowResTimeInfo
    {
        /******************** public変数定義 ********************/
        #region 公開変数

        /// <summary>ID</summary>
        public SDManager3.Common.Settings.EResponseTime DeSlowResTime { get; private set; }
        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }
        #endregion

        private static Dictionary<EResponseTime, string> DdicOutputPatternLabelMap;
 
        /******************** コンストラク定義 ********************/
        public CSlowResTimeInfo(SDManager3.Common.Settings.EResponseTime DeInSlowResPattern, string DstrInViewName)
        {
            this.DeSlowResTime = DeInSlowResPattern;
            this.DstrViewName = DstrInViewName;
        }

        public static CSlowResTimeInfo Create(SDManager3.Common.Settings.EResponseTime DeSlowResTime)
        {
            // NORMAL uses a general response-time label while the multiples use SlowRes labels.
            // For example, Create(TIMES_4) gives the SlowRes_Time_4times text.
            DdicOutputPatternLabelMap
             = new Dictionary<EResponseTime, string>() 
                { 
                    { EResponseTime.NORMAL,  Properties.Resources.ResponseTime_Normal},
                    { EResponseTime.TIMES_2, Properties.Resources.SlowRes_Time_2times},
                    { EResponseTime.TIMES_4, Properties.Resources.SlowRes_Time_4times},
                    { EResponseTime.TIMES_8, Properties.Resources.SlowRes_Time_8times},
                };
            return new CSlowResTimeInfo(DeSlowResTime, DdicOutputPatternLabelMap[DeSlowResTime]);
        }

        public static IEnumerable<CSlowResTimeInfo> Create()
        {
            // Yielded from NORMAL up to TIMES_8, so NORMAL is the first item.
            yield return Create(EResponseTime.NORMAL);
            yield return Create(EResponseTime.TIMES_2);
            yield return Create(EResponseTime.TIMES_4);
            yield return Create(EResponseTime.TIMES_8);
        }
    }
}
