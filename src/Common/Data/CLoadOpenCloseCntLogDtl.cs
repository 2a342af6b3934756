/*
 * Holds two counters read from received hex text and keeps each as a decimal string. RefreshData
 * reads two 8-character fields in a row from offset 0, reverses their byte order, converts each to
 * an unsigned 32-bit value and stores its decimal text. The getters and setters read or replace
 * those strings directly, with no checking.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CLoadOpenCloseCntLogDtl
    {
        /// <summary>
        /// ロード遮断カウンタ
        /// </summary>
        private string DstrLoadOpenCloseCnt;
        /// <summary>
        /// ロード遮断前カウンタ
        /// </summary>
        private string DstrBeforeLoadOpenCloseCnt;
        /// <summary>
        /// Width of each counter field in hex characters: 8 characters are 4 bytes, the size of the
        /// uint they are parsed into.
        /// </summary>
        private static int CiLoadOpenCloseCntSize = 8;
        private static int CiBeforeLoadOpenCloseCntSize = 8;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLoadOpenCloseCntLogDtl()
        {
            DstrLoadOpenCloseCnt = "";
            DstrBeforeLoadOpenCloseCnt = "";
        }

        /// <summary>
        /// ロード遮断カウンタを取得
        /// </summary>
        /// <returns>ロード遮断カウンタ</returns>
        public string GetLoadOpenCloseCnt()
        {
            return DstrLoadOpenCloseCnt;
        }

        /// <summary>
        /// ロード遮断カウンタを格納
        /// </summary>
        public void SetLoadOpenCloseCnt(string DstrInLoadOpenCloseCnt)
        {
            DstrLoadOpenCloseCnt = DstrInLoadOpenCloseCnt;
        }

        /// <summary>
        /// ロード遮断前カウンタを取得
        /// </summary>
        /// <returns>ロード遮断前カウンタ</returns>
        public string GetBeforeLoadOpenCloseCnt()
        {
            return DstrBeforeLoadOpenCloseCnt;
        }

        /// <summary>
        /// ロード遮断前カウンタを格納
        /// </summary>
        public void SetBeforeLoadOpenCloseCnt(string DstrInBeforeLoadOpenCloseCnt)
        {
            DstrBeforeLoadOpenCloseCnt = DstrInBeforeLoadOpenCloseCnt;
        }

        /// <summary>
        /// 受信データから各メンバ変数へ格納
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            // Needs at least 16 characters of hex text. Shorter input makes Substring throw, and
            // non-hex characters make Convert.ToUInt32 throw; if the second field fails, the first
            // counter has already been overwritten.
            int iOffset = 0;
            String strData;
            uint uiData;

            //ロード遮断カウンタ
            strData = DstrDataText.Substring(iOffset, CiLoadOpenCloseCntSize);
            // The field is little-endian, so its byte pairs are reversed: "78563412" becomes
            // "0x12345678", which is 305419896. Convert.ToUInt32 with base 16 accepts the 0x
            // prefix.
            strData = "0x" + strData.Substring(6, 2) + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
            uiData = Convert.ToUInt32(strData, 16);
            DstrLoadOpenCloseCnt = uiData.ToString("D");
            iOffset += CiLoadOpenCloseCntSize;

            //ロード遮断前カウンタ
            strData = DstrDataText.Substring(iOffset, CiBeforeLoadOpenCloseCntSize);
            strData = "0x" + strData.Substring(6, 2) + strData.Substring(4, 2) + strData.Substring(2, 2) + strData.Substring(0, 2);
            uiData = Convert.ToUInt32(strData, 16);
            DstrBeforeLoadOpenCloseCnt = uiData.ToString("D");
        }
    }
}
