/*
 * Keeps CStringArea objects in a list keyed by channel, together with a status code. It is seeded
 * with channels 0 to 2. GetStringArea finds an entry by channel. SetStringArea replaces any entry
 * with the same channel or appends a new one.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 文字列取得情報クラス
    /// </summary>
    internal class CStringAreaInfo
    {
        #region メンバ変数

        /// <summary>
        /// CStringAreaリスト情報
        /// </summary>
        private List<CStringArea> DlstStringArea;
        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion メンバ変数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CStringAreaInfo()
        {
            // One empty entry per channel 0 to 2, so lookups on those channels work before any
            // read.
            this.DlstStringArea = new List<CStringArea>();

            // チャンネル単位に初期化
            for ( int DiChCnt = 0; DiChCnt < 3; DiChCnt++ )
            {
                CStringArea DclStringArea = new CStringArea( DiChCnt );
                this.DlstStringArea.Add( DclStringArea );
            }

            // Status code starts as NORMAL.
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 文字列取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>文字列取得</returns>
        public CStringArea GetStringArea( int DiInChannel )
        {
            CStringArea DclRetStringArea;

            // チャンネルに紐づくオブジェクトを取得
            DclRetStringArea = this.DlstStringArea.Find( target => target.GetChannel() == DiInChannel );

            // Returns null for a channel with no entry. If duplicates exist, the first match is
            // returned.
            return DclRetStringArea;
        }

        /// <summary>
        /// 文字列取得設定
        /// </summary>
        /// <param name="DclInStringArea">設定する文字列情報</param>
        public void SetStringArea( CStringArea DclInStringArea )
        {
            CStringArea DclOldStringArea;

            // 同じチャンネルがあるかもしれないので最初にチェックする。
            DclOldStringArea = this.DlstStringArea.Find
                        ( target => target.GetChannel() == DclInStringArea.GetChannel());

            // Replacing removes every entry with that channel and then appends the new one.
            // Afterwards the channel appears once, at the end of the list, and the object is held
            // by reference.
            if ( DclOldStringArea == null )
            {
                // リストに追加
                this.DlstStringArea.Add( DclInStringArea );
            }
            else
            {
                // 該当リストを削除
                this.DlstStringArea.RemoveAll( target => target.GetChannel() == DclInStringArea.GetChannel() );
                // 該当リストを登録。
                this.DlstStringArea.Add( DclInStringArea );

            }
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            // Returns the code most recently set.
            return this.DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">設定するエラーコード</param>
        public void SetErrorCode( EErrorCode DeInErrorCode )
        {
            // Plain overwrite.
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
