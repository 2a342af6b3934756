/*
 * Keeps CSpecifiedBeamSetting objects in a list keyed by their channel, together with a status
 * code. The constructor seeds channels 0 to 2. Lookups use List.Find on GetChannel.
 * SetSpecifiedBeamSetting replaces any entry for the same channel or appends a new one.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 特定ビーム設定情報クラス
    /// </summary>
    internal class CSpecifiedBeamSettingInfo
    {
        #region メンバ変数

        /// <summary>
        /// CSpecifiedBeamSetting配列
        /// </summary>
        private List<CSpecifiedBeamSetting> DlstSpecifiedBeamSetting;
        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        #endregion メンバ変数


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSpecifiedBeamSettingInfo()
        {
            // Seeded with one default setting for each of channels 0, 1 and 2, so lookups on those
            // channels succeed before any data is loaded.
            this.DlstSpecifiedBeamSetting = new List<CSpecifiedBeamSetting>();

            // チャンネル毎に初期化
            for ( int DiChCnt = 0; DiChCnt < 3; DiChCnt++ )
            {
                CSpecifiedBeamSetting DclSpecifiedBeamSetting
                        = new CSpecifiedBeamSetting( DiChCnt );
                // Entries stay in channel order only until the first replacement.
                this.DlstSpecifiedBeamSetting.Add( DclSpecifiedBeamSetting );
            }
            // Status code starts as NORMAL.
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 特定ビーム設定取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>特定ビーム設定</returns>
        public CSpecifiedBeamSetting GetSpecifiedBeamSetting( int DiInChannel )
        {
            CSpecifiedBeamSetting DclRetSpecifiedBeamSetting;

            // チャンネルに紐づくオブジェクトを取得
            DclRetSpecifiedBeamSetting = this.DlstSpecifiedBeamSetting.Find( target => target.GetChannel() == DiInChannel );

            // Null when no entry has the channel. If duplicates exist, this is the first match.
            return DclRetSpecifiedBeamSetting;
        }

        /// <summary>
        /// 特定ビーム設定設定
        /// </summary>
        /// <param name="DclInSpecifiedBeamSetting">設定する特定ビーム設定</param>
        public void SetSpecifiedBeamSetting( CSpecifiedBeamSetting DclInSpecifiedBeamSetting )
        {
            CSpecifiedBeamSetting DclOldSpecifiedBeamSetting;

            // 同じチャンネルがあるかもしれないので最初にチェックする。
            DclOldSpecifiedBeamSetting = this.DlstSpecifiedBeamSetting.Find
                        ( target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel() );

            // When a match exists, every entry with that channel is removed before the new one is
            // added. Afterwards that channel appears exactly once, now at the end of the list. The
            // object is stored by reference, so a later SetChannel on it changes which lookup
            // finds it.
            if ( DclOldSpecifiedBeamSetting == null )
            {
                // リストに追加
                this.DlstSpecifiedBeamSetting.Add( DclInSpecifiedBeamSetting );
            }
            else
            {
                // 該当リストを削除
                this.DlstSpecifiedBeamSetting.RemoveAll( target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel() );
                // 該当リストを登録。
                this.DlstSpecifiedBeamSetting.Add( DclInSpecifiedBeamSetting );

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
            // Plain overwrite. Nothing here reads the code back.
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
