/*
 * Holds one error-log record and decodes it from a fixed-layout record of ASCII hex characters.
 * RefreshData slices the record at the start offsets declared at the end of the class and reads
 * each slice as hex. For the multi-byte fields it reverses the character pairs first. It stores
 * the codes and ID as upper-case hex text and the power-on time as a two-decimal number.
 * GetDataText joins those four texts with no separator. RefreshData does not set the sequence
 * number; the caller sets it, and CErrorLog uses it as the key for lookup and replacement.
 */
using System;
using System.Text;

namespace SDManager3.Common.Data
{
    /**
   *@brief エラーログの内容クラス
   */
    public class CErrorLogDtl
    {
        #region メンバ変数
        //! エラー一連番号
        private int DiErrorSeq;

        //! エラーコード
        private string DstrErrorCode;

        //! サブエラーコード
        private string DstrSubErrorCode;

        //! エラーID
        private string DstrErrorId;

        //! 積算電源投入時間[100[H]]
        private string DstrIntgPowerOnTime;
        #endregion


        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CErrorLogDtl()
        {
            // メンバ変数初期化
            DiErrorSeq = 0;
            // The text fields start empty, so GetDataText returns an empty string until
            // RefreshData or the setters fill them.
            DstrErrorCode = "";
            DstrSubErrorCode = "";
            DstrErrorId = "";
            DstrIntgPowerOnTime = "";
        }
        #endregion


        #region メソッド
        /**
         * @brief    エラー一連番号の取得
         * @param[in]    なし
         * @return   エラー一連番号
         */
        public int GetErrorSeq()
        {
            return DiErrorSeq;
        }

        /**
         * @brief    エラー一連番号の設定
         * @param[in]    DiInErrorSeq = エラー一連番号
         * @return   なし
         */
        public void SetErrorSeq(int DiInErrorSeq)
        {
            // CErrorLog's Set methods drop any stored record with the same sequence number, so
            // changing it after storing changes which record a later Set or Get matches.
            DiErrorSeq = DiInErrorSeq;
        }

        /**
		 * @brief    エラーコードの取得
		 * @param[in]    なし
         * @return   エラーコード
         */
        public string GetErrorCode()
        {
            return DstrErrorCode;
        }

        /**
		 * @brief    エラーコードの設定
		 * @param[in]    DstrInErrorCode = エラーコード
         * @return   なし
         */
        public void SetErrorCode(string DstrInErrorCode)
        {
            DstrErrorCode = DstrInErrorCode;
        }

        /**
        * @brief    サブエラーコードの取得
        * @param[in]    なし
        * @return   サブエラーコード
        */
        public string GetSubErrorCode()
        {
            return DstrSubErrorCode;
        }

        /**
        * @brief    サブエラーコードの設定
        * @param[in]    DstrInSubErrorCode = サブエラーコード
        * @return   なし
        */
        public void SetSubErrorCode(string DstrInSubErrorCode)
        {
            DstrSubErrorCode = DstrInSubErrorCode;
        }

        /**
        * @brief    エラーIDの取得
        * @param[in]    なし
        * @return   エラーID
        */
        public string GetErrorId()
        {
            return DstrErrorId;
        }

        /**
        * @brief    エラーIDの設定
        * @param[in]    DstrInErrorId = エラーID
        * @return   なし
        */
        public void SetErrorId(string DstrInErrorId)
        {
            DstrErrorId = DstrInErrorId;
        }

        /**
        * @brief    積算電源投入時間[100[H]]の取得
        * @param[in]    なし
        * @return   積算電源投入時間[100[H]]
        */
        public string GetIntgPowerOnTime()
        {
            return DstrIntgPowerOnTime;
        }

