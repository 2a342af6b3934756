/*
 * Supplies output operation-mode items, pairing an EOutOpeMode with its Resources label. Two fixed
 * arrays set which modes are offered and in what order. DispModeRobust lists 30 modes, which are
 * also the 30 keys of the label map. DispModeBody is a 24-mode subset of it. Create() picks the
 * array by testing whether the pitch setting of channel 0 has an enum name containing "BODY", then
 * yields one labelled item per array entry in array order.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// 出力動作モードのラベル用クラス
    /// </summary>
    public class COutOpeModeInfo
    {
        // 使用可能な配列
        private static EOutOpeMode[] DispModeRobust = new EOutOpeMode[]
        {
            EOutOpeMode.ID_0x00,
            EOutOpeMode.ID_0x02,
            EOutOpeMode.ID_0x03,
            EOutOpeMode.ID_0x04,
            EOutOpeMode.ID_0x05,
            EOutOpeMode.ID_0x06,
            EOutOpeMode.ID_0x09,
            EOutOpeMode.ID_0x0A,
            EOutOpeMode.ID_0x0B,
            EOutOpeMode.ID_0x17,
            EOutOpeMode.ID_0x18,
            EOutOpeMode.ID_0x1C,
            EOutOpeMode.ID_0x1D,
            EOutOpeMode.ID_0x1F,
            EOutOpeMode.ID_0x20,
            EOutOpeMode.ID_0x2C,
            EOutOpeMode.ID_0x30,
            EOutOpeMode.ID_0x34,
            EOutOpeMode.ID_0x31,
            EOutOpeMode.ID_0x33,
            EOutOpeMode.ID_0x40,
            EOutOpeMode.ID_0x48,
            EOutOpeMode.ID_0x50,
            EOutOpeMode.ID_0x37,
            EOutOpeMode.ID_0x16,
            EOutOpeMode.ID_0x1B,
            EOutOpeMode.ID_0x38,
            EOutOpeMode.ID_0x39,
            EOutOpeMode.ID_0x3A,
            EOutOpeMode.ID_0xFF,
        };

        // 使用可能な配列
        private static EOutOpeMode[] DispModeBody = new EOutOpeMode[]
        {
            EOutOpeMode.ID_0x00,
            EOutOpeMode.ID_0x02,
            EOutOpeMode.ID_0x03,
            EOutOpeMode.ID_0x04,
            EOutOpeMode.ID_0x05,
            EOutOpeMode.ID_0x06,
            EOutOpeMode.ID_0x09,
            EOutOpeMode.ID_0x0A,
            EOutOpeMode.ID_0x0B,
            EOutOpeMode.ID_0x17,
            EOutOpeMode.ID_0x1F,
            EOutOpeMode.ID_0x20,
            EOutOpeMode.ID_0x2C,
            EOutOpeMode.ID_0x30,
            EOutOpeMode.ID_0x34,
            EOutOpeMode.ID_0x31,
            EOutOpeMode.ID_0x33,
            EOutOpeMode.ID_0x40,
            EOutOpeMode.ID_0x16,
            EOutOpeMode.ID_0x1B,
            EOutOpeMode.ID_0x38,
            EOutOpeMode.ID_0x39,
            EOutOpeMode.ID_0x3A,
            EOutOpeMode.ID_0xFF,
        };


        /// <summary>
        /// ラベルMap
        /// </summary>
        private static Dictionary<EOutOpeMode, string> DdicOutOpeModeLabelMap;

        /// <summary>
        /// 非常出力動作モード
        /// </summary>
        public EOutOpeMode DeOutOpeMode { get; private set; }

        /// <summary>
        /// 非常出力動作モードの表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInOutOpeMode">非常出力動作モード</param>
        /// <param name="DstrInViewName">非常出力動作モードの表示ラベル</param>
        public COutOpeModeInfo(EOutOpeMode DeInOutOpeMode, string DstrInViewName)
        {
            // This public constructor stores any pair, including modes that neither array lists.
            DeOutOpeMode = DeInOutOpeMode;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeOutOpeMode">非常出力動作モード</param>
        /// <returns>要素</returns>
        public static COutOpeModeInfo Create(EOutOpeMode DeOutOpeMode)
        {
            // There is one label for each of the 30 modes in DispModeRobust, so every mode either
            // array yields has a key here. A mode outside these 30 throws KeyNotFoundException.
            // The map is rebuilt on every call, so labels are read from Resources at call time.
            DdicOutOpeModeLabelMap = new Dictionary<EOutOpeMode, string>() {
                { EOutOpeMode.ID_0x00  , Resources.OutOpeMode_00 },
                { EOutOpeMode.ID_0x02  , Resources.OutOpeMode_02 },
                { EOutOpeMode.ID_0x03  , Resources.OutOpeMode_03 },
                { EOutOpeMode.ID_0x04  , Resources.OutOpeMode_04 },
                { EOutOpeMode.ID_0x05  , Resources.OutOpeMode_05 },
                { EOutOpeMode.ID_0x06  , Resources.OutOpeMode_06 },
                { EOutOpeMode.ID_0x09  , Resources.OutOpeMode_09 },
                { EOutOpeMode.ID_0x0A  , Resources.OutOpeMode_0A },
                { EOutOpeMode.ID_0x0B  , Resources.OutOpeMode_0B },
                { EOutOpeMode.ID_0x17  , Resources.OutOpeMode_17 },
                { EOutOpeMode.ID_0x18  , Resources.OutOpeMode_18 },
                { EOutOpeMode.ID_0x1C  , Resources.OutOpeMode_1C },
                { EOutOpeMode.ID_0x1D  , Resources.OutOpeMode_1D },
                { EOutOpeMode.ID_0x1F  , Resources.OutOpeMode_1F },
                { EOutOpeMode.ID_0x20  , Resources.OutOpeMode_20 },
                { EOutOpeMode.ID_0x2C  , Resources.OutOpeMode_2C },
                { EOutOpeMode.ID_0x30  , Resources.OutOpeMode_30 },
                { EOutOpeMode.ID_0x34  , Resources.OutOpeMode_34 },
                { EOutOpeMode.ID_0x31  , Resources.OutOpeMode_31 },
                { EOutOpeMode.ID_0x33  , Resources.OutOpeMode_33 },
                { EOutOpeMode.ID_0x40  , Resources.OutOpeMode_40 },
                { EOutOpeMode.ID_0x48  , Resources.OutOpeMode_48 },
                { EOutOpeMode.ID_0x50  , Resources.OutOpeMode_50 },
                { EOutOpeMode.ID_0x37  , Resources.OutOpeMode_37 },
                { EOutOpeMode.ID_0x16  , Resources.OutOpeMode_16 },
                { EOutOpeMode.ID_0x1B  , Resources.OutOpeMode_1B },
                { EOutOpeMode.ID_0x38  , Resources.OutOpeMode_38 },
                { EOutOpeMode.ID_0x39  , Resources.OutOpeMode_39 },
                { EOutOpeMode.ID_0x3A  , Resources.OutOpeMode_3A },
                { EOutOpeMode.ID_0xFF  , Resources.OutOpeMode_FF },
            };

            // A new item is returned per call. Its label is the Resources entry matching the mode,
            // for example ID_0x0A gives Resources.OutOpeMode_0A.
            return new COutOpeModeInfo(DeOutOpeMode, DdicOutOpeModeLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<COutOpeModeInfo> Create()
        {
            // This test always reads channel 0, not the selected channel that CGraphViewTypeInfo
            // uses. Because this is an iterator, it runs when enumeration begins, not when
            // Create() is called.
            if (CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).DePitch.ToString().Contains("BODY"))
            {
                // The body array is the 30 robust modes minus ID_0x18, ID_0x1C, ID_0x1D, ID_0x37,
                // ID_0x48 and ID_0x50, leaving 24.
                foreach (var DeMode in DispModeBody)
                {
                    yield return Create(DeMode);
                }
            }
            else
            {
                // The robust array yields all 30 mapped modes. They follow array order rather than
                // sorted order; for example, ID_0x34 comes before ID_0x31 and ID_0x37 before
                // ID_0x16, and a bound list shows that sequence.
                foreach (var DeMode in DispModeRobust)
                {
                    yield return Create(DeMode);
                }
            }

            
        }
    }
}
