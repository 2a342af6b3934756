/*
 * Holds one channel's warning-zone setting: the mode, plus the beam count kept as a decimal
 * string. Converts it to and from the device text form, which is a two-character mode code, the
 * count as two hex digits, then a fixed "0000". GetDataText builds that text and RefreshData
 * parses it back. IsEqual compares the built text with the copy held in CIFUData for a channel.
 */
using System;

using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// 警報ゾーン機能クラス
    /// </summary>
    public class CWarningZoneFunc : CDataAddrress
    {
        /// <summary>
        /// Channel
        /// </summary>
        private int DiChannel;
        /// <summary>
        /// 警報ゾーン機能
        /// </summary>
        public EWarningZoneType DeWarningZoneType;
        /// <summary>
        /// 警報ゾーンを有効にする遮光ビーム本数
        /// </summary>
        private string DstrWarningZoneBeamNum;
        /// <summary>
        /// デフォルト機能設定値
        /// </summary>
        private static EWarningZoneType CeInitWarningZoneType = EWarningZoneType.DISABLED;
        /// <summary>
        /// デフォルト遮光ビーム設定値
        /// </summary>
        private static string CstrInitWarningZoneBeamNum = "0";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningZoneFunc(int DiInChannel)
        {
            DiChannel = DiInChannel;
            // New objects start disabled with a beam count of "0", which encodes as "00000000".
            DeWarningZoneType = CeInitWarningZoneType;
            DstrWarningZoneBeamNum = CstrInitWarningZoneBeamNum;
        }
        /// <summary>
        /// Channelの取得
        /// </summary>
        public int GetChannel()
        {
            return this.DiChannel;
        }
        /// <summary>
        /// Channelの設定
        /// </summary>
        public void SetChannel(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
        }
        /// <summary>
        /// 警報ゾーン機能の取得
        /// </summary>
        public EWarningZoneType GetWarningZoneType()
        {
            return this.DeWarningZoneType;
        }
        /// <summary>
        /// 警報ゾーン機能の設定
        /// </summary>
        public void SetWarningZoneType(EWarningZoneType DeInWarningZoneType)
        {
            this.DeWarningZoneType = DeInWarningZoneType;
        }
        /// <summary>
        /// 警報ゾーンを有効にする遮光ビーム本数の取得
        /// </summary>
        public string GetWarningZoneBeamNum()
        {
            return this.DstrWarningZoneBeamNum;
        }
        /// <summary>
        /// 警報ゾーンを有効にする遮光ビーム本数の設定
        /// </summary>
        public void SetWarningZoneBeamNum(string DstrInWarningZoneBeamNum)
        {
            this.DstrWarningZoneBeamNum = DstrInWarningZoneBeamNum;
        }

        #region データ取得処理
        /// <summary>
        /// データテキストの取得
        /// </summary>
        public string GetDataText()
        {
            string DtxtWarningZoneFunc;
            //警報ゾーン機能
            if (this.DeWarningZoneType == EWarningZoneType.DISABLED)          //機能無効
            {
                DtxtWarningZoneFunc = "00";
            }
            else if (this.DeWarningZoneType == EWarningZoneType.ENABLED_UPPER)            //上側
            {
                DtxtWarningZoneFunc = "01";
            }
            else                                                                            //下側
            {
                // Any value other than DISABLED and ENABLED_UPPER encodes as "02", including
                // ENABLED_LOWER.
                DtxtWarningZoneFunc = "02";
            }
            //警報ゾーンを有効にする遮光ビーム本数
            DtxtWarningZoneFunc = DtxtWarningZoneFunc + Int32.Parse(this.DstrWarningZoneBeamNum).ToString("X2");
            //警報ゾーン最低出力幅
            DtxtWarningZoneFunc = DtxtWarningZoneFunc + "0000";

            // Example: ENABLED_UPPER with beam count "12" gives "01" + "0C" + "0000" = "010C0000".
            // Int32.Parse throws on a non-numeric count, and counts above 255 produce more than
            // two hex digits, which lengthens the text.
            return DtxtWarningZoneFunc;
        }
        #endregion

        #region 比較処理
        /// <summary>
        /// データ一致判定
        /// </summary>
        public bool IsEqual(int DiChannel)
        {
            // The parameter hides the DiChannel field, so the lookup uses the caller's channel
            // rather than this object's. String Equals is ordinal and case-sensitive, which
            // matches the uppercase output of X2.
            return CIFUData.DstrWarningZoneFunc[DiChannel].Equals(GetDataText());        //CIFUDataに保存した値と一致
        }
        #endregion

        #region データ更新処理
        /// <summary>
        /// データテキストからの更新
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiPosition = 0;
            string DstrAddData;
            //警報ゾーン機能
            DstrAddData = DstrDataText.Substring(DiPosition, CiWarnFuncSetting);
            // Only "00" and "01" are recognised explicitly; every other code becomes
            // ENABLED_LOWER, not only "02". The three known codes therefore round-trip through
            // GetDataText and RefreshData.
            if (DstrAddData == "00")                            //機能無効
            {
                DeWarningZoneType = EWarningZoneType.DISABLED;
            }
            else if (DstrAddData == "01")                       //上側
            {
                DeWarningZoneType = EWarningZoneType.ENABLED_UPPER;
            }
            else                                                //下側
            {
                DeWarningZoneType = EWarningZoneType.ENABLED_LOWER;
            }
            DiPosition += CiWarnFuncSetting;
            //警報ゾーンを有効にする遮光ビーム本数
            DstrAddData = "0x" + DstrDataText.Substring(DiPosition, CiWarnNumberOfBeams);
            // Convert.ToInt32 in base 16 accepts the "0x" prefix. For example, a field "0C" gives
            // 12, which is stored as "12". Substring throws if the text is shorter than the fields
            // read.
            int DiBeamNum = Convert.ToInt32(DstrAddData, 16);
            DstrWarningZoneBeamNum = DiBeamNum.ToString("D");
            DiPosition += CiWarnNumberOfBeams;
        }
        #endregion
    }

}
