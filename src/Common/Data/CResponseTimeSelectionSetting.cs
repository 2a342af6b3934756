/*
 * Holds the response time selection as an EResponseTime value and converts it to and from an
 * eight-character text: a two-digit field followed by three zero bytes. The field is written and
 * read as decimal digits of the enum's integer value, not as hex. RefreshData reads only that
 * field and skips the reserved ones. IsEqual compares the current encoding with
 * CIFUData.DstrResponseTimeSelectionSetting.
 */
using System;

namespace SDManager3.Common.Data
{
    public class CResponseTimeSelectionSetting : CDataAddrress
    {
        private static Common.Settings.EResponseTime CeInitResponseTime = Common.Settings.EResponseTime.NORMAL;

        private Common.Settings.EResponseTime DeResponseTime;

        public CResponseTimeSelectionSetting()
        {
            DeResponseTime = CResponseTimeSelectionSetting.CeInitResponseTime;
        }

        public Common.Settings.EResponseTime GetResponseTime()
        {
            return DeResponseTime;
        }
        public void SetResponseTime(Common.Settings.EResponseTime DeInResponseTime)
        {
            DeResponseTime = DeInResponseTime;
        }

        /// <summary>
        /// 응답시간 설정 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            string DstrData = "";
            switch (DeResponseTime)
            {
                case Common.Settings.EResponseTime.NORMAL:
                case Common.Settings.EResponseTime.TIMES_2:
                case Common.Settings.EResponseTime.TIMES_4:
                    // Writes the integer value as two decimal digits. Any other value, defined or
                    // not, is written as "00".
                    DstrData = ((int)DeResponseTime).ToString("D2");
                    break;
                default:
                    DstrData = "00";
                    break;
            }
            DstrData = DstrData + "000000";

            return DstrData;
        }
        /// <summary>
        /// 응답시간 설정이 일치 하는지 확인 한다.
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            return CIFUData.DstrResponseTimeSelectionSetting.Equals(GetDataText());
        }
        /// <summary>
        /// 응답시간 설정 정보를 갱신 한다.
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            int IdxAddr = 0;


            // 응답시간 설정
            string DstrTemp;
            DstrTemp = DstrDataText.Substring(IdxAddr, CDataAddrress.CiResTimeResponseTime);
            int i32ResponseTime = 0;
            int n32ResTime;
            // A field that does not parse as a decimal number falls back to 0.
            if (Int32.TryParse(DstrTemp, out n32ResTime) == true)
            {
                i32ResponseTime = n32ResTime;
            }
            // Enum.ToObject accepts any integer, so a number with no matching member is kept as an
            // undefined value, which GetDataText then writes as "00".
            Common.Settings.EResponseTime eResTime = (Common.Settings.EResponseTime)Enum.ToObject(typeof(Common.Settings.EResponseTime), i32ResponseTime);
            DeResponseTime = eResTime;
            IdxAddr += CDataAddrress.CiResTimeResponseTime;
            // The three reserved fields are skipped without being read.
            IdxAddr += CDataAddrress.CiResTimeReserve1;
            IdxAddr += CDataAddrress.CiResTimeReserve2;
            IdxAddr += CDataAddrress.CiResTimeReserve3;
        }
    }
}
