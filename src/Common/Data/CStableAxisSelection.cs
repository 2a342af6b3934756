/*
 * Holds the stable-axis selection settings as decimal strings and converts them to and from a
 * 16-character hex text. GetDataText writes an on/off byte, two axis numbers, the input pulse
 * width and the acceptable time as one byte each, followed by three zero bytes.
 * GetDataTextWithoutAP writes the same layout but always with "00" in the first byte. RefreshData
 * reads the first five fields back and converts the numbers to decimal text.
 */
using SDManager3.Common.Settings;
using System;
using System.Windows.Controls;

namespace SDManager3.Common.Data
{
    public class CStableAxisSelection : CDataAddrress
    {
        private static bool CbInitStableAxisSelectionFunc = false;
        /// <summary>
        /// One default axis number is used for both axis fields.
        /// </summary>
        private static string CstrInitEnableAxisNumber = "3";
        private static string CstrInitInputPulseWidth = "10";
        private static string CstrInitAcceptableTime = "30";
        
        private bool DbStableAxisSelectionFunc;
        private string DstrEnableAxisNumner_1;
        private string DstrEnableAxisNumner_2;
        private string DstrInputPulseWidth;
        private string DstrAcceptableTime;
        private string DstrReserve;

        /// <summary>
        /// Public limits for the decimal values: axis 0 to 7, pulse width 1 to 50 and time 1 to 60.
        /// Values in these ranges fit in the two hex digits each field gets.
        /// </summary>
        public static int CstrMinEnableAxisNumner = 0;
        public static int CstrMaxEnableAxisNumner = 7;
        public static int CstrMinInpuPulseWidth = 1;
        public static int CstrMaxInputPulseWidth = 50;
        public static int CstrMinAcceptableTime = 1;
        public static int CstrMaxAcceptableTime = 60;

        public CStableAxisSelection()
        {
            DbStableAxisSelectionFunc = CbInitStableAxisSelectionFunc;
            DstrEnableAxisNumner_1 = CstrInitEnableAxisNumber;
            DstrEnableAxisNumner_2 = CstrInitEnableAxisNumber;
            DstrInputPulseWidth = CstrInitInputPulseWidth;
            DstrAcceptableTime = CstrInitAcceptableTime;
            DstrReserve = "000000";
        }

        /// <summary>
        /// With the defaults the result is "00" + "03" + "03" + "0A" + "1E" + "000000" =
        /// "0003030A1E000000".
        /// </summary>
        public string GetDataText()
        {
            string DstrData;
            if (DbStableAxisSelectionFunc == true)
            {
                DstrData = "01";
            }
            else
            {
                DstrData = "00";
            }
            // Each value goes through int.Parse, so non-numeric text throws FormatException; a
            // value above 255 would give more than two digits and shift every field after it.
            DstrData += (int.Parse(DstrEnableAxisNumner_1)).ToString("X2");
            DstrData += (int.Parse(DstrEnableAxisNumner_2)).ToString("X2");
            DstrData += (int.Parse(DstrInputPulseWidth)).ToString("X2");
            DstrData += (int.Parse(DstrAcceptableTime)).ToString("X2");
            DstrData += "000000";

            return DstrData;
        }

        /// <summary>
        /// Both branches write "00", so the first byte is "00" whatever the flag holds; the
        /// remaining fields match GetDataText.
        /// </summary>
        public string GetDataTextWithoutAP()
        {
            string DstrData;
            if (DbStableAxisSelectionFunc == true)
            {
                DstrData = "00";
            }
            else
            {
                DstrData = "00";
            }
            DstrData += (int.Parse(DstrEnableAxisNumner_1)).ToString("X2");
            DstrData += (int.Parse(DstrEnableAxisNumner_2)).ToString("X2");
            DstrData += (int.Parse(DstrInputPulseWidth)).ToString("X2");
            DstrData += (int.Parse(DstrAcceptableTime)).ToString("X2");
            DstrData += "000000";

            return DstrData;
        }

        /// <summary>
        /// Field widths come from the inherited constants; the trailing reserve is not read, and
        /// the reserve field is set back to "000000".
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiStartIndex = 0;
            int DiValue;
            string DstrDevidedData;
            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiStableAxisFunctionSetting);

            // Only "00" means off; any other text, including an unexpected code, turns the
            // function on.
            if (DstrDevidedData == "00")
            {
                DbStableAxisSelectionFunc = false;
            }
            else
            {
                DbStableAxisSelectionFunc = true;
            }
            DiStartIndex += CiStableAxisFunctionSetting;

            // Each number is read as hex and stored as decimal text: "1E" becomes "30".
            DstrDevidedData = "0x" + DstrDataText.Substring(DiStartIndex, CiEnableAxis_1);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrEnableAxisNumner_1 = DiValue.ToString("D");
            DiStartIndex += CiEnableAxis_1;

            DstrDevidedData = "0x" + DstrDataText.Substring(DiStartIndex, CiEnableAxis_2);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrEnableAxisNumner_2 = DiValue.ToString("D");
            DiStartIndex += CiEnableAxis_2;

            DstrDevidedData = "0x" + DstrDataText.Substring(DiStartIndex, CiInputPulseWidth);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrInputPulseWidth = DiValue.ToString("D");
            DiStartIndex += CiInputPulseWidth;

            DstrDevidedData = "0x" + DstrDataText.Substring(DiStartIndex, CiAcceptableTime);
            DiValue = System.Convert.ToInt32(DstrDevidedData, 16);
            DstrAcceptableTime = DiValue.ToString("D");

            DstrReserve = "000000";
        }
    }
}
