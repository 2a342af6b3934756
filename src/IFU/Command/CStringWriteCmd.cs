/*
 * Builds the request that writes a string setting to the device: a fixed source code, a command
 * code chosen by type, and a password padded to six characters. It also checks the device's reply.
 * AnalyzeResCommand first checks that the reply begins with the same four-character source code,
 * then hands everything after it to CAnalyzeResCode. Any exception along the way becomes
 * IFU_STRING_WRITE_EX_ERROR.
 */
using System;
using System.Collections.Generic;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 文字列書き込みコマンドクラス
    /// </summary>
    class CStringWriteCmd
    {
        #region コマンド送信用
        /// <summary>
        /// Only these two command types have codes, so GetRequestCommand throws
        /// KeyNotFoundException for any other type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>
        {
            /* コマンド種別  +  IFU　パスワード（６桁固定で変更不可（不足する部分には「_」を表当てる ） */
            { ECommandType.CMD_STR_WRITE_ADMIN_PASS, "20000006"},
            { ECommandType.CMD_STR_WRITE_USR_EQIP_NAME, "28000014"}
        };
        #endregion

        #region 受信用
        /// <summary>
        /// MRCソース応答
        /// </summary>
        private static string CstrMrcSrc = "4102";

        /// <summary>
        /// MRCソース応答開始位置
        /// </summary>
        private static int CiMrcSrcStart = 0;

        /// <summary>
        /// MRCソース応答長
        /// </summary>
        private static int CiMrcSrcLen = 4;

        /// <summary>
        /// 応答コード開始位置
        /// </summary>
        private static int CiResCodeStart = 4;
        #endregion

        /// <summary>
        /// 要求コマンド作成
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DstrPassword">IFUパスワード</param>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType, string DstrPassword)
        {
            while (DstrPassword.Length < 6) DstrPassword += "_";

            // Shorter passwords are padded with underscores and longer ones pass through whole.
            // For example, ADMIN_PASS with "ab12" gives "4102" + "20000006" + "ab12__". A null
            // password throws at the Length check.
            return CstrMrcSrc + CdicSendCommand[DeCommandType] + DstrPassword;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        public static EErrorCode AnalyzeResCommand(string DsResCommand)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            // A reply shorter than four characters makes Substring throw, and the catch turns that
            // into the exception code rather than the analysis code.
            try
            {
                // MRCソース確認
                eType = CheckMrcSrc(DsResCommand);
                if (eType.Equals(EErrorCode.NORMAL))
                {
                    // 応答コード確認
                    eType = CheckResCommand(DsResCommand);
                }
            }
            catch
            {
                eType = EErrorCode.IFU_STRING_WRITE_EX_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// MRCソース確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            string strCmp = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!strCmp.Equals(CstrMrcSrc))
            {
                eType = EErrorCode.IFU_STRING_WRITE_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// 応答コマンド確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckResCommand(string DstrCommand)
        {
            // The whole remainder from index 4 is passed, not a fixed-length slice, so the
            // response code analysis also sees any trailing data.
            return CAnalyzeResCode.AnalyezResCode(DstrCommand.Substring(CiResCodeStart));
        }
    }
}
