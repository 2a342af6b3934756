/*
 * Holds six operating-range thresholds as decimal strings, a normal set and a short-detection set,
 * and converts them to and from a hex text. GetDataText writes each value as a 16-bit
 * little-endian hex word and adds a "0000" reserved word after each set of three. RefreshData
 * reads the same layout back using field widths inherited from the base class. IsEqual compares
 * the encoded text with CIFUData.DstrOperatingRange.
 */
namespace SDManager3.Common.Data
{
    using System;

    /// <summary>
    /// Operating Rangeデータクラス
    /// </summary>
    public class COperatingRange : CDataAddrress
    {
        /// <summary>
        /// 通常用ON閾値(msec)
        /// </summary>
        private string DstrONThreshold;

        /// <summary>
        /// 通常用OFF閾値(msec)
        /// </summary>
        private string DstrOFFThreshold;

        /// <summary>
        /// 通常用復帰ヒステリシス幅(msec)
        /// </summary>
        private string DstrHysteresisWidth;

        /// <summary>
        /// ショート検出用ON閾値(msec)
        /// </summary>
        private string DstrShortONThreshold;

        /// <summary>
        /// ショート検出用OF閾値(msec)
        /// </summary>
        private string DstrShortOFFThreshold;

        /// <summary>
        /// ショート検出用復帰ヒステリシス幅(msec)
        /// </summary>
        private string DstrShortHysteresisWidth;
        
        /// <summary>
        /// 通常用ON閾値(msec) 初期値
        /// </summary>
        private static string CstrInitONThreshold = "352";

        /// <summary>
        /// 通常用OFF閾値(msec) 初期値
        /// </summary>
        private static string CstrInitOFFThreshold = "229";

        /// <summary>
        /// 通常用復帰ヒステリシス幅(msec) 初期値
        /// </summary>
        private static string CstrInitHysteresisWidth = "123";

        /// <summary>
        /// COperatingRangeクラスのコンストラクタ
        /// </summary>
        public COperatingRange()
        {
            // The short-detection values reuse the normal defaults, so both halves of the default
            // encoded text are identical.
            DstrONThreshold = CstrInitONThreshold;
            DstrOFFThreshold = CstrInitOFFThreshold;
            DstrHysteresisWidth = CstrInitHysteresisWidth;
            DstrShortONThreshold = CstrInitONThreshold;
            DstrShortOFFThreshold = CstrInitOFFThreshold;
            DstrShortHysteresisWidth = CstrInitHysteresisWidth;
        }

        /// <summary>
        /// 通常用ON閾値(msec)を取得する
        /// </summary>
        /// <returns>通常用ON閾値(msec)</returns>
        public string GetONThreshold()
        {
            return DstrONThreshold;
        }

        /// <summary>
        /// 通常用ON閾値(msec)を設定する
        /// </summary>
        /// <param name="DstrInONThreshold">通常用ON閾値(msec)</param>
        public void SetONThreshold(string DstrInONThreshold)
        {
            // Stored as given; a value that is not an integer string fails only later, when
            // GetDataText calls int.Parse and it throws FormatException.
            DstrONThreshold = DstrInONThreshold;
        }

        /// <summary>
        /// 通常用OFF閾値(msec)を取得する
        /// </summary>
        /// <returns>通常用OFF閾値(msec)</returns>
        public string GetOFFThreshold()
        {
            return DstrOFFThreshold;
        }

        /// <summary>
        /// 通常用OFF閾値(msec)を設定する
        /// </summary>
        /// <param name="DstrInOFFThreshold">通常用OFF閾値(msec)</param>
        public void SetOFFThreshold(string DstrInOFFThreshold)
        {
            DstrOFFThreshold = DstrInOFFThreshold;
        }

        /// <summary>
        /// 通常用復帰ヒステリシス幅(msec)を取得する
        /// </summary>
        /// <returns>通常用復帰ヒステリシス幅(msec)</returns>
        public string GetHysteresisWidth()
        {
            return DstrHysteresisWidth;
        }

        /// <summary>
        /// 通常用復帰ヒステリシス幅(msec)を設定する
        /// </summary>
        /// <param name="DstrInHysteresisWidth">通常用復帰ヒステリシス幅(msec)</param>
        public void SetHysteresisWidth(string DstrInHysteresisWidth)
        {
            DstrHysteresisWidth = DstrInHysteresisWidth;
        }

        /// <summary>
        /// ショート検出用ON閾値(msec)を取得する
        /// </summary>
        /// <returns>ショート検出用ON閾値(msec)</returns>
        public string GetShortONThreshold()
        {
            return DstrShortONThreshold;
        }

        /// <summary>
        /// ショート検出用ON閾値(msec)を設定する
        /// </summary>
        /// <param name="DstrInShortONThreshold">ショート検出用ON閾値(msec)</param>
        public void SetShortONThreshold(string DstrInShortONThreshold)
        {
            DstrShortONThreshold = DstrInShortONThreshold;
        }

        /// <summary>
        /// ショート検出用OF閾値(msec)を取得する
        /// </summary>
        /// <returns>ショート検出用OF閾値(msec)</returns>
        public string GetShortOFFThreshold()
        {
            return DstrShortOFFThreshold;
        }

        /// <summary>
        /// ショート検出用OF閾値(msec)を設定する
        /// </summary>
        /// <param name="DstrInShortOFFThreshold">ショート検出用OF閾値(msec)</param>
        public void SetShortOFFThreshold(string DstrInShortOFFThreshold)
        {
            DstrShortOFFThreshold = DstrInShortOFFThreshold;
        }

