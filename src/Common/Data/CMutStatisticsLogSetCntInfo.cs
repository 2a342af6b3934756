namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 抑制時間統計情報ログ設定数情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class CMutStatisticsLogSetCntInfo
    {
        /// <summary>
        /// Log set count.
        /// </summary>
        public int DiLogSetCount { get; set; }

        /// <summary>
        /// Error code.
        /// </summary>
        public EErrorCode DeErrorCode { get; set; }
    }
}
