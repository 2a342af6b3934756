/*
 * Holds four interlock on/off settings and converts them to and from a 16-character text of
 * two-character fields. The text is start, restart, a reserved "0000", start mute, restart mute,
 * and another reserved "0000". GetDataText writes that layout, RefreshData reads it back by
 * skipping the reserved widths it inherits, and IsEqual compares the written text with the cached
 * CIFUData.DstrInterlockSetting. Each setting can be reached either through its public property or
 * through its Get/Set method.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// インターロック設定クラス
    /// </summary>
    public class CInterlockSetting : CDataAddrress
    {
        #region 設定項目

        /// <summary>
        /// スタートインターロック設定初期値フィールド
        /// </summary>
        private static bool CbInitStartInterlock = false;

        /// <summary>
        /// スタート/リスタートインターロック設定初期値フィールド
        /// </summary>
        private static bool CbInitRestartInterlock = false;

        /// <summary>
        /// スタートミュートインターロック初期値フィールド
        /// </summary>
        private static bool CbInitStartMuteInterlock = false;

        /// <summary>
        /// リスタートミュートインターロック初期値フィールド
        /// </summary>
        private static bool CbInitRestartMuteInterlock = false;

        /// <summary>
        /// スタートインターロック
        /// </summary>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool DbStartInterlock { get; set; }

        /// <summary>
        /// スタート/リスタートインターロック
        /// </summary>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool DbRestartInterlock { get; set; }

        /// <summary>
        /// スタートミュートインターロック
        /// </summary>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool DbStartMuteInterlock { get; set; }

        /// <summary>
        /// リスタートミュートインターロック
        /// </summary>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool DbRestartMuteInterlock { get; set; }

        #endregion // 設定項目

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInterlockSetting()
        {
            // All four default to false, so a new instance encodes as "0000000000000000".
            DbStartInterlock = CbInitStartInterlock;
            DbRestartInterlock = CbInitRestartInterlock;
            DbStartMuteInterlock = CbInitStartMuteInterlock;
            DbRestartMuteInterlock = CbInitRestartMuteInterlock;
        }

        /// <summary>
        /// スタートインターロック取得
        /// </summary>
        /// <returns>スタートインターロック</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetStartInterlock()
        {
            // The Get/Set methods read and write the same auto-properties as direct property
            // access, so a change through either path is seen by the other.
            return DbStartInterlock;
        }

        /// <summary>
        /// スタートインターロック設定
        /// </summary>
        /// <param name="DbInStartInterlock">スタートインターロック</param>
        public void SetStartInterlock(bool DbInStartInterlock)
        {
            DbStartInterlock = DbInStartInterlock;
        }

        /// <summary>
        /// スタート/リスタートインターロック取得
        /// </summary>
        /// <returns>スタート/リスタートインターロック</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetRestartInterlock()
        {
            return DbRestartInterlock;
        }
        
        /// <summary>
        /// スタート/リスタートインターロック設定
        /// </summary>
        /// <param name="DbInRestartInterlock">スタート/リスタートインターロック</param>
        public void SetRestartInterlock(bool DbInRestartInterlock)
        {
            DbRestartInterlock = DbInRestartInterlock;
        }

        /// <summary>
        /// スタートミュートインターロック取得
        /// </summary>
        /// <returns>スタートミュートインターロック</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetStartMuteInterlock()
        {
            return DbStartMuteInterlock;
        }

        /// <summary>
        /// スタートミュートインターロック設定
        /// </summary>
        /// <param name="DbInStartMuteInterlock">スタートミュートインターロック</param>
        public void SetStartMuteInterlock(bool DbInStartMuteInterlock)
        {
            DbStartMuteInterlock = DbInStartMuteInterlock;
        }

        /// <summary>
        /// リスタートミュートインターロック取得
        /// </summary>
        /// <returns>リスタートミュートインターロック</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetRestartMuteInterlock()
        {
            return DbRestartMuteInterlock;
        }

        /// <summary>
        /// リスタートミュートインターロック設定
        /// </summary>
        /// <param name="DbInRestartMuteInterlock">リスタートミュートインターロック</param>
        public void SetRestartMuteInterlock(bool DbInRestartMuteInterlock)
        {
            DbRestartMuteInterlock = DbInRestartMuteInterlock;
        }

        /// <summary>
        /// IFUポートに送信する形式に変換する
        /// </summary>
        /// <returns>IFUポートに送信する形式の文字列</returns>
        public string GetDataText()
        {
            string DstrWkDataText;

            // Each flag becomes "01" when on and "00" when off. For example, only start and
            // restart mute on gives "01"+"00"+"0000"+"00"+"01"+"0000" = "0100000000010000".
            if (true == DbStartInterlock)
            {
                DstrWkDataText = "01";
            }
            else
            {
                DstrWkDataText = "00";
            }
            
            if (true == DbRestartInterlock)
            {
                DstrWkDataText = DstrWkDataText + "01";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "00";
            }

            // The reserved block sits between the restart and start-mute fields. RefreshData steps
            // over it without reading it, so its contents never reach the properties.
            DstrWkDataText = DstrWkDataText + "0000";

            if (true == DbStartMuteInterlock)
            {
                DstrWkDataText = DstrWkDataText + "01";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "00";
            }
            
            if (true == DbRestartMuteInterlock)
            {
                DstrWkDataText = DstrWkDataText + "01";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "00";
            }

            // The closing reserved block brings the text to 16 characters.
            DstrWkDataText = DstrWkDataText + "0000";
            return DstrWkDataText;
        }

        /// <summary>
        /// スタートインターロック情報の比較
        /// </summary>
        /// <returns>true:同じ，false:異なる</returns>
        public bool IsEqual()
        {
            // CIFUData.DstrInterlockSetting starts as "", so this returns false until the cache
            // holds device text. The comparison is exact and case-sensitive.
            return CIFUData.DstrInterlockSetting.Equals(GetDataText());
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            string DstrWkDataText;
            // The offset advances by the inherited widths in the same order GetDataText writes.
            // Text shorter than their total makes Substring throw ArgumentOutOfRangeException.
            int DiWkOffset = 0;

            // スタートインターロック
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiInterlockStart);
            // Only "00" means off. Every other code, including unexpected ones, turns the setting
            // on, and the same rule applies to all four flags.
            if (DstrWkDataText == "00")
            {
                DbStartInterlock = false;
            }
            else
            {
                DbStartInterlock = true;
            }
            DiWkOffset = DiWkOffset + CiInterlockStart;

            // スタート/リスタートインターロック
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiInterlockRestart );
            if ("00" == DstrWkDataText)
            {
                DbRestartInterlock = false;
            }
            else
            {
                DbRestartInterlock = true;
            }
            DiWkOffset = DiWkOffset + CiInterlockRestart ;

            // 予約
            DiWkOffset = DiWkOffset + CiInterlockReserve1;
            
            // 予約
            DiWkOffset = DiWkOffset + CiInterlockReserve2;

            // スタートミュートインターロック
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiInterlockMuteStart);
            // Reading resumes after both reserved widths have been added to the offset.
            if ("00" == DstrWkDataText)
            {
                DbStartMuteInterlock = false;
            }
            else
            {
                DbStartMuteInterlock = true;
            }
            DiWkOffset = DiWkOffset + CiInterlockMuteStart;

            // リスタートミュートインターロック
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiInterlockMuteRestart);
            if ("00" == DstrWkDataText)
            {
                DbRestartMuteInterlock = false;
            }
            else
            {
                DbRestartMuteInterlock = true;
            }
            DiWkOffset = DiWkOffset + CiInterlockMuteRestart;
        }
    }
}
