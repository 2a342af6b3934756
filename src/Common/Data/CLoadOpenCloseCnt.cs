/*
 * Holds the threshold for the open/close count as decimal text, defaulting to 100000 within a
 * range of 100000 to 4000000. GetDataText writes the value as eight hex digits with the byte order
 * reversed. RefreshData undoes that reversal and stores decimal text. IsEqual compares the written
 * text with the cached CIFUData.DstrLoadOpenCloseCnt.
 */
namespace SDManager3.Common.Data
{
    using System;

    /// <summary>
    /// 規制開放カウントクラス
    /// </summary>
    public class CLoadOpenCloseCnt
    {
        #region Field

        /// <summary>
        /// 規制開放カウント確認回数フィールド初期値
        /// </summary>
        private static string CstrInitLoadOpenCloseCntThreshold = "100000";

        /// <summary>
        /// 規制開放カウント確認回数最小値
        /// </summary>
        public static string CstrMinLoadOpenCloseCntThreshold = "100000";

        /// <summary>
        /// 規制開放カウント確認回数最大値
        /// </summary>
        public static string CstrMaxLoadOpenCloseCntThreshold = "4000000";

        /// <summary>
        /// 規制開放カウント確認回数フィールド
        /// </summary>
        private string DstrLoadOpenCloseCntThreshold;

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLoadOpenCloseCnt()
        {
            DstrLoadOpenCloseCntThreshold = CstrInitLoadOpenCloseCntThreshold;
        }

        /// <summary>
        /// 規制開放カウント確認回数取得
        /// </summary>
        /// <returns>規制開放カウント確認回数</returns>
        public string GetLoadOpenCloseCntThreshold()
        {
            return DstrLoadOpenCloseCntThreshold;
        }

        /// <summary>
        /// 規制開放カウント確認回数設定
        /// </summary>
        /// <param name="DstrInLoadOpenCloseCntThreshold">規制開放カウント確認回数</param>
        public void SetLoadOpenCloseCntThreshold(string DstrInLoadOpenCloseCntThreshold)
        {
            // No range check is done here. The text must parse as an int for GetDataText to work.
            DstrLoadOpenCloseCntThreshold = DstrInLoadOpenCloseCntThreshold;
        }

        /// <summary>
        /// IFUポートに送信する形式に変換する
        /// </summary>
        /// <returns>IFUポートに送信する形式の文字列</returns>
        public string GetDataText()
        {
            string DstrWkDataText;
            string DstrWkData;

            // "X8" pads to eight hex digits. For example, 100000 becomes "000186A0" and 4000000
            // becomes "003D0900".
            DstrWkData = int.Parse(DstrLoadOpenCloseCntThreshold).ToString("X8");
            // The four byte pairs are taken from last to first, so "000186A0" becomes
            // "A0"+"86"+"01"+"00" = "A0860100".
            DstrWkDataText = DstrWkData.Substring(6, 2);
            DstrWkDataText = DstrWkDataText + DstrWkData.Substring(4, 2);
            DstrWkDataText = DstrWkDataText + DstrWkData.Substring(2, 2);
            DstrWkDataText = DstrWkDataText + DstrWkData.Substring(0, 2);
            
            return DstrWkDataText;
        }

        /// <summary>
        /// 規制開放カウント情報の比較
        /// </summary>
        /// <returns>true:同じ，false:異なる</returns>
        public bool IsEqual()
        {
            // CIFUData.DstrLoadOpenCloseCnt starts as "", so this returns false until the cache is
            // filled.
            return CIFUData.DstrLoadOpenCloseCnt.Equals(GetDataText());
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            string DstrWkDataText;

            // Reverses the pairs back. For example, "A0860100" becomes "0x000186A0", which parses
            // to 100000. The text needs at least eight characters, or Substring throws.
            DstrWkDataText = "0x" + DstrDataText.Substring(6, 2) + DstrDataText.Substring(4, 2) + DstrDataText.Substring(2, 2) + DstrDataText.Substring(0, 2);
            // Parsing as UInt32 accepts every eight-digit hex value. Values above int.MaxValue are
            // stored as text that a later int.Parse in GetDataText would reject.
            UInt32 DiWkData = Convert.ToUInt32(DstrWkDataText, 16);
            this.DstrLoadOpenCloseCntThreshold = DiWkData.ToString("D");

        }// End method RefreshData()

    }
}
