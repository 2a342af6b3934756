namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 床メット機能概略情報クラス
    /// </summary>
    class CFltBlankingFuncInfo
    {
        #region Field

        /// <summary>
        /// 床メット機能概略フィールド
        /// </summary>
        private CFltBlankingFunc DclFltBlankingFunc;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFltBlankingFuncInfo()
        {
            DclFltBlankingFunc = new CFltBlankingFunc();

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 床メット機能概略取得
        /// </summary>
        /// <returns>床メット機能概略</returns>
        public CFltBlankingFunc GetFltBlankingFunc()
        {
            return DclFltBlankingFunc;
        }

        /// <summary>
        /// 床メット機能概略設定
        /// </summary>
        /// <param name="DclInFltBlankingFunc">床メット機能概略</param>
        public void SetFltBlankingFunc(CFltBlankingFunc DclInFltBlankingFunc)
        {
            // The reference is stored as given, so later changes through the caller's object show
            // here.
            DclFltBlankingFunc = DclInFltBlankingFunc;
        }

        /// <summary>
        /// エラーフラグ取得
        /// </summary>
        /// <returns>エラーフラグ</returns>
        /// <remarks>
        /// 0:正常，-1:エラー
        /// </remarks>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーフラグ設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーフラグ</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
