/*
 * Holds one channel's floor-blanking settings and converts them to and from the fixed-width hex
 * text exchanged with the device. GetDataText builds the text from the fields in a fixed order.
 * RefreshData reads text in that same order and rebuilds the fields, advancing an offset by width
 * constants it inherits. IsEqual compares GetDataText with the cached text in CIFUData, so a
 * caller can tell whether the settings differ from what was last read. Counts and beam levels are
 * kept as decimal strings, so every one of them must parse as an int whenever GetDataText runs.
 */
namespace SDManager3.Common.Data
{
    using System;
    using SDManager3.Common.Settings;

    /// <summary>
    /// 床メット機能クラス
    /// </summary>
    public class CFltBlanking : CDataAddrress
    {
        #region Field

        /// <summary>
        /// 投受器チャンネルフィールド
        /// </summary>
        private int DiChannel = 0;

        /// <summary>
        /// 床メット機能設定フィールド
        /// </summary>
        private bool DbFuncSetting;

        /// <summary>
        /// 床メットモードフィールド
        /// </summary>
        private EFuncMode DeFuncMode;

        /// <summary>
        /// 床メットモニタリング機能設定フィールド
        /// </summary>
        private EFltMonFuncSetting DeFltMonFuncSetting;

        /// <summary>
        /// 床メット遮光本数フィールド
        /// </summary>
        private string DstrBeamsNum;

        /// <summary>
        /// 床メットミュートして良い最大本数フィールド
        /// </summary>
        private string DstrAllowBeamsNum;

        /// <summary>
        /// 床メット最低光軸レベルフィールド
        /// </summary>
        private string DstrLowestLvBeam;

        /// <summary>
        /// 床メット最高光軸レベルフィールド
        /// </summary>
        private string DstrHighestLvBeam;

        /// <summary>
        /// 床メット指令のモニタリング制限時間フィールド
        /// </summary>
        private string DstrDisableBlankingMonLimTime;

        /// <summary>
        /// 床メット機能設定，床メットモード，床メットモニタリング機能設定フィールド初期値
        /// </summary>
        private static bool CbInitFuncSetting = false;
        /// <summary>
        /// These defaults, together with the CstrInit strings below, make a new instance encode as
        /// "0000010100010100". That equals the initial entries of CIFUData.DstrFltBlanking0, so a
        /// fresh instance compares equal to the cached text until either side changes.
        /// </summary>
        private static EFuncMode CeInitFuncMode = EFuncMode.SEQ_BEAM;
        private static EFltMonFuncSetting CeInitFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT;

        #endregion // Field

        /// <summary>
        /// 床メット遮光本数フィールド初期値
        /// </summary>
        private static string CstrInitBeamsNum = "1";

        /// <summary>
        /// 床メットミュートして良い最大本数フィールド初期値
        /// </summary>
        private static string CstrInitAllowBeamsNum = "0";

        /// <summary>
        /// 床メット最低光軸レベルフィールド初期値
        /// </summary>
        private static string CstrInitLowestLvBeam = "1";

        /// <summary>
        /// 床メット最高光軸レベルフィールド初期値
        /// </summary>
        private static string CstrInitHighestLvBeam = "1";

        /// <summary>
        /// 床メット指令のモニタリング制限時間フィールド初期値
        /// </summary>
        public static string CstrInitDisableBlankingMonLimTime = "10";

        /// <summary>
        /// 遮光本数最小値
        /// </summary>
        public static string CstrMinBeamsNum = "1";

        /// <summary>
        /// ミュートして良い最大本数最小値
        /// </summary>
        public static string CstrMinAllowBeamsNum = "0";

        /// <summary>
        /// ミュートして良い最大本数最大値
        /// </summary>
        public static string CstrMaxAllowBeamsNum = "3";

        /// <summary>
        /// モニタリング時間最小値
        /// </summary>
        public static string CstrMinDisableBlankingMonLimTime = "1";

        /// <summary>
        /// モニタリング時間最大値
        /// </summary>
        public static string CstrMaxDisableBlankingMonLimTime = "200";

