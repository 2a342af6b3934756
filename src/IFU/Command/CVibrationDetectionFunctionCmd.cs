/*
 * Builds read or write requests for one parameter-area block and checks the controller's reply,
 * returning a CVibrationDetectionFuncInfo. Both request forms share one header: the MRC-SRC code,
 * the parameter type looked up for the command type, the start address and the item count. A write
 * request also appends the object's data text. A read reply must pass the MRC-SRC, response-code
 * and header checks, in that order. Its data tail is then parsed into a new
 * CVibrationDetectionFunc and also stored in CIFUData.DstrVibrationDetectionFunc. A write reply is
 * checked only for its MRC-SRC and response code.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CVibrationDetectionFunctionCmd : CParamAreaCmd
    {
        // WD002
        private static string CstrItemCnt = "8004";
        private static string CstrReadStartAddr = "0000";
        public static string GetRequestCommand(
            bool DbWMode,
            ECommandType DeCommandType,
            CVibrationDetectionFunc DclVibrationDetectionFunc
        )
        {
            // DclVibrationDetectionFunc is used only in write mode, so a read request does not
            // touch it.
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
                DclVibrationDetectionFunc.GetDataText();
            }
        }

        public static CVibrationDetectionFuncInfo AnalyzeResCommand(
            bool DbWMode,
            string DsResCommand,
            ECommandType DeCommandType)
        {
            CVibrationDetectionFuncInfo dclVibrationDetectionFuncInfo = new CVibrationDetectionFuncInfo();
            CVibrationDetectionFunc dclVibrationDetectionFunc = new CVibrationDetectionFunc();

            // In read mode the chain stops at the first check that does not return NORMAL. The
            // info then keeps that code, and no CVibrationDetectionFunc is attached.
            if (!DbWMode)
            {
                try
                {
                    dclVibrationDetectionFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (dclVibrationDetectionFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclVibrationDetectionFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (dclVibrationDetectionFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            dclVibrationDetectionFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (dclVibrationDetectionFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref dclVibrationDetectionFunc);
                                dclVibrationDetectionFuncInfo.SetVibrationDetectionFunc(dclVibrationDetectionFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions, for example from Substring on a reply that is too short, are
                    // reported as this error code instead of propagating.
                    dclVibrationDetectionFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // Write mode reuses the MRC-SRC check with the write code, then the
                    // response-code check. No header comparison or parsing happens, so the
                    // returned info has no CVibrationDetectionFunc.
                    dclVibrationDetectionFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (dclVibrationDetectionFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        dclVibrationDetectionFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    dclVibrationDetectionFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return dclVibrationDetectionFuncInfo;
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

            string strActMrcSrc = DstrCommand.Substring(CParamAreaCmd.CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);
            // A reply meant for the other mode fails here, because read and write expect different
            // MRC-SRC codes.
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

        private static void DataAnalyze(string DstrCommand, ref CVibrationDetectionFunc DclsVibrationDetectionFunc)
        {
            // The data starts at CiReadResCmdDataStart and runs to the end of the reply.
            string strResData = DstrCommand.Substring(CParamAreaCmd.CiReadResCmdDataStart);

            // RefreshData updates the object that AnalyzeResCommand then stores in the info. A
            // copy of the same text also goes into the static CIFUData field, which keeps it
            // beyond this call.
            DclsVibrationDetectionFunc.RefreshData(strResData);

            // Res以外の部分を保存しておく
            CIFUData.DstrVibrationDetectionFunc = string.Copy(strResData);
        }
    }
}
