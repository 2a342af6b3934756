/*
 * Holds the averaging OFF and ON counts as decimal strings. GetDataText encodes the two counts as
 * two-digit hex fields followed by "0000". RefreshData takes raw bytes, reads each count as ASCII
 * hex text, and stores the result as decimal text. The counts must stay numeric, because
 * GetDataText parses them with int.Parse.
 */
namespace SDManager3.Common.Data
{
    using System;

    /// <summary>
    /// 点灯受光クラス
    /// </summary>
    public class CLightReception : CDataAddrress
    {
        #region 設定項目

        /// <summary>
        /// 平均化OFFカウント設定初期値フィールド
        /// </summary>
        private static string CstrInitOFFCount = "2";

        /// <summary>
        /// 平均化ONカウント設定初期値フィールド
        /// </summary>
        private static string CstrInitONCount = "8";

        /// <summary>
        /// 平均化OFFカウント設定フィールド
        /// </summary>
        private string DstrOFFCount;

        /// <summary>
        /// 平均化ONカウント設定フィールド
        /// </summary>
        private string DstrONCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLightReception()
        {
            // With these defaults GetDataText yields "02"+"08"+"0000" = "02080000".
            DstrOFFCount = CstrInitOFFCount;
            DstrONCount = CstrInitONCount;
        }

        /// <summary>
        /// 平均化OFFカウント設定取得
        /// </summary>
        /// <returns>平均化OFFカウント設定</returns>
        public string GetOFFCount()
        {
            return DstrOFFCount;
        }

        /// <summary>
        /// 平均化OFFカウント設定設定
        /// </summary>
        /// <param name="DstrInOFFCount">平均化OFFカウント設定</param>
        public void SetOFFCount(string DstrInOFFCount)
        {
            DstrOFFCount = DstrInOFFCount;
        }

        /// <summary>
        /// 平均化ONカウント設定取得
        /// </summary>
        /// <returns>平均化ONカウント設定</returns>
        public string GetONCount()
        {
            return DstrONCount;
        }

        /// <summary>
        /// 平均化ONカウント設定設定
        /// </summary>
        /// <param name="DstrInONCount">平均化ONカウント設定</param>
        public void SetONCount(string DstrInONCount)
        {
            DstrONCount = DstrInONCount;
        }


        #endregion // 設定項目

        /// <summary>
        /// IFUポートに送信する形式に変換する
        /// </summary>
        /// <returns>IFUポートに送信する形式の文字列</returns>
        public string GetDataText()
        {
            // For example, "2" becomes "02" and "12" becomes "0C". Values above 255 give more
            // digits and lengthen the text.
            string DstrWkDataText = int.Parse(DstrOFFCount).ToString("X2");
            DstrWkDataText = DstrWkDataText + int.Parse(DstrONCount).ToString("X2");
            DstrWkDataText = DstrWkDataText + "0000";
            return DstrWkDataText;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DbyLightReception"></param>
        public void RefreshData(byte[] DbyLightReception)
        {
            string DstrWkDataText;
            byte[] DbyWkData;
            Int32 DiWkOffset = 0;
            Int32 DiWkDataTextData;

            // 平均化OFFカウント
            DbyWkData = new byte[CiLightreceptOffCnt];
            // The bytes are taken as ASCII characters, not as binary numbers. Array.Copy throws
            // ArgumentException if the source is too short for the offset and width.
            Array.Copy(DbyLightReception, DiWkOffset, DbyWkData, 0, CiLightreceptOffCnt);

            // byte型配列→string型変換
            DstrWkDataText = "0x" + System.Text.Encoding.ASCII.GetString(DbyWkData);
            // For example, ASCII bytes "0C" give 12, which is stored as "12". Non-hex characters
            // make Convert.ToInt32 throw FormatException.
            DiWkDataTextData = Convert.ToInt32(DstrWkDataText, 16);
            // 10進数の文字列として出力
            this.DstrOFFCount =  DiWkDataTextData.ToString("D");
            DiWkOffset = DiWkOffset + CiLightreceptOffCnt;

            // 平均化ONカウント
            DbyWkData = new byte[CiLightreceptOnCnt];
            // The ON count is read right after the OFF count, using its own inherited width.
            Array.Copy(DbyLightReception, DiWkOffset, DbyWkData, 0, CiLightreceptOnCnt);
            DstrWkDataText = "0x" + System.Text.Encoding.ASCII.GetString(DbyWkData);
            DiWkDataTextData = Convert.ToInt32(DstrWkDataText, 16);
            this.DstrONCount = DiWkDataTextData.ToString("D");
            DiWkOffset = DiWkOffset + CiLightreceptOnCnt;

            // 予約１
            DiWkOffset = DiWkOffset + CiLightreceptReserve1;

            // 予約２
            DiWkOffset = DiWkOffset + CiLightreceptReserve2;

        }// End method RefreshData()
    }
}
