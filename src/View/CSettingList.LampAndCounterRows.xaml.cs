/*
 * Builds the rows of the ListParam list for several device settings: the red, orange and green
 * end-cap lamp output settings, the power-on time thresholds for receiver and emitter, the load
 * switch count threshold, external test input logic, reset input split time, range selection and
 * teach-in method. Each Add method reads a value from the CSettingParameter it is given and turns
 * it into display text, either a resource string or the raw number. It asks an IsChanged method
 * for a flag and appends a CSettingParamListItemInfo holding a key, the channel text, the function
 * title, the parameter name, the display text and that flag. The IsChanged methods shown here
 * build a fresh data object from a string stored in CIFUData, read the same setting from it and
 * compare it with the value in the CSettingParameter. Rows are appended with Items.Add, so the
 * order in which callers invoke these methods is the order of the list. OnClickCancel closes the
 * window.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SDManager3.View
{
    /// <summary>
    /// CSettingList.xaml の相互作用ロジック
    /// </summary>
    public partial class CSettingList : Window
    {
        #region " Private "

        /// <summary>
        /// Adds up to three rows for the red end-cap lamp: output mode status, then output logic
        /// and output pattern. The last two are added only when the mode is not ID_0xFF. DbMuting
        /// selects the mute getters instead of the normal ones for every value read here. The
        /// status value is formatted as uppercase hexadecimal text and used as a key into
        /// CAuxEndCapLampViewModel.DdicOutOpeModeMap. That gives an EOutOpeMode, whose display name
        /// is then looked up in DenumOutOpeMode.
        /// </summary>
        private void AddECLRedList(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // The function title is set only for this first row; the later rows clear it so they
            // read as continuations of the same function.
            string La_sFunction = SDManager3.Properties.Resources.SetList_Func_EndCapLampRed;
            string La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputModeStatus;
            string La_sParamSetting ;
            string La_sParamList = "";
            // Mute and normal settings are kept apart by the parameter object, so the same row
            // layout shows either set depending on DbMuting.
            if (DbMuting)
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputModeStts().ToString("X");
            }
            // There is no fallback for an unknown status, so the map must hold a key for every hex
            // string the status getter can produce.
            var La_enuOutOpeMode = ViewModel.CAuxEndCapLampViewModel.DdicOutOpeModeMap[La_sParamSetting];
            // First throws InvalidOperationException when no entry of DenumOutOpeMode has a
            // matching mode, so that collection must cover every mode the map can return. The
            // display name replaces the hex text in La_sParamSetting.
            La_sParamSetting = this.DenumOutOpeMode.First(x => x.DeOutOpeMode == La_enuOutOpeMode).DstrViewName;
            // The changed flag for the status row comes from IsChangedECRedStatusParameter, which
            // receives the same muting flag and channel as this method.
            bool cb = IsChangedECRedStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            La_sParamList = La_sParamSetting;
            // The key "ECRedSttsPrmtr" identifies this row. The function title is filled here
            // because it is the first row of the red lamp group.
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECRedSttsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

            // When the mode is ID_0xFF, only the status row is added and the method ends without
            // reading the logic or pattern settings.
            if (La_enuOutOpeMode != SDManager3.ViewModel.Parameter.EOutOpeMode.ID_0xFF)
            {
                // From here on the function column is empty, so the logic and pattern rows appear
                // grouped under the status row above.
                La_sFunction = "";
                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputLogicSetting;
                if (DbMuting)
                {
                    // Only REVERSAL_DISABLED maps to the Disable text; any other logic value is
                    // shown with the Enable text.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Red_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Red_OutLogic_Enable;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Red_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Red_OutLogic_Enable;
                    }
                }
                // The flag variable cb is reused for each row and reassigned before each Add, so
                // every row gets its own changed state.
                cb = IsChangedECRedReverseParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECRedRvrsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

                // La_sFunction is still empty from the earlier step, so this pattern row also has
                // no function title.
                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputPattern;
                if (DbMuting)
                {
                    // The pattern is matched against SOLID_ON, FLASH_1 and FLASH_2 in that order.
                    // Any other value, including values outside these three, falls through to the
                    // Flash3 text. The getter is called again for each comparison.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                else
                {
                    // The non-mute branch repeats the same four-way mapping using
                    // GetOutputPattern.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                // The pattern row's flag comes from IsChangedECRedOutputParameter and is kept
                // separate from the logic row's flag.
                cb = IsChangedECRedOutputParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                // The key "ECRedOtptPrmtr" marks the output pattern row, the last of the up to
                // three red lamp rows.
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECRedOtptPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));
            }
        }

        /// <summary>
        /// Adds the orange end-cap lamp rows in the same steps as the red method: status first,
        /// then logic and pattern unless the mode is ID_0xFF. It uses the orange getters, the
        /// Orange logic texts and keys starting with "ECOrange". DbMuting chooses the mute getters
        /// throughout.
        /// </summary>
        private void AddECLOrangeList(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.SetList_Func_EndCapLampOrange;
            string La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputModeStatus;
            string La_sParamSetting;
            string La_sParamList = "";
            if (DbMuting)
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputModeStts().ToString("X");
            }

            // The same map and display-name lookups as for red, so an unknown hex status or an
            // unmatched mode throws here too.
            var La_enuOutOpeMode = ViewModel.CAuxEndCapLampViewModel.DdicOutOpeModeMap[La_sParamSetting];
            La_sParamSetting = this.DenumOutOpeMode.First(x => x.DeOutOpeMode == La_enuOutOpeMode).DstrViewName;
            bool cb = IsChangedECOrangeStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            La_sParamList = La_sParamSetting;
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECOrangeSttsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

            // ID_0xFF stops the method after the status row, as in the red method.
            if (La_enuOutOpeMode != SDManager3.ViewModel.Parameter.EOutOpeMode.ID_0xFF)
            {
                La_sFunction = "";
                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputLogicSetting;
                if (DbMuting)
                {
                    // REVERSAL_DISABLED gives the Orange Disable text; any other value gives the
                    // Orange Enable text.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Orange_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Orange_OutLogic_Enable;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Orange_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Orange_OutLogic_Enable;
                    }
                }
                cb = IsChangedECOrangeReverseParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECOrangeRvrsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputPattern;
                if (DbMuting)
                {
                    // SOLID_ON, FLASH_1 and FLASH_2 map to their own texts; every other pattern
                    // value is shown as Flash3.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                // The orange pattern row takes its flag from IsChangedECOrangeOutputParameter.
                cb = IsChangedECOrangeOutputParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ECOrangeOtptPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));
            }
        }

        /// <summary>
        /// Adds the green end-cap lamp rows in the same steps as the red and orange methods, using
        /// the green getters and Green logic texts. Its keys use the exact spelling starting with
        /// "EcGreen", so any code matching rows by key must use that spelling.
        /// </summary>
        private void AddECLGreenList(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.SetList_Func_EndCapLampGreen;
            string La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputModeStatus;
            string La_sParamSetting;
            string La_sParamList = "";
            if (DbMuting)
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                La_sParamSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputModeStts().ToString("X");
            }

            // An unknown hex status or a mode missing from DenumOutOpeMode throws here, as for the
            // other two lamps.
            var La_enuOutOpeMode = ViewModel.CAuxEndCapLampViewModel.DdicOutOpeModeMap[La_sParamSetting];
            La_sParamSetting = this.DenumOutOpeMode.First(x => x.DeOutOpeMode == La_enuOutOpeMode).DstrViewName;
            bool cb = IsChangedECGreenStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            La_sParamList = La_sParamSetting;
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("EcGreenSttsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

            // Logic and pattern rows for green are skipped when the mode is ID_0xFF.
            if (La_enuOutOpeMode != SDManager3.ViewModel.Parameter.EOutOpeMode.ID_0xFF)
            {
                La_sFunction = "";
                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputLogicSetting;
                if (DbMuting)
                {
                    // REVERSAL_DISABLED gives the Green Disable text; any other value gives the
                    // Green Enable text.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Green_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Green_OutLogic_Enable;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputLogicSetting() == SDManager3.Common.Settings.EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Green_OutLogic_Disable;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.EndCap_Green_OutLogic_Enable;
                    }
                }
                cb = IsChangedECGreenReverseParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("EcGreenRvrsPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));

                La_sParam = SDManager3.Properties.Resources.SetList_Param_ECL_OutputPattern;
                if (DbMuting)
                {
                    // Values other than SOLID_ON, FLASH_1 and FLASH_2 are shown with the Flash3
                    // text.
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.SOLID_ON)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_On;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_1)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash1;
                    }
                    else if (DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputPattern() == SDManager3.Common.Settings.EOutputPattern.FLASH_2)
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash2;
                    }
                    else
                    {
                        La_sParamSetting = SDManager3.Properties.Resources.OutPattern_Flash3;
                    }
                }
                // The green pattern row's flag comes from IsChangedECGreenOutputParameter.
                cb = IsChangedECGreenOutputParameter(DclSettingParameter, DbMuting, DstrChannel);
                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("EcGreenOtptPrmtr", DstrChannel, La_sFunction, La_sParam, La_sParamList, cb));
            }
        }

        /// <summary>
        /// Adds one receiver power-on time row for channel DiChannel, or nothing when the condition
        /// below is false. A threshold string of "0" is shown with the disable text. Any other
        /// string is shown as read, so "30" appears as "30".
        /// </summary>
        private void AddPowerOnTimeList(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // Offline or in NORMAL mode the row is always added. In other modes it is added only
            // when this channel is a receiver. DiChannel must be a valid index into IsReceiver.
            if ((ViewModel.CMainWindowViewModel.DclAppInfo.IsOffline == true) || (ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.NORMAL) || ViewModel.CMainWindowViewModel.DclIFU.IsReceiver[DiChannel])
            {
                // Because the conditions are joined with short-circuit OR, IsReceiver is indexed
                // only when the application is online and not in NORMAL mode.
                string La_sFunction = SDManager3.Properties.Resources.SetList_Func_PowerOnTimeRec;
                string La_sParam = SDManager3.Properties.Resources.SetList_Param_PT_PowerOnTimeThresh;
                string La_sParamSetting;
                string La_sParamGetting = DclSettingParameter.GetPowerOnTime(DiChannel).GetPowerOnTimeThreshold();
                string La_sParamList = "";
                bool lc = false;

                La_sParamSetting = La_sParamGetting;
                // This is an exact string comparison, so only the text "0" counts as disabled.
                if (La_sParamGetting == "0")
                {
                    La_sParamSetting = SDManager3.Properties.Resources.Power_on_time_disable;
                }

                // The flag compares this setting with the threshold rebuilt from the stored
                // power-on time string for the same channel.
                lc = IsChangedPowerOnParameter(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                La_sParamList = La_sParamSetting;
                // The key "PoT" marks the receiver row, and the emitter method uses "PoTEmt". Both
                // rows carry the same DstrChannel text.
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("PoT", DstrChannel, La_sFunction, La_sParam, La_sParamList, lc));
            }
        }

        /// <summary>
        /// Emitter counterpart of AddPowerOnTimeList. It reads GetPowerOnTimeEmt and, outside
        /// offline and NORMAL mode, adds the row only when IsEmitter is true for DiChannel. A "0"
        /// threshold is shown with the disable text.
        /// </summary>
        private void AddPowerOnTimeListEmt(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // The short-circuit OR means IsEmitter[DiChannel] is evaluated only online in a
            // non-NORMAL mode; in that case DiChannel must be a valid index into it.
            if ((ViewModel.CMainWindowViewModel.DclAppInfo.IsOffline == true) || (ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.NORMAL ) || ViewModel.CMainWindowViewModel.DclIFU.IsEmitter[DiChannel])
            {
                string La_sFunction = SDManager3.Properties.Resources.SetList_Func_PowerOnTimeEmt;
                string La_sParam = SDManager3.Properties.Resources.SetList_Param_PT_PowerOnTimeThresh;
                string La_sParamSetting;
                // The threshold is read as a string, which is why the disabled check below
                // compares against the text "0".
                string La_sParamGetting = DclSettingParameter.GetPowerOnTimeEmt(DiChannel).GetPowerOnTimeThreshold();
                string La_sParamList = "";
                bool lc = false;

                La_sParamSetting = La_sParamGetting;
                if (La_sParamGetting == "0")
                {
                    La_sParamSetting = SDManager3.Properties.Resources.Power_on_time_disable;
                }

                // The emitter flag is computed against DstrPowerOnTimeEmt, not the receiver data.
                lc = IsChangedPowerOnParameterEmt(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                La_sParamList = La_sParamSetting;
                this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("PoTEmt", DstrChannel, La_sFunction, La_sParam, La_sParamList, lc));
            }
        }

        /// <summary>
        /// Returns true when the receiver power-on threshold in the given parameters differs from
        /// the threshold parsed from CIFUData.DstrPowerOnTime for the same channel. A new
        /// CPowerOnTime is built and refreshed for each call, so nothing is cached between rows.
        /// </summary>
        private bool IsChangedPowerOnParameter(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            bool cb = false;
            string LstrPowerOnTimeThreshold;

            SDManager3.Common.Data.CPowerOnTime LclPowerOnTime = new Common.Data.CPowerOnTime(DiChannel);
            // DiChannel must be a valid index into DstrPowerOnTime, or this indexer fails before
            // any comparison.
            LclPowerOnTime.RefreshData(SDManager3.Common.Data.CIFUData.DstrPowerOnTime[DiChannel]);
            LstrPowerOnTimeThreshold = LclPowerOnTime.GetPowerOnTimeThreshold();
            string LstrPowerOnTimeThreshold_Setting = DclSettingParameter.GetPowerOnTime(DiChannel).GetPowerOnTimeThreshold();

            // String != compares by value, character by character, so "30" against "030" counts as
            // changed even if both mean the same number.
            if (LstrPowerOnTimeThreshold != LstrPowerOnTimeThreshold_Setting)
            {
                cb = true;
            }
            return cb;
        }

        /// <summary>
        /// Emitter version of the power-on comparison. It parses
        /// CIFUData.DstrPowerOnTimeEmt[DiChannel] into a fresh CPowerOnTime and compares its
        /// threshold text with GetPowerOnTimeEmt from the parameters.
        /// </summary>
        private bool IsChangedPowerOnParameterEmt(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            bool cb = false;
            string LstrPowerOnTimeThreshold;

            SDManager3.Common.Data.CPowerOnTime LclPowerOnTime = new Common.Data.CPowerOnTime(DiChannel);
            LclPowerOnTime.RefreshData(SDManager3.Common.Data.CIFUData.DstrPowerOnTimeEmt[DiChannel]);
            LstrPowerOnTimeThreshold = LclPowerOnTime.GetPowerOnTimeThreshold();
            string LstrPowerOnTimeThreshold_Setting = DclSettingParameter.GetPowerOnTimeEmt(DiChannel).GetPowerOnTimeThreshold();
            // An exact text comparison: any difference in the two threshold strings marks the
            // emitter row as changed.
            if (LstrPowerOnTimeThreshold != LstrPowerOnTimeThreshold_Setting)
            {
                cb = true;
            }
            return cb;
        }

        /// <summary>
        /// Adds one load switch count row that does not depend on a channel index. A threshold of
        /// "0" is shown with the disable text, and any other threshold string is shown unchanged.
        /// </summary>
        private void AddLoadSwitchCntList(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.SetList_Func_LoadSwitchCounts;
            string La_sParam = SDManager3.Properties.Resources.SetList_Param_LoadSwitchCountsThresh;
            string La_sParamSetting;
            string La_sParamGetting = DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();
            string La_sParamList = "";
            bool lc = false;
            
            // Only the exact text "0" is replaced; every other value, including an empty string,
            // goes straight into the list.
            if (La_sParamGetting == "0")
            {
                La_sParamSetting = SDManager3.Properties.Resources.Load_switch_counts_disable;
            }
            else
            {
                La_sParamSetting = La_sParamGetting;
            }

            // DiChannel is not passed, so the comparison method uses its default of 0.
            lc = IsChangedLoadSwitchCntParameter(DclSettingParameter, DbMuting, DstrChannel);

            La_sParamList = La_sParamSetting;
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("LdSwtchCntLst", DstrChannel, La_sFunction, La_sParam, La_sParamList, lc));
        }

        /// <summary>
        /// Adds the external test row. ON_TIMING is shown with the shared Aux_ReverseOut_Disable
        /// text and every other input logic value with Aux_ReverseOut_Enable. The changed flag
        /// comes from IsChangedExternalTestFunc.
        /// </summary>
        private void AddExternalTestFunction(SDManager3.Common.Data.CSettingParameter dclSettingParameter, bool dbMuting, string dstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.ExternalTest_Title;
            string La_sParam = SDManager3.Properties.Resources.ExternalTest_Func;
            SDManager3.Common.Settings.EExternalTestInputLogicSetting La_sParamGetting = dclSettingParameter.GetExternalTestFunc().GetExternalTestInputLogicSetting();
            string La_sParamSetting = "";
            if (La_sParamGetting == Common.Settings.EExternalTestInputLogicSetting.ON_TIMING)
            {
                La_sParamSetting = SDManager3.Properties.Resources.Aux_ReverseOut_Disable;
            }
            else
            {
                La_sParamSetting = SDManager3.Properties.Resources.Aux_ReverseOut_Enable;
            }
            bool cb = IsChangedExternalTestFunc(dclSettingParameter, dbMuting, dstrChannel);
            // The display text is passed straight into the item without going through
            // La_sParamList as the older rows do; the result is the same.
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("ExtTst", dstrChannel, La_sFunction, La_sParam, La_sParamSetting, cb));
        }

        /// <summary>
        /// Adds the reset input split time row. Each of TIME_100 to TIME_500 is shown as its
        /// number, e.g. TIME_300 becomes "300".
        /// </summary>
        private void AddResetInputSpiltTime(SDManager3.Common.Data.CSettingParameter dclSettingParameter, bool dbMuting, string dstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.Reset_Title;
            string La_sParam = SDManager3.Properties.Resources.Reset_Text;
            SDManager3.Common.Settings.EResetInputSpiltTime La_sParamGetting = dclSettingParameter.GetResetInputSpiltTime().GetResetInputSpiltTimeSetting();
            string La_sParamSetting = "";
            // Any enum value other than these five leaves La_sParamSetting empty, and the row is
            // still added with empty text.
            if (La_sParamGetting == Common.Settings.EResetInputSpiltTime.TIME_100)
            {
                La_sParamSetting = "100";
            }
            else if(La_sParamGetting == Common.Settings.EResetInputSpiltTime.TIME_200)
            {
                La_sParamSetting = "200";
            }
            else if (La_sParamGetting == Common.Settings.EResetInputSpiltTime.TIME_300)
            {
                La_sParamSetting = "300";
            }
            else if (La_sParamGetting == Common.Settings.EResetInputSpiltTime.TIME_400)
            {
                La_sParamSetting = "400";
            }
            else if (La_sParamGetting == Common.Settings.EResetInputSpiltTime.TIME_500)
            {
                La_sParamSetting = "500";
            }
            // The flag comes from comparing the setting with the value parsed from
            // CIFUData.DstrResetInputSpiltTime.
            bool cb = IsChangedResetInputSpiltTime(dclSettingParameter, dbMuting, dstrChannel);
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("RstInptSpltTime", dstrChannel, La_sFunction, La_sParam, La_sParamSetting, cb));
        }

        /// <summary>
        /// Builds a new CResetInputSpiltTimeSetting from CIFUData.DstrResetInputSpiltTime and
        /// compares its enum with the one in the given parameters. It returns true when they
        /// differ.
        /// </summary>
        private bool IsChangedResetInputSpiltTime(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool cb = false;
            SDManager3.Common.Settings.EResetInputSpiltTime LstrTeachInMethodSetting;
            SDManager3.Common.Settings.EResetInputSpiltTime LstrTeachInMethodSetting_Setting;

            SDManager3.Common.Data.CResetInputSpiltTimeSetting LclResetInputSpiltTime = new Common.Data.CResetInputSpiltTimeSetting();
            LclResetInputSpiltTime.RefreshData(Common.Data.CIFUData.DstrResetInputSpiltTime);
            LstrTeachInMethodSetting = LclResetInputSpiltTime.GetResetInputSpiltTimeSetting();
            LstrTeachInMethodSetting_Setting = DclSettingParameter.GetResetInputSpiltTime().GetResetInputSpiltTimeSetting();

            // Enum values are compared directly, so two values are treated as equal only when they
            // are the same member.
            if (LstrTeachInMethodSetting != LstrTeachInMethodSetting_Setting)
            {
                cb = true;
            }
            return cb;
        }

        /// <summary>
        /// Adds the range selection row. SHORT is shown with the Short text and any other value
        /// with the Long text. The same resource string fills both the function and the parameter
        /// columns.
        /// </summary>
        private void AddRangeSelection(SDManager3.Common.Data.CSettingParameter dclSettingParameter, bool dbMuting, string dstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.RangeSelection_Title;
            string La_sParam = SDManager3.Properties.Resources.RangeSelection_Title;
            SDManager3.Common.Settings.ERangeSelctionFuncSetting La_sParamGetting = dclSettingParameter.GetRangeSelectionFuncSetting().GetRangeSelectionFuncSetting();
            string La_sParamSetting = "";
            if (La_sParamGetting == Common.Settings.ERangeSelctionFuncSetting.SHORT)
            {
                La_sParamSetting = SDManager3.Properties.Resources.RangeSelection_Short;
            }
            else
            {
                La_sParamSetting = SDManager3.Properties.Resources.RangeSelection_Long;
            }
            // The flag is true when this setting differs from the one parsed from
            // CIFUData.DstrRangeSelectionFunction.
            bool cb = IsChangedRangeSelection(dclSettingParameter, dbMuting, dstrChannel);
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("RngSlctn", dstrChannel, La_sFunction, La_sParam, La_sParamSetting, cb));
        }

        /// <summary>
        /// Parses CIFUData.DstrRangeSelectionFunction into a fresh CRangeSelectionFuncSetting and
        /// compares its value with the range selection held in the parameters.
        /// </summary>
        private bool IsChangedRangeSelection(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool cb = false;
            SDManager3.Common.Settings.ERangeSelctionFuncSetting LstrTeachInMethodSetting;
            SDManager3.Common.Settings.ERangeSelctionFuncSetting LstrTeachInMethodSetting_Setting;

            SDManager3.Common.Data.CRangeSelectionFuncSetting LclResetInputSpiltTime = new Common.Data.CRangeSelectionFuncSetting();
            LclResetInputSpiltTime.RefreshData(Common.Data.CIFUData.DstrRangeSelectionFunction);
            LstrTeachInMethodSetting = LclResetInputSpiltTime.GetRangeSelectionFuncSetting();
            LstrTeachInMethodSetting_Setting = DclSettingParameter.GetRangeSelectionFuncSetting().GetRangeSelectionFuncSetting();

            // Any mismatch of the two enum values marks the row as changed.
            if (LstrTeachInMethodSetting != LstrTeachInMethodSetting_Setting)
            {
                cb = true;
            }
            return cb;
        }

        /// <summary>
        /// Adds the teach-in row. DISABLE uses the shared Aux disable text, TEACH_IN_SW uses
        /// Teaching_SW and any other method uses Teaching_SW_ELSE. It is the only row here built
        /// with the extra illegal flag argument.
        /// </summary>
        private void AddTeachIn(SDManager3.Common.Data.CSettingParameter dclSettingParameter, bool dbMuting, string dstrChannel)
        {
            string La_sFunction = SDManager3.Properties.Resources.Teaching_Title;
            string La_sParam = SDManager3.Properties.Resources.Teaching_Title;
            SDManager3.Common.Settings.ETeachInMethodSetting La_sParamGetting = dclSettingParameter.GetTeachInMethodSetting().GetTeachInMethodSetting();
            string La_sParamSetting = "";
            if (La_sParamGetting == Common.Settings.ETeachInMethodSetting.DISABLE)
            {
                La_sParamSetting = SDManager3.Properties.Resources.Aux_ReverseOut_Disable;
            }
            else if (La_sParamGetting == Common.Settings.ETeachInMethodSetting.TEACH_IN_SW)
            {
                La_sParamSetting = SDManager3.Properties.Resources.Teaching_SW;
            }
            else
            {
                La_sParamSetting = SDManager3.Properties.Resources.Teaching_SW_ELSE;
            }

            // A new CFunctionLimitation is created on each call, and its IsIllegalTeaching result
            // is passed as the last argument of the row.
            ViewModel.Parameter.CFunctionLimitation functionLimitation = new SDManager3.ViewModel.Parameter.CFunctionLimitation();
            bool isIllegal = functionLimitation.IsIllegalTeaching();
            // The changed flag is computed separately from the illegal flag, so a row can carry
            // either, both or neither.
            bool cb = IsChangedTeachIn(dclSettingParameter, dbMuting, dstrChannel);
            this.ListParam.Items.Add(new SDManager3.ViewModel.Parameter.CSettingParamListItemInfo("Teaching", dstrChannel, La_sFunction, La_sParam, La_sParamSetting, cb, isIllegal));
        }

        /// <summary>
        /// Builds a CTeachInMethodSetting from CIFUData.DstrTeachInMethodSetting and returns true
        /// when its method differs from the one in the given parameters.
        /// </summary>
        private bool IsChangedTeachIn(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool cb = false;
            SDManager3.Common.Settings.ETeachInMethodSetting LstrTeachInMethodSetting;
            SDManager3.Common.Settings.ETeachInMethodSetting LstrTeachInMethodSetting_Setting;

            SDManager3.Common.Data.CTeachInMethodSetting LclTeachInMethodSetting = new Common.Data.CTeachInMethodSetting();
            LclTeachInMethodSetting.RefreshData(Common.Data.CIFUData.DstrTeachInMethodSetting);
            LstrTeachInMethodSetting = LclTeachInMethodSetting.GetTeachInMethodSetting();
            LstrTeachInMethodSetting_Setting = DclSettingParameter.GetTeachInMethodSetting().GetTeachInMethodSetting();

            // A direct enum comparison, so any method difference, including a switch between the
            // two non-disabled methods, counts as changed.
            if (LstrTeachInMethodSetting != LstrTeachInMethodSetting_Setting)
            {
                cb = true;
            }
            return cb;
        }


        /// <summary>
        /// Parses CIFUData.DstrLoadOpenCloseCnt into a fresh CLoadOpenCloseCnt and compares its
        /// threshold text with the one in the given parameters. Because the comparison is on exact
        /// text, differently written forms of the same number count as changed.
        /// </summary>
        private bool IsChangedLoadSwitchCntParameter(SDManager3.Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel = 0)
        {
            bool cb = false;
            string LstrLoadOpenCloseCntThreshold;

            SDManager3.Common.Data.CLoadOpenCloseCnt LclLoadOpenCloseCnt = new Common.Data.CLoadOpenCloseCnt();
            LclLoadOpenCloseCnt.RefreshData(SDManager3.Common.Data.CIFUData.DstrLoadOpenCloseCnt);
            LstrLoadOpenCloseCntThreshold = LclLoadOpenCloseCnt.GetLoadOpenCloseCntThreshold();
            string LstrLoadOpenCloseCntTheshold_Setting = DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();

            // String != compares by value, so two null thresholds compare equal and a null against
            // any string counts as changed.
            if (LstrLoadOpenCloseCntThreshold != LstrLoadOpenCloseCntTheshold_Setting)
            {
                cb = true;
            }
            return cb;
        }

        /// <summary>
        /// Handles the Cancel click by closing the window; the rows added above are not read or
        /// saved here.
        /// </summary>
        private void OnClickCancel(object DclSender, RoutedEventArgs DclEvent)
        {
            this.Close();
        }

        #endregion " Private "
    }
}
