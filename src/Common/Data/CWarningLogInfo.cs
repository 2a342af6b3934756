/*
 * Pairs one CWarningLog with a status code that starts as NORMAL. GetWarningLog hands out the held
 * log itself, and SetWarningLog replaces it without copying.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// 警告・異常履歴情報クラス
    /// </summary>
    public class CWarningLogInfo
    {
        #region メンバ変数

        /// <summary>
        ///  警告・異常履歴
        /// </summary>
        private CWarningLog DclWarningLog;
        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion メンバ変数

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLogInfo()
        {
            // A fresh, empty log, so GetWarningLog never returns null unless null is set.
            this.DclWarningLog = new CWarningLog();
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <returns>警告・異常履歴</returns>
        public CWarningLog GetWarningLog()
        {
            // Same instance each call, so changes through it persist here.
            return this.DclWarningLog;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DclInWarningLog">設定する警告・異常履歴</param>
        public void SetWarningLog( CWarningLog DclInWarningLog )
        {
            // Stores the reference as given, with no null check.
            this.DclWarningLog = DclInWarningLog;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            // Returns the code most recently set.
            return this.DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">設定するエラーコード</param>
        public void SetErrorCode( EErrorCode DeInErrorCode )
        {
            // Plain overwrite. Nothing else in this class changes it.
            this.DeErrorCode = DeInErrorCode;
        }
        #endregion インスタンスメソッド（public）

    }

}
