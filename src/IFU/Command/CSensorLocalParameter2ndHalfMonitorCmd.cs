/*
 * Builds the read request for the second half of one channel's local settings and parses the reply
 * into that channel's setting objects and CIFUData slots. The header is checked as prefix, then
 * response code, then type code with start address and item count. Parsing runs only when all
 * three are NORMAL, and any exception becomes the EX error code. Unlike the fixed-width fields,
 * the specified-beam setting takes everything from its offset to the end of the reply.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CSensorLocalParameter2ndHalfMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// Item count echoed back in the reply header and checked by CheckResCommand.
        /// </summary>
        private static String CstrItemCnt = "8048";
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// Floating blanking 0 occupies characters 20 to 35 and the warning-zone function 84 to 91;
        /// the characters between them are not read here.
        /// </summary>
        private static int CiFloatingBlanking0Start = 20;
        private static int CiFloatingBlankingLength = 16;
        private static int CiWarningZoneFuncStart = 84;
        private static int CiWarningZoneFuncLength = 8;
        /// <summary>
        /// This field has no width: the specified-beam field runs from 92 to the end of the reply.
        /// </summary>
        private static int CiSpecifiedBeamSettingStart = 92;

        public static string GetRequestCommand(ECommandType DeCommandType, int DiChannel)
        {
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// The error code is rewritten after each check, so it ends as NORMAL only if all three
        /// checks pass and DataAnalyze completes without throwing.
        /// </summary>
        public static void AnalyzeResCommand(String DsResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo, int DiChannel)
        {
            try
            {
                DclSettingParameterInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (DclSettingParameterInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclSettingParameterInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (DclSettingParameterInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclSettingParameterInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (DclSettingParameterInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref DclSettingParameterInfo, DiChannel);
                        }
                    }
                }
            }
            catch
            {
                DclSettingParameterInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
        }

        private static EErrorCode CheckMrcSrc(String DstrCommand)
        {
            EErrorCode LeResult = EErrorCode.NORMAL;
            String LstrReadCommand = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!LstrReadCommand.Equals(CstrMrcSrcRead))
            {
                LeResult = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return LeResult;
        }

        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            String LstrResponseCodeCommand = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(LstrResponseCodeCommand);
        }

        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode LeResult = EErrorCode.NORMAL;
            // Span width is two param-type lengths plus the item-count length, matched as text
            // against the type code, start address and item count this class sends.
            String LstrResCommandParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String LstrResCommandDummy = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!LstrResCommandParamType.Equals(LstrResCommandDummy))
            {
                LeResult = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return LeResult;
        }

        /// <summary>
        /// Each field refreshes the channel's setting object and then fills slot DiChannel of the
        /// matching CIFUData array, so an exception partway through leaves earlier fields already
        /// updated.
        /// </summary>
        private static void DataAnalyze(String DstrCommand, ref CSettingParameterInfo DclSettingParameterInfo, int DiChannel)
        {
            String LstrFloatBlanking0 = DstrCommand.Substring(CiFloatingBlanking0Start, CiFloatingBlankingLength);
            DclSettingParameterInfo.GetSettingParameter().GetFltBlanking_0(DiChannel).RefreshData(LstrFloatBlanking0);
            SDManager3.Common.Data.CIFUData.DstrFltBlanking0[DiChannel] = String.Copy(LstrFloatBlanking0);

            String LstrWarningZoneFunc = DstrCommand.Substring(CiWarningZoneFuncStart, CiWarningZoneFuncLength);
            DclSettingParameterInfo.GetSettingParameter().GetWarningZoneFunc(DiChannel).RefreshData(LstrWarningZoneFunc);
            SDManager3.Common.Data.CIFUData.DstrWarningZoneFunc[DiChannel] = String.Copy(LstrWarningZoneFunc);

            // The length follows the reply: a 100-character reply gives 8 characters and a reply
            // of exactly 92 gives an empty string. A reply shorter than 92 has already failed at
            // the warning-zone read.
            String LstrSpecifiedBeamSetting = DstrCommand.Substring(CiSpecifiedBeamSettingStart);
            DclSettingParameterInfo.GetSettingParameter().GetSpecifiedBeamSetting(DiChannel).RefreshData(LstrSpecifiedBeamSetting);
            SDManager3.Common.Data.CIFUData.DstrSpecifiedBeamSetting[DiChannel] = String.Copy(LstrSpecifiedBeamSetting);
        }
    }
}
