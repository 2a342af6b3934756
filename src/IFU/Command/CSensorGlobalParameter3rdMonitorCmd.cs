/*
 * Builds the read request for one block of global sensor settings and parses the device's reply
 * into the caller's settings object. GetRequestCommand joins the inherited read prefix, the
 * parameter-type code for the command type, a start address and an item count. AnalyzeResCommand
 * runs three header checks in order and slices the payload only when all three pass. Each payload
 * field sits at a fixed character offset and is handed to the matching setting's RefreshData, then
 * copied into a static field of CIFUData, so one parse updates both the passed object and shared
 * global state. Any exception during the chain becomes an error code instead of propagating.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CSensorGlobalParameter3rdMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// Item count sent in the request and required back in the reply header; CheckResCommand
        /// compares against this exact text, so a change here affects both the request and the
        /// check.
        /// </summary>
        private static String CstrItemCnt = "8070";
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// Character offsets and widths into the reply string. The fields lie end to end, for
        /// example interference 28 to 51 and then teach-in 52 to 59. The last field read, stable
        /// axis, ends at 228 + 16 = 244, so a reply shorter than 244 characters fails inside
        /// DataAnalyze.
        /// </summary>
        private static int CiInterferenceStart = 28;
        private static int CiInterferenceSize = 24;

        private static int CiTeachInMethodStart = 52;
        private static int CiTeachInMethodSize = 8;

        private static int CiDipConfigStart = 60;
        private static int CiDipConfigSize = 8;

        private static int CiFixBlankingFuncStart = 68;
        private static int CiFixBlankingFuncSize = 8;

        private static int CiFltBlankingFuncStart = 76;
        private static int CiFltBlankingFuncSize = 8;

        private static int CiResponseTimeSelectionSettingStart = 84;
        private static int CiResponseTimeSelectionSettingSize = 8;

        private static int CiABIFuncStart = 92;
        private static int CiABIFuncSize = 8;

        private static int CiVibratioDetectionFuncStart = 100;
        private static int CiVibratioDetectionFuncFuncSize = 8;

        private static int CiStableLightThresholdStart = 108;
        private static int CiStableLightThresholdSize = 8;

        /// <summary>
        /// The ABI colour fields at 116, 132 and 148 each pair with a mute field 48 characters
        /// later, at 164, 180 and 196; DataAnalyze joins each pair into one 32-character string.
        /// </summary>
        private static int CiABIRedStart = 116;
        private static int CiABIRedSize = 16;

        private static int CiABIOrangeStart = 132;
        private static int CiABIOrangeSize = 16;

        private static int CiABIGreenStart = 148;
        private static int CiABIGreenSize = 16;

        private static int CiABIMuteRedStart = 164;
        private static int CiABIMuteRedSize = 16;

        private static int CiABIMuteOrangeStart = 180;
        private static int CiABIMuteOrangeSize = 16;

        private static int CiABIMuteGreenStart = 196;
        private static int CiABIMuteGreenSize = 16;

        private static int CiSynchroMethodStart = 212;
        private static int CiSynchroMethodSize = 8;

        private static int CiResetInputSpiltTimeStart = 220;
        private static int CiResetInputSpiltTimeSize = 8;

        private static int CiStableAxisStart = 228;
        private static int CiStableAxisSize = 16;

        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // The same type code, start address and item count are what CheckResCommand later
            // expects to find echoed in the reply.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// The error code is rewritten after every check, so on exit it is either NORMAL with data
        /// parsed or the code of the first failing check. A null or too-short reply makes Substring
        /// throw, and the catch maps that and any other exception to the EX error code, even if
        /// DataAnalyze had already stored some fields.
        /// </summary>
        public static void AnalyzeResCommand(String DsResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            try
            {
                // Each later check runs only if the previous one left NORMAL, so the code the
                // caller sees is the first failure.
                DclSettingParameterInfo.SetErrorCode( CheckMrcSrc(DsResCommand) );
                if (DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ))
                {
                    DclSettingParameterInfo.SetErrorCode( CheckResponseCode(DsResCommand) );
                    if (DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ))
                    {
                        DclSettingParameterInfo.SetErrorCode( CheckResCommand(DsResCommand, DeCommandType) );
                        if (DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ))
                        {
                            DataAnalyze(DsResCommand, ref DclSettingParameterInfo);
                        }
                    }
                }
            }
            catch
            {
                DclSettingParameterInfo.SetErrorCode( EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR );
            }
        }

        /// <summary>
        /// Compares the leading command prefix of the reply with the read prefix used in the
        /// request; a mismatch gives the analysis error rather than an exception.
        /// </summary>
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

        /// <summary>
        /// Decoding of the response code is left to CAnalyzeResCode, and its result becomes this
        /// check's error code unchanged.
        /// </summary>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            String LstrResponseCodeCommand = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(LstrResponseCodeCommand);
        }

        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode LeResult = EErrorCode.NORMAL;
            // Takes one span whose width is two param-type lengths plus the item-count length and
            // compares it as text with the type code, start address and item count this class
            // sends.
            String LstrResCommandParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String LstrResCommandDummy = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!LstrResCommandParamType.Equals(LstrResCommandDummy))
            {
                LeResult = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return LeResult;
        }

        /// <summary>
        /// Fields are read by fixed offset, and each one updates the setting object before its
        /// global copy. With a 200-character reply, every field through the orange allocation is
        /// stored. Then Substring(196, 16) for mute green needs 212 characters and throws, so green
        /// and every later field keep their old values while the caller sees the EX error.
        /// </summary>
        private static void DataAnalyze(String DstrCommand, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            String LstrInterferenceResistanceFunc = DstrCommand.Substring(CiInterferenceStart, CiInterferenceSize);
            // 干渉光対策
            CInterferenceResistanceFunc LclInterferenceResistance = new CInterferenceResistanceFunc();
            DclSettingParameterInfo.GetSettingParameter().GetInterFerenceResistanceFunc().RefreshData(LstrInterferenceResistanceFunc);
            SDManager3.Common.Data.CIFUData.DstrInterferenceResistanceFunc = String.Copy(LstrInterferenceResistanceFunc);

            String LstrTeachInMethodSetting = DstrCommand.Substring(CiTeachInMethodStart, CiTeachInMethodSize);
            DclSettingParameterInfo.GetSettingParameter().GetTeachInMethodSetting().RefreshData(LstrTeachInMethodSetting);
            SDManager3.Common.Data.CIFUData.DstrTeachInMethodSetting = String.Copy(LstrTeachInMethodSetting);

            String LstrFixBlankingFunc = DstrCommand.Substring(CiFixBlankingFuncStart, CiFixBlankingFuncSize);
            DclSettingParameterInfo.GetSettingParameter().GetFixBlankingFunc().RefreshData(LstrFixBlankingFunc);
            SDManager3.Common.Data.CIFUData.DstrFixBlankingFunc = String.Copy(LstrFixBlankingFunc);

            String LstrFltBlankingFunc = DstrCommand.Substring(CiFltBlankingFuncStart, CiFltBlankingFuncSize);
            DclSettingParameterInfo.GetSettingParameter().GetFltBlankingFunc().RefreshData(LstrFltBlankingFunc);
            SDManager3.Common.Data.CIFUData.DstrFltBlankingFunc = String.Copy(LstrFltBlankingFunc);

            String LstrResponseTimeSelectionSetting = DstrCommand.Substring(CiResponseTimeSelectionSettingStart, CiResponseTimeSelectionSettingSize);
            DclSettingParameterInfo.GetSettingParameter().GetResponseTimeSelectionSetting().RefreshData(LstrResponseTimeSelectionSetting);
            SDManager3.Common.Data.CIFUData.DstrResponseTimeSelectionSetting = String.Copy(LstrResponseTimeSelectionSetting);

            String LstrABIFunc = DstrCommand.Substring(CiABIFuncStart, CiABIFuncSize);
            DclSettingParameterInfo.GetSettingParameter().GetABIFunc().RefreshData(LstrABIFunc);
            SDManager3.Common.Data.CIFUData.DstrABIFunc = String.Copy(LstrABIFunc);

            String LstrVibrationDetectionFunc = DstrCommand.Substring(CiVibratioDetectionFuncStart, CiVibratioDetectionFuncFuncSize);
            DclSettingParameterInfo.GetSettingParameter().GetVibrationDetectionFuncSetting().RefreshData(LstrVibrationDetectionFunc);
            SDManager3.Common.Data.CIFUData.DstrVibrationDetectionFunc = String.Copy(LstrVibrationDetectionFunc);

            String LstrStableLightThresholdSetting = DstrCommand.Substring(CiStableLightThresholdStart, CiStableLightThresholdSize);
            DclSettingParameterInfo.GetSettingParameter().GetStableLightThresholdSetting().RefreshData(LstrStableLightThresholdSetting);
            SDManager3.Common.Data.CIFUData.DstrStableLightThreshold = String.Copy(LstrStableLightThresholdSetting);

            // Red allocation is characters 116 to 131 followed by mute red 164 to 179, so
            // RefreshData receives 32 characters with the normal half first.
            String LstrABIAllocationRed = DstrCommand.Substring(CiABIRedStart, CiABIRedSize);
            LstrABIAllocationRed = LstrABIAllocationRed + DstrCommand.Substring(CiABIMuteRedStart, CiABIMuteRedSize);
            DclSettingParameterInfo.GetSettingParameter().GetABIAllocation().GetABIAllocationRed().RefreshData(LstrABIAllocationRed);
            SDManager3.Common.Data.CIFUData.DstrABIAllocationRed = String.Copy(LstrABIAllocationRed);

            String LstrABIAllocationOrange = DstrCommand.Substring(CiABIOrangeStart, CiABIOrangeSize);
            LstrABIAllocationOrange = LstrABIAllocationOrange + DstrCommand.Substring(CiABIMuteOrangeStart, CiABIMuteOrangeSize);
            DclSettingParameterInfo.GetSettingParameter().GetABIAllocation().GetABIAllocationOrange().RefreshData(LstrABIAllocationOrange);
            SDManager3.Common.Data.CIFUData.DstrABIAllocationOrange = String.Copy(LstrABIAllocationOrange);
            String LstrABIAllocationGreen = DstrCommand.Substring(CiABIGreenStart, CiABIGreenSize);
            LstrABIAllocationGreen = LstrABIAllocationGreen + DstrCommand.Substring(CiABIMuteGreenStart, CiABIMuteGreenSize);
            DclSettingParameterInfo.GetSettingParameter().GetABIAllocation().GetABIAllocationGreen().RefreshData(LstrABIAllocationGreen);
            SDManager3.Common.Data.CIFUData.DstrABIAllocationGreen = String.Copy(LstrABIAllocationGreen);

            String LstrSynchronizationMethodSetting = DstrCommand.Substring(CiSynchroMethodStart, CiSynchroMethodSize);
            DclSettingParameterInfo.GetSettingParameter().GetSynchroMethod().RefreshData(LstrSynchronizationMethodSetting);
            SDManager3.Common.Data.CIFUData.DstrSynchronizationMethod = String.Copy(LstrSynchronizationMethodSetting);

            String LstrResetInputSpiltTime = DstrCommand.Substring(CiResetInputSpiltTimeStart, CiResetInputSpiltTimeSize);
            DclSettingParameterInfo.GetSettingParameter().GetResetInputSpiltTime().RefreshData(LstrResetInputSpiltTime);
            SDManager3.Common.Data.CIFUData.DstrResetInputSpiltTime = String.Copy(LstrResetInputSpiltTime);

            // Last fixed field, ending at character 244, which sets the minimum reply length.
            String DstrStableAxisSelectionSetting = DstrCommand.Substring(CiStableAxisStart, CiStableAxisSize);
            DclSettingParameterInfo.GetSettingParameter().GetStableAxisSelectionSetting().RefreshData(DstrStableAxisSelectionSetting);
            SDManager3.Common.Data.CIFUData.DstrStableAxisSelection = String.Copy(DstrStableAxisSelectionSetting);
        }
    }
}
