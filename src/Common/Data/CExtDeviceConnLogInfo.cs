using SDManager3.Common.Settings;


namespace SDManager3.Common.Data
{
    /**
    *@brief 外部機器接続ログ情報クラス
    */
    public class CExtDeviceConnLogInfo
    {
        //! 外部機器接続ログ内容
        private CExtDeviceConnLog DclExtDeviceConnLog;

        //! エラーコード
        private EErrorCode DeErrorCode;

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CExtDeviceConnLogInfo()
        {
            // Each holder starts with an empty log and the NORMAL status.
            DclExtDeviceConnLog = new CExtDeviceConnLog();
            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion

        #region メソッド
        /**
		 * @brief    外部機器接続ログの取得
		 * @param[in]    なし
		 * @return   外部機器接続ログ
		 */
        public CExtDeviceConnLog GetExtDeviceConnLog()
        {
            return DclExtDeviceConnLog;
        }

        /**
		 * @brief    外部機器接続ログの設定
		 * @param[in]    DclInExtDeviceConnLog = 外部機器接続ログ
		 * @return   なし
		 */
        public void SetExtDeviceConnLog(CExtDeviceConnLog DclInExtDeviceConnLog)
        {
            DclExtDeviceConnLog = DclInExtDeviceConnLog;
        }


        /**
		 * @brief    エラーコードの取得
		 * @param[in]    なし
		 * @return   エラーコード
		 */
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /**
		 * @brief    エラーコードの設定
		 * @param[in]    DeInErrorCode = エラーコード
		 * @return   なし
		 */
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
        #endregion
    }
}
