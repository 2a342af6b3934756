using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /**
    *@brief エラーログ情報クラス
    */
    public class CErrorLogInfo
    {
        //! エラーログ
        private CErrorLog DclErrorLog;

        //! エラーコード
        private EErrorCode DeErrorCode;

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CErrorLogInfo()
        {
            // Each holder starts with an empty log and the NORMAL status.
            DclErrorLog = new CErrorLog();
            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion

        #region メソッド
        /**
		 * @brief    エラーログの取得
		 * @param[in]    なし
		 * @return   エラーログ
		 */
        public CErrorLog GetErrorLog()
        {
            return DclErrorLog;
        }

        /**
		 * @brief    エラーログの設定
		 * @param[in]    DclInErrorLog = エラーログ
		 * @return   なし
		 */
        public void SetErrorLog(CErrorLog DclInErrorLog)
        {
            DclErrorLog = DclInErrorLog;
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
