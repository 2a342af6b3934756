namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds a response time selection together with the error code of the read that filled it.
    /// </summary>
    class CResponseTimeSelectionSettingInfo
    {
        private CResponseTimeSelectionSetting DclResponseTimeSelectionSetting;

        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        public CResponseTimeSelectionSettingInfo()
        {
            // Starts in NORMAL mode rather than null.
            DclResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 응답시간 설정 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CResponseTimeSelectionSetting GetResponseTimeSelectionSetting()
        {
            return this.DclResponseTimeSelectionSetting;
        }
        /// <summary>
        /// 응답시간 설정 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInResponseTimeSelectionSetting"></param>
        public void SetResponseTimeSelectionSetting(CResponseTimeSelectionSetting DclInResponseTimeSelectionSetting)
        {
            // Stores the reference itself.
            this.DclResponseTimeSelectionSetting = DclInResponseTimeSelectionSetting;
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
