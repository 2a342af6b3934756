/*
 * Builds the request string for reading or writing one parameter-area block and checks the
 * controller's reply, returning the result in a CAuxiliaryOutputInfo. A request starts with the
 * base class's read or write MRC-SRC code. The parameter-type code looked up for the command type
 * follows, then the start address and the item count, and a write also appends the object's own
 * data text. AnalyzeResCommand runs its checks in order and stops at the first result that is not
 * NORMAL. Only a read reply that passes every check has its data parsed, and that data tail is
 * also kept in CIFUData.DstrAuxiliaryOutput for other code to read.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CAuxiliaryOutput1Cmd : CParamAreaCmd
    {
        // WD002
        private static string CstrItemCnt = "8010";
        private static string CstrReadStartAddr = "0000";

        public static string GetRequestCommand(
            bool DbWMode,
            ECommandType DeCommandType,
            CAuxiliaryOutput DclAuxiliaryOutput
        )
        {
            // Read requests carry no data. Write requests append the text from GetDataText after
            // the same header, so DclAuxiliaryOutput is only used in write mode.
            if (!DbWMode)
            {
                return CParamAreaCmd.CstrMrcSrcRead +
                CParamAreaCmd.CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt;
            }
            else
            {
                return CParamAreaCmd.CstrMrcSrcWrite +
                CParamAreaCmd.CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt +
                DclAuxiliaryOutput.GetDataText();
            }
        }

        public static CAuxiliaryOutputInfo AnalyzeResCommand(
            bool DbWMode,
            string DsResCommand,
            ECommandType DeCommandType)
        {
            CAuxiliaryOutputInfo dclAuxiliaryOutputInfo = new CAuxiliaryOutputInfo();
            CAuxiliaryOutput dclAuxiliaryOutput = new CAuxiliaryOutput();

            // In read mode a reply passes only if the MRC-SRC, the response code and the echoed
            // header all match. On the first failed check the info keeps that error and no
            // CAuxiliaryOutput is attached.
            if (!DbWMode)
            {
                try
                {
                    dclAuxiliaryOutputInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (dclAuxiliaryOutputInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclAuxiliaryOutputInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (dclAuxiliaryOutputInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            dclAuxiliaryOutputInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (dclAuxiliaryOutputInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref dclAuxiliaryOutput);
                                dclAuxiliaryOutputInfo.SetAuxiliaryOutput(dclAuxiliaryOutput);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception in the chain, such as a reply too short for one of the
                    // Substring calls, is reported as this single error code instead of
                    // propagating.
                    dclAuxiliaryOutputInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // A write reply is checked only for its MRC-SRC and response code. Its header and
                // data are not compared, and nothing is parsed or stored.
                try
                {
                    dclAuxiliaryOutputInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (dclAuxiliaryOutputInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclAuxiliaryOutputInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    dclAuxiliaryOutputInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return dclAuxiliaryOutputInfo;
        }

        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            string strMrcSrc;
            if (!DbWMode)
            {
                strMrcSrc = CParamAreaCmd.CstrMrcSrcRead;
            }
            else
            {
                strMrcSrc = CParamAreaCmd.CstrMrcSrcWrite;
            }

            // The expected code depends on the mode, so a read reply checked with DbWMode true
            // fails here with the analysis error.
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

            // Rebuilds the header that the read request sent, without the MRC-SRC prefix. The
            // reply slice taken from CiParamTypeStart must equal it character for character.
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

        private static void DataAnalyze(string DstrCommand, ref CAuxiliaryOutput DclAuxiliaryOutput)
        {
            // Everything from CiReadResCmdDataStart to the end of the reply is treated as the data
            // block.
            string strResData = DstrCommand.Substring(CParamAreaCmd.CiReadResCmdDataStart);

            // RefreshData fills the object created in AnalyzeResCommand, which the caller then
            // stores in the info. A copy of the same text is also put into the static CIFUData
            // field, so it outlives this call.
            DclAuxiliaryOutput.RefreshData(strResData);

            // Res以外の部分を保存しておく
            CIFUData.DstrAuxiliaryOutput = string.Copy(strResData);
        }
    }
}
