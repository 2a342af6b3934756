/*
 * Holds the EDM on/off flags and allowed delay times for the normal and mute states, and converts
 * them to and from a hex data text. Each delay is kept as a one-decimal string and sent as a
 * 16-bit count of hundredths with its low byte first. GetDataText builds the text in a fixed field
 * order. RefreshData walks a received text in the same order, using field widths from the base
 * class CDataAddrress. IsEqual compares the current encoding with the text stored in
 * CIFUData.DstrEDMSetting.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// EDM設定クラス
    /// </summary>
    public class CEDMSetting : CDataAddrress
    {
        private static readonly bool CbInitEDM = false;
        /// <summary>
        /// These limits are formatted with "F1", giving "0.3", "0.1", "2.5", "2.6" and "4.0", using
        /// the current culture's decimal separator.
        /// </summary>
        public static readonly string CstrInitAllowDelayTime =
            new decimal(0.3).ToString("F1");
        public static readonly string CstrMinDstrAllowDelayTime =
            new decimal(0.1).ToString("F1");
        public static readonly string CstrMaxDstrAllowDelayTime =
            new decimal(2.5).ToString("F1");
        public static readonly string CstrExMinDstrAllowDelayTime =
            new decimal(2.6).ToString("F1");
        public static readonly string CstrExMaxDstrAllowDelayTime =
            new decimal(4).ToString("F1");

        private bool DbEDM;                                 // EDM
        private string DstrAllowDelayTime;                  // 許容遅延時間
        private bool DbMuteEDM;                             // ミュート時EDM
        private string DstrMuteAllowDelayTime;              // ミュート時許容遅延時間

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CEDMSetting()
        {
            // Both modes start with EDM off and a delay of "0.3", which encodes as "00001E000000"
            // followed by "1E00".
            DbEDM = CbInitEDM;
            DstrAllowDelayTime = CstrInitAllowDelayTime;
            DbMuteEDM = CbInitEDM;
            DstrMuteAllowDelayTime = CstrInitAllowDelayTime;
        }

        /// <summary>
        /// EDM取得
        /// </summary>
        /// <returns>EDM</returns>
        public bool GetEDM()
        {
            return DbEDM;
        }

        /// <summary>
        /// EDM設定
        /// </summary>
        /// <param name="DbInEDM">EDM</param>
        public void SetEDM(bool DbInEDM)
        {
            DbEDM = DbInEDM;
        }

        /// <summary>
        /// 許容遅延時間取得
        /// </summary>
        /// <returns>許容遅延時間</returns>
        public string GetAllowDelayTime()
        {
            return DstrAllowDelayTime;
        }

        /// <summary>
        /// 許容遅延時間設定
        /// </summary>
        /// <param name="DstrInAllowDelayTime">許容遅延時間</param>
        public void SetAllowDelayTime(string DstrInAllowDelayTime)
        {
            DstrAllowDelayTime = DstrInAllowDelayTime;
        }

        /// <summary>
        /// ミュート時EDM取得
        /// </summary>
        /// <returns>ミュート時EDM</returns>
        public bool GetMuteEDM()
        {
            return DbMuteEDM;
        }

        /// <summary>
        /// ミュート時EDM設定
        /// </summary>
        /// <param name="DbInMuteEDM">ミュート時EDM</param>
        public void SetMuteEDM(bool DbInMuteEDM)
        {
            DbMuteEDM = DbInMuteEDM;
        }

        /// <summary>
        /// ミュート時許容遅延時間取得
        /// </summary>
        /// <returns>ミュート時許容遅延時間</returns>
        public string GetMuteAllowDelayTime()
        {
            return DstrMuteAllowDelayTime;
        }

        /// <summary>
        /// ミュート時許容遅延時間設定
        /// </summary>
        /// <param name="DstrInMuteAllowDelayTime">ミュート時許容遅延時間</param>
        public void SetMuteAllowDelayTime(
            string DstrInMuteAllowDelayTime)
        {
            DstrMuteAllowDelayTime = DstrInMuteAllowDelayTime;
        }

        /// <summary>
        /// データ文字列取得
        /// </summary>
        /// <returns>データ文字列</returns>
        public string GetDataText()
        {
            string DstrDataText;                            // 返信データ

            if (DbEDM)
            {
                DstrDataText = "01";
            }
            else
            {
                DstrDataText = "00";
            }

            // Fills the reserved byte after the function flag.
            DstrDataText += "00";

            // Parses with the current culture, so the string must use the same separator that "F1"
            // produced. A non-numeric string throws FormatException. The cast truncates the value,
            // and "0.3" becomes 30, which is "001E".
            string DstrData =
                ((int)(decimal.Parse(DstrAllowDelayTime) * 100))
                    .ToString("X4");

            // Writes the low byte first, then the high byte, so "001E" becomes "1E00".
            DstrDataText += DstrData.Substring(2, 2);
            DstrDataText += DstrData.Substring(0, 2);

            // For example, EDM on with "0.3" and mute EDM off with "2.5" gives "01001E00" followed
            // by "0000FA00", because 250 is 0x00FA.
            if (DbMuteEDM)
            {
                DstrDataText += "01";
            }
            else
            {
                DstrDataText += "00";
            }

            DstrDataText += "00";

            // Uses the same encoding as the normal delay.
            DstrData =
                ((int)(decimal.Parse(DstrMuteAllowDelayTime) * 100)).ToString(
                    "X4");

            DstrDataText += DstrData.Substring(2, 2);
            DstrDataText += DstrData.Substring(0, 2);

            return DstrDataText;
        }

        // ============================================================
        //   メンバ関数
        // ============================================================
        /// <summary>
        /// 受信済みEDM設定との一致判定
        /// </summary>
        /// <returns>一致時true</returns>
        public bool IsEqual()
        {
            // String.Equals is ordinal and case-sensitive. Because GetDataText writes uppercase
            // hex, a stored text with lowercase hex digits would not match.
            return CIFUData.DstrEDMSetting.Equals(GetDataText());
        }

        /// <summary>
        /// データ再取得
        /// </summary>
        /// <param name="DstrDataText">データ文字列</param>
        public void RefreshData(string DstrDataText)
        {
            int DiAddress = 0;
            string DstrTmp;

            // Only "00" turns EDM off; any other code turns it on.
            DstrTmp =
                DstrDataText.Substring(DiAddress, CiEdmFuncSetting);
            if (DstrTmp == "00")
            {
                DbEDM = false;
            }
            else
            {
                DbEDM = true;
            }

            // Skips the function flag and then the reserved byte, mirroring the order GetDataText
            // writes them.
            DiAddress += CiEdmFuncSetting;

            DiAddress += CiEdmReserve1;

            // The delay field must be at least four characters long, or the Substring calls below
            // throw.
            DstrTmp =
                DstrDataText.Substring(DiAddress, CiEdmAllowableDelayTime);
            // Swaps the bytes back into their natural order, and Convert.ToInt32 with base 16
            // accepts the "0x" prefix. For example, "1E00" becomes "0x001E", which is 30.
            DstrTmp = "0x" + DstrTmp.Substring(2, 2) + DstrTmp.Substring(0, 2);
            int DiTmp = Convert.ToInt32(DstrTmp, 16);
            // Divides by 100 and rounds to one decimal, so 30 gives "0.3" and 27 (0x001B) also
            // gives "0.3".
            DstrAllowDelayTime = ((decimal)DiTmp / 100).ToString("F1");

            DiAddress += CiEdmAllowableDelayTime;

            // The mute fields repeat the normal layout, so both parts must stay in the same order
            // and widths as GetDataText.
            DstrTmp =
                DstrDataText.Substring(DiAddress, CiEdmMuteFuncSetting);
            if (DstrTmp == "00")
            {
                DbMuteEDM = false;
            }
            else
            {
                DbMuteEDM = true;
            }

            DiAddress += CiEdmMuteFuncSetting;

            DiAddress += CiEdmMuteReserve1;

            DstrTmp =
                DstrDataText.Substring(DiAddress, CiEdmMuteAllowableDelayTime);
            DstrTmp = "0x" + DstrTmp.Substring(2, 2) + DstrTmp.Substring(0, 2);
            DiTmp = Convert.ToInt32(DstrTmp, 16);
            // Uses the same byte swap and scaling as the normal delay.
            DstrMuteAllowDelayTime = ((decimal)DiTmp / 100).ToString("F1");

            DiAddress += CiEdmMuteAllowableDelayTime;
        }
    }
}
