/*
 * Reads a warning-log block with item count "8028" from address "0000" of the parameter area and
 * splits it into five 16-character records. AnalyzeResCommand makes a new info whose new warning
 * log holds the records in its CPUA slots. AnalyzeResCommandEmt works on an info passed by ref,
 * adds the records to the EMT slots of the log that info already holds, and returns the same info.
 * Both run the source, response-code and echo checks in order and parse only when all pass.
 */
using System;
using System.Text;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 警告ログモニタコマンドクラス
    /// </summary>
    public class CWarningLogMonitorCmd : CParamAreaCmd
    {
        #region 送信用
        /// <summary>
        /// データ項目数
        /// </summary>
        private static string CstrItemCnt = "8028";

        /// <summary>
        /// 読み出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// This is the number of 16-character records both data methods parse, so with data start S
        /// the reply needs at least S + 80 characters.
        /// </summary>
        private static int CiDataCnt = 5;
        #endregion


        /// <summary>
        /// 要求コマンド作成
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // The request is read source + type code + "0000" + "8028", and an unknown type throws
            // KeyNotFoundException.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// CPUA用：応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>CWarningLogInfo</returns>
        public static CWarningLogInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CWarningLogInfo clWarningLogInfo = new CWarningLogInfo();

            try
            {
                // Each step overwrites the error code and later steps run only while it is NORMAL,
                // so the caller sees the first failure.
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
                // Any exception during the checks or parsing, such as from a reply shorter than S
                // + 80 characters, is reported as this code.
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

            // Takes the type code, address and item count as one slice whose length counts the
            // type-code length twice, then compares it with type code + "0000" + "8028".
            string strCmp = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            string strChkOrg = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!strCmp.Equals(strChkOrg))
            {
                eType = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// CPUA用：応答コマンドの読み込みデータ部解析
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        private static void DataAnalyze(string DstrCommand, ref CWarningLogInfo DclWarningLogInfo)
        {
            int i;
            string strDgtWork;
            // A fresh log is built here, and SetWarningLog below puts it on the new info.
            CWarningLog clWarningLog = new CWarningLog();

            // Record i covers S + 16i to S + 16i + 15, so record 4, the last, ends at S + 79. Each
            // is stored as ASCII bytes with i as its sequence number.
            for(i = 0; i < CiDataCnt; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));

                clWarningLog.SetWarningLogDtl_CPUA(clWarningLogDtl);
            }

            DclWarningLogInfo.SetWarningLog(clWarningLog);
        }

        /// <summary>
        /// EMT用：応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>CWarningLogInfo</returns>
        public static CWarningLogInfo AnalyzeResCommandEmt(string DsResCommand, ECommandType DeCommandType, ref CWarningLogInfo DclWarningLogInfo)
        {
            // Mirrors AnalyzeResCommand but sets every code on the caller's info and returns that
            // same object, so the return value and the ref argument are one instance.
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
                            DataAnalyzeEmt(DsResCommand, ref DclWarningLogInfo);
                        }
                    }
                }
            }
            catch
            {
                // Short replies or an unknown type end here, leaving the exception code on the
                // caller's info.
                DclWarningLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
            return DclWarningLogInfo;
        }

        /// <summary>
        /// EMT用：応答コマンドの読み込みデータ部解析
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        private static void DataAnalyzeEmt(string DstrCommand, ref CWarningLogInfo DclWarningLogInfo)
        {
            int i;
            string strDgtWork;
            // Starts from the log the info already holds rather than a new one, and the loop ends
            // without a SetWarningLog call.
            CWarningLog clWarningLog = DclWarningLogInfo.GetWarningLog();

            for (i = 0; i < CiDataCnt; i++)
            {
                CWarningLogDtl clWarningLogDtl = new CWarningLogDtl();

                // 読み取った警告ログデータをByte配列へ変換する
                strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                clWarningLogDtl.SetWarningSeq(i);
                clWarningLogDtl.RefreshData(Encoding.ASCII.GetBytes(strDgtWork));
                clWarningLog.SetWarningLogDtl_EMT(clWarningLogDtl);
            }
        }
    }
}
