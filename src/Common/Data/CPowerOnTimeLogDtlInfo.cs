namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds two power-on time detail logs, one plain and one with the Emt suffix, together with
    /// the error code of the read that filled them.
    /// </summary>
    public class CPowerOnTimeLogDtlInfo
    {
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtl;
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtlEmt;
        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public CPowerOnTimeLogDtlInfo()
        {
            // Both logs start as empty instances, so the getters never return null until a caller
            // sets one.
            DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();
            DclPowerOnTimeLogDtlEmt = new CPowerOnTimeLogDtl();
            // NORMAL is the starting state, so a holder that was never filled reports no error.
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 전원 투입 시간 상세 로그 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtl()
        {
            return this.DclPowerOnTimeLogDtl;
        }
        /// <summary>
        /// 전원 투입 시간 상세 로그 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInPowerOnTimeLogDtl"></param>
        public void SetPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            // Stores the reference itself; later changes made through the caller's object show up
            // here.
            this.DclPowerOnTimeLogDtl = DclInPowerOnTimeLogDtl;
        }

        /// <summary>
        /// Returns the Emt copy, which is kept apart from the log returned by GetPowerOnTimeLogDtl.
        /// </summary>
        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtlEmt()
        {
            return this.DclPowerOnTimeLogDtlEmt;
        }
        /// <summary>
        /// 전원 투입 시간 상세 로그 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInPowerOnTimeLogDtl"></param>
        public void SetPowerOnTimeLogDtlEmt(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            this.DclPowerOnTimeLogDtlEmt = DclInPowerOnTimeLogDtl;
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
