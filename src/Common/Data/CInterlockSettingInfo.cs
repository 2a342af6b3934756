namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// インターロック設定情報クラス
    /// </summary>
    class CInterlockSettingInfo
    {
        #region Field
        
        /// <summary>
        /// インターロック設定情報フィールド
        /// </summary>
        private CInterlockSetting DclInterlockSetting;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInterlockSettingInfo()
        {
            DclInterlockSetting = new CInterlockSetting();

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// インターロック設定情報取得
        /// </summary>
        /// <returns>インターロック設定情報</returns>
        public CInterlockSetting GetInterlockSetting()
        {
            return DclInterlockSetting;
        }

        /// <summary>
        /// インターロック設定情報設定
        /// </summary>
        /// <param name="DclInInterlockSetting">インターロック設定情報</param>
        public void SetInterlockSetting(CInterlockSetting DclInInterlockSetting)
        {
            // The reference is stored as given, without a copy.
            DclInterlockSetting = DclInInterlockSetting;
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
