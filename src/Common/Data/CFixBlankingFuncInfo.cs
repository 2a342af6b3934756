using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /**
    *@brief 分解機能設定情報クラス
    */
    public class CFixBlankingFuncInfo
    {
        //! 分解機能設定クラス
        private CFixBlankingFunc DclFixBlankingFunc;

        //! エラーコード
        private EErrorCode DeErrorCode;

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CFixBlankingFuncInfo()
        {
            // Each holder starts with the default enabled setting and the NORMAL status.
            DclFixBlankingFunc = new CFixBlankingFunc();
            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion

        #region メソッド
        /**
		 * @brief    分解機能設定の取得
		 * @param[in]    なし
		 * @return   分解機能設定
		 */
        public CFixBlankingFunc GetFixBlankingFunc()
        {
            return DclFixBlankingFunc;
        }

        /**
		 * @brief    分解機能設定の設定
		 * @param[in]    DclInFixBlankingFunc = 分解機能設定
		 * @return   なし
		 */
        public void SetFixBlankingFunc(CFixBlankingFunc DclInFixBlankingFunc)
        {
            DclFixBlankingFunc = DclInFixBlankingFunc;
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
