/*
 * Holds one channel's specified-beam setting and converts it to and from hex text. The setting is
 * an on/off flag, a light-reception state, and a list of "0"/"1" strings, one per beam.
 * GetDataText writes two characters for the flag, two for the state and four reserved zeros. It
 * then packs each group of eight beams into one byte, least significant bit first, as two
 * uppercase hex digits. RefreshData reads text in the same order, using field widths from the
 * CDataAddrress base, and rebuilds the beam list bit by bit. IsEqual compares GetDataText with the
 * stored string for a channel in CIFUData.DstrSpecifiedBeamSetting.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using System.Text;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 特定ビーム設定
    /// </summary>
    public class CSpecifiedBeamSetting : CDataAddrress
    {
        #region 初期値

        /// <summary>
        /// Defaults that the constructor copies into every new instance.
        /// </summary>
        private static bool CbInitFuncSetting = false;
        private static ELightReceptionSttsSetting CeInitLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_INTERRUPTED;
        /// <summary>
        /// Starting value for every beam entry. Here it means "not set" in GetDataText.
        /// </summary>
        private static string CstrInitOnBeamSpecified = "0";

        #endregion 初期値

        /// <summary>
        /// Channel key. The info class finds and replaces entries by this value.
        /// </summary>
        private int DiChannel;

        /// <summary>
        /// 特定ビーム設定の機能設定
        /// </summary>
        private bool DbFuncSetting;
        /// <summary>
        /// 受光透光確認状態
        /// </summary>
        private ELightReceptionSttsSetting DeLightReceptionSttsSetting;
        /// <summary>
        /// 特定ビーム設定値(256ch分)
        /// </summary>
        private List<string> DlstBeamSpecified;

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">対象チャンネル</param>
        public CSpecifiedBeamSetting( int DiInChannel )
        {
            this.DiChannel = DiInChannel;
            this.DbFuncSetting = CbInitFuncSetting;
            this.DeLightReceptionSttsSetting = CeInitLightReceptionSttsSetting;
            this.DlstBeamSpecified = new List<string>();

            // 特定ビーム設定リストの初期化
            for ( int DiChCnt = 0; DiChCnt < 256; DiChCnt++ )
            {
                // The list starts with exactly 256 entries, which GetDataText turns into 32 hex
                // bytes.
                this.DlstBeamSpecified.Add( CstrInitOnBeamSpecified );
            }
        }

        /// <summary>
        /// チャンネル取得
        /// </summary>
        /// <returns>チャンネル</returns>
        public int GetChannel()
        {
            return this.DiChannel;
        }

        /// <summary>
        /// チャンネル設定
        /// </summary>
        /// <param name="DiInChannel">設定するチャンネル</param>
        public void SetChannel( int DiInChannel )
        {
            this.DiChannel = DiInChannel;
        }

        /// <summary>
        /// 特定ビーム設定の機能設定取得
        /// </summary>
        /// <returns>特定ビーム設定の機能設定</returns>
        public bool GetFuncSetting()
        {
            return this.DbFuncSetting;
        }

        /// <summary>
        /// 特定ビーム設定の機能設定設定
        /// </summary>
        /// <param name="DbInFuncSetting">設定する特定ビーム設定の機能設定</param>
        public void SetFuncSetting( bool DbInFuncSetting )
        {
            this.DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 受光透光設定取得
        /// </summary>
        /// <returns>受光透光設定</returns>
        public ELightReceptionSttsSetting GetLightReceptionSttsSetting()
        {
            return this.DeLightReceptionSttsSetting;
        }

        /// <summary>
        /// 受光透光設定設定
        /// </summary>
        /// <param name="DeInLightReceptionSttsSetting">設定する受光透光設定</param>
        public void SetLightReceptionSttsSetting( ELightReceptionSttsSetting DeInLightReceptionSttsSetting )
        {
            this.DeLightReceptionSttsSetting = DeInLightReceptionSttsSetting;
        }

        /// <summary>
        /// 特定ビーム設定リスト取得
        /// </summary>
        /// <returns>特定ビーム設定リスト</returns>
        public List<string> GetBeamSpecified()
        {
            // Returns the live list, so edits by the caller change the next GetDataText result.
            return this.DlstBeamSpecified;
        }

        /// <summary>
        /// 特定ビーム設定設定
        /// </summary>
        /// <param name="DlstInBeamSpecified">設定する特定ビーム設定</param>
        public void SetBeamSpecified( List<string> DlstInBeamSpecified )
        {
            // Stores the reference as given. GetDataText emits only complete groups of eight
            // entries, so a list of 10 produces one byte and drops the last two entries.
            this.DlstBeamSpecified = DlstInBeamSpecified;
        }

        /// <summary>
        /// データ文字列取得
        /// </summary>
        /// <returns>データ文字列</returns>
        public string GetDataText()
        {
            // データ文字列
            string DstrDataText;

            // 特定ビーム設定の機能設定取得
            if ( this.DbFuncSetting )
            {
                // The flag is written as "01" when on and "00" when off. RefreshData reads
                // anything other than "00" as on.
                DstrDataText = "01";
            }
            else
            {
                DstrDataText = "00";
            }

            // 受光透光設定取得
            if ( this.DeLightReceptionSttsSetting == ELightReceptionSttsSetting.ON_INTERRUPTED )
            {
                // ON_INTERRUPTED becomes "00", and any other state becomes "01".
                DstrDataText = DstrDataText + "00";
            }
            else
            {
                DstrDataText = DstrDataText + "01";
            }

            //予約エリア1取得
            DstrDataText = DstrDataText + "0000";
            // 最終16進
            int DiBeamData = 0;
            // 最終16進加算用
            int DiByteCheck = 1;
            // ビット加算回数
            int DiBitPlus = 0;

            // 特定ビーム設定リストのループ
            foreach ( string DstrBeamSpecified in this.DlstBeamSpecified )
            {
                // 8bit登録作業が終わっている場合は文字列登録し初期化を行う
                if ( DiBitPlus == 8 )
                {
                    // The finished byte is flushed when the ninth entry of a group arrives.
                    // Example: beams 0 and 2 set gives bits 0 and 2, so 0x05 and the text "05".
                    // Beam 7 alone gives "80".
                    DstrDataText = DstrDataText + DiBeamData.ToString( "X2" );

                    // 最終16進の初期化
                    DiBeamData = 0;
                    // ビット加算回数
                    DiBitPlus = 0;
                }

                // 特定ビーム設定値取得
                if ( DstrBeamSpecified == "1" )
                {
                    // DiByteCheck is always 1, so this sets bit DiBitPlus. Any value other than
                    // exactly "1" leaves the bit clear.
                    DiBeamData |= DiByteCheck << DiBitPlus;
                }

                // Counts positions whether or not the bit was set.
                DiBitPlus++;
            }
            // 256ループ完了後にも未登録データがないか確認し登録を行う
            if ( DiBitPlus == 8 )
            {
                // The loop flushes only before the next entry, so the last full group has to be
                // written here. With 256 entries this is the 32nd byte.
                DstrDataText = DstrDataText + DiBeamData.ToString( "X2" );
            }

            // With defaults the result is 8 zeros for the header, then 64 zeros for the beams.
            return DstrDataText;
        }

        /// <summary>
        /// データ比較
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <returns>一致/不一致</returns>
        public bool IsEqual( int DiChannel )
        {
            // Uses the parameter, not this object's own channel, to choose the stored string. The
            // comparison is an exact, case-sensitive string match.
            return CIFUData.DstrSpecifiedBeamSetting[DiChannel].Equals( this.GetDataText() );
        }
        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DstrDataText">データ文字列</param>
        public void RefreshData( string DstrDataText )
        {
            // 取得開始位置
            int DiStart = 0;

            // 特定ビーム設定の機能設定
            string DstrFuncSetting = DstrDataText.Substring( DiStart, CiSpecifiedFuncSettin );

            // Only "00" means off. Any other two characters turn the function on.
            if ( DstrFuncSetting == "00" )
            {
                this.DbFuncSetting = false;
            }
            else
            {
                this.DbFuncSetting = true;
            }

            // 次の取得開始位置
            DiStart += CiSpecifiedFuncSettin;

            // 受光透光確認状態
            string DstrSttsSetting = DstrDataText.Substring( DiStart, CiSpecifiedBeamLightStatus );

            // Only "00" maps to ON_INTERRUPTED. Any other value maps to ON_LIGHT_RECEPTION.
            if ( DstrSttsSetting == "00" )
            {
                this.DeLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_INTERRUPTED;
            }
            else
            {
                this.DeLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_LIGHT_RECEPTION;
            }

            // 次の取得開始位置
            DiStart += CiSpecifiedBeamLightStatus;

            // 予約エリア1
            DiStart += CiSpecifiedReserve1;

            // 予約エリア2
            DiStart += CiSpecifiedReserve2;

            // 特定ビーム設定値
            this.DlstBeamSpecified.Clear();

            // 文字列取得(256chまで)
            string DstrSpecifiedBeam = DstrDataText.Substring( DiStart, CiSpecifiedBeamSetting );

            // Mask for testing the lowest bit after each shift.
            int DiBitCheck = 1;

            // 文字列から値を取得
            byte[] DbyteSpecifiedBeam = System.Text.Encoding.ASCII.GetBytes( DstrSpecifiedBeam );
            // Each pass reads two hex characters as one byte. The list is cleared before parsing,
            // so bad hex makes Convert throw and leaves a partly rebuilt list.
            for ( int DiSpecifiedBeamLoop = 0;
                DiSpecifiedBeamLoop < CDataAddrress.CiSpecifiedBeamSetting / 2;
                DiSpecifiedBeamLoop++ )
            {
                // 1byte文字列を取得(2文字)
                string DstrByteStr = "0x" + Encoding.ASCII.GetString( DbyteSpecifiedBeam, DiSpecifiedBeamLoop * 2, 2 );

                // 1byte取得(0x00~0xFF)
                int DiByteVal = System.Convert.ToInt16( DstrByteStr, 16 );

                // Bit i of each byte becomes the next list entry, matching the order GetDataText
                // packs. For example, "05" adds "1","0","1","0","0","0","0","0".
                for ( int DiBitLoop = 0; DiBitLoop < 8; DiBitLoop++ )
                {
                    int DiCalcBit = DiByteVal >> DiBitLoop;
                    DiCalcBit &= DiBitCheck;

                    if ( DiCalcBit == DiBitCheck )
                    {
                        this.DlstBeamSpecified.Add( "1" );
                    }
                    else
                    {
                        this.DlstBeamSpecified.Add( "0" );
                    }
                }
            }
        }

        #endregion インスタンスメソッド（public）

    }
}
