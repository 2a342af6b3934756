/*
 * Keeps one CFltBlanking per device channel, plus an error code. Callers look entries up by
 * channel and can replace an entry with another object for the same channel. The list holds
 * references, so changes made through a returned object are seen by later lookups.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 床メット機能情報クラス
    /// </summary>
    public class CFltBlankingInfo
    {
        #region Field

        /// <summary>
        /// 床メット機能情報リストフィールド
        /// </summary>
        private List<CFltBlanking> DlstFltBlanking;

        /// <summary>
        /// エラーフラグフィールド
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFltBlankingInfo()
        {
            DlstFltBlanking = new List<CFltBlanking>();
            // Channels 0, 1 and 2 are created up front. This matches the three-entry arrays in
            // CIFUData that IsEqual indexes by channel.
            for (int DiWkLoopCnt = 0; DiWkLoopCnt < 3; DiWkLoopCnt++)
            {
                CFltBlanking DclWkFltBlanking = new CFltBlanking(DiWkLoopCnt);
                DlstFltBlanking.Add(DclWkFltBlanking);
            }

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 床メット機能情報取得
        /// </summary>
        /// <param name="DiInChannel">投受器チャンネル</param>
        /// <returns>床メット機能情報</returns>
        public CFltBlanking GetFltBlanking(int DiInChannel)
        {
            // List.Find returns the first match, or null when no entry has that channel.
            CFltBlanking DclWkFltBlanking = DlstFltBlanking.Find((CFltBlanking target) => target.GetChannel() == DiInChannel);
            return (DclWkFltBlanking);
        }

        /// <summary>
        /// 床メット機能情報設定
        /// </summary>
        /// <param name="DclInFltBlanking">床メット機能情報</param>
        public void SetFltBlanking(CFltBlanking DclInFltBlanking)
        {
            // The match is by channel only, not by object identity or settings.
            CFltBlanking DclWkFltBlanking = DlstFltBlanking.Find((CFltBlanking target) => target.GetChannel() == DclInFltBlanking.GetChannel());
            if (DclWkFltBlanking == null)
            {
                DlstFltBlanking.Add(DclInFltBlanking);
            }
            else
            {
                // Every entry for the channel is removed before the new object is appended. This
                // keeps one entry per channel, but it moves that channel to the end of the list.
                DlstFltBlanking.RemoveAll((CFltBlanking target) => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking.Add(DclInFltBlanking);
            }
        }

        /// <summary>
        /// エラーフラグ取得
        /// </summary>
        /// <returns>エラーフラグ</returns>
        /// <remarks>
        /// 0:正常，-1:エラー
        /// </remarks>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーフラグ設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーフラグ</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
