/*
 * Builds a read-only request for one parameter-area block and parses the reply into a CDipConfig
 * wrapped in a CDipConfigInfo. The reply must echo the read MRC-SRC code and carry a NORMAL
 * response code. It must also repeat the requested parameter type, start address and item count
 * before its data is handed to CDipConfig.RefreshData. The first failed check's error code is
 * returned without any parsing, and an exception becomes IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CDIPConfigFunctionCmd : CParamAreaCmd
    {
        // WD002
        private static string CstrItemCnt = "8004";
        private static string CstrReadStartAddr = "0000";
        public static string GetRequestCommand(
            ECommandType DeCommandType
        )
        {
            // The parameter type is looked up by command type, so the command type decides which
            // parameter block is read.
            return CParamAreaCmd.CstrMrcSrcRead +
                CParamAreaCmd.CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt;
        }

        public static CDipConfigInfo AnalyzeResCommand(
            string DsResCommand,
            ECommandType DeCommandType)
        {
            CDipConfigInfo dclDipConfigInfo = new CDipConfigInfo();
            CDipConfig dclDipConfig = new CDipConfig();

            try
            {
                dclDipConfigInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                // Each check runs only if the previous one left the code at NORMAL. When a check
                // fails, the info is returned without a CDipConfig.
                if (dclDipConfigInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    dclDipConfigInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (dclDipConfigInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclDipConfigInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (dclDipConfigInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref dclDipConfig);
                            dclDipConfigInfo.SetDipConfig(dclDipConfig);
                        }
                    }
                }
            }
            catch
            {
                dclDipConfigInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return dclDipConfigInfo;
        }

        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            // Only the read code is accepted, because this class builds only read requests.
            string strMrcSrc = CParamAreaCmd.CstrMrcSrcRead;
            string strActMrcSrc = DstrCommand.Substring(CParamAreaCmd.CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);

            if (!strActMrcSrc.Equals(strMrcSrc))
            {
                deErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return deErrorCode;
        }

        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strResCode = DstrCommand.Substring(CParamAreaCmd.CiResCodeStart, CParamAreaCmd.CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }

        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            // パラメータ領域情報＋項目数
            string strResCommand = DstrCommand.Substring(
                CParamAreaCmd.CiParamTypeStart,
                CParamAreaCmd.CiParamTypeLen +
                CParamAreaCmd.CiParamTypeLen +
                CParamAreaCmd.CiItemCntLen);

            // This is the same header as GetRequestCommand without the MRC-SRC prefix. A reply for
            // a different block, address or item count fails here.
            string strSimComannd =
                CParamAreaCmd.CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt;

            if (!strResCommand.Equals(strSimComannd))
            {
                deErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return deErrorCode;
        }

        private static void DataAnalyze(string DstrCommand, ref CDipConfig DclDipConfig)
        {
            // The data tail is only handed to the CDipConfig and is not copied into CIFUData.
            string strResData = DstrCommand.Substring(CParamAreaCmd.CiReadResCmdDataStart);

            DclDipConfig.RefreshData(strResData);
        }
    }
}
