namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds a pre-reset setting together with the error code of the read that filled it.
    /// </summary>
    class CPreResetInfo
    {
        private CPreReset DclPreReset;

        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        public CPreResetInfo()
        {
            // Starts with the default pre-reset values rather than null.
            DclPreReset = new CPreReset();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 프리리셋 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CPreReset GetPreReset()
        {
            return this.DclPreReset;
        }
        /// <summary>
        /// 프리리셋 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInPreReset"></param>
        public void SetPreReset(CPreReset DclInPreReset)
        {
            // Stores the reference itself.
            this.DclPreReset = DclInPreReset;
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
