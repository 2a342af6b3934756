namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 点灯受光情報クラス
    /// </summary>
    class CLightReceptionInfo
    {
        #region Field

        /// <summary>
        /// 点灯受光処理フィールド
        /// </summary>
        private CLightReception DclLightReception;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLightReceptionInfo()
        {
            DclLightReception = new CLightReception();

            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion // Field

        /// <summary>
        /// 点灯受光取得
        /// </summary>
        /// <returns>点灯受光情報</returns>
        public CLightReception GetLightReception()
        {
            return DclLightReception;
        }

        /// <summary>
        /// 点灯受光設定
        /// </summary>
        /// <param name="DclInLightReception">点灯受光情報</param>
        public void SetLightReception(CLightReception DclInLightReception)
        {
            // The reference is stored as given, without a copy.
            DclLightReception = DclInLightReception;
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
