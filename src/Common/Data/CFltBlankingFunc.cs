/*
 * Holds the summary floor-blanking settings: an enable flag, a flag disabling the lockout
 * function, and a monitoring time limit. GetDataText packs them into four two-character hex
 * fields. RefreshData parses device text back into the fields, and IsEqual compares the packed
 * text with the cached CIFUData.DstrFltBlankingFunc. The three fields are public, so code can
 * change them without the setters, and GetDataText sees those changes too.
 */
namespace SDManager3.Common.Data
{
    using System;

    /// <summary>
    /// 床メット機能概略クラス
    /// </summary>
    public class CFltBlankingFunc : CDataAddrress
    {
        #region Field

        /// <summary>
        /// マスタ投受器の床メット有効指令フィールド
        /// </summary>
        public bool DbFltBlankingFunc = false;

        /// <summary>
        /// 3細ミュート機能使用不可フィールド
        /// </summary>
        public bool DbLockoutDisabledByWriting = false;

        /// <summary>
        /// 床メット指令のモニタリング制限時間フィールド
        /// </summary>
        public string DstrDisableBlankingMonLimTime = "";

        /// <summary>
        /// 床メット有効指令，3細ミュート機能使用不可，床メット指令のモニタリング制限時間初期値
        /// </summary>
        private static bool CbInitFltBlankingFunc = true;
        private static bool CbInitLockoutDisabledByWriting = false;
        /// <summary>
        /// With these defaults GetDataText yields "01"+"00"+"0A"+"00" = "01000A00", since 10 is 0A
        /// in hex.
        /// </summary>
        private static string CstrInitDisableBlankingMonLimTime = "10";

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFltBlankingFunc()
        {
            DbFltBlankingFunc = CbInitFltBlankingFunc;
            DbLockoutDisabledByWriting = CbInitLockoutDisabledByWriting;
            DstrDisableBlankingMonLimTime = CstrInitDisableBlankingMonLimTime;
        }

        /// <summary>
        /// 床メット有効指令取得
        /// </summary>
        /// <returns>床メット有効指令</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetFltBlankingFunc()
        {
            return DbFltBlankingFunc;
        }

        /// <summary>
        /// 床メット有効指令設定
        /// </summary>
        /// <param name="DbInFltBlankingFunc">床メット有効指令</param>
        public void SetFltBlankingFunc(bool DbInFltBlankingFunc)
        {
            DbFltBlankingFunc = DbInFltBlankingFunc;
        }

        /// <summary>
        /// 3細ミュート機能使用不可取得
        /// </summary>
        /// <returns>3細ミュート機能使用不可</returns>
        /// <remarks>
        /// true:有効，false:無効
        /// </remarks>
        public bool GetLockoutDisabledByWriting()
        {
            return DbLockoutDisabledByWriting;
        }

        /// <summary>
        /// 3細ミュート機能使用不可設定
        /// </summary>
        /// <param name="DbInLockoutDisabledByWriting">3細ミュート機能使用不可</param>
        public void SetLockoutDisabledByWriting(bool DbInLockoutDisabledByWriting)
        {
            DbLockoutDisabledByWriting = DbInLockoutDisabledByWriting;
        }

        /// <summary>
        /// 床メット指令のモニタリング制限時間取得
        /// </summary>
        /// <returns>床メット指令のモニタリング制限時間</returns>
        public string GetDisableBlankingMonLimTime()
        {
            return DstrDisableBlankingMonLimTime;
        }

        /// <summary>
        /// 床メット指令のモニタリング制限時間設定
        /// </summary>
        /// <param name="DstrInDisableBlankingMonLimTime">床メット指令のモニタリング制限時間</param>
        public void SetDisableBlankingMonLimTime(string DstrInDisableBlankingMonLimTime)
        {
            DstrDisableBlankingMonLimTime = DstrInDisableBlankingMonLimTime;
        }

        /// <summary>
        /// IFUポートに送信する形式に変換する
        /// </summary>
        /// <returns>IFUポートに送信する形式の文字列</returns>
        public string GetDataText()
        {
            string DstrWkDataText;

            // The layout is enable flag, lockout flag, time limit as two hex digits, then a fixed
            // "00".
            if (true == DbFltBlankingFunc)
            {
                DstrWkDataText = "01";
            }
            else
            {
                DstrWkDataText = "00";
            }
            
            if (true == DbLockoutDisabledByWriting)
            {
                DstrWkDataText = DstrWkDataText + "01";
            }
            else
            {
                DstrWkDataText = DstrWkDataText + "00";
            }

            // The time limit must parse as an int. For example, "10" becomes "0A" and "200"
            // becomes "C8". Values above 255 produce more than two digits and lengthen the text.
            DstrWkDataText = DstrWkDataText + int.Parse(DstrDisableBlankingMonLimTime).ToString("X2");
            DstrWkDataText = DstrWkDataText + "00";

            return DstrWkDataText;
        }

        /// <summary>
        /// IFUボディへの書き込みテキスト取得
        /// </summary>
        /// <returns>IFUボディへの書き込みテキスト</returns>
        public string GetDataTextForBody()
        {
            // Returns fixed text that does not depend on the fields. It is what GetDataText would
            // give with both flags off and a time limit of "10".
            string DstrWkDataText = "00000A00";

            return DstrWkDataText;
        }

        /// <summary>
        /// 床メット機能の比較
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            bool DblsEqual = false;

            // CIFUData.DstrFltBlankingFunc starts as "", so this returns false until that cache
            // has been filled.
            DblsEqual = CIFUData.DstrFltBlankingFunc.Equals(GetDataText());

            return DblsEqual;
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            string DstrWkDataText;
            Int32 DiWkOffset = 0;

            // 床メット機能設定情報
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiFltBrankFuncSetting);
            // Any code other than "00" enables the function. Both flag fields are read as "00"
            // means false and anything else means true.
            if (DstrWkDataText == "00")
            {
                DbFltBlankingFunc = false;
            }
            else
            {
                DbFltBlankingFunc = true;
            }
            DiWkOffset = DiWkOffset + CiFltBrankFuncSetting;

            // ミュート機能使用不可
            DstrWkDataText = DstrDataText.Substring(DiWkOffset, CiFltBrankFuncSetting);
            if ("00" == DstrWkDataText)
            {
                DbLockoutDisabledByWriting = false;
            }
            else
            {
                DbLockoutDisabledByWriting = true;
            }
            DiWkOffset = DiWkOffset + CiLockoutDisabledByWriting;

            // モニタリング時間
            DstrWkDataText = "0x" + DstrDataText.Substring(DiWkOffset, CiFltLimitTime);
            // The hex field is turned into decimal text. For example, "C8" becomes "200", which
            // GetDataText later turns back into "C8".
            Int32 DiWkData = Convert.ToInt16(DstrWkDataText, 16);
            this.DstrDisableBlankingMonLimTime = DiWkData.ToString("D");
            DiWkOffset = DiWkOffset + CiDisableBlankingMonLimTime;
            
        } // End method RefreshData()
    }
}