        /// <summary>
        /// 遮光本数最大値
        /// </summary>
        public static string CstrExMaxBeamsNum = "15";

        /// <summary>
        /// ミュートして良い最大本数最大値
        /// </summary>
        public static string CstrExMaxAllowBeamsNum = "5";

        /// <summary>
        /// モニタリング時間最大値
        /// </summary>
        public static string CstrExMaxDisableBlankingMonLimTime = "0";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel"></param>
        public CFltBlanking(int DiInChannel)
        {
            // The channel is the only value a caller supplies. Every other field starts from the
            // static defaults, so instances built for different channels begin with identical
            // settings.
            DiChannel = DiInChannel;
            DbFuncSetting = CbInitFuncSetting;
            DeFuncMode = CeInitFuncMode;
            DeFltMonFuncSetting = CeInitFltMonFuncSetting;
            // The count and level fields hold decimal text. GetDataText later runs them through
            // int.Parse, so any value stored here must be numeric or that call throws
            // FormatException.
            DstrBeamsNum = CstrInitBeamsNum;
            DstrAllowBeamsNum = CstrInitAllowBeamsNum;
            DstrLowestLvBeam = CstrInitLowestLvBeam;
            DstrHighestLvBeam = CstrInitHighestLvBeam;
            DstrDisableBlankingMonLimTime = CstrInitDisableBlankingMonLimTime;
        }

        /// <summary>
        /// 投受器チャンネル取得
        /// </summary>
        /// <returns>投受器チャンネル</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// 投受器チャンネル設定
        /// </summary>
        /// <param name="DiInChannel">投受器チャンネル</param>
        public void SetChannel(int DiInChannel)
        {
            // CFltBlankingInfo finds entries by this channel, so changing it on an instance
            // already in that list changes which lookups reach it.
            DiChannel = DiInChannel;
        }

        /// <summary>
        /// 床メット機能設定取得
        /// </summary>
        /// <returns>床メット機能設定</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }

        /// <summary>
        /// 床メット機能設定設定
        /// </summary>
        /// <param name="DbInFuncSetting">床メット機能設定</param>
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 床メットモード取得
        /// </summary>
        /// <returns>床メットモード</returns>
        public EFuncMode GetFuncMode()
        {
            return DeFuncMode;
        }

        /// <summary>
        /// 床メットモード
        /// </summary>
        /// <param name="DeInFuncMode">床メットモード</param>
        public void SetFuncMode(EFuncMode DeInFuncMode)
        {
            DeFuncMode = DeInFuncMode;
        }

        /// <summary>
        /// 床メットモニタリング機能取得
        /// </summary>
        /// <returns>床メットモニタリング機能</returns>
        public EFltMonFuncSetting GetFltMonFuncSetting()
        {
            return DeFltMonFuncSetting;
        }

        /// <summary>
        /// 床メットモニタリング機能設定
        /// </summary>
        /// <param name="DeInFltMonFuncSetting">床メットモニタリング機能</param>
        public void SetFltMonFuncSetting(EFltMonFuncSetting DeInFltMonFuncSetting)
        {
            DeFltMonFuncSetting = DeInFltMonFuncSetting;
        }

        /// <summary>
        /// 床メット遮光本数取得
        /// </summary>
        /// <returns>床メット遮光本数</returns>
        public string GetBeamsNum()
        {
            return DstrBeamsNum;
        }

        /// <summary>
        /// 床メット遮光本数設定
        /// </summary>
        /// <param name="DstrInBeamsNum">床メット遮光本数</param>
        public void SetBeamsNum(string DstrInBeamsNum)
        {
            // Nothing is range-checked here. For GetDataText to keep its two-character field, the
            // text must parse to a value from 0 to 255.
            DstrBeamsNum = DstrInBeamsNum;
        }

        /// <summary>
        /// 床メットミュートして良い最大本数取得
        /// </summary>
        /// <returns>床メットミュートして良い最大本数</returns>
        public string GetAllowBeamsNum()
        {
            return DstrAllowBeamsNum;
        }

