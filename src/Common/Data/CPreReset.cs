/*
 * Keeps the pre-reset settings as strings: the function on/off flag, a blocked count limit and a
 * time limit. GetDataText encodes them into one hex text, and RefreshData decodes the same layout
 * back into the fields. The time field is held in tenths and sent low byte first, and both methods
 * apply that conversion in opposite directions. IsEqual compares the current encoding with the
 * text kept in CIFUData.DstrPreReset, so a caller can refresh or edit the fields and then check
 * whether the two copies match.
 */
using System;

namespace SDManager3.Common.Data
{
    public class CPreReset : CDataAddrress
    {

        private bool DbPreResetFunc;
        private string DstrBlockedCntLim;
        private string DstrLimTime;

        private static bool CbInitPreResetFunc = false;
        private static string CstrInitBlockedCntLim = "0";
        private static string CstrInitLimTime = "8";

        /// <summary>
        /// Public bounds for the count and time strings, with a separate pair of time bounds below;
        /// the setters in this class store any string without checking them.
        /// </summary>
        public static int CstrMinBlockedCntLim = 0;
        public static int CstrMaxBlockedCntLim = 9;

        public static int CstrMinLimTime = 1;
        public static int CstrMaxLimTime = 15;

        public static int CstrExMinLimTime = 16;
        public static int CstrExMaxLimTime = 60;

        /// <summary>
        /// 생성자
        /// </summary>
        public CPreReset()
        {
            // A new object starts with the function off, count "0" and time "8", so GetDataText
            // gives "00005000".
            DbPreResetFunc = CPreReset.CbInitPreResetFunc;
            DstrBlockedCntLim = CPreReset.CstrInitBlockedCntLim;
            DstrLimTime = CPreReset.CstrInitLimTime;
        }

        public bool GetPreResetFunc()
        {
            return DbPreResetFunc;
        }
        public void SetPreResetFunc(bool DbInPreResetFunc)
        {
            DbPreResetFunc = DbInPreResetFunc;
        }

        public string GetBlockedCntLim()
        {
            return DstrBlockedCntLim;
        }
        public void SetBlockedCntLim(string DstrInBlockedCntLim)
        {
            DstrBlockedCntLim = DstrInBlockedCntLim;
        }

        public string GetLimTime()
        {
            return DstrLimTime;
        }
        public void SetLimTime(string DstrInLimTime)
        {
            DstrLimTime = DstrInLimTime;
        }

        /// <summary>
        /// 프리리셋 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            string DstrData;

            if (true == DbPreResetFunc)
            {
                DstrData = "01";
            }
            else
            {
                DstrData = "00";
            }

            // int.Parse throws on a non-numeric string. X2 keeps two hex characters only while the
            // count is at most 255; a larger value makes the text longer and shifts the fields
            // after it.
            DstrData = DstrData + int.Parse(DstrBlockedCntLim).ToString("X2");

            // The time goes out in tenths, low byte first: "8" gives 80, which is "0050" and is
            // sent as "5000". The text stays four characters while the time is at most 6553.
            string DstrDataTemp = (int.Parse(DstrLimTime) * 10).ToString("X4");
            DstrData = DstrData + DstrDataTemp.Substring(2, 2);
            DstrData = DstrData + DstrDataTemp.Substring(0, 2);

            return DstrData;
        }
        /// <summary>
        /// 프리리셋 설정이 일치 하는지 확인 한다.
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            // string.Equals is an ordinal, case-sensitive match, and GetDataText writes upper-case
            // hex, so stored text with lower-case hex letters does not match.
            return CIFUData.DstrPreReset.Equals(GetDataText());
        }
        /// <summary>
        /// 프리리셋 정보를 갱신 한다.
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            int IdxAddr = 0;

            // 1.프리리셋 기능 읽기
            string DstrTemp;
            // Any code other than "00" turns the function on.
            DstrTemp = DstrDataText.Substring(IdxAddr, CDataAddrress.CiPreresetFuncSetting);
            if (DstrTemp == "00")
            {
                DbPreResetFunc = false;
            }
            else
            {
                DbPreResetFunc = true;
            }
            IdxAddr += CDataAddrress.CiPreresetFuncSetting;

            // 2.제한 회수 읽기
            DstrTemp = "0x" + DstrDataText.Substring(IdxAddr, CDataAddrress.CiPreresetInterruptedCountLimit);
            // Convert.ToInt32 with base 16 accepts the "0x" prefix, so "03" gives 3, which is
            // stored as the decimal text "3".
            int DiValue = Convert.ToInt32(DstrTemp, 16);
            DstrBlockedCntLim = DiValue.ToString("D");
            IdxAddr += CDataAddrress.CiPreresetInterruptedCountLimit;

            // 3.제한 시간 읽기
            DstrTemp = DstrDataText.Substring(IdxAddr, CDataAddrress.CiPreresetFuncTimeLimit);
            // Swaps the two bytes back, so "5000" becomes 0x0050 = 80, and integer division by ten
            // gives "8". A value such as 85 would truncate to "8".
            DstrTemp = "0x" + DstrTemp.Substring(2, 2) + DstrTemp.Substring(0, 2);
            DiValue = Convert.ToInt32(DstrTemp, 16);
            DstrLimTime = (DiValue / 10).ToString("D");
            IdxAddr += CDataAddrress.CiPreresetFuncTimeLimit;
        }
    }
}
