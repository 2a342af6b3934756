using System;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// Rated response time, which is read-only. The ms value is parsed from bytes 0-1 and the us
    /// value from bytes 2-3.
    /// </summary>
    public class CRatedResponseTime : CDataAddrress
    {
        private string DstrResponseTimeMs;
        private string DstrResponseTimeUs;

        /// <summary>
        /// The ms value and the us value take 4 hex characters (2 bytes) each.
        /// </summary>
        int CiResTimeMsSize = 4;
        int CiResTimeUsSize = 4;

        /// <summary>
        /// 생성자
        /// </summary>
        public CRatedResponseTime()
        {
            // Both values stay empty until RefreshData runs.
            DstrResponseTimeMs = "";
            DstrResponseTimeUs = "";
        }

        public string GetRatedResponseTimeMs()
        {
            return DstrResponseTimeMs;
        }

        public string GetRatedResponseTimeUs()
        {
            return DstrResponseTimeUs;
        }

        /// <summary>
        /// 정격 응답시간 설정 정보를 갱신 한다.
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            int IdxAddr = 0;
            string DstrTempValue;
            int DiValue;

            // 정격 응답시간
            DstrTempValue = DstrDataText.Substring(IdxAddr, CiResTimeMsSize);
            // Little-endian, 2 bytes: "1400" becomes 0x0014, which is 20.
            DstrTempValue = "0x" + DstrTempValue.Substring(2, 2) + DstrTempValue.Substring(0, 2);
            DiValue = Convert.ToInt32(DstrTempValue, 16);
            DstrResponseTimeMs = DiValue.ToString("D");

            // The us field follows the ms field: little-endian, 2 bytes, "14003200" gives 0x0032.
            DstrTempValue = DstrDataText.Substring(IdxAddr + CiResTimeMsSize, CiResTimeUsSize);
            DstrTempValue = "0x" + DstrTempValue.Substring(2, 2) + DstrTempValue.Substring(0, 2);
            DiValue = Convert.ToInt32(DstrTempValue, 16);
            DstrResponseTimeUs = DiValue.ToString("D");
        }
    }
}
