/*
 * Holds three independent lists of CWarningLogDtl records, named CPUA, CPUB and EMT, each
 * addressed by the record's warning sequence number. The single-record setters remove every record
 * with the same sequence and then append, so that sequence appears once in that list afterwards.
 * The bulk setters replace the whole list reference without this check. Lookup by sequence uses
 * Find, and the GetAll methods return the live lists.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// 警告・異常履歴情報クラス
    /// </summary>
    public class CWarningLog
    {
        #region メンバ変数

        /// <summary>
        /// Unlike the channel-keyed info classes, these lists start empty. Every lookup returns
        /// null until records are set.
        /// </summary>
        private List<CWarningLogDtl> DlstWarningLogDtl_CPUA;
        private List<CWarningLogDtl> DlstWarningLogDtl_CPUB;
        private List<CWarningLogDtl> DlstWarningLogDtl_EMT;
        #endregion メンバ変数

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLog()
        {
            // Each list is separate, so the same sequence number can exist in all three.
            this.DlstWarningLogDtl_CPUA = new List<CWarningLogDtl>();
            this.DlstWarningLogDtl_CPUB = new List<CWarningLogDtl>();
            this.DlstWarningLogDtl_EMT = new List<CWarningLogDtl>();
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <param name="DiWarningSeq">取得するDiWarningSeq</param>
        /// <returns>警告・異常履歴</returns>
        public CWarningLogDtl GetWarningLogDtl_CPUA( int DiWarningSeq )
        {
            CWarningLogDtl DclRetWarningLogDtl;

            // シーケンスに紐づくオブジェクトを取得
            DclRetWarningLogDtl = this.DlstWarningLogDtl_CPUA.Find( target => target.GetWarningSeq() == DiWarningSeq );

            // Null when the sequence is absent. If a bulk-set list holds duplicates, the first one
            // is returned.
            return DclRetWarningLogDtl;
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <returns>警告・異常履歴(リスト)</returns>
        public List<CWarningLogDtl> GetAllWarningLogDtl_CPUA()
        {
            // Returns the stored list itself, so callers see and can change its contents.
            return this.DlstWarningLogDtl_CPUA;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DlstInWarningLogDtl_CPUA">設定する警告・異常履歴(リスト)</param>
        public void SetAllWarningLogDtl_CPUA( List<CWarningLogDtl> DlstInWarningLogDtl_CPUA )
        {
            // Stored by reference as given. A null list makes the later per-sequence get and set
            // calls for CPUA throw.
            this.DlstWarningLogDtl_CPUA = DlstInWarningLogDtl_CPUA;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DclInWarningLogDtl">設定する警告・異常履歴</param>
        public void SetWarningLogDtl_CPUA( CWarningLogDtl DclInWarningLogDtl )
        {
            // 同シーケンスがあれば削除する
            this.DlstWarningLogDtl_CPUA.RemoveAll( target => target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq() );

            // The record is appended at the end, so list order follows insertion, not sequence
            // number.
            this.DlstWarningLogDtl_CPUA.Add( DclInWarningLogDtl );
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <param name="DiInWarningSeq">取得するDiWarningSeq</param>
        /// <returns>警告・異常履歴</returns>
        public CWarningLogDtl GetWarningLogDtl_CPUB( int DiInWarningSeq )
        {
            CWarningLogDtl DclRetWarningLogDtl;

            // シーケンスに紐づくオブジェクトを取得
            DclRetWarningLogDtl = this.DlstWarningLogDtl_CPUB.Find( target =>
                target.GetWarningSeq() == DiInWarningSeq );

            // Same lookup rules as the CPUA version, applied to the CPUB list.
            return DclRetWarningLogDtl;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DclInWarningLogDtl">設定する警告・異常履歴</param>
        public void SetWarningLogDtl_CPUB( CWarningLogDtl DclInWarningLogDtl )
        {
            // 同シーケンスがあれば削除する
            this.DlstWarningLogDtl_CPUB.RemoveAll( target => target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq() );
            // Remove-then-append keeps one record per sequence in the CPUB list.
            this.DlstWarningLogDtl_CPUB.Add( DclInWarningLogDtl );
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <returns>警告・異常履歴(リスト)</returns>
        public List<CWarningLogDtl> GetAllWarningLogDtl_CPUB()
        {
            // Live CPUB list. It is not a copy.
            return this.DlstWarningLogDtl_CPUB;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DlstInWarningLogDtl_CPUB">設定する警告・異常履歴(リスト)</param>
        public void SetAllWarningLogDtl_CPUB( List<CWarningLogDtl> DlstInWarningLogDtl_CPUB )
        {
            // Replaces the CPUB list without checking for duplicate sequences.
            this.DlstWarningLogDtl_CPUB = DlstInWarningLogDtl_CPUB;
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <param name="DiWarningSeq">取得するDiWarningSeq</param>
        /// <returns>警告・異常履歴</returns>
        public CWarningLogDtl GetWarningLogDtl_EMT( int DiWarningSeq )
        {
            CWarningLogDtl DclRetWarningLogDtl;

            // シーケンスに紐づくオブジェクトを取得
            DclRetWarningLogDtl = this.DlstWarningLogDtl_EMT.Find( target => target.GetWarningSeq() == DiWarningSeq );

            // Null if no EMT record has the sequence.
            return DclRetWarningLogDtl;
        }

        /// <summary>
        /// 警告・異常履歴取得
        /// </summary>
        /// <returns>警告・異常履歴(リスト)</returns>
        public List<CWarningLogDtl> GetAllWarningLogDtl_EMT()
        {
            // Live EMT list. It is not a copy.
            return this.DlstWarningLogDtl_EMT;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DlstInWarningLogDtl_EMT">設定する警告・異常履歴(リスト)</param>
        public void SetAllWarningLogDtl_EMT( List<CWarningLogDtl> DlstInWarningLogDtl_EMT )
        {
            // Replaces the EMT list reference as given.
            this.DlstWarningLogDtl_EMT = DlstInWarningLogDtl_EMT;
        }

        /// <summary>
        /// 警告・異常履歴設定
        /// </summary>
        /// <param name="DclInWarningLogDtl">設定する警告・異常履歴</param>
        public void SetWarningLogDtl_EMT( CWarningLogDtl DclInWarningLogDtl )
        {
            // 同シーケンスがあれば削除する
            this.DlstWarningLogDtl_EMT.RemoveAll( target => target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq() );

            // The replacement record goes to the end of the EMT list.
            this.DlstWarningLogDtl_EMT.Add( DclInWarningLogDtl );
        }
        #endregion インスタンスメソッド（public）

    }

}