        /// <summary>
        /// ショート検出用復帰ヒステリシス幅(msec)を取得する
        /// </summary>
        /// <returns>ショート検出用復帰ヒステリシス幅(msec)</returns>
        public string GetShortHysteresisWidth()
        {
            return DstrShortHysteresisWidth;
        }

        /// <summary>
        /// ショート検出用復帰ヒステリシス幅(msec)を設定する
        /// </summary>
        /// <param name="DstrInShortHysteresisWidth">ショート検出用復帰ヒステリシス幅(msec)</param>
        public void SetShortHysteresisWidth(string DstrInShortHysteresisWidth)
        {
            DstrShortHysteresisWidth = DstrInShortHysteresisWidth;
        }

        /// <summary>
        /// Operating Range設定値を計算する
        /// </summary>
        /// <returns>Operating Range設定値</returns>
        public string GetDataText()
        {
            string strTmp;

            // Operating Rangeのhex設定値計算
            string strWork = int.Parse(DstrONThreshold).ToString("X4");
            // X4 gives four hex digits and the two pairs are swapped so the low byte comes first:
            // the default 352 is 0x0160, written "6001". The layout relies on each value fitting
            // in 0–65535.
            strTmp = strWork.Substring(2, 2) + strWork.Substring(0, 2);

            strWork = int.Parse(DstrOFFThreshold).ToString("X4");
            // The default 229 is 0x00E5, written "E500".
            strTmp += strWork.Substring(2, 2) + strWork.Substring(0, 2);

            strWork = int.Parse(DstrHysteresisWidth).ToString("X4");
            // The default 123 is 0x007B, written "7B00".
            strTmp += strWork.Substring(2, 2) + strWork.Substring(0, 2);

            // A reserved word closes the normal set; with the defaults the first half is
            // "6001E5007B000000".
            strTmp += "0000";

            strWork = int.Parse(DstrShortONThreshold).ToString("X4");
            strTmp += strWork.Substring(2, 2) + strWork.Substring(0, 2);

            strWork = int.Parse(DstrShortOFFThreshold).ToString("X4");
            strTmp += strWork.Substring(2, 2) + strWork.Substring(0, 2);

            strWork = int.Parse(DstrShortHysteresisWidth).ToString("X4");
            strTmp += strWork.Substring(2, 2) + strWork.Substring(0, 2);

            // A reserved word closes the short set, so the full text is eight words, 32
            // characters.
            strTmp += "0000";

            return strTmp;
        }

        /// <summary>
        /// Operating Range設定値と格納したデータが一致するか確認
        /// </summary>
        /// <returns>true:一致 false:不一致</returns>
        public bool IsEqual()
        {
            // Ordinal, case-sensitive comparison, while the encoded text is always uppercase hex.
            return CIFUData.DstrOperatingRange.Equals(GetDataText());
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DstrDataText">データ</param>
        public void RefreshData(string DstrDataText)
        {
            // Character cursor that must advance field by field in the same order GetDataText
            // writes them. The text must be long enough for every field, otherwise Substring
            // throws ArgumentOutOfRangeException after earlier fields have already been
            // overwritten.
            int iCursor = 0x0;
            string strData = string.Empty;
            int iData;

            // 通常用ON閾値(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingONThresh);
            // Swaps the two byte pairs back: "6001" becomes "0x0160", parsed as 352.
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            // Convert.ToInt16 reads the word as signed, so words from 8000 to FFFF become negative
            // numbers, e.g. FFFF gives -1, stored as "-1".
            iData = Convert.ToInt16(strData, 16);
            // The D format stores plain decimal text, the same form GetDataText later reads with
            // int.Parse.
            DstrONThreshold = iData.ToString("D");
            iCursor += CiOperatingONThresh;

            // 通常用OFF閾値(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingOFFThresh);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt16(strData, 16);
            DstrOFFThreshold = iData.ToString("D");
            iCursor += CiOperatingOFFThresh;

            // 通常用復帰ヒステリシス幅(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingHis);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt16(strData, 16);
            DstrHysteresisWidth = iData.ToString("D");
            iCursor += CiOperatingHis;

            // Reserve 2byte
            iCursor += CiOperatingReserve1;

            // Reserve 2byte
            iCursor += CiOperatingReserve2;

            // ショート検出用ON閾値(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingShortONThresh);
            // The two reserve widths were skipped just above, which lines the cursor up with this
            // field; the reserved characters are never read.
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt16(strData, 16);
            DstrShortONThreshold = iData.ToString("D");
            iCursor += CiOperatingShortONThresh;

            // ショート検出用OF閾値(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingShortOFFThresh);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt16(strData, 16);
            DstrShortOFFThreshold = iData.ToString("D");
            iCursor += CiOperatingShortOFFThresh;

            // ショート検出用復帰ヒステリシス幅(msec)
            strData = DstrDataText.Substring(iCursor, CiOperatingShortHis);
            strData = "0x" + strData.Substring(2, 2) + strData.Substring(0, 2);
            iData = Convert.ToInt16(strData, 16);
            // The last real field; the reserve widths added after it do not change any stored
            // value.
            DstrShortHysteresisWidth = iData.ToString("D");
            iCursor += CiOperatingShortHis;

            // Reserve 2byte
            iCursor += CiOperatingShortReserve1;

            // Reserve 2byte
            iCursor += CiOperatingShortReserve2;
        }
    }
}
