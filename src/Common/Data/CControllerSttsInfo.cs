using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// コントローラ運転状態情報クラス
    /// </summary>
    public class CControllerSttsInfo
    {
        private ESensorMode DeSensorMode;
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CControllerSttsInfo()
        {
            DeSensorMode = ESensorMode.NONE;
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// センサーモード取得
        /// </summary>
        /// <returns>センサーモード</returns>
        public ESensorMode GetSensorMode()
        {
            return DeSensorMode;
        }

        /// <summary>
        /// センサーモード設定
        /// </summary>
        /// <param name="DeInSensorMode">設定センサーモード</param>
        public void SetSensorMode(ESensorMode DeInSensorMode)
        {
            DeSensorMode = DeInSensorMode;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <remarks>
        /// 最後に取得したコントローラ運転状態通信のエラーコード
        /// </remarks>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
