/*
 * Holds one on/off blanking-function flag, on by default, and converts it to and from an
 * eight-character text: "01" or "00" followed by six zeros. IsEqual compares that text with a
 * stored text, and RefreshData reads only the leading field back.
 */
using System;

namespace SDManager3.Common.Data
{
    /**
     *@brief 分解機能設定クラス
     */
    public class CFixBlankingFunc : CDataAddrress
    {
        #region メンバ変数
        //! 分解機能番号
        private bool DbFixBlankingFunc;
        #endregion


        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CFixBlankingFunc()
        {
            // The flag starts on, unlike CFixBlanking's per-channel function setting, which starts
            // off.
            DbFixBlankingFunc = CbInitFixBlankingFunc;
        }
        #endregion


        #region メソッド
        /**
		 * @brief    分解機能設定の取得
		 * @param[in]    なし
         * @return   分解機能設定
         */
        public bool GetFixBlankingFunc()
        {
            return DbFixBlankingFunc;
        }

        /**
		 * @brief    分解機能設定の設定
		 * @param[in]    DbInFixBlankingFunc = 分解機能設定
         * @return   なし
         */
        public void SetFixBlankingFunc(bool DbInFixBlankingFunc)
        {
            DbFixBlankingFunc = DbInFixBlankingFunc;
        }


        /**
		 * @brief    表示用文字列を取得する。
		 * @param[in]    なし
         * @return   表示用文字列
         */
        public string GetDataText()
        {
            string wkstrBody;

            if (DbFixBlankingFunc)
            {
                wkstrBody = "01";
            }
            else
            {
                wkstrBody = "00";
            }
            // Six zero characters fill the reserved part, so the text is "01000000" when the flag
            // is on.
            wkstrBody += "000000";

            return wkstrBody;
        }

        /**
         * @brief    表示用文字列を取得する。
         * @param[in]    なし
         * @return   表示用文字列
         */
        public string GetDataTextForBody()
        {
            // This always returns eight zeros, whatever the flag holds.
            string strBody = "00000000";

            return strBody;
        }

        /**
         * @brief    情報を比較する
         * @param[in]    なし
         * @return   ある：TRUE　ない：FALSE
         */
        public bool IsEqual()
        {
            // This is an exact, case-sensitive string comparison with the freshly built text.
            return CIFUData.DstrFixBlankingFunc.Equals(this.GetDataText());
        }

        public void RefreshData(string DstrDataText)
        {
            int wkStart = 0;
            string wkstrBody;

            wkstrBody = DstrDataText.Substring(wkStart, CiFixBrankFuncSetting);
            // Only "00" turns the flag off; any other leading text turns it on.
            if (wkstrBody == "00")
            {
                DbFixBlankingFunc = false;
            }
            else
            {
                DbFixBlankingFunc = true;
            }
            wkStart += CiFixBrankFuncSetting;

            // The reserved fields are skipped without being read, so their content has no effect.
            wkStart += CiFixBrankReserve1;

            wkStart += CiFixBrankReserve2;

            wkStart += CiFixBrankReserve3;
        }
        #endregion

        #region 定数
        //! 分解機能設定初期値
        private static bool CbInitFixBlankingFunc = true;
        #endregion
    }
}