        /**
        * @brief    積算電源投入時間[100[H]]の設定
        * @param[in]    DstrInIntgPowerOnTime = 積算電源投入時間[100[H]]
        * @return   なし
        */
        public void SetIntgPowerOnTime(string DstrInIntgPowerOnTime)
        {
            DstrIntgPowerOnTime = DstrInIntgPowerOnTime;
        }

        
        /**
		 * @brief    情報更新
		 * @param[in]    DbyBytes = バイナリデータ
		 * @return   なし
		 */
        public void RefreshData(byte[] DbyBytes)
        {
            byte[] wkbyBytes;
            String wkStr;
            int wkInt;

            // Characters 0 and 1 are the error code as two hex digits, and Convert accepts the 0x
            // prefix in base 16. For example, "1a" gives 26, stored as "1A". A record shorter than
            // a field needs makes Array.Copy throw.
            wkbyBytes = new byte[CiSubErrorCodeStart - CiErrorCodeStart];
            Array.Copy(DbyBytes, CiErrorCodeStart, wkbyBytes, 0, wkbyBytes.Length);
            wkStr = "0x" + Encoding.ASCII.GetString(wkbyBytes);
            wkInt = Convert.ToInt16(wkStr,16);
            DstrErrorCode = wkInt.ToString("X2");

            wkbyBytes = new byte[CiErrorIdStart - CiSubErrorCodeStart];
            Array.Copy(DbyBytes, CiSubErrorCodeStart, wkbyBytes, 0, wkbyBytes.Length);
            wkStr = "0x" + Encoding.ASCII.GetString(wkbyBytes);
            wkInt = Convert.ToInt16(wkStr, 16);
            DstrSubErrorCode = wkInt.ToString("X2");

            wkbyBytes = new byte[CiIntgPowerOnTimeStart - CiErrorIdStart];
            Array.Copy(DbyBytes, CiErrorIdStart, wkbyBytes, 0, wkbyBytes.Length);
            // The four ID characters are two byte pairs with the low pair first, so they are
            // swapped before parsing: "3412" becomes 0x1234 and is stored as "1234".
            wkStr = "0x" + Encoding.ASCII.GetString(wkbyBytes, 2, 2)
                        + Encoding.ASCII.GetString(wkbyBytes, 0, 2);
            wkInt = Convert.ToInt32(wkStr, 16);
            DstrErrorId = wkInt.ToString("X4");

            // Everything from offset 8 to the end is copied, but only its first eight characters
            // are read; a record shorter than 16 bytes makes GetString throw.
            wkbyBytes = new byte[DbyBytes.Length - CiIntgPowerOnTimeStart];
            Array.Copy(DbyBytes, CiIntgPowerOnTimeStart, wkbyBytes, 0, wkbyBytes.Length);
            // The four byte pairs are reversed into one 32-bit hex value, so "10000000" becomes
            // 0x00000010, which is 16.
            wkStr = "0x" + Encoding.ASCII.GetString(wkbyBytes, 6, 2)
                        + Encoding.ASCII.GetString(wkbyBytes, 4, 2)
                        + Encoding.ASCII.GetString(wkbyBytes, 2, 2)
                        + Encoding.ASCII.GetString(wkbyBytes, 0, 2);
            wkInt = Convert.ToInt32(wkStr, 16);
            // The count is divided by 4 and kept with two decimals, so 16 is stored as 4.00, using
            // the current culture's decimal separator.
            DstrIntgPowerOnTime = (Convert.ToDecimal(wkInt) / 4).ToString("F2");
        }
		
         /**
         * @brief    表示するテキストを取得する。
         * @param[in]    なし
         * @return   表示するテキスト
         */
        public string GetDataText()
        {
            // There are no separators: codes "1A" and "0B", ID "1234" and time "4.00" give
            // "1A0B12344.00", and the time part has no fixed width.
            string wkstrBody = "";
            wkstrBody = DstrErrorCode;
            wkstrBody += DstrSubErrorCode;
            wkstrBody += DstrErrorId;
            wkstrBody += DstrIntgPowerOnTime;
            return wkstrBody;
        }
        #endregion

        #region 定数
        //! エラーコードの開始位置
        private static int CiErrorCodeStart = 0;

        //! サブエラーコードの開始位置
        private static int CiSubErrorCodeStart = 2;

        //! エラーIDの開始位置
        private static int CiErrorIdStart = 4;

        //! 積算電源投入時間の開始位置
        private static int CiIntgPowerOnTimeStart = 8;
        #endregion
    
    }
}
