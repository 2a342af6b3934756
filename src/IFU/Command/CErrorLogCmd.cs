/*
 * Requests an error log block from a given start address and parses the reply into a CErrorLogInfo
 * supplied by the caller. AnalyzeResCommand runs the header, response code and echoed command
 * checks in order and stops at the first code that is not NORMAL. It then picks a parser by
 * destination: one for the emitters, one for the intelligent tap, and one for any other
 * destination, which reads separate A and B records. Each parser cuts fixed 16-character records
 * out of the reply and wraps each in a CErrorLogDtl with its sequence number. It adds them to the
 * log taken from the info and then sets that log back.
 */
using System;
using System.Text;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// CErrorLogCmd
    /// </summary>
    /// <since>1.20.0</since>
    /// <classSpecifications>
    /// <summary>Class of command group (error log).</summary>
    /// [Creation date]  2022/02/08 [Version] 1.20.0
    /// </classSpecifications>
    public class CErrorLogCmd : CParamAreaCmd
    {
        /// <summary>
        /// 要求コマンド取得
        /// </summary>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType, String DstrReadStartAddr)
        {
            // The start address is inserted exactly as given and is not checked here; the item
            // count is this class's fixed value.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + DstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclErrorLogInfo">エラーログ情報</param>
        public static void AnalyzeResCommand(String DsResCommand, ECommandType DeCommandType, EDestination DeDestination, ref CErrorLogInfo DclErrorLogInfo)
        {
            // Results go into the caller's object, so its error code is overwritten on every call.
            // Any exception, such as a reply too short for a slice, becomes
            // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR and may leave some records already added.
            try
            {
                DclErrorLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (DclErrorLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclErrorLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (DclErrorLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclErrorLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (DclErrorLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // The three emitter destinations share one parser and the intelligent
                            // tap has its own. Every other destination value falls to default,
                            // which is the only path that fills both the A and the B record lists.
                            switch (DeDestination)
                            {
                                case EDestination.PRIMARY_EMITTER:
                                case EDestination.SECOND_EMITTER:
                                case EDestination.THIRD_EMITTER:
                                    DataAnalyzeEmitter(DsResCommand, ref DclErrorLogInfo);
                                    break;
                                case EDestination.INTELLIGENT_TAP:
                                    DataAnalyzeIntelligentTap(DsResCommand, ref DclErrorLogInfo);
                                    break;
                                default:
                                    DataAnalyze(DsResCommand, ref DclErrorLogInfo);
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                DclErrorLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
        }

        /// <summary>
        /// 読出コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckMrcSrc(String DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // Only the read header is accepted, because this class builds no write request.
            string src = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!src.Equals(CstrMrcSrcRead))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// 応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            // The response code slice is judged by the shared analyzer, and its code is returned
            // as it is.
            string resCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(resCode);
        }

        /// <summary>
        /// 応答コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            String command = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected echo uses this class's fixed start address field, not the address given
            // to GetRequestCommand, together with the parameter code and the item count.
            String str = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!command.Equals(str))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーログ(512バイト)</returns>
        private static void DataAnalyze(String DstrCommand, ref CErrorLogInfo DclErrorLogInfo)
        {
            // The log comes from the info, is filled in place and is then set back.
            CErrorLog clErrorLog = DclErrorLogInfo.GetErrorLog();

            // These are the first 25 A records. Record i starts at the data start plus i * 16, so
            // record 24 covers data start + 384 to + 400.
            for (int i = 0; i < 25; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                // Each 16-character slice is turned into bytes with ASCII encoding, which changes
                // any non-ASCII character into a question mark, before the detail object parses
                // it.
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUA(cErrLogDtl);
            }
            // Records 25 to 49 are offset from twice the data start, so record 25 begins at 2 *
            // data start + 400 and record 49 ends at 2 * data start + 800. Sequence numbers
            // continue from 25.
            for (int i = 25; i < 50; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart * 2 + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUA(cErrLogDtl);
            }

            // B records 0 to 24 are offset from three times the data start plus 800, so record 0
            // begins at 3 * data start + 800.
            for (int i = 0; i < 25; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // B系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart * 3 + 800 + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUB(cErrLogDtl);
            }
            // B records 25 to 49 use four times the data start plus 800, so record 25 begins at 4
            // * data start + 1200.
            for (int i = 25; i < 50; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // B系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart * 4 + 800 + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUB(cErrLogDtl);
            }

            DclErrorLogInfo.SetErrorLog(clErrorLog);
        }

        /// <summary>
        /// データ解析_エミッタ
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーログ(512バイト)</returns>
        private static void DataAnalyzeEmitter(String DstrCommand, ref CErrorLogInfo DclErrorLogInfo)
        {
            // An emitter log holds only one record list. It uses the same 50-record layout as the
            // A records in DataAnalyze and stores records through the EMT setter.
            CErrorLog clErrorLog = DclErrorLogInfo.GetErrorLog();

            for (int i = 0; i < 25; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_EMT(cErrLogDtl);
            }
            // As in DataAnalyze, the second 25 records are offset from twice the data start, so
            // record 30 begins at 2 * data start + 480.
            for (int i = 25; i < 50; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart * 2 + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_EMT(cErrLogDtl);
            }

            DclErrorLogInfo.SetErrorLog(clErrorLog);
        }

        /// <summary>
        /// データ解析_インテリジェントタップ
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーログ(512バイト)</returns>
        private static void DataAnalyzeIntelligentTap(String DstrCommand, ref CErrorLogInfo DclErrorLogInfo)
        {
            // An intelligent tap log uses the same one-list layout as the emitter parser. The only
            // difference is that records are stored through the ITP setter.
            CErrorLog clErrorLog = DclErrorLogInfo.GetErrorLog();

            for (int i = 0; i < 25; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_ITP(cErrLogDtl);
            }
            // Record 49 ends at 2 * data start + 800, the furthest point this parser reads.
            for (int i = 25; i < 50; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart * 2 + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_ITP(cErrLogDtl);
            }

            DclErrorLogInfo.SetErrorLog(clErrorLog);
        }

        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "80C8";

        /// <summary>
        /// 読出開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
    }
}
