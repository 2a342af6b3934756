/*
 * Holds the interference-resistance settings as decimal strings and converts them to and from a
 * fixed-layout hex text. GetDataText builds the text field by field, writing each 16-bit value
 * with its low byte first. RefreshData parses text in that same layout back into the fields,
 * taking field widths from the inherited width constants. IsEqual encodes the current fields and
 * compares the result with the text stored in CIFUData, so RefreshData followed by no edits should
 * make IsEqual true when the stored text uses the same uppercase hex.
 */
using SDManager3.Common.Settings;
using System;
using System.Windows.Controls;

namespace SDManager3.Common.Data
{
    public class CInterferenceResistanceFunc : CDataAddrress
    {
        /// <summary>
        /// Defaults copied into the working fields by the constructor; the numeric ones are decimal
        /// strings that GetDataText parses with int.Parse.
        /// </summary>
        private string DstrInitInterferenceLightDetectionThreshold = "352";
        private string DstrInitCyclicFlucTimeSmall = "134";
        private string DstrInitCyclicFlucTimeLarge = "240";
        private string DstrInitACFTimeUponOnSwitching = "50";
        private EMutualInterferenceLockout DeInitMutualInterferenceLockout = EMutualInterferenceLockout.ENABLE;
        private string DstrInitInterferenceLightErrorEvaluationCount = "10";
        private bool DbInitScanCode = false;
        
        /// <summary>
        /// Working values kept as decimal text; any setter value that int.Parse rejects makes
        /// GetDataText throw.
        /// </summary>
        private string DstrInterferenceLightDetectionThreshold;
        private string DstrCyclicFlucTimeSmall;
        private string DstrCyclicFlucTimeLarge;
        private string DstrACFTimeUponOnSwitching;
        private EMutualInterferenceLockout DeMutualInterferenceLockout;
        private string DstrInterferenceLightErrorEvaluationCount;
        private bool DbScanCode;

        public CInterferenceResistanceFunc()
        {
            DstrInterferenceLightDetectionThreshold = DstrInitInterferenceLightDetectionThreshold;
            DstrCyclicFlucTimeSmall = DstrInitCyclicFlucTimeSmall;
            DstrCyclicFlucTimeLarge = DstrInitCyclicFlucTimeLarge;
            DstrACFTimeUponOnSwitching = DstrInitACFTimeUponOnSwitching;
            DeMutualInterferenceLockout = DeInitMutualInterferenceLockout;
            DstrInterferenceLightErrorEvaluationCount = DstrInitInterferenceLightErrorEvaluationCount;
            DbScanCode = DbInitScanCode;
        }

        public string GetInterferenceLightDetectionThreshold()
        {
            return DstrInterferenceLightDetectionThreshold;
        }

        public void SetInterferenceLightDetectionThreshold(string DclData)
        {
            DstrInterferenceLightDetectionThreshold = DclData;
        }
        public string GetCyclicFluctionTimeSmall()
        {
            return DstrCyclicFlucTimeSmall;
        }

        public void SetCyclicFluctionTimeSmall(string DclData)
        {
            DstrCyclicFlucTimeSmall = DclData;
        }
        public string GetCyclicFluctionTimeLarge()
        {
            return DstrCyclicFlucTimeLarge;
        }

        public void SetCyclicFluctionTimeLarge(string DclData)
        {
            DstrCyclicFlucTimeLarge = DclData;
        }

        public string GetACFTimeUponOnSwitching()
        {
            return DstrACFTimeUponOnSwitching;
        }

        public void SetACFTimeUponOnSwitching(string DclData)
        {
            DstrACFTimeUponOnSwitching = DclData;
        }
        public EMutualInterferenceLockout GetMutualInterferenceLockout()
        {
            return DeMutualInterferenceLockout;
        }

        public void SetMutualInterferenceLockout(EMutualInterferenceLockout DclData)
        {
            DeMutualInterferenceLockout = DclData;
        }

        public string GetInterferenceLightErrorEvaluationCount()
        {
            return DstrInterferenceLightErrorEvaluationCount;
        }

        public void SetInterferenceLightErrorEvaluationCount(string DclData)
        {
            DstrInterferenceLightErrorEvaluationCount = DclData;
        }
        public bool GetScanCode()
        {
            return DbScanCode;
        }

        public void SetScanCode(bool DclData)
        {
            DbScanCode = DclData;
        }