        /// <summary>
        /// 床メットミュートして良い最大本数設定
        /// </summary>
        /// <param name="DstrInAllowBeamsNum">床メットミュートして良い最大本数</param>
        public void SetAllowBeamsNum(string DstrInAllowBeamsNum)
        {
            DstrAllowBeamsNum = DstrInAllowBeamsNum;
        }

        /// <summary>
        /// 床メット最低光軸レベル取得
        /// </summary>
        /// <returns>床メット最低光軸レベル</returns>
        public string GetLowestLvBeam()
        {
            return DstrLowestLvBeam;
        }

        /// <summary>
        /// 床メット最低光軸レベル設定
        /// </summary>
        /// <param name="DstrInLowestLvBeam">床メット最低光軸レベル</param>
        public void SetLowestLvBeam(string DstrInLowestLvBeam)
        {
            // String.Copy stores a new string instance with the same characters. A null argument
            // throws ArgumentNullException.
            DstrLowestLvBeam = String.Copy(DstrInLowestLvBeam);
        }

        /// <summary>
        /// 床メット最高光軸レベル取得
        /// </summary>
        /// <returns>床メット最高光軸レベル</returns>
        public string GetHighestLvBeam()
        {
            return DstrHighestLvBeam;
        }

        /// <summary>
        /// 床メット最高光軸レベル設定
        /// </summary>
        /// <param name="DstrInHighestLvBeam">床メット最高光軸レベル</param>
        public void SetHighestLvBeam(string DstrInHighestLvBeam)
        {
            DstrHighestLvBeam = String.Copy(DstrInHighestLvBeam);
        }

        /// <summary>
        /// IFUポートに送信する形式に変換する
        /// </summary>
        /// <returns>IFUポートに送信する形式の文字列</returns>
        public string GetDataText()
        {
            // Builds eight two-character fields: enable flag, mode, monitoring setting, beam
            // count, allowed beam count, lowest level, highest level, and a fixed "00". With the
            // defaults this gives "00"+"00"+"01"+"01"+"00"+"01"+"01"+"00" = "0000010100010100".
            string DstrWkDataText;

            if (true == DbFuncSetting)
            {
                DstrWkDataText = "01";
            }
            else
            {
                DstrWkDataText = "00";
            }

            // Any mode other than SEQ_BEAM is written as "02". RefreshData maps every code other
            // than "00" back to REDUCED_RESOLUTION, so the round trip holds for these two modes.
            if (EFuncMode.SEQ_BEAM == DeFuncMode)
            {
                DstrWkDataText = DstrWkDataText + "00";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "02";
            }

            // Four codes are written, 00 to 03. The final else branch covers LOCKOUT_DISABLED and
            // any other enum value.
            if (EFltMonFuncSetting.DISABLED == DeFltMonFuncSetting)
            {
                DstrWkDataText = DstrWkDataText + "00";
            }
            else if (EFltMonFuncSetting.LOCKOUT == DeFltMonFuncSetting)
            {
                DstrWkDataText = DstrWkDataText + "01";
            }
            else if (EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED == DeFltMonFuncSetting)
            {
                DstrWkDataText = DstrWkDataText + "02";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "03";
            }

            // "X2" gives at least two uppercase hex digits; for example, beams "15" becomes "0F".
            // A value above 255 produces more digits and a negative one produces eight, which
            // shifts every later field.
            DstrWkDataText = DstrWkDataText + int.Parse(DstrBeamsNum).ToString("X2");
            DstrWkDataText = DstrWkDataText + int.Parse(DstrAllowBeamsNum).ToString("X2");
            DstrWkDataText = DstrWkDataText + int.Parse(DstrLowestLvBeam).ToString("X2");
            DstrWkDataText = DstrWkDataText + int.Parse(DstrHighestLvBeam).ToString("X2");
            // The closing "00" pads the text to 16 characters. DstrDisableBlankingMonLimTime is
            // not part of this text.
            DstrWkDataText = DstrWkDataText + "00";

            return DstrWkDataText;
        }

