namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds a PSDI setting together with the error code of the read that filled it.
    /// </summary>
    class CPsdiFuncInfo
    {
        private CPsdiFunc DclPsdiFunc;

        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        public CPsdiFuncInfo()
        {
            // Starts disabled rather than null.
            DclPsdiFunc = new CPsdiFunc();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// PSDI 기능 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CPsdiFunc GetPsdiFunc()
        {
            return this.DclPsdiFunc;
        }
        /// <summary>
        /// PSDI 기능 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInPsdiFunc"></param>
        public void SetPsdiFunc(CPsdiFunc DclInPsdiFunc)
        {
            // Stores the reference itself.
            this.DclPsdiFunc = DclInPsdiFunc;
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
