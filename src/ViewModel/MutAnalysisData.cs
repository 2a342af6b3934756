/*
 * Holds one row of analysis data as plain settable properties: a row number, five timing values,
 * blocked-beam counts and a sequence flag.
 */
using ActiproSoftware.Windows.Controls.Grids;
using SDManager3.Common;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Column情報クラス
    /// </summary>
    public class MutAnalysisData
    {
        /// <summary>
        /// The only numeric value; every other field is a string, so formatting is left to whoever
        /// fills the row.
        /// </summary>
        public int DataSeqNum { get; set; }
        // T1時間
        public string T1Time { get; set; }
        // T2時間
        public string T2Time { get; set; }
        // T3時間
        public string T3Time { get; set; }
        // T4時間
        public string T4Time { get; set; }
        // T5時間
        public string T5Time { get; set; }
        // 遮光ビーム検出数
        public string BlockedChannel { get; set; }
        // 下部軸ブランキング前の遮光ビーム数
        public string BlockedBottomAxis { get; set; }
        // 上部軸ブランキング前の遮光ビーム数
        public string BlockedTopAxis { get; set; }
        // 順序記録
        public string SeqFlag { get; set; }
    }
}
