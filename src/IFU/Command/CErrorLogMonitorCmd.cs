/*
 * Builds the fixed read request for the error log monitor and parses its reply into error log
 * details. AnalyzeResCommand starts from a new CErrorLogInfo, runs the header, response code and
 * echoed command checks, and when all three return NORMAL it sets a log of five A records and five
 * B records. AnalyzeResCommandEmt runs the same checks against an info supplied by the caller. It
 * adds five emitter records to the log that info already holds and returns that same object. Every
 * record is a 16-character slice of the reply, ASCII-encoded and parsed by CErrorLogDtl.
 */
using System;
using System.Text;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// CErrorLogMonitorCmd
    /// </summary>
    /// <since>1.20.0</since>
    /// <classSpecifications>
    /// <summary>Class of command group (error log monitor).</summary>
    /// [Creation date]  2022/02/08 [Version] 1.20.0
    /// </classSpecifications>
    public class CErrorLogMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// 要求コマンド取得
        /// </summary>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // The request and the expected echo are built from the same fixed start address and
            // item count, so GetRequestCommand and CheckResCommand must change together.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エラーログ情報</returns>
        public static CErrorLogInfo AnalyzeResCommand(String DsResCommand, ECommandType DeCommandType)
        {
            // The log is set only after every check passes, so on a failure this method returns an
            // object whose log it never set.
            CErrorLogInfo DclErrorLogInfo = new CErrorLogInfo();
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
                            DataAnalyze(DsResCommand, ref DclErrorLogInfo);
                        }
                    }
                }
            }
            catch
            {
                DclErrorLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return DclErrorLogInfo;
        }

        /// <summary>
        /// 読出コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckMrcSrc(String DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // Any reply whose header differs from the read header gets the analysis error code.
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
            // エラーログ
            CErrorLog clErrorLog = new CErrorLog();
            // CiDataCnt is 5, so the A records take the first 80 characters of the data. Record i
            // starts at data start + i * 16, and record 4 starts at + 64.
            for (int i = 0; i < CiDataCnt; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (0 * 16) + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUA(cErrLogDtl);
            }

            // The B records follow directly after the A block, at data start + CiDataCnt * 16 + i
            // * 16. With five records, record 0 starts at + 80 and record 4 ends at + 160.
            for (int i = 0; i < CiDataCnt; i++)
            {
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // B系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (CiDataCnt * 16) + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                clErrorLog.SetErrorLogDtl_CPUB(cErrLogDtl);
            }
            // The log handed to the info is built here from scratch, so its records come only from
            // this reply.
            DclErrorLogInfo.SetErrorLog(clErrorLog);
        }

        /// <summary>
        /// 応答コマンド解析_エミッタ
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エラーログ情報</returns>
        public static CErrorLogInfo AnalyzeResCommandEmt(String DsResCommand, ECommandType DeCommandType, ref CErrorLogInfo DclErrorLogInfo)
        {
            // The caller's info is checked and updated in place, and it is also returned. Its
            // error code is overwritten even on failure, and an exception during parsing can leave
            // some emitter records already added.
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
                            DataAnalyzeEmt(DsResCommand, ref DclErrorLogInfo);
                        }
                    }
                }
            }
            catch
            {
                DclErrorLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return DclErrorLogInfo;
        }

        /// <summary>
        /// データ解析_エミッタ
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーログ(512バイト)</returns>
        private static void DataAnalyzeEmt(String DstrCommand, ref CErrorLogInfo DclErrorLogInfo)
        {
            // エラーログ
            for (int i = 0; i < CiDataCnt; i++)
            {
                // Emitter records use the same offsets as the A records in DataAnalyze: five
                // slices from the data start. They go straight into the log the info already
                // holds, not into a new one.
                CErrorLogDtl cErrLogDtl = new CErrorLogDtl();
                // A系-エラーログ
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (0 * 16) + (i * 16), 16);
                cErrLogDtl.SetErrorSeq(i);
                cErrLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                DclErrorLogInfo.GetErrorLog().SetErrorLogDtl_EMT(cErrLogDtl);
            }
        }

        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8050";

        /// <summary>
        /// 読出開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// データ数
        /// </summary>
        private static int CiDataCnt = 5;
    }
}
