namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds a rated response time together with the error code of the read that filled it.
    /// </summary>
    public class CRatedResponseTimeInfo
    {
        private CRatedResponseTime DclRatedReponseTime;

        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        public CRatedResponseTimeInfo()
        {
            // Starts with empty time strings rather than null.
            DclRatedReponseTime = new CRatedResponseTime(); ;
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 정격 응답시간 설정 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CRatedResponseTime GetRatedResponseTime()
        {
            return this.DclRatedReponseTime;
        }
        /// <summary>
        /// 정격 응답시간 설정 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInRatedReponseTime"></param>
        public void SetRatedResponseTime(CRatedResponseTime DclInRatedReponseTime)
        {
            this.DclRatedReponseTime = DclInRatedReponseTime;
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
