/*
 * Keeps one CFixBlanking per channel along with an error code, starting with channels 0, 1 and 2
 * at their defaults. Lookups and replacements match on each entry's GetChannel value, not on its
 * position in the list.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /**
    *@brief 固定Blanking設定情報クラス
    */
    public class CFixBlankingInfo
    {
        //! 固定Blanking設定データ
        private List<CFixBlanking> DlstFixBlanking;

        //! エラーコード
        private EErrorCode DeErrorCode;

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
        * @param[in]    なし
        */
        public CFixBlankingInfo()
        {
            DlstFixBlanking = new List<CFixBlanking>();

            //3チャンネル分の領域を確保する。
            for (int wkIdx = 0; wkIdx < 3; wkIdx++)
            {
                CFixBlanking wkFixBlanking = new CFixBlanking(wkIdx);
                DlstFixBlanking.Add(wkFixBlanking);
            }
            // The error code starts as NORMAL, and only SetErrorCode changes it.
            DeErrorCode = EErrorCode.NORMAL;
        }
        #endregion

        #region メソッド
        /**
		 * @brief    固定Blanking設定取得
		 * @param[in]    DiInChannel = チャンネル
		 * @return   固定Blanking設定データ
		 */
        public CFixBlanking GetFixBlanking(int DiInChannel)
        {
            CFixBlanking DclOutFixBlanking;

            // Returns null when no entry has that channel.
            DclOutFixBlanking = DlstFixBlanking.Find((target => target.GetChannel() == DiInChannel));

            return DclOutFixBlanking;
        }

        /**
		 * @brief    固定Blanking設定設定
		 * @param[in]    DclInFixBlanking = 固定Blanking設定データ
		 * @return   なし
		 */
        public void SetFixBlanking(CFixBlanking DclInFixBlanking)
        {

            // If the channel is absent the entry is simply added; otherwise every entry with that
            // channel is removed first.
            CFixBlanking DclWkFixBlanking = DlstFixBlanking.Find((target => target.GetChannel() == DclInFixBlanking.GetChannel()));

            if (DclWkFixBlanking == null)
            {
                DlstFixBlanking.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                // The replacement goes to the end of the list, so after a replace the list order
                // no longer follows channel numbers; a channel outside 0 to 2 is added as a new
                // entry.
                DlstFixBlanking.Add(DclInFixBlanking); 
            }
            
        }


        /**
		 * @brief    エラーコードの取得
		 * @param[in]    なし
		 * @return   エラーコード
		 */
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /**
		 * @brief    エラーコードの設定
		 * @param[in]    DeInErrorCode = エラーコード
		 * @return   なし
		 */
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
        #endregion
    }
}
