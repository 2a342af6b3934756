/*
 * Reads a block of warning-log entries from the parameter area and splits it into fifty
 * 16-character records. GetRequestCommand takes the start address from the caller and asks for
 * item count "80C8". AnalyzeResCommand returns a new info with the records placed in the CPUA
 * slots of its warning log. AnalyzeResCommandAnother applies the same checks and layout to an info
 * passed by ref and places the records in its EMT slots. Each runs the source, response-code and
 * echo checks in turn and parses only when all three pass.
 */
using System;
using System.Text;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 警告ログコマンドクラス
    /// </summary>
    public class CWarningLogCmd : CParamAreaCmd
    {
        #region 送信用
        /// <summary>
        /// データ項目数
        /// </summary>
        private static string CstrItemCnt = "80C8";

        /// <summary>
        /// 読み出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        #endregion

        /// <summary>
        /// 要求コマンド作成（ＣＰＵＡ専用要求）
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType, string DstrStartAddr)
        {
            // Unlike the other parameter-area reads, the address is a parameter here; for example,
            // "0000" gives read source + type code + "0000" + "80C8".
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + DstrStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>CWarningLogInfo</returns>
        public static CWarningLogInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CWarningLogInfo clWarningLogInfo = new CWarningLogInfo();

            try
            {
                clWarningLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (clWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    clWarningLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (clWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clWarningLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (clWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref clWarningLogInfo);
                        }
                    }
                }
            }
            catch
            {
                // A reply too short for all fifty records throws partway through parsing and ends
                // here with the exception code.
                clWarningLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
            return clWarningLogInfo;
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
            if (!strCmp.Equals(CstrMrcSrcRead))
            {
                eType = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// 応答コード確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strCmp = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strCmp);
        }

        /// <summary>
        /// 応答コマンド確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            string strCmp = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected echo uses the fixed address "0000", not the address sent in the
            // request, so a reply carrying any other start address gets the analysis code.
            string strChkOrg = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!strCmp.Equals(strChkOrg))
            {
                eType = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// 応答コマンドの読み込みデータ部解析
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        private static void DataAnalyze(string DstrCommand, ref CWarningLogInfo DclWarningLogInfo)
        {
            int i;
            string strDgtWork;

            // Records are added to the log the info already holds, and that log is set back on the
            // info after all fifty are added.
            CWarningLog clWarningLog = DclWarningLogInfo.GetWarningLog();

            // With data start S, records 0 to 24 sit back to back: record i covers S + 16i to S +
            // 16i + 15, so record 24 ends at S + 399.
            for(i = 0; i < 25; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                // Each record's 16 characters go to RefreshData as ASCII bytes, with i as the
                // record's sequence number.
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));

                clWarningLog.SetWarningLogDtl_CPUA(clWarningLogDtl);
            }
            // Records 25 to 49 are offset from twice the data start, so record 25 begins at 2S +
            // 400. That leaves S characters between records 24 and 25, and the reply must be at
            // least 2S + 800 characters long or Substring throws.
            for (i = 25; i < 50; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring((CiReadResCmdDataStart * 2) + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));

                clWarningLog.SetWarningLogDtl_CPUA(clWarningLogDtl);
            }

            DclWarningLogInfo.SetWarningLog(clWarningLog);
        }

        /// <summary>
        /// Uses the same checks and parsing as AnalyzeResCommand, but writes into the caller's info
        /// instead of a new one and returns nothing, so the outcome is read from that info's error
        /// code.
        /// </summary>
        public static void AnalyzeResCommandAnother(string DsResCommand, ECommandType DeCommandType, ref CWarningLogInfo DclWarningLogInfo)
        {
            try
            {
                DclWarningLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (DclWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclWarningLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (DclWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclWarningLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (DclWarningLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyzeAnother(DsResCommand, ref DclWarningLogInfo);
                        }
                    }
                }
            }
            catch
            {
                // The exception code overwrites any earlier code on the caller's info.
                DclWarningLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
        }

        /// <summary>
        /// 応答コマンドの読み込みデータ部解析
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        private static void DataAnalyzeAnother(string DstrCommand, ref CWarningLogInfo DclWarningLogInfo)
        {
            int i;
            string strDgtWork;

            // Reuses the info's existing warning log and fills its EMT slots with the same
            // fifty-record layout.
            CWarningLog clWarningLog = DclWarningLogInfo.GetWarningLog();

            for (i = 0; i < 25; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));

                clWarningLog.SetWarningLogDtl_EMT(clWarningLogDtl);
            }
            for (i = 25; i < 50; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring((CiReadResCmdDataStart * 2) + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));

                clWarningLog.SetWarningLogDtl_EMT(clWarningLogDtl);
            }

            DclWarningLogInfo.SetWarningLog(clWarningLog);
        }
    }
}
