using System.Collections.Generic;

namespace SDManager3.Common.Data
{
    /**
     *@brief 外部機器接続ログ情報クラス
     */
    public class CExtDeviceConnLog
    {
        #region メンバ変数
        //! 外部機器接続ログ内容リスト
        private List<CExtDeviceConnLogDtl> DlstExtDeviceConnLogDtl;
        #endregion


        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CExtDeviceConnLog()
        {
            // メンバ変数初期化
            DlstExtDeviceConnLogDtl = new List<CExtDeviceConnLogDtl>();     // リストを生成する。
        }
        #endregion


        #region メソッド
        /**
		 * @brief    外部機器接続ログ内容リストの取得
		 * @param[in]    なし
		 * @return   外部機器接続ログ内容リスト
		 */
        public List<CExtDeviceConnLogDtl> GetExtDeviceConnLogDtl()
        {
            // This returns the stored list itself, not a copy.
            return DlstExtDeviceConnLogDtl;
        }

        /**
		 * @brief    外部機器接続ログ内容リストの設定
		 * @param[in]    DlstInExtDeviceConnLogDtl = 外部機器接続ログ内容リスト
		 * @return   なし
		 */
        public void SetExtDeviceConnLogDtl(List<CExtDeviceConnLogDtl> DlstInExtDeviceConnLogDtl)
        {
            // The list is stored as given, not copied, and may be null.
            DlstExtDeviceConnLogDtl = DlstInExtDeviceConnLogDtl;
        }
        #endregion
    }
}
