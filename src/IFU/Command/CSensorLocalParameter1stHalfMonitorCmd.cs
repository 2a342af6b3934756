/*
 * Builds the read request for the first half of one channel's local settings and parses the reply
 * using the same three-step header check as the global monitor command. The channel number selects
 * which per-channel setting objects and which slot of CIFUData's arrays DataAnalyze writes.
 * Power-on time, mute zone and three fixed-blanking fields are cut from fixed offsets, and each is
 * stored in both places.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    internal class CSensorLocalParameter1stHalfMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// Item count placed in the request and required back in the reply header by
        /// CheckResCommand.
        /// </summary>
        private static String CstrItemCnt = "803C";
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// Layout: power-on time 20 to 27, mute zone 28 to 91, then three 16-character
        /// fixed-blanking fields at 92, 108 and 124. The last one ends at 140, so the reply needs
        /// at least 140 characters.
        /// </summary>
        private static int CiPowerONTimeThresholdStart = 20;
        private static int CiPowerONTimeThresholdLength = 8;
        private static int CiMutZoneStart = 28;
        private static int CiMutZoneLength = 64;
        private static int CiFixedBlanking0Start = 92;
        private static int CiFixedBlanking1Start = 108;
        private static int CiFixedBlanking2Start = 124;
        private static int CiFixedBlankingLength = 16;

        public static string GetRequestCommand(ECommandType DeCommandType, int DiChannel)
        {
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// An out-of-range channel or a short reply raises an exception inside DataAnalyze. The
        /// catch turns it into the EX error code, and any fields read before the failure stay
        /// stored.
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
                        // Reached only when the prefix and response code are both NORMAL, so the
                        // caller gets the code of the first failing check.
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
            // Span width is two param-type lengths plus the item-count length, compared as text
            // with the type code, start address and item count joined.
            String LstrResCommandParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String LstrResCommandDummy = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!LstrResCommandParamType.Equals(LstrResCommandDummy))
            {
                LeResult = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return LeResult;
        }

        /// <summary>
        /// Each field is refreshed on the channel's setting object first and then copied into slot
        /// DiChannel of the matching CIFUData array, so both must accept that channel index.
        /// </summary>
        private static void DataAnalyze(String DstrCommand, ref CSettingParameterInfo DclSettingParameterInfo, int DiChannel)
        {
            String LstrPowerOnTime = DstrCommand.Substring(CiPowerONTimeThresholdStart, CiPowerONTimeThresholdLength);
            DclSettingParameterInfo.GetSettingParameter().GetPowerOnTime(DiChannel).RefreshData(LstrPowerOnTime);
            SDManager3.Common.Data.CIFUData.DstrPowerOnTime[DiChannel] = String.Copy(LstrPowerOnTime);

            String LstrMutZone = DstrCommand.Substring(CiMutZoneStart, CiMutZoneLength);
            DclSettingParameterInfo.GetSettingParameter().GetMutZone(DiChannel).RefreshData(LstrMutZone);
            SDManager3.Common.Data.CIFUData.DstrMutZone[DiChannel] = String.Copy(LstrMutZone);

            // The three blanking areas share one width and differ only in start offset, 16
            // characters apart.
            String LstrFixBlanking0 = DstrCommand.Substring(CiFixedBlanking0Start, CiFixedBlankingLength);
            DclSettingParameterInfo.GetSettingParameter().GetFixBlanking_0(DiChannel).RefreshData(LstrFixBlanking0);
            SDManager3.Common.Data.CIFUData.DstrFixBlanking0[DiChannel] = String.Copy(LstrFixBlanking0);

            String LstrFixBlanking1 = DstrCommand.Substring(CiFixedBlanking1Start, CiFixedBlankingLength);
            DclSettingParameterInfo.GetSettingParameter().GetFixBlanking_1(DiChannel).RefreshData(LstrFixBlanking1);
            SDManager3.Common.Data.CIFUData.DstrFixBlanking1[DiChannel] = String.Copy(LstrFixBlanking1);

            String LstrFixBlanking2 = DstrCommand.Substring(CiFixedBlanking2Start, CiFixedBlankingLength);
            DclSettingParameterInfo.GetSettingParameter().GetFixBlanking_2(DiChannel).RefreshData(LstrFixBlanking2);
            SDManager3.Common.Data.CIFUData.DstrFixBlanking2[DiChannel] = String.Copy(LstrFixBlanking2);
        }
    }
}
