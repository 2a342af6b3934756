using System;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// Rated response time, which is read-only. Both values are parsed from the start of the same
    /// text.
    /// </summary>
    public class CRatedResponseTime : CDataAddrress
    {
        private string DstrResponseTimeMs;
        private string DstrResponseTimeUs;

        /// <summary>
        /// The ms value takes 4 hex characters (2 bytes) and the us value 8 hex characters (4
        /// bytes).
        /// </summary>
        int CiResTimeMsSize = 4;
        int CiResTimeUsSize = 8;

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

            // Reads again from the same offset, not from after the ms field.
            DstrTempValue = DstrDataText.Substring(IdxAddr, CiResTimeUsSize);
            // Reverses the bytes within each 16-bit half but keeps the halves in the same order.
            // "14000000" becomes 0x00140000.
            DstrTempValue = "0x" + DstrTempValue.Substring(2, 2) + DstrTempValue.Substring(0, 2) + DstrTempValue.Substring(6, 2) + DstrTempValue.Substring(4, 2);
            DiValue = Convert.ToInt32(DstrTempValue, 16);
            DstrResponseTimeUs = DiValue.ToString("D");
        }
    }
}
