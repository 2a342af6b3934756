namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 規制開放カウント情報クラス
    /// </summary>
    class CLoadOpenCloseCntInfo
    {
        #region Field
        /// <summary>
        /// 規制開放カウント機能フィールド
        /// </summary>
        private CLoadOpenCloseCnt DclLoadOpenCloseCnt;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;
        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLoadOpenCloseCntInfo()
        {
            DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 規制開放カウント機能取得
        /// </summary>
        /// <returns>規制開放カウント機能</returns>
        public CLoadOpenCloseCnt GetLoadOpenCloseCnt()
        {
            return DclLoadOpenCloseCnt;
        }

        /// <summary>
        /// 規制開放カウント機能設定
        /// </summary>
        /// <param name="DclInLoadOpenCloseCnt">規制開放カウント機能</param>
        public void SetLoadOpenCloseCnt(CLoadOpenCloseCnt DclInLoadOpenCloseCnt)
        {
            // The reference is stored as given, without a copy.
            DclLoadOpenCloseCnt = DclInLoadOpenCloseCnt;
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
