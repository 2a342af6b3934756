/*
 * Holds one colour's area beam indicator allocation as a normal block and a muting block, and
 * converts it to and from the 32-character hex text sent to and received from the unit.
 * GetDataText builds each 16-character block with GetBlockText and joins the two. RefreshData cuts
 * a received text into the same two blocks and decodes each field with the Read helpers and a hex
 * parse of the mode. The setters only change fields, so the text reflects them when GetDataText is
 * next called.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// CABIAllocationクラス (エリアビームインジケータ出力割付, one colour of area 428A: 16 bytes).
    /// The normal block (8 bytes) is followed by the muting block with the same layout:
    /// inverted signal output, output logic, reserved, output pattern, output operation mode, three reserved bytes.
    /// </summary>
    public class CABIAllocation : CDataAddrress
    {
        ///<summary>光色</summary>
        private EABIColorSetting DeColor;

        /// <summary>
        /// Normal-block fields; until a received text or a setter replaces them, the block holds
        /// 00, 00, 00, the SOLID_ON code, FF and reserved zeros.
        /// </summary>
        private EABIInvertedSignalOutput DeInvertedSignalOutput = EABIInvertedSignalOutput.DISABLE;
        private EOutputLogicSetting DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
        private EABIOutputPattern DeOutputPattern = EABIOutputPattern.SOLID_ON;
        private int DiOutputOpeMode = CiInitOutputOpeMode;

        /// <summary>
        /// Muting-block fields, kept apart from the normal ones and encoded in the second half of
        /// the text with the same layout and defaults.
        /// </summary>
        private EABIInvertedSignalOutput DeMuteInvertedSignalOutput = EABIInvertedSignalOutput.DISABLE;
        private EOutputLogicSetting DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
        private EABIOutputPattern DeMuteOutputPattern = EABIOutputPattern.SOLID_ON;
        private int DiMuteOutputOpeMode = CiInitOutputOpeMode;

        ///<summary>出力動作モード初期値 (0xFF: no output assigned)</summary>
        private static readonly int CiInitOutputOpeMode = 0xFF;

        ///<summary>1ブロックの文字数</summary>
        private static readonly int CiBlockLength = 16;

        public CABIAllocation(EABIColorSetting DeInColor)
        {
            DeColor = DeInColor;
        }

        public EABIOutputPattern GetOutputPattern()
        {
            return DeOutputPattern;
        }

        public void SetOutputPattern(EABIOutputPattern DeInOutputPattern)
        {
            DeOutputPattern = DeInOutputPattern;
        }

        public int GetOutputOpeMode()
        {
            return DiOutputOpeMode;
        }

        public void SetOutputOpeMode(int DiInOutputOpeMode)
        {
            DiOutputOpeMode = DiInOutputOpeMode;
        }

        public EOutputLogicSetting GetOutputLogicSetting()
        {
            return DeOutputLogicSetting;
        }

        public void SetOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeOutputLogicSetting = DeInOutputLogicSetting;
        }

        /// <summary>
        /// There is no getter for this flag; it leaves the object only through GetDataText, as the
        /// block's first byte.
        /// </summary>
        public void SetInvertedSignalOutput(EABIInvertedSignalOutput DeInInvertedSignalOutput)
        {
            DeInvertedSignalOutput = DeInInvertedSignalOutput;
        }

        public EABIOutputPattern GetMuteOutputPattern()
        {
            return DeMuteOutputPattern;
        }

        public void SetMuteOutputPattern(EABIOutputPattern DeInOutputPattern)
        {
            DeMuteOutputPattern = DeInOutputPattern;
        }

        public int GetMuteOutputOpeMode()
        {
            return DiMuteOutputOpeMode;
        }

        public void SetMuteOutputOpeMode(int DiInOutputOpeMode)
        {
            DiMuteOutputOpeMode = DiInOutputOpeMode;
        }

        public EOutputLogicSetting GetMuteOutputLogicSetting()
        {
            return DeMuteOutputLogicSetting;
        }

        public void SetMuteOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeMuteOutputLogicSetting = DeInOutputLogicSetting;
        }

        public void SetMuteInvertedOutputSignal(EABIInvertedSignalOutput DeInInvertedSignalOutput)
        {
            DeMuteInvertedSignalOutput = DeInInvertedSignalOutput;
        }

        //---------------------------------------
        // 送信用データ文字列 (normal block, then muting block)
        //---------------------------------------
        public string GetDataText()
        {
            // Example: a normal block with ENABLE, REVERSAL_ENABLED, a pattern whose code is 2 and
            // mode 0x05 gives 0101000205000000, and the muting block's own 16 characters follow
            // it.
            return GetBlockText(DeInvertedSignalOutput, DeOutputLogicSetting, DeOutputPattern, DiOutputOpeMode)
                 + GetBlockText(DeMuteInvertedSignalOutput, DeMuteOutputLogicSetting, DeMuteOutputPattern, DiMuteOutputOpeMode);
        }

        //---------------------------------------
        // 受信データ文字列でデータ更新
        //---------------------------------------
        public void RefreshData(string DstrDataText)
        {
            // The text must hold at least 32 characters, normal block first; a shorter text makes
            // Substring throw, and a mode field that is not hex makes Convert.ToInt32 throw, which
            // leaves any fields read before it already changed.
            string DstrBlock = DstrDataText.Substring(0, CiBlockLength);
            DeInvertedSignalOutput = ReadInverted(DstrBlock);
            DeOutputLogicSetting = ReadLogic(DstrBlock);
            DeOutputPattern = ReadPattern(DstrBlock);
            DiOutputOpeMode = Convert.ToInt32(DstrBlock.Substring(8, 2), 16);

            DstrBlock = DstrDataText.Substring(CiBlockLength, CiBlockLength);
            DeMuteInvertedSignalOutput = ReadInverted(DstrBlock);
            DeMuteOutputLogicSetting = ReadLogic(DstrBlock);
            DeMuteOutputPattern = ReadPattern(DstrBlock);
            DiMuteOutputOpeMode = Convert.ToInt32(DstrBlock.Substring(8, 2), 16);
        }

        private static string GetBlockText(EABIInvertedSignalOutput DeInverted, EOutputLogicSetting DeLogic, EABIOutputPattern DePattern, int DiOpeMode)
        {
            // One block at two hex digits a byte: inverted flag, logic flag, reserved 00, pattern
            // code, mode, then three reserved bytes. Any logic other than REVERSAL_DISABLED is
            // written as 01. The block stays 16 characters only while the pattern code and the
            // mode lie in 0 to 255, since X2 writes larger values with more digits.
            return (DeInverted == EABIInvertedSignalOutput.ENABLE ? "01" : "00")
                 + (DeLogic == EOutputLogicSetting.REVERSAL_DISABLED ? "00" : "01")
                 + "00"
                 + ((int)DePattern).ToString("X2")
                 + DiOpeMode.ToString("X2")
                 + "000000";
        }

        private static EABIInvertedSignalOutput ReadInverted(string DstrBlock)
        {
            // Only the exact text 01 reads as ENABLE; 00 and any other code read as DISABLE.
            return DstrBlock.Substring(0, 2) == "01" ? EABIInvertedSignalOutput.ENABLE : EABIInvertedSignalOutput.DISABLE;
        }

        private static EOutputLogicSetting ReadLogic(string DstrBlock)
        {
            // Only 00 reads as REVERSAL_DISABLED, so 01 or FF read as REVERSAL_ENABLED, which
            // matches GetBlockText writing every other logic as 01.
            return DstrBlock.Substring(2, 2) == "00" ? EOutputLogicSetting.REVERSAL_DISABLED : EOutputLogicSetting.REVERSAL_ENABLED;
        }

        private static EABIOutputPattern ReadPattern(string DstrBlock)
        {
            // Codes above 03 are read as FLASH_3, as the end cap lamp does.
            int DiPattern = Convert.ToInt32(DstrBlock.Substring(6, 2), 16);
            // Two hex digits give 0 to 255, so each code is either clamped here or cast as it is.
            return DiPattern > (int)EABIOutputPattern.FLASH_3 ? EABIOutputPattern.FLASH_3 : (EABIOutputPattern)DiPattern;
        }
    }
}
