/*
 * Supplies FLT blanking-mode items, pairing an EFuncMode with its Resources label. The class
 * derives from CViewModelBase, and its list offers SEQ_BEAM only, even though the enum is walked
 * in full.
 */
using System.Collections.Generic;
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// FLT板除去モード表示用情報保持クラス
    /// </summary>
    public class CFltBlankingModeInfo : CViewModelBase
    {
        /// <summary>
        /// FLT板除去モードType
        /// </summary>
        private static Dictionary<EFuncMode, string> DdicFuncModeLabelMap;

        /// <summary>
        /// FLT板除去モードType
        /// </summary>
        public EFuncMode DeFuncMode { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInFuncMode">FLT板除去モードType</param>
        /// <param name="DstrInViewName">表示用文字列</param>
        public CFltBlankingModeInfo(EFuncMode DeInFuncMode, string DstrInViewName)
        {
            // The constructor accepts any mode and label pair, so it does not enforce the
            // SEQ_BEAM-only rule applied by the factories.
            DeFuncMode = DeInFuncMode;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeInFuncMode">FLT板除去モードType</param>
        /// <returns>要素</returns>
        public static CFltBlankingModeInfo Create(EFuncMode DeInFuncMode)
        {
            // SEQ_BEAM is the only key. Asking for any other EFuncMode throws
            // KeyNotFoundException, so the filter in Create() is what keeps enumeration from
            // failing.
            DdicFuncModeLabelMap = new Dictionary<EFuncMode, string>() {
                { EFuncMode.SEQ_BEAM,  Resources.Flt_FuncMode_SeqBeam},
            };

            // A new item is returned on every call. The shared static map is replaced each time as
            // well.
            return new CFltBlankingModeInfo(DeInFuncMode, DdicFuncModeLabelMap[DeInFuncMode]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CFltBlankingModeInfo> Create()
        {
            // All EFuncMode values are walked, but only those equal to SEQ_BEAM are turned into
            // items. Without that test, the first unmapped value would throw in the single-item
            // Create.
            foreach (var DeType in System.Enum.GetValues(typeof(EFuncMode))) { if((EFuncMode)DeType == EFuncMode.SEQ_BEAM) { yield return Create((EFuncMode)DeType); } }
        }
    }
}