        /// <summary>
        /// Encodes the fields into 24 hex characters: four 16-bit fields as 4 characters each, then
        /// lockout, error count, scan code and a reserve byte as 2 each. With the defaults: 352
        /// gives "6001", 134 gives "8600", 240 gives "F000", 50 gives "3200", then "01", "0A",
        /// "00", "00", so the whole text is "60018600F0003200010A0000".
        /// </summary>
        public string GetDataText()
        {
            string DstrData = "";
            string DstrTmp = "";

            //投光強度半分検出
            DstrTmp = (int.Parse(DstrInterferenceLightDetectionThreshold)).ToString("X4");
            // The low byte (last two digits) is written before the high byte: 352 is "0160" in X4
            // and becomes "6001".
            DstrData += DstrTmp.Substring(2, 2);
            DstrData += DstrTmp.Substring(0, 2);

            //サイクリックゆらぎ許容時間 小
            DstrTmp = (int.Parse(DstrCyclicFlucTimeSmall)).ToString("X4");
            DstrData += DstrTmp.Substring(2, 2);
            DstrData += DstrTmp.Substring(0, 2);

            //サイクリックゆらぎ許容時間 大
            DstrTmp = (int.Parse(DstrCyclicFlucTimeLarge)).ToString("X4");
            DstrData += DstrTmp.Substring(2, 2);
            DstrData += DstrTmp.Substring(0, 2);

            //投光ON切替時ACF期間
            DstrTmp = (int.Parse(DstrACFTimeUponOnSwitching)).ToString("X4");
            DstrData += DstrTmp.Substring(2, 2);
            DstrData += DstrTmp.Substring(0, 2);

            //相互干渉ロックアウト
            if (DeMutualInterferenceLockout == EMutualInterferenceLockout.ENABLE)
            {
                DstrData += "01";
            }
            else
            {
                DstrData += "00";
            }

            // Written as one byte in uppercase hex, e.g. 10 becomes "0A"; a value above 255 would
            // produce three digits and shift the later fields.
            DstrData += (int.Parse(DstrInterferenceLightErrorEvaluationCount)).ToString("X2");

            //符号化
            if (DbScanCode == true)
            {
                DstrData += "01";
            }
            else
            {
                DstrData += "00";
            }

            //予備
            DstrData += "00";

            return DstrData;
        }

        /// <summary>
        /// Ordinal string comparison, so it is case sensitive; GetDataText always produces
        /// uppercase hex digits.
        /// </summary>
        public bool IsEqual()
        {
            return CIFUData.DstrInterferenceResistanceFunc.Equals(GetDataText());
        }

        /// <summary>
        /// Reads the text left to right, advancing DiStartIndex by each field width; the text must
        /// be long enough for every Substring or it throws ArgumentOutOfRangeException, and non-hex
        /// digits make Convert throw FormatException.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiStartIndex = 0;
            string DstrDevidedData;
            int DiValue;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiInterferenceLightDetectionThreshold);
            // Swaps the byte pairs back into high-byte-first order before parsing: "6001" becomes
            // "0x0160", which Convert.ToInt32 with base 16 reads as 352.
            DstrDevidedData = "0x" + DstrDevidedData.Substring(2,2) + DstrDevidedData.Substring(0, 2);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            // Stored back as plain decimal text, so the round trip matches the form the setters
            // and defaults use.
            DstrInterferenceLightDetectionThreshold = DiValue.ToString("D");
            DiStartIndex += CiInterferenceLightDetectionThreshold;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiCyclicFlucTimeSmall);
            DstrDevidedData = "0x" + DstrDevidedData.Substring(2, 2) + DstrDevidedData.Substring(0, 2);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrCyclicFlucTimeSmall = DiValue.ToString("D");
            DiStartIndex += CiCyclicFlucTimeSmall;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiCyclicFlucTimeLarge);
            DstrDevidedData = "0x" + DstrDevidedData.Substring(2, 2) + DstrDevidedData.Substring(0, 2);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrCyclicFlucTimeLarge = DiValue.ToString("D");
            DiStartIndex += CiCyclicFlucTimeLarge;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiACFTimeUponOnSwitching);
            DstrDevidedData = "0x" + DstrDevidedData.Substring(2, 2) + DstrDevidedData.Substring(0, 2);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrACFTimeUponOnSwitching = DiValue.ToString("D");
            DiStartIndex += CiACFTimeUponOnSwitching;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiMutualInterferenceLockout);
            // Only the exact text "01" means ENABLE; every other value, including lowercase or
            // unexpected digits, becomes DISABLED.
            if (DstrDevidedData == "01")
            {
                DeMutualInterferenceLockout = EMutualInterferenceLockout.ENABLE;
            }
            else
            {
                DeMutualInterferenceLockout = EMutualInterferenceLockout.DISABLED;
            }
            DiStartIndex += CiMutualInterferenceLockout;

            // The error count is one byte, so no byte swap is done: "0A" becomes 10.
            DstrDevidedData = "0x" + DstrDataText.Substring(DiStartIndex, CiInterferenceLightErrorEvaluationCount);
            DiValue = System.Convert.ToInt16(DstrDevidedData, 16);
            DstrInterferenceLightErrorEvaluationCount = DiValue.ToString("D");
            DiStartIndex += CiInterferenceLightErrorEvaluationCount;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiScanCode);
            // Only "01" sets the scan code flag; anything else clears it.
            if (DstrDevidedData == "01")
            {
                DbScanCode = true;
            }
            else
            {
                DbScanCode = false;
            }

            // The scan code and reserve widths are added to the index, but nothing after them is
            // read.
            DiStartIndex += CiScanCode;

            DiStartIndex += CiInterferenceResistFunctionReserve1;

        }
    }
}
