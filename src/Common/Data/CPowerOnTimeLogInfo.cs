namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds one power-on time log together with the error code of the read that filled it.
    /// </summary>
    public class CPowerOnTimeLogInfo
    {
        private CPowerOnTimeLog DclPowerOnTimeLog;
        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public CPowerOnTimeLogInfo()
        {
            // Starts with an empty log so GetPowerOnTimeLog never returns null unless null is set.
            DclPowerOnTimeLog = new CPowerOnTimeLog();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 전원 투입 시간 로그 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CPowerOnTimeLog GetPowerOnTimeLog()
        {
            return this.DclPowerOnTimeLog;
        }
        /// <summary>
        /// 전원 투입 시간 로그 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInPowerOnTimeLog"></param>
        public void SetPowerOnTimeLog(CPowerOnTimeLog DclInPowerOnTimeLog)
        {
            // Stores the reference itself, not a copy.
            this.DclPowerOnTimeLog = DclInPowerOnTimeLog;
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
