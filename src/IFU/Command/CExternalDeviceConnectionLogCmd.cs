/*
 * Builds the fixed read request for the external device connection log and parses the reply into a
 * CExtDeviceConnLogInfo. The reply must pass the header, response code and echoed command checks
 * in that order, and each check runs only while the previous one left NORMAL. Parsing then cuts
 * ten consecutive 16-character records from the data start and numbers them 0 to 9. It attaches
 * them as one list inside a new log object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// CExternalDeviceConnectionLogCmd
    /// </summary>
    /// <since>1.20.0</since>
    /// <classSpecifications>
    /// <summary>Class of command group (External Device Connection Log).</summary>
    /// [Creation date]  2022/02/08 [Version] 1.20.0
    /// </classSpecifications>
    public class CExternalDeviceConnectionLogCmd : CParamAreaCmd
    {
        /// <summary>
        /// 要求コマンド取得
        /// </summary>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>外部機器接続ログ情報</returns>
        public static CExtDeviceConnLogInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // Each call returns a new object. Any exception is caught and recorded as
            // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR, for example a reply too short for a slice, and
            // then this code attaches no log.
            CExtDeviceConnLogInfo clExtDeviceConnLogInfo = new CExtDeviceConnLogInfo();
            try
            {
                clExtDeviceConnLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (clExtDeviceConnLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    clExtDeviceConnLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (clExtDeviceConnLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clExtDeviceConnLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (clExtDeviceConnLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref clExtDeviceConnLogInfo);
                        }
                    }
                }
            }
            catch
            {
                clExtDeviceConnLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return clExtDeviceConnLogInfo;
        }

        /// <summary>
        /// 読出コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckMrcSrc(String DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // The header must exactly equal the read header; any other header gets the analysis
            // error code.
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
            // The response code slice is judged by the shared analyzer, and its result is this
            // check's code.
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
            // The echoed segment must match the parameter code, start address and item count that
            // GetRequestCommand sends, which is why both read the same fields.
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
        /// <returns>外部機器接続ログ(160バイト)</returns>
        private static void DataAnalyze(String DstrCommand, ref CExtDeviceConnLogInfo DclExtDeviceConnLogInfo)
        {
            // 外部機器接続ログ
            CExtDeviceConnLog clExtDeviceConnLog = new CExtDeviceConnLog();
            // The records are collected in a list that is handed over only after all ten slices
            // succeed, so a reply that is too short attaches nothing.
            List<CExtDeviceConnLogDtl> lstExtDeviceConnLogDtl = new List<CExtDeviceConnLogDtl>();


            // Record i covers 16 characters from data start + i * 16, so the ten records use the
            // first 160 characters of the data, and record 9 starts at + 144.
            for (int i = 0; i < 10; i++)
            {
                CExtDeviceConnLogDtl clExtDeviceConnLogDtl = new CExtDeviceConnLogDtl();
                // 外部機器接続ログ（1番目から10番目）
                string dataStr = DstrCommand.Substring(CiReadResCmdDataStart + (i * 16), 16);
                clExtDeviceConnLogDtl.SetDataSeq(i);
                // The slice is ASCII-encoded to bytes before the detail object parses it, and any
                // non-ASCII character becomes a question mark.
                clExtDeviceConnLogDtl.RefreshData(Encoding.ASCII.GetBytes(dataStr));
                lstExtDeviceConnLogDtl.Add(clExtDeviceConnLogDtl);
            }
            clExtDeviceConnLog.SetExtDeviceConnLogDtl(lstExtDeviceConnLogDtl);
            DclExtDeviceConnLogInfo.SetExtDeviceConnLog(clExtDeviceConnLog);
        }

        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8050";

        /// <summary>
        /// 読出開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
    }
}
