namespace SDManager3.Common.Data
{
    /// <summary>
    /// Connection counts kept as raw text: one from the Rcv side and one from the Emt side,
    /// together with the error code of the read that filled them.
    /// </summary>
    public class CSensorConnCntInfo
    {
        private string DstrConnCntRcv;
        private string DstrConnCntEmt;
        private Common.Settings.EErrorCode DeErrorCode;
        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public CSensorConnCntInfo()
        {
            // Both counts start as empty strings until they are set.
            DstrConnCntRcv = "";
            DstrConnCntEmt = "";
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 연결 카운트를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetConnCnt()
        {
            // GetConnCnt and SetConnCnt work on the Rcv count.
            return DstrConnCntRcv;
        }
        /// <summary>
        /// 연결 카운트를 설정 한다.
        /// </summary>
        /// <param name="DstrInConnCnt"></param>
        public void SetConnCnt(string DstrInConnCnt)
        {
            DstrConnCntRcv = DstrInConnCnt;
        }

        /// <summary>
        /// 연결 카운트를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public string GetConnCntEmt()
        {
            return DstrConnCntEmt;
        }
        /// <summary>
        /// 연결 카운트를 설정 한다.
        /// </summary>
        /// <param name="DstrInConnCntEmt"></param>
        public void SetConnCntEmt(string DstrInConnCntEmt)
        {
            // Kept separately from the Rcv count.
            DstrConnCntEmt = DstrInConnCntEmt;
        }

        /// <summary>
        /// 에러코드를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public Common.Settings.EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }
        /// <summary>
        /// 에러코드를 설정 한다.
        /// </summary>
        /// <param name="DeInErrorCode"></param>
        public void SetErrorCode(Common.Settings.EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
