/*
 * Supplies FLT monitoring-function items, pairing each EFltMonFuncSetting with its Resources
 * label. The list omits LOCKOUT_DISABLED, which also has no label in the map.
 */
using System.Collections.Generic;
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using System.Windows;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// FLT監視モード表示用情報保持クラス
    /// </summary>
    public class CFltMonFuncInfo : CViewModelBase
    {

        /// <summary>
        /// FLT監視モードType
        /// </summary>
        private static Dictionary<EFltMonFuncSetting, string> DdicMonFuncLabelMap;

        /// <summary>
        /// FLT監視モードType
        /// </summary>
        public EFltMonFuncSetting DeMonFuncType { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInMonFuncType">FLT監視モードType</param>
        /// <param name="DstrInViewName">表示用文字列</param>
        public CFltMonFuncInfo(EFltMonFuncSetting DeInMonFuncType, string DstrInViewName)
        {
            // This public constructor stores any pair unchecked, including settings the list
            // leaves out.
            DeMonFuncType = DeInMonFuncType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeInMonFunc">FLT監視モードType</param>
        /// <returns>要素</returns>
        public static CFltMonFuncInfo Create(EFltMonFuncSetting DeInMonFunc)
        {
            // Three keys are mapped: DISABLED, LOCKOUT and FIX_BLANKING_ZONE_DISABLED. The map is
            // rebuilt on each call, and any value outside these keys, LOCKOUT_DISABLED among them,
            // throws KeyNotFoundException.
            DdicMonFuncLabelMap = new Dictionary<EFltMonFuncSetting, string>() {
                { EFltMonFuncSetting.DISABLED,                  Resources.Flt_Mon_Func_Disable},
                { EFltMonFuncSetting.LOCKOUT,                   Resources.Flt_Mon_Func_Lockout},
                {EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED, Resources.Flt_Mon_Func_Zone_Disable},
            };

            return new CFltMonFuncInfo(DeInMonFunc, DdicMonFuncLabelMap[DeInMonFunc]); 
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CFltMonFuncInfo> Create()
        {
            // Values come in the order of their underlying values. Each value other than
            // LOCKOUT_DISABLED must be one of the three map keys for the enumeration to complete.
            foreach (var DeType in System.Enum.GetValues(typeof(EFltMonFuncSetting)))
            {
                // LOCKOUT_DISABLED is skipped here because passing it to Create would throw. The
                // empty statement in this branch makes it yield nothing.
                if ((EFltMonFuncSetting)DeType == EFltMonFuncSetting.LOCKOUT_DISABLED)
                {
                    ;
                }
                else
                {
                    yield return Create((EFltMonFuncSetting)DeType);
                }
            }
            
        }
    }
}
