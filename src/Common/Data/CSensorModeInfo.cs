namespace SDManager3.Common.Data
{
    /// <summary>
    /// Holds the sensor mode together with the error code of the read that filled it.
    /// </summary>
    public class CSensorModeInfo
    {
        private Common.Settings.ESensorMode DeSensorMode;
        private Common.Settings.EErrorCode DeErrorCode;

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public CSensorModeInfo()
        {
            // NORMAL is the mode before any read.
            DeSensorMode = Common.Settings.ESensorMode.NORMAL;
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }
        #endregion

        /// <summary>
        /// 센서모드를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public Common.Settings.ESensorMode GetSensorMode()
        {
            return DeSensorMode;
        }
        /// <summary>
        /// 센서모드를 설정 한다.
        /// </summary>
        /// <param name="DeInSensorMode"></param>
        public void SetSensorMode(Common.Settings.ESensorMode DeInSensorMode)
        {
            // The mode is stored without checking it.
            DeSensorMode = DeInSensorMode;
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
