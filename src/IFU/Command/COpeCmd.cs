/*
 * Builds operation commands such as status output requests, operation mode changes and data
 * clears, and checks the device's reply to them. A request is the fixed header CstrMrcSrc, then
 * the code mapped to the command type in CdicSendCommand, then an optional password. The reply
 * check takes the exact string that was sent, not the command type. It compares the reply's data
 * part with what followed the header in that string. Checks run in order (header, response code,
 * echo) and stop at the first that is not NORMAL, and any exception becomes
 * IFU_CTRL_STTS_EX_ERROR.
 */
using System;
using System.Collections.Generic;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 運用コマンド
    /// </summary>
    public class COpeCmd
    {
        /// <summary>
        /// Maps each command type to the code placed after the header. Some types share a code:
        /// "0205" for the three data-enable types and "020801" for the two recovery types. Their
        /// requests and expected echoes are therefore identical. A type missing from this table
        /// makes GetRequestCommand throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
        {
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC						,"021104"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT						,"021101"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT				,"021102"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS						,"021103"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST					,"02110C"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND					,"021106"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST					,"021107"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND					,"021108"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD					,"02110D"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG							,"021109"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG						,"02110A"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA							,"02110B"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM							,"02110E"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP								,"021100"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL							,"021000"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD							,"021003"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER							,"021004"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN							,"021010"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING							,"021005"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP							,"021011"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY							,"021012"},
            {ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK						,"021013"},
            {ECommandType.CMD_OPE_C_DATA_ENABLE									,"0205"},
            {ECommandType.CMD_OPE_C_DATA_ENABLE_ITAP								,"0205"},
            {ECommandType.CMD_OPE_C_DATA_ENABLE_SENSOR								,"0205"},
            {ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME						,"020100"},
            {ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE					,"020101"},
            {ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS							,"020112"},
            {ECommandType.CMD_OPE_C_MUTING_STATISTICS								,"020114"},
            {ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS								,"020801"},
            {ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS_ITAP						,"020801"},
            {ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE								,"020803"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM				,"02110F"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_USER_EQUIPMENT_NM					,"021110"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_MOMENTARY_STOP_OCCURRENCE_PRED		,"021111"},
            {ECommandType.CMD_OPE_C_STTS_OUTPUT_VIBRATION_DETECTION				,"021112"},
        };

        // ステータスの取得、運用モードの変更等
        public static string CstrMrcSrc = "3005";       // ICDリファレンス:制御機器からセンサへの処理起動コマンド

        /// 受信コマンド検索用定数
        static int CiMrcSrcStart = 0;
        /// <summary>
        /// Reply layout: characters 0–3 are the header, 4–7 the response code, and everything from
        /// 8 on is the echoed data.
        /// </summary>
        static int CiMrcSrcLen = 4;
        static int CiResCodeStart = 4;
        static int CiResCodeLen = 4;
        static int CiDataStart = 8;
        /// <summary>
        /// Used only to align the sent string with the reply data. Data starts at offset 4 in the
        /// request because the request has no response code after its header.
        /// </summary>
        static int CiSendDataStart = 4;

        /// <summary>
        /// リクエストコマンドの取得
        /// </summary>
        /// <param name="DeCommandType">ステータス種別</param>
        /// <param name="DstrPassword">対象パスワード</param>
        /// <returns>リクエストコマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType, string DstrPassword = "")
        {   
            // A null password passed explicitly throws NullReferenceException at the length check
            // below. The empty default applies only when the argument is omitted.
            string DstrRequestCommand = CstrMrcSrc;

            //アドミンパスワードは常時6バイトの送信を行うため
            if ((DstrPassword.Length < 6) && (DeCommandType == ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN))
            {
                // Pads with underscores to six characters, so "ab" becomes "ab____". Passwords of
                // six or more characters are appended unchanged, and no other command type is ever
                // padded.
                while (DstrPassword.Length < 6)
                {
                    DstrPassword = DstrPassword + "_";
                }
            }

            // Example: CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN with "ab" gives "3005" + "021010" +
            // "ab____" = "3005021010ab____".
            DstrRequestCommand = DstrRequestCommand + CdicSendCommand[DeCommandType];
            // With the default empty password, a type such as CMD_OPE_C_STTS_OUTPUT_STOP yields
            // just "3005021100".
            DstrRequestCommand = DstrRequestCommand + DstrPassword;

            return DstrRequestCommand;
        }

        /// <summary>
        /// リクエストレスポンスの解析
        /// </summary>
        /// <param name="DsResCommand">レスポンスコマンド</param>
        /// <param name="DstrSendCommand">送信コマンド</param>
        /// <returns>エラーコード</returns>
        public static EErrorCode AnalyzeResCommand(string DsResCommand, string DstrSendCommand)
        {
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            // The helpers slice both the reply and the sent string with Substring. A null or
            // too-short input in either throws and is reported as IFU_CTRL_STTS_EX_ERROR instead
            // of reaching the caller.
            try
            {
                DeErrCode = CheckMrcSrc(DsResCommand);

                if (DeErrCode.Equals(EErrorCode.NORMAL))
                {
                    DeErrCode = CheckResponseCode(DsResCommand);
                    if (DeErrCode.Equals(EErrorCode.NORMAL))
                    {
                       // The sent string must be the one GetRequestCommand produced, because
                       // CheckResCommand slices it by position.
                       DeErrCode = CheckResCommand(DsResCommand, DstrSendCommand);
                    }
                }
            }
            catch
            {
                DeErrCode = EErrorCode.IFU_CTRL_STTS_EX_ERROR;
            }

            return DeErrCode;
        }

        /// <summary>
        /// 送信元コードのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode DeResCode = EErrorCode.NORMAL;
            string DstrMrcSrcData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!DstrMrcSrcData.Equals(CstrMrcSrc))
            {
                DeResCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            }

            return DeResCode;
        }

        /// <summary>
        /// レスポンスコードのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {   
            string DstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            // The four characters at offsets 4–7 are decoded by CAnalyzeResCode, and its result is
            // returned unchanged.
            return CAnalyzeResCode.AnalyezResCode(DstrResCode);
        }

        /// <summary>
        /// 受信コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <param name="DstrSendCommand">設定項番、値リスト</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, string DstrSendCommand)
        {
            EErrorCode DeResCode = EErrorCode.NORMAL;
            bool DbCheckResult = true;

            // Everything after offset 8 is compared as a whole, so any extra or missing character
            // in the reply fails the check.
            string DstrData = DstrCommand.Substring(CiDataStart);

            // フール対策(送信コマンド毎に比較処理を変更)
            if (DstrSendCommand.Length >= 10)
            {
                // "3005020112" is the header plus the CMD_OPE_C_DATA_CLEAR_ADMIN_PASS code. For
                // this command only the four characters after the header are expected back, so a
                // send starting "3005020112" must be answered with data "0201".
                if (DstrSendCommand.Substring(0, 10).Equals("3005020112"))
                {
                    if (!DstrData.Equals(DstrSendCommand.Substring(CiSendDataStart,4)))
                    {
                        DbCheckResult = false;
                    }
                }
                else
                {
                    // Every other send of ten or more characters expects the whole remainder
                    // echoed. For example, sent "3005021010ab____" needs reply data
                    // "021010ab____".
                    if (!DstrData.Equals(DstrSendCommand.Substring(CiSendDataStart)))
                    {
                        DbCheckResult = false;
                    }
                }
            }
            else
            {
                // Shorter sends use the same full comparison. For example, "30050205" from a
                // data-enable type with no password expects "0205". A sent string under four
                // characters throws in Substring.
                if (!DstrData.Equals(DstrSendCommand.Substring(CiSendDataStart)))
                {
                    DbCheckResult = false;
                }
            }

            if (DbCheckResult == false)
            {
                // An echo mismatch returns the same code as a header mismatch, so the caller
                // cannot tell the two apart from the result.
                DeResCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            }

            return DeResCode;
        }
    }
}