        /// <summary>
        /// 投受器の床メットの比較
        /// </summary>
        /// <param name="DiIdx"></param>
        /// <returns></returns>
        public bool IsEqual(int DiIdx, int DiChannel)
        {
            // The DiChannel parameter hides the field of the same name, so the comparison uses the
            // argument and not this instance's channel.
            bool DblsEqual = false;

            // Only index 0 has a case. Every other index leaves the result false.
            switch (DiIdx)
            {
                case 0:
                    // Equals is an exact, case-sensitive comparison. The cached text must
                    // therefore use the same uppercase hex that GetDataText writes. A channel
                    // outside 0 to 2 throws IndexOutOfRangeException on the three-entry array.
                    DblsEqual = CIFUData.DstrFltBlanking0[DiChannel].Equals(GetDataText());
                    break;
                default:
                    break;
            }

            return DblsEqual;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            // Reads the fields in the order GetDataText writes them. Each Substring throws
            // ArgumentOutOfRangeException if the text is shorter than the inherited widths
            // require.
            string DstrWkDataText;
            Int32 DiWkOffset = 0;

            // 床メット機能設定情報
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiFltFuncSetting);
            // Any code other than "00" counts as enabled, so "01" and unexpected codes alike set
            // true.
            if ("00" == DstrWkDataText)
            {
                DbFuncSetting = false;
            }
            else
            {
                DbFuncSetting = true;
            }
            DiWkOffset = DiWkOffset + CiFltFuncSetting;

            // 床メットモード情報            
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiFltMode);
            if ("00" == DstrWkDataText)
            {
                DeFuncMode = EFuncMode.SEQ_BEAM;
            }
            else
            {
                DeFuncMode = EFuncMode.REDUCED_RESOLUTION;
            }
            DiWkOffset = DiWkOffset + CiFltMode;

            // 床メットモニタリング機能設定情報
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiFltMonitoringFuncSetting);
            // Codes "00", "01" and "02" map to their own settings. Anything else, including
            // unexpected codes, becomes LOCKOUT_DISABLED.
            if ("00" == DstrWkDataText)
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.DISABLED;
            }
            else if ("01" == DstrWkDataText)
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT;
            }
            else if ("02" == DstrWkDataText)
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED;
            }
            else
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT_DISABLED;
            }
            DiWkOffset = DiWkOffset + CiFltMonitoringFuncSetting;

            // 遮光本数
            DstrWkDataText = "0x" + DstrDataText.Substring(DiWkOffset, CiFltNumberOfBeams);
            // Convert.ToInt16 with base 16 accepts the "0x" prefix. For example, "0F" gives 15,
            // stored as the decimal text "15". A non-hex field throws FormatException.
            Int32 DiWkData = Convert.ToInt16(DstrWkDataText, 16);
            DstrBeamsNum = DiWkData.ToString("D");
            DiWkOffset = DiWkOffset + CiFltNumberOfBeams;

            // ミュートして良い最大本数
            DstrWkDataText = "0x" + DstrDataText.Substring(DiWkOffset, CiFltNumberOfAllowableBeams);
            DiWkData = Convert.ToInt16(DstrWkDataText, 16);
            DstrAllowBeamsNum = DiWkData.ToString("D");
            DiWkOffset = DiWkOffset + CiFltNumberOfAllowableBeams;

            // 最低光軸レベル
            DstrWkDataText = "0x" + DstrDataText.Substring(DiWkOffset, CiFltLowBeam);
            DiWkData = Convert.ToInt16(DstrWkDataText, 16);
            DstrLowestLvBeam = DiWkData.ToString("D");
            DiWkOffset = DiWkOffset + CiFltLowBeam;

            // 最高光軸レベル
            DstrWkDataText = "0x" + DstrDataText.Substring(DiWkOffset, CiFltHighBeam);
            DiWkData = Convert.ToInt16(DstrWkDataText, 16);
            DstrHighestLvBeam = DiWkData.ToString("D");
            DiWkOffset = DiWkOffset + CiFltHighBeam;

        } // End method RefreshData()
    }
}
