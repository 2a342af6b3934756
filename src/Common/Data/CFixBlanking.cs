/*
 * Holds the fixed blanking settings of one channel and converts them to and from a hex text form.
 * GetDataText writes six two-character fields in order: function on/off, monitoring mode, lowest
 * and highest beam position as hex, then the lower and upper allowed-beam settings, followed by a
 * "0000" tail. RefreshData reads the same fields back at widths given by its Ci constants and
 * turns the beam positions from hex into decimal text. IsEqual compares the freshly built text
 * with a stored text chosen by table index and channel.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /**
	  *@brief 固定Blanking設定データクラス
      */
    public class CFixBlanking : CDataAddrress
    {
        #region メンバ変数
        //! チャンネル
        private int DiChannel;

        //! Muting機能設定
        private bool DbFuncSetting;

        //! 固定Muting 監視機能設定
        private EFixMonFuncSetting DeFixMonFuncSetting;

        //! Muting最低位レベルビーム位置
        private string DstrLowestLvBeam;

        //! Muting最高レベルビーム位置
        private string DstrHighestLvBeam;

        //! 下位レベルビーム設定
        private EAllowBeamSetting DeLowerLvAllowBeamSetting;

        //! 上位レベルビーム設定
        private EAllowBeamSetting DeUpperLvAllowBeamSetting;
        #endregion

        #region コンストラクタ
        /**
        * @brief    コンストラクタ
		* @param[in]    DiInChannel = チャンネル
        * @return   なし
        */
        public CFixBlanking(int DiInChannel)
        {
            // メンバ変数設定
            this.DiChannel = DiInChannel;

            // The defaults are function off, monitoring LOCKOUT, both beam positions "1" and both
            // allowed-beam settings DISABLED; with these, GetDataText returns "0001010100000000".
            DbFuncSetting = CbInitFuncSetting;
            DeFixMonFuncSetting = CeInitFixMonFuncSetting;
            DstrLowestLvBeam = CstrInitLowestLvBeam;
            DstrHighestLvBeam = CstrInitHighestLvBeam;
            DeLowerLvAllowBeamSetting = CeInitLowerLvAllowBeamSetting;
            DeUpperLvAllowBeamSetting = CeInitUpperLvAllowBeamSetting;
        }
        #endregion

        #region メソッド

        /**
          * @brief    チャンネル取得
          * @param[in]    なし
          * @return   チャンネル
          */
        public int GetChannel()
        {
            return DiChannel;
        }

        /**
		 * @brief    チャンネル設定
         * @param[in]    DiInChannel = チャンネル
         * @return   なし
         */
        public void SetChannel(int DiInChannel)
        {
            // CFixBlankingInfo finds and replaces entries by this channel, so changing it on a
            // stored object changes which slot that object answers for.
            DiChannel = DiInChannel;
        }

        /**
          * @brief    Muting機能設定取得
          * @param[in]    なし
          * @return   Muting機能設定
          */
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }

        /**
        * @brief    Muting機能設定設定
        * @param[in]    DbInFuncSetting = Muting機能設定
        * @return   なし
        */
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /**
		 * @brief    固定Muting 監視機能設定
		 * @param[in]    なし
         * @return   固定Muting 監視機能設定
         */
        public EFixMonFuncSetting GetFixMonFuncSetting()
        {
            return DeFixMonFuncSetting;
        }

        /**
		 * @brief    固定Muting 監視機能設定
		 * @param[in]    DeInFixMonFuncSetting = 固定Muting 監視機能設定
         * @return   なし
         */
        public void SetFixMonFuncSetting(EFixMonFuncSetting DeInFixMonFuncSetting)
        {
            DeFixMonFuncSetting = DeInFixMonFuncSetting;
        }

        /**
		 * @brief    Muting最低レベルビーム位置
		 * @param[in]    なし
         * @return   Muting最低レベルビーム位置
         */
        public string GetLowestLvBeam()
        {
            // Beam positions are kept as decimal text and GetDataText parses them, so non-numeric
            // text given to this setter makes GetDataText throw.
            return DstrLowestLvBeam;
        }

        /**
		 * @brief    Muting最低レベルビーム位置
		 * @param[in]    DstrInLowestLvBeam = Muting最低レベルビーム位置
         * @return   なし
         */
        public void SetLowestLvBeam(string DstrInLowestLvBeam)
        {
            DstrLowestLvBeam = DstrInLowestLvBeam;
        }

        /**
		 * @brief    Muting最高レベルビーム位置
		 * @param[in]    なし
         * @return   Muting最高レベルビーム位置
         */
        public string GetHighestLvBeam()
        {
            return DstrHighestLvBeam;
        }

        /**
		 * @brief    Muting最高レベルビーム位置
		 * @param[in]    DstrInHighestLvBeam = Muting最高レベルビーム位置
         * @return   なし
         */
        public void SetHighestLvBeam(string DstrInHighestLvBeam)
        {
            DstrHighestLvBeam = DstrInHighestLvBeam;
        }

        /**
		 * @brief    下位レベルビーム設定
		 * @param[in]    なし
         * @return   下位レベルビーム
         */
        public EAllowBeamSetting GetLowerLvAllowBeamSetting()
        {
            return DeLowerLvAllowBeamSetting;
        }

        /**
		 * @brief    下位レベルビーム設定
		 * @param[in]    DeInLowerLvAllowBeamSetting = 下位レベルビーム設定
         * @return   なし
         */
        public void SetLowerLvAllowBeamSetting(EAllowBeamSetting DeInLowerLvAllowBeamSetting)
        {
            DeLowerLvAllowBeamSetting = DeInLowerLvAllowBeamSetting;
        }

        /**
		 * @brief    上位レベルビーム設定
		 * @param[in]    なし
         * @return   上位レベルビーム設定
         */
        public EAllowBeamSetting GetUpperLvAllowBeamSetting()
        {
            return DeUpperLvAllowBeamSetting;
        }

        /**
		 * @brief    上位レベルビーム設定
		 * @param[in]    DeInUpperLvAllowBeamSetting = 上位レベルビーム設定
         * @return   なし
         */
        public void SetUpperLvAllowBeamSetting(EAllowBeamSetting DeInUpperLvAllowBeamSetting)
        {
            DeUpperLvAllowBeamSetting = DeInUpperLvAllowBeamSetting;
        }

        /**
		 * @brief    設定値を表示用文字列に変換する。
		 * @param[in]    なし
         * @return   表示用文字列
         */
        public string GetDataText()
        {
            // The text is built by appending fields in a fixed order, and RefreshData reads them
            // in the same order, so a change to the order or widths in one method must be mirrored
            // in the other.
            string wkStr;
            if (DbFuncSetting == true)
            {
                wkStr = "01";
            }
            else
            {
                wkStr = "00";
            }

            // Monitoring modes map to codes 00 to 03. Any value not named here, QUICK_BLANKING
            // included, is written as 03, which matches RefreshData mapping every unknown code to
            // QUICK_BLANKING.
            if (DeFixMonFuncSetting == EFixMonFuncSetting.DISABLED)
            {
                wkStr += "00";
            }
            else if (DeFixMonFuncSetting == EFixMonFuncSetting.LOCKOUT)
            {
                wkStr += "01";
            }
            else if (DeFixMonFuncSetting == EFixMonFuncSetting.BLANKING_FUNC_DISABLED)
            {
                wkStr += "02";
            }
            else
            {
                wkStr += "03";
            }

            // Decimal text becomes two-digit upper-case hex, so "30" gives "1E". A value above 255
            // gives three or more digits and shifts every later field, and non-numeric text makes
            // int.Parse throw.
            wkStr += (int.Parse(DstrLowestLvBeam)).ToString("X2");
            wkStr += (int.Parse(DstrHighestLvBeam)).ToString("X2");

            // Allowed-beam settings map to codes 00 to 05, with the final else covering
            // ALLOW_BEAM_5 and any other value.
            if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.DISABLED)
            {
                wkStr += "00";
            }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_1)
            {
                wkStr += "01";
            }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_2)
            {
                wkStr += "02";
            }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_3)
            {
                wkStr += "03";
            }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_4)
            {
                wkStr += "04";
            }
            else
            {
                wkStr += "05";
            }

            // The upper level uses the same codes; after this block the text is twelve characters
            // when both beam values fit in two digits.
            if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.DISABLED)
            {
                wkStr += "00";
            }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_1)
            {
                wkStr += "01";
            }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_2)
            {
                wkStr += "02";
            }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_3)
            {
                wkStr += "03";
            }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_4)
            {
                wkStr += "04";
            }
            else
            {
                wkStr += "05";
            }
            // This is a fixed tail; with both beams within 0 to 255 the whole text is 16
            // characters.
            wkStr += "0000";

            return wkStr;
        }

        /**
         * @brief    情報を比較する
         * @param[in]    DiIdx = インデックス
         * @param[in]    DiChannel = チャンネル
         * @return   ある：TRUE　ない：FALSE
         */
        public bool IsEqual(int DiIdx,int DiChannel)
        {
            // Any index other than the three table indices leaves the result false.
            bool wkbRet = false;
            switch (DiIdx)
            {
                case (int)EFixBlankingIndex.EIndex_0:
                    // DiChannel here is the parameter, which hides the field of the same name, so
                    // the caller's channel picks the table entry rather than this object's
                    // channel.
                    wkbRet = CIFUData.DstrFixBlanking0[DiChannel].Equals(this.GetDataText());
                    break;
                case (int)EFixBlankingIndex.EIndex_1:
                    wkbRet = CIFUData.DstrFixBlanking1[DiChannel].Equals(this.GetDataText());
                    break;
                case (int)EFixBlankingIndex.EIndex_2:
                    wkbRet = CIFUData.DstrFixBlanking2[DiChannel].Equals(this.GetDataText());
                    break;
            }

            // The result tells whether the current settings, re-encoded, match the stored text
            // exactly; the comparison is ordinal and case-sensitive, so stored lower-case hex
            // never matches.
            return wkbRet;
        }

        /**
		 * @brief    情報更新
		 * @param[in]    DstrDataText = 設定値の文字列
         * @return   なし
         */
        public void RefreshData(string DstrDataText)
        {
            // wkStart walks through the text field by field; text shorter than the fields makes
            // Substring throw ArgumentOutOfRangeException.
            int wkStart = 0;
            string wkstrBody;

            // Only "00" means off; any other text turns the function on.
            wkstrBody = DstrDataText.Substring(wkStart, CiFixFuncSetting);
            if (wkstrBody == "00")
            {
                DbFuncSetting = false;
            }
            else
            {
                DbFuncSetting = true;
            }
            // Each field's width comes from a Ci constant, so these offsets stay in step with
            // GetDataText only while those widths match its two-character fields.
            wkStart += CiFixFuncSetting;

            // Codes 00, 01 and 02 map to their modes; anything else becomes QUICK_BLANKING.
            wkstrBody = DstrDataText.Substring(wkStart, CiFixMonitoringFuncSetting);
            if (wkstrBody == "00")
            {
                DeFixMonFuncSetting = EFixMonFuncSetting.DISABLED;
            }
            else if (wkstrBody == "01")
            {
                DeFixMonFuncSetting = EFixMonFuncSetting.LOCKOUT;
            }
            else if (wkstrBody == "02")
            {
                DeFixMonFuncSetting = EFixMonFuncSetting.BLANKING_FUNC_DISABLED;
            }
            else
            {
                DeFixMonFuncSetting = EFixMonFuncSetting.QUICK_BLANKING;
            }
            wkStart += CiFixMonitoringFuncSetting;

            // The beam position is read as hex and stored as decimal text, the reverse of
            // GetDataText, so "1E" becomes "30". Convert.ToInt16 throws on text that is not hex.
            wkstrBody = "0x" + DstrDataText.Substring(wkStart, CiFixLowBeam);
            int wkInt = System.Convert.ToInt16(wkstrBody, 16);
            // The D format writes plain decimal with no padding, so 1 becomes "1", the same form
            // as the default beam strings.
            DstrLowestLvBeam = wkInt.ToString("D");
            wkStart += CiFixLowBeam;

            // The prefix is left off here; Convert in base 16 reads the text the same way with or
            // without it.
            wkstrBody = DstrDataText.Substring(wkStart, CiFixHighBeam);
            wkInt = System.Convert.ToInt16(wkstrBody, 16);
            DstrHighestLvBeam = wkInt.ToString("D");
            wkStart += CiFixHighBeam;

            // Codes 00 to 04 select DISABLED to ALLOW_BEAM_4; any other text, 05 or not, becomes
            // ALLOW_BEAM_5.
            wkstrBody = DstrDataText.Substring(wkStart, CiFixLowBeamSetting);
            if (wkstrBody == "00")
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.DISABLED;
            }
            else if (wkstrBody == "01")
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1;
            }
            else if (wkstrBody == "02")
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_2;
            }
            else if (wkstrBody == "03")
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_3;
            }
            else if (wkstrBody == "04")
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_4;
            }
            else
            {
                DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_5;
            }
            wkStart += CiFixLowBeamSetting;

            // The upper level uses the same code mapping.
            wkstrBody = DstrDataText.Substring(wkStart, CiFixHighBeamSetting);
            if (wkstrBody == "00")
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.DISABLED;
            }
            else if (wkstrBody == "01")
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1;
            }
            else if (wkstrBody == "02")
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_2;
            }
            else if (wkstrBody == "03")
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_3;
            }
            else if (wkstrBody == "04")
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_4;
            }
            else
            {
                DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_5;
            }
            wkStart += CiFixHighBeamSetting;
        }

        #endregion
        #region 定数
        //! Muting機能設定初期値
        private static bool CbInitFuncSetting = false;

        //! 固定Muting 監視機能設定初期値
        private static EFixMonFuncSetting CeInitFixMonFuncSetting = EFixMonFuncSetting.LOCKOUT;

        //! Muting最低レベルビーム位置初期値
        private static string CstrInitLowestLvBeam = "1";

        //! Muting最高レベルビーム位置初期値
        private static string CstrInitHighestLvBeam = "1";

        //! 下位レベルビーム設定初期値
        private static EAllowBeamSetting CeInitLowerLvAllowBeamSetting = EAllowBeamSetting.DISABLED;

        //! 上位レベルビーム設定初期値
        private static EAllowBeamSetting CeInitUpperLvAllowBeamSetting = EAllowBeamSetting.DISABLED;
        #endregion
    }
}
