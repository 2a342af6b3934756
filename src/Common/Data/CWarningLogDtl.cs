/*
 * One warning or error history record: a sequence number plus four strings decoded from an
 * ASCII-hex byte record. RefreshData reads fixed offsets: a 2-character warning code, a
 * 2-character sub code, and a 4-character ID made of two hex pairs in low-then-high order.
 * Everything from offset 8 is the power-on time, made of four pairs in the same reversed order,
 * divided by 4 and formatted with two decimals. GetDataText joins the four decoded strings.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// 警告・異常発生情報クラス
    /// </summary>
    public class CWarningLogDtl
    {
        #region 開始位置

        /// <summary>
        /// Character offsets 0, 2, 4 and 8 in the record. Each field's width is the difference to
        /// the next start.
        /// </summary>
        private static int CiWarningCodeStart = 0;     // 開始位置
        private static int CiSubWarningCodeStart = CiWarningCodeStart + 2;
        private static int CiWarningIdStart = CiSubWarningCodeStart + 2;
        private static int CiIntgPowerOnTimeStart = CiWarningIdStart + 4;
        #endregion 開始位置

        #region メンバ変数

        /// <summary>
        /// Key used by CWarningLog to find and replace records.
        /// </summary>
        private int DiWarningSeq;
        private string DstrWarningCode;
        private string DstrSubWarningCode;
        private string DstrWarningId;
        private string DstrIntgPowerOnTime;

        #endregion メンバ変数

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLogDtl()
        {
            // Defaults before RefreshData runs. GetDataText returns "" at this point.
            this.DiWarningSeq = 0;
            this.DstrWarningCode = "";
            this.DstrSubWarningCode = "";
            this.DstrWarningId = "";
            this.DstrIntgPowerOnTime = "";
        }

        /// <summary>
        /// 警告・異常履歴のシーケンス取得
        /// </summary>
        /// <returns>警告・異常履歴のシーケンス</returns>
        public int GetWarningSeq()
        {
            return this.DiWarningSeq;
        }

        /// <summary>
        /// 警告・異常履歴のシーケンス設定
        /// </summary>
        /// <param name="DiInWarningSeq">警告・異常履歴のシーケンス</param>
        public void SetWarningSeq( int DiInWarningSeq )
        {
            this.DiWarningSeq = DiInWarningSeq;
        }

        /// <summary>
        /// 警告コード取得
        /// </summary>
        /// <returns>警告コード</returns>
        public string GetWarningCode()
        {
            return this.DstrWarningCode;
        }

        /// <summary>
        /// 警告コード設定
        /// </summary>
        /// <param name="DstrInWarningCode">警告コード</param>
        public void SetWarningCode( string DstrInWarningCode )
        {
            this.DstrWarningCode = DstrInWarningCode;
        }

        /// <summary>
        /// 警告サブコード取得
        /// </summary>
        /// <returns>警告サブコード</returns>
        public string GetSubWarningCode()
        {
            return this.DstrSubWarningCode;
        }

        /// <summary>
        /// 警告サブコード設定
        /// </summary>
        /// <param name="DstrInSubWarningCode">警告サブコード</param>
        public void SetSubWarningCode( string DstrInSubWarningCode )
        {
            this.DstrSubWarningCode = DstrInSubWarningCode;
        }

        /// <summary>
        /// 警告ID取得
        /// </summary>
        /// <returns>警告ID</returns>
        public string GetWarningId()
        {
            return this.DstrWarningId;
        }

        /// <summary>
        /// 警告ID設定
        /// </summary>
        /// <param name="DstrInWarningId">警告ID</param>
        public void SetWarningId( string DstrInWarningId )
        {
            this.DstrWarningId = DstrInWarningId;
        }

        /// <summary>
        /// パワーオン積算時間取得
        /// </summary>
        /// <returns>パワーオン積算時間</returns>
        public string GetIntgPowerOnTime()
        {
            return this.DstrIntgPowerOnTime;
        }

        /// <summary>
        /// パワーオン積算時間設定
        /// </summary>
        /// <param name="DstrInIntgPowerOnTime">パワーオン積算時間</param>
        public void SetIntgPowerOnTime( string DstrInIntgPowerOnTime )
        {
            this.DstrIntgPowerOnTime = DstrInIntgPowerOnTime;
        }

        /// <summary>
        /// データ更新処理
        /// </summary>
        /// <param name="DbyBytes">バイト配列</param>
        public void RefreshData( byte[] DbyBytes )
        {
            // 取得用配列
            byte[] DbyGetData;

            // 警告コード
            DbyGetData = new byte[CiSubWarningCodeStart - CiWarningCodeStart];
            // The input must hold at least 16 bytes. The power-on part reads four pairs from
            // offset 8, and a shorter array makes Copy or GetString throw.
            System.Array.Copy( DbyBytes, CiWarningCodeStart, DbyGetData, 0, DbyGetData.Length );
            string DstrWaningCode = "0x" + System.Text.Encoding.ASCII.GetString( DbyGetData );
            // Convert with base 16 accepts the "0x" prefix and throws on non-hex text. Going
            // through the int normalizes case, so "0a" is stored as "0A".
            int DiWaningCode = System.Convert.ToInt16( DstrWaningCode, 16 );

            // 文字列に変換(16進数)
            this.DstrWarningCode = DiWaningCode.ToString( "X2" );

            // 警告サブコード
            DbyGetData = new byte[CiWarningIdStart - CiSubWarningCodeStart];
            System.Array.Copy( DbyBytes, CiSubWarningCodeStart, DbyGetData, 0, DbyGetData.Length );
            // Same decoding as the warning code, for the next two characters.
            string DstrSubWaningCode = "0x" + System.Text.Encoding.ASCII.GetString( DbyGetData );
            int DiSubWaningCode = System.Convert.ToInt16( DstrSubWaningCode, 16 );

            // 文字列に変換(16進数)
            this.DstrSubWarningCode = DiSubWaningCode.ToString( "X2" );

            // 警告ID
            DbyGetData = new byte[CiIntgPowerOnTimeStart - CiWarningIdStart];
            System.Array.Copy( DbyBytes, CiWarningIdStart, DbyGetData, 0, DbyGetData.Length );
            // Swaps the two pairs. For example, "3412" becomes "0x1234", which is 4660, stored as
            // "1234".
            string DstrWargingId = "0x" + System.Text.Encoding.ASCII.GetString( DbyGetData, 2, 2 )
                + System.Text.Encoding.ASCII.GetString( DbyGetData, 0, 2 );
            int DiWargingId = System.Convert.ToInt32( DstrWargingId, 16 );

            // 文字列に変換(16進数)
            this.DstrWarningId = DiWargingId.ToString( "X4" );

            // パワーオン積算時間
            DbyGetData = new byte[DbyBytes.Length - CiIntgPowerOnTimeStart ];
            System.Array.Copy( DbyBytes, CiIntgPowerOnTimeStart, DbyGetData, 0, DbyGetData.Length );
            // Reverses the four pairs. For example, "10000000" becomes "0x00000010", which is 16.
            // Any bytes after the first eight from offset 8 are copied but ignored.
            string DstrPowerOnTime = "0x" + System.Text.Encoding.ASCII.GetString( DbyGetData, 6, 2 )
                + System.Text.Encoding.ASCII.GetString( DbyGetData, 4, 2 )
                + System.Text.Encoding.ASCII.GetString( DbyGetData, 2, 2 )
                + System.Text.Encoding.ASCII.GetString( DbyGetData, 0, 2 );
            // Base-16 parsing treats the value as a signed 32-bit pattern, so "FFFFFFFF" gives -1
            // and then "-0.25".
            int DiPowerOnTime = System.Convert.ToInt32( DstrPowerOnTime, 16 );

            // 4で割り、小数点以下2桁の文字列に変換
            this.DstrIntgPowerOnTime = ( (decimal)DiPowerOnTime / new decimal( 4 ) ).ToString( "F2" );
        }

        /// <summary>
        /// データ文字列取得
        /// </summary>
        /// <returns>データ文字列</returns>
        public string GetDataText()
        {
            string DstrDataText = "";

            // The pieces are the decoded and normalized strings. The power-on part is decimal
            // text, so the result does not reproduce the raw input record.
            DstrDataText = this.DstrWarningCode;
            DstrDataText += this.DstrSubWarningCode;
            DstrDataText += this.DstrWarningId;
            DstrDataText += this.DstrIntgPowerOnTime;
            return DstrDataText;
        }

        #endregion インスタンスメソッド（public）

    }
}
