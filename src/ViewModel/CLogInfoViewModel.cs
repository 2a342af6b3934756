/*
 * Backs a maintenance-log panel that shows two power-on time lines for the selected channel (a
 * plain line and an EMT line) plus a load open/close count, each with an editable threshold, a
 * reset command and an accumulated total. InitData must run first. It reads the selected channel
 * and sensor mode from the shared CMainWindowViewModel state, lays out the rows, loads the
 * thresholds through their setters, reads the live logs in tool or setting modes, and decides
 * which inputs and buttons are enabled. Threshold setters clamp the typed text through
 * CheckThreshold and write the result into the shared setting parameters. Reset commands pass
 * their work to ActionForTeachInModeDelegate, which clears a device counter, rereads it and shows
 * the new value or a communication warning.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.ViewModel
{
    public class CLogInfoViewModel : CViewModelBase
    { // Primary:True / Secondary:False
        /// <summary>
        /// Set by InitData and true only when the selected channel is 0. After the mode logic in
        /// InitData, a false value turns off the load threshold input and the load reset button.
        /// </summary>
        public bool isPrimary;

        private bool isEnabledBtnPoweTimeReset;
        /// <summary>
        /// Enables the plain power-on time reset button. While online, InitData sets it true only
        /// in TEACHING_TOOL or SETTING_ADMIN mode, and offline it is always false.
        /// </summary>
        public bool IsEnabledBtnPoweTimeReset
        {
            get
            {
                return isEnabledBtnPoweTimeReset;
            }
            set
            {
                isEnabledBtnPoweTimeReset = value;
                this.RaisePropertyChanged(nameof(IsEnabledBtnPoweTimeReset));
            }
        }

        private bool isEnablePowerThresh;
        /// <summary>
        /// Enables the plain power-on threshold input. It is true online in TEACHING_TOOL,
        /// SETTING_ADMIN or SETTING_USER mode and also when offline, and false in every other
        /// online mode.
        /// </summary>
        public bool IsEnablePowerThresh
        {
            get
            {
                return isEnablePowerThresh;
            }
            set
            {
                isEnablePowerThresh = value;
                this.RaisePropertyChanged(nameof(IsEnablePowerThresh));
            }

        }

        private string powerOnTimeThreshold;
        /// <summary>
        /// The setter stores the raw text and lets CheckPowerOnTimeThreshold replace the field with
        /// a clamped integer string. It then writes that clamped value to the channel's settings
        /// before notifying, so the view and the settings both get the corrected value. For
        /// example, "abc" becomes the CPowerOnTime minimum and a range warning is shown.
        /// </summary>
        public string PowerOnTimeThreshold
        {
            get
            {
                return powerOnTimeThreshold;
            }
            set
            {
                powerOnTimeThreshold = value;
                // Must run before the settings write below, because it rewrites
                // powerOnTimeThreshold in place; swapping the two lines would store the unchecked
                // text.
                CheckPowerOnTimeThreshold();
                SetSettingParameterPowerOnTimeThreshold(powerOnTimeThreshold);
                this.RaisePropertyChanged(nameof(PowerOnTimeThreshold));
            }
        }

        private string powerOnTime;
        /// <summary>
        /// Current plain power-on time text, read from GetPowerOnTimeLogDtl by InitData and by
        /// PowerOnTimeReset. It is set to empty whenever no reading is shown.
        /// </summary>
        public string PowerOnTime
        {
            get
            {
                return powerOnTime;
            }
            set
            {
                powerOnTime = value;
                this.RaisePropertyChanged(nameof(PowerOnTime));
            }
        }

        private string accumulatedPowerOnTime;
        /// <summary>
        /// Accumulated power-on time from GetIntgPowerOnTimeLogDtl. Only InitData sets it, so a
        /// reset leaves the shown total unchanged.
        /// </summary>
        public string AccumulatedPowerOnTime
        {
            get
            {
                return accumulatedPowerOnTime;
            }
            set
            {
                accumulatedPowerOnTime = value;
                this.RaisePropertyChanged(nameof(AccumulatedPowerOnTime));
            }
        }

        private Visibility powerOnTimeVisiblity;
        /// <summary>
        /// Collapsed unless InitData finds the channel is a receiver, or takes the offline,
        /// normal-mode or TAP-only path, where both power-on lines are shown.
        /// </summary>
        public Visibility PowerOnTimeVisiblity
        {
            get
            {
                return powerOnTimeVisiblity;
            }
            set
            {
                powerOnTimeVisiblity = value;
                this.RaisePropertyChanged(nameof(PowerOnTimeVisiblity));
            }
        }

        private double powerOnTimeRow;
        /// <summary>
        /// Grid row of the plain power-on line. InitData assigns it a value from 1 to 3 so that the
        /// visible lines come first and a hidden line goes to row 3.
        /// </summary>
        public double PowerOnTimeRow
        {
            get
            {
                return powerOnTimeRow;
            }
            set
            {
                powerOnTimeRow = value;
                this.RaisePropertyChanged(nameof(PowerOnTimeRow));
            }
        }

        private ICommand cmd_PowerOnTimeReset;
        public ICommand Cmd_PowerOnTimeReset
        {
            get
            {
                this.cmd_PowerOnTimeReset = new RelayCommand(Cmd_PowerOnTimeResetExe);
                return this.cmd_PowerOnTimeReset;
            }
        }

        /// <summary>
        /// The reset is passed on as a delegate, so ActionForTeachInModeDelegate on the main window
        /// view model decides whether and when it runs.
        /// </summary>
        private void Cmd_PowerOnTimeResetExe()
        {
            // Setting after checking the receiving processing state of communication.
            Action action = PowerOnTimeReset;
            CMainWindowViewModel.ActionForTeachInModeDelegate(action);
        }

        /// <summary>
        /// Clears the plain power-on counter of the selected channel, then rereads the log so the
        /// display shows what the device now reports. The error code chains through both steps: a
        /// failed clear skips the reread. Either failure leaves PowerOnTime empty and raises the
        /// communication-failure warning. The accumulated total is not refreshed here.
        /// </summary>
        private void PowerOnTimeReset()
        {
            // Reset processing of PowerOnTimeLog.
            CPowerOnTimeLogInfo powerOnTimeLogInfo = new CPowerOnTimeLogInfo();
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            EErrorCode errorCode = CMainWindowViewModel.DclIFU.ClearPowerONTime(channel, true);
            if (errorCode == EErrorCode.NORMAL)
            {
                // The log is reread after the clear instead of assuming zero, so the shown value
                // is the one the device returns.
                powerOnTimeLogInfo = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(channel);
                errorCode = powerOnTimeLogInfo.GetErrorCode();
            }

            if (errorCode == EErrorCode.NORMAL)
            {
                // Reached only when both the clear and the reread returned NORMAL.
                PowerOnTime = powerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();

            }
            else
            {
                PowerOnTime = "";
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }
        }

        /// <summary>
        /// Called by the PowerOnTimeThreshold setter with the already clamped text, and stores it
        /// in the power-on settings of the channel selected at that moment.
        /// </summary>
        private void SetSettingParameterPowerOnTimeThreshold(string value)
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(iChannel).SetPowerOnTimeThreshold(value);

        }

        private bool isEnabledBtnPoweTimeResetEMT;
        /// <summary>
        /// Plays the same role as IsEnabledBtnPoweTimeReset for the EMT reset button, and InitData
        /// applies the same mode rules to it.
        /// </summary>
        public bool IsEnabledBtnPoweTimeResetEMT
        {
            get
            {
                return isEnabledBtnPoweTimeResetEMT;
            }
            set
            {
                isEnabledBtnPoweTimeResetEMT = value;
                this.RaisePropertyChanged(nameof(IsEnabledBtnPoweTimeResetEMT));
            }
        }

        private bool isEnablePowerThreshEMT;
        /// <summary>
        /// Enable flag for the EMT threshold input, set by InitData under the same rules as
        /// IsEnablePowerThresh.
        /// </summary>
        public bool IsEnablePowerThreshEMT
        {
            get
            {
                return isEnablePowerThreshEMT;
            }
            set
            {
                isEnablePowerThreshEMT = value;
                this.RaisePropertyChanged(nameof(IsEnablePowerThreshEMT));
            }

        }

        private string powerOnTimeThresholdEMT;
        /// <summary>
        /// The EMT counterpart of PowerOnTimeThreshold, with the same order of steps: clamp through
        /// CheckPowerOnTimeThresholdEMT, store the result in the channel's EMT settings, then
        /// notify. It uses the same minimum and maximum as the plain threshold.
        /// </summary>
        public string PowerOnTimeThresholdEMT
        {
            get
            {
                return powerOnTimeThresholdEMT;
            }
            set
            {
                powerOnTimeThresholdEMT = value;
                CheckPowerOnTimeThresholdEMT();
                SetSettingParameterPowerOnTimeThresholdEMT(powerOnTimeThresholdEMT);
                this.RaisePropertyChanged(nameof(PowerOnTimeThresholdEMT));
            }
        }

        private string powerOnTimeEMT;
        /// <summary>
        /// Current EMT power-on time, read from GetPowerOnTimeLogDtlEmt by InitData and by
        /// PowerOnTimeResetEMT.
        /// </summary>
        public string PowerOnTimeEMT
        {
            get
            {
                return powerOnTimeEMT;
            }
            set
            {
                powerOnTimeEMT = value;
                this.RaisePropertyChanged(nameof(PowerOnTimeEMT));
            }
        }

        private string accumulatedPowerOnTimeEMT;
        public string AccumulatedPowerOnTimeEMT
        {
            get
            {
                return accumulatedPowerOnTimeEMT;
            }
            set
            {
                accumulatedPowerOnTimeEMT = value;
                this.RaisePropertyChanged(nameof(AccumulatedPowerOnTimeEMT));
            }
        }

        private Visibility powerOnTimeEMTVisiblity;
        /// <summary>
        /// Collapsed unless the channel is an emitter, or InitData takes the path where both
        /// power-on lines are shown.
        /// </summary>
        public Visibility PowerOnTimeEMTVisiblity
        {
            get
            {
                return powerOnTimeEMTVisiblity;
            }
            set
            {
                powerOnTimeEMTVisiblity = value;
                this.RaisePropertyChanged(nameof(PowerOnTimeEMTVisiblity));
            }
        }

        private double powerOnTimeEMTRow;
        public double PowerOnTimeEMTRow
        {
            get
            {
                return powerOnTimeEMTRow;
            }
            set
            {
                powerOnTimeEMTRow = value;
                this.RaisePropertyChanged(nameof(PowerOnTimeEMTRow));
            }
        }

        private ICommand cmd_PowerOnTimeResetEMT;
        /// <summary>
        /// This command is built once on first read and then reused, while the other commands are
        /// built anew on each read.
        /// </summary>
        public ICommand Cmd_PowerOnTimeResetEMT
        {
            get
            {
                if (this.cmd_PowerOnTimeResetEMT == null)
                {
                    this.cmd_PowerOnTimeResetEMT = new RelayCommand(Cmd_PowerOnTimeResetEMTExe);
                }
                return this.cmd_PowerOnTimeResetEMT;
            }
        }


        private void Cmd_PowerOnTimeResetEMTExe()
        {
            // Setting after checking the receiving processing state of communication.
            Action action = PowerOnTimeResetEMT;
            CMainWindowViewModel.ActionForTeachInModeDelegate(action);
        }

        /// <summary>
        /// Mirrors PowerOnTimeReset, but clears through ClearPowerONTimeEMT, which takes only the
        /// channel, and reads the EMT detail from the same GetPowerOnTimeLog result. On failure,
        /// PowerOnTimeEMT is emptied and the communication warning is shown.
        /// </summary>
        private void PowerOnTimeResetEMT()
        {
            // Reset processing of PowerOnTimeLog.
            CPowerOnTimeLogInfo powerOnTimeLogInfo = new CPowerOnTimeLogInfo();
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            EErrorCode errorCode = CMainWindowViewModel.DclIFU.ClearPowerONTimeEMT(channel);
            if (errorCode == EErrorCode.NORMAL)
            {
                powerOnTimeLogInfo = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(channel);
                errorCode = powerOnTimeLogInfo.GetErrorCode();
            }

            if (errorCode == EErrorCode.NORMAL)
            {
                PowerOnTimeEMT = powerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtlEmt().GetPowerOnTime();
            }
            else
            {
                PowerOnTimeEMT = "";
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }
        }

        /// <summary>
        /// Stores the clamped EMT threshold in the GetPowerOnTimeEmt settings of the selected
        /// channel.
        /// </summary>
        private void SetSettingParameterPowerOnTimeThresholdEMT(string value)
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            CMainWindowViewModel.DclSettingParameter.GetPowerOnTimeEmt(iChannel).SetPowerOnTimeThreshold(value);
        }

        private bool isEnabledBtnLoadCntReset;
        /// <summary>
        /// Enables the load count reset button. InitData enables it only online in TEACHING_TOOL or
        /// SETTING_ADMIN mode, then turns it off again for any channel other than 0.
        /// </summary>
        public bool IsEnabledBtnLoadCntReset
        {
            get
            {
                return isEnabledBtnLoadCntReset;
            }
            set
            {
                isEnabledBtnLoadCntReset = value;
                this.RaisePropertyChanged(nameof(IsEnabledBtnLoadCntReset));
            }
        }

        private bool isEnableLoadThresh;
        /// <summary>
        /// Enables the load threshold input under the same mode rules as the power thresholds.
        /// InitData then turns it off for any channel other than 0, even where the mode would allow
        /// editing.
        /// </summary>
        public bool IsEnableLoadThresh
        {
            get
            {
                return isEnableLoadThresh;
            }
            set
            {
                isEnableLoadThresh = value;
                this.RaisePropertyChanged(nameof(IsEnableLoadThresh));
            }

        }

        private string loadSwitchingFrequencyThreshold;
        /// <summary>
        /// Handled like the power-on thresholds: the value is clamped against the CLoadOpenCloseCnt
        /// limits, written to the settings, then announced.
        /// </summary>
        public string LoadSwitchingFrequencyThreshold
        {
            get
            {
                return loadSwitchingFrequencyThreshold;
            }
            set
            {
                loadSwitchingFrequencyThreshold = value;
                CheckLoadSwitchingFrequencyThreshold();
                SetSettingParameterLoadSwitchingFrequencyThreshold(loadSwitchingFrequencyThreshold);
                this.RaisePropertyChanged(nameof(LoadSwitchingFrequencyThreshold));
            }
        }

        private string loadSwitchingFrequency;
        /// <summary>
        /// Current load open/close count, filled by InitData and by LoadCntReset, and blank when no
        /// reading is shown.
        /// </summary>
        public string LoadSwitchingFrequency
        {
            get
            {
                return loadSwitchingFrequency;
            }
            set
            {
                loadSwitchingFrequency = value;
                this.RaisePropertyChanged(nameof(LoadSwitchingFrequency));
            }
        }

        private string accumulatedLoadSwitchingFrequency;
        public string AccumulatedLoadSwitchingFrequency
        {
            get
            {
                return accumulatedLoadSwitchingFrequency;
            }
            set
            {
                accumulatedLoadSwitchingFrequency = value;
                this.RaisePropertyChanged(nameof(AccumulatedLoadSwitchingFrequency));
            }
        }

        private double switchingFrequencyRow;
        /// <summary>
        /// Grid row of the load count line. It is 2 when exactly one power-on line is visible and 3
        /// when both are.
        /// </summary>
        public double SwitchingFrequencyRow
        {
            get
            {
                return switchingFrequencyRow;
            }
            set
            {
                switchingFrequencyRow = value;
                this.RaisePropertyChanged(nameof(SwitchingFrequencyRow));
            }
        }

        private ICommand cmd_LoadCntReset;
        public ICommand Cmd_LoadCntReset
        {
            get
            {
                this.cmd_LoadCntReset = new RelayCommand(Cmd_LoadCntResetExe);
                return this.cmd_LoadCntReset;
            }
        }

        /// <summary>
        /// Hands LoadCntReset to the main window's teach-in delegate, the same path the power-on
        /// resets use.
        /// </summary>
        private void Cmd_LoadCntResetExe()
        {
            // Setting after checking the receiving processing state of communication.
            Action action = LoadCntReset;
            CMainWindowViewModel.ActionForTeachInModeDelegate(action);
        }

        /// <summary>
        /// Clears the load open/close count of the selected channel and rereads it. A failed clear
        /// or reread blanks LoadSwitchingFrequency and raises the communication warning. The
        /// accumulated count keeps its previous value.
        /// </summary>
        private void LoadCntReset()
        {
            // Reset processing of the load open/close count log.
            CLoadOpenCloseCntLogInfo loadOpenCloseCntLogInfo = new CLoadOpenCloseCntLogInfo();
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            EErrorCode errorCode = CMainWindowViewModel.DclIFU.ClearLoadOpenCloseCnt(channel);
            if (errorCode == EErrorCode.NORMAL)
            {
                loadOpenCloseCntLogInfo = CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(channel);
                errorCode = loadOpenCloseCntLogInfo.GetErrorCode();
            }

            if (errorCode == EErrorCode.NORMAL)
            {
                LoadSwitchingFrequency = loadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
            }
            else
            {
                LoadSwitchingFrequency = "";
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }
        }

        private void SetSettingParameterLoadSwitchingFrequencyThreshold(string value)
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // GetLoadOpenCloseCnt is called without a channel argument, unlike the power-on
            // settings calls, which take the selected channel.
            CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().SetLoadOpenCloseCntThreshold(value);
        }

        private bool isSaveCsv;
        /// <summary>
        /// Enables the CSV save command. InitData sets it from CMaintenanceLogCSV.IsEnableSaveCSV
        /// at the end of each call.
        /// </summary>
        public bool IsSaveCsv
        {
            get
            {
                return isSaveCsv;
            }
            set
            {
                isSaveCsv = value;
                this.RaisePropertyChanged(nameof(IsSaveCsv));
            }
        }

        private ICommand cmd_SaveCSV;
        public ICommand Cmd_SaveCSV
        {
            get
            {
                this.cmd_SaveCSV = new RelayCommand(Cmd_SaveCSVExe);
                return this.cmd_SaveCSV;
            }
        }

        /// <summary>
        /// Creates a new CMaintenanceLogCSV for each save and leaves the writing to it; no data
        /// from this view model is passed in.
        /// </summary>
        private void Cmd_SaveCSVExe()
        {
            // Save maintenancelog to csv file
            CMaintenanceLogCSV maintenanceLogCsv = new CMaintenanceLogCSV();
            maintenanceLogCsv.SaveCSV();
        }

        /// <summary>
        /// Replaces powerOnTimeThreshold with the clamped integer text returned by CheckThreshold.
        /// The minimum and maximum are parsed from the string constants on CPowerOnTime on each
        /// call. The last argument is true, so 0 is accepted as a valid value.
        /// </summary>
        private void CheckPowerOnTimeThreshold()
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            bool bOK = true;

            int iData = CheckThreshold(powerOnTimeThreshold, int.Parse(CPowerOnTime.CstrMinPowerOnTimeThreshold), int.Parse(CPowerOnTime.CstrMaxPowerOnTimeThreshold), Properties.Resources.LogInfo_PowerTimeThreshold, bOK);

            // Writes the field rather than the property, so the setter that called this method
            // does not run again.
            powerOnTimeThreshold = iData.ToString();
        }

        /// <summary>
        /// Works the same way as CheckPowerOnTimeThreshold, but on the EMT field. It uses the same
        /// limits and the same parameter name in its warning.
        /// </summary>
        private void CheckPowerOnTimeThresholdEMT()
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            bool bOK = true;

            int iData = CheckThreshold(powerOnTimeThresholdEMT, int.Parse(CPowerOnTime.CstrMinPowerOnTimeThreshold), int.Parse(CPowerOnTime.CstrMaxPowerOnTimeThreshold), Properties.Resources.LogInfo_PowerTimeThreshold, bOK);

            powerOnTimeThresholdEMT = iData.ToString();
        }

        /// <summary>
        /// Clamps the load threshold to the CLoadOpenCloseCnt limits and also accepts 0. Like the
        /// other checks, it writes the field directly so the setter is not triggered again.
        /// </summary>
        private void CheckLoadSwitchingFrequencyThreshold()
        {
            bool bOK = true;

            int iData = CheckThreshold(loadSwitchingFrequencyThreshold, int.Parse(CLoadOpenCloseCnt.CstrMinLoadOpenCloseCntThreshold), int.Parse(CLoadOpenCloseCnt.CstrMaxLoadOpenCloseCntThreshold), Properties.Resources.LogInfo_LoadCntThreshold, bOK);

            loadSwitchingFrequencyThreshold = iData.ToString();
        }

        /// <summary>
        /// Turns threshold text into an in-range integer and warns whenever the value had to
        /// change. For parsed input, 0 is kept when zero is allowed; values above the maximum
        /// become the maximum, values below the minimum become the minimum, and anything else is
        /// kept. Unparsable text, including null or empty, becomes the minimum. With a range of 1
        /// to 100 and zero allowed: "150" gives 100 and "abc" gives 1, both with a warning, while
        /// "0" and "42" come back unchanged with no warning.
        /// </summary>
        private int CheckThreshold(string inDstrValue, int inDiMin, int inDiMax, string DstrParamName, bool DbIsAllowZero)
        {
            int iRet = 0;
            bool bOK = false;
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            if (int.TryParse(inDstrValue, out int i))
            {
                // Checked before the range tests, so 0 passes even when the minimum is above 0.
                if (DbIsAllowZero && i == 0)
                {
                    iRet = 0;
                    bOK = true;
                }
                else if (i > inDiMax)
                {
                    iRet = inDiMax;
                }
                else if (i < inDiMin)
                {
                    iRet = inDiMin;
                }
                else
                {
                    iRet = i;
                    bOK = true;
                }
            }
            else
            {
                iRet = inDiMin;
            }

            // Only corrected values raise a warning; an accepted value, including an allowed 0,
            // shows nothing.
            if (!bOK)
            {
                string strAllowZero = "";
                if (DbIsAllowZero)
                {
                    strAllowZero = "0, ";
                }
                // The message is the range text followed by the allowed values, for example ending
                // "0, 1 - 100" when zero is allowed and the limits are 1 and 100. The parameter
                // name is passed as a separate argument.
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Value_Range_NG + strAllowZero + inDiMin.ToString() + " - " + inDiMax.ToString(),
                                                                      DstrParamName);
            }

            return iRet;
        }

        /// <summary>
        /// Prepares the panel for the selected channel and must run before the values and enable
        /// flags mean anything. The order matters. Visibility and rows are set first, then the
        /// thresholds go through their setters. Live logs are read and the enable flags set by
        /// sensor mode after that. The secondary-channel rules come last, because they read flags
        /// set earlier.
        /// </summary>
        public void InitData()
        {
            int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Both power-on lines start collapsed, and the branch below shows the ones that apply.
            // If the channel is neither receiver nor emitter, both stay hidden and the row
            // properties keep their previous values.
            PowerOnTimeEMTVisiblity = Visibility.Collapsed;
            PowerOnTimeVisiblity = Visibility.Collapsed;

            // Setting of sensor - Shows multiple lines in Tap + EMT (version 2) setting
            if (!CMainWindowViewModel.DclAppInfo.IsOffline && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.NORMAL && CMainWindowViewModel.DclIFU.IsOnlyTAP == false)
            {
                // Setting of receiver and emitter
                bool isReceiver = CMainWindowViewModel.DclIFU.IsReceiver[iChannel];
                bool isEmitter = CMainWindowViewModel.DclIFU.IsEmitter[iChannel];

                if (isEmitter == true)
                {
                    PowerOnTimeEMTVisiblity = Visibility.Visible;
                }
                if (isReceiver == true)
                {
                    PowerOnTimeVisiblity = Visibility.Visible;
                }

                // Rows keep the visible lines at the top. Both roles: plain 1, EMT 2, load 3.
                // Receiver only: plain 1, load 2, hidden EMT 3. Emitter only: EMT 1, load 2,
                // hidden plain 3.
                if (isReceiver == true && isEmitter == true)
                {
                    PowerOnTimeRow = 1;
                    PowerOnTimeEMTRow = 2;
                    SwitchingFrequencyRow = 3;
                }
                if (isReceiver == true && isEmitter == false)
                {
                    PowerOnTimeRow = 1;
                    PowerOnTimeEMTRow = 3;
                    SwitchingFrequencyRow = 2;
                }
                if (isEmitter == true && isReceiver == false)
                {
                    PowerOnTimeRow = 3;
                    PowerOnTimeEMTRow = 1;
                    SwitchingFrequencyRow = 2;
                }
            }
            else
            {
                // Offline, in normal mode, or when the device is TAP only, both lines are always
                // shown in the default order.
                PowerOnTimeEMTVisiblity = Visibility.Visible;
                PowerOnTimeVisiblity = Visibility.Visible;

                PowerOnTimeRow = 1;
                PowerOnTimeEMTRow = 2;
                SwitchingFrequencyRow = 3;
            }

            if (iChannel == 0)
            {
                isPrimary = true;
            }
            else
            {
                isPrimary = false;
            }

            // Assigned through the properties, so each stored threshold is clamped, may raise a
            // range warning, and is written back to the settings before it is shown.
            PowerOnTimeThreshold = CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(iChannel).GetPowerOnTimeThreshold();
            PowerOnTimeThresholdEMT = CMainWindowViewModel.DclSettingParameter.GetPowerOnTimeEmt(iChannel).GetPowerOnTimeThreshold();
            LoadSwitchingFrequencyThreshold = CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();
            if (!CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                // Sensorstatus display and no processing in Calibration, Down Loading and Editing sequences.
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP)
                {
                    PowerOnTime = "";
                    AccumulatedPowerOnTime = "";
                    PowerOnTimeEMT = "";
                    AccumulatedPowerOnTimeEMT = "";
                    LoadSwitchingFrequency = "";
                    AccumulatedLoadSwitchingFrequency = "";
                }
                else if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL
                      || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_DEV
                      || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_FACTORY
                      || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER
                      || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                {
                    // Captured before the log read, so the restore below depends only on the mode
                    // at entry.
                    bool isLockout = false;
                    if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                    {
                        isLockout = true;
                    }

                    // The values are updated only when both the power-on read and the load read
                    // return NORMAL. Otherwise the display fields keep whatever they held before
                    // this call.
                    CMainWindowViewModel.ActionForTeachInModeDelegate(
                        () => {
                            // Acquire and display the latest value.
                            CPowerOnTimeLogInfo powerOnTimeLogInfo = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(CMainWindowViewModel.DclAppInfo.DISelectChannel);
                            EErrorCode powerOnTimeErrorCode = powerOnTimeLogInfo.GetErrorCode();
                            // The load log is always read from channel 0, while the power-on log
                            // uses the selected channel.
                            CLoadOpenCloseCntLogInfo loadOpenCloseCntLogInfo = CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(0);
                            EErrorCode loadCntErrorCode = loadOpenCloseCntLogInfo.GetErrorCode();
                            if (powerOnTimeErrorCode == EErrorCode.NORMAL && loadCntErrorCode == EErrorCode.NORMAL)
                            {
                                // Each pair of values is assigned only after a null check on the
                                // log objects, so a partial log leaves the other lines as they
                                // were.
                                if (powerOnTimeLogInfo.GetPowerOnTimeLog() != null && powerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl() != null)
                                {
                                    PowerOnTime = powerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();
                                    AccumulatedPowerOnTime = powerOnTimeLogInfo.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtl().GetPowerOnTime();
                                }

                                if (powerOnTimeLogInfo.GetPowerOnTimeLog() != null && powerOnTimeLogInfo.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtlEmt() != null)
                                {
                                    PowerOnTimeEMT = powerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtlEmt().GetPowerOnTime();
                                    AccumulatedPowerOnTimeEMT = powerOnTimeLogInfo.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtlEmt().GetPowerOnTime();
                                }

                                if (loadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog() != null && loadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl() != null)
                                {
                                    LoadSwitchingFrequency = loadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
                                    AccumulatedLoadSwitchingFrequency = loadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
                                }
                            }
                        }
                        );

                    // Writes TEACHING_TOOL back and asks the main window to refresh its sensor
                    // state, so the mode checked just below is again the mode at entry.
                    if (isLockout == true)
                    {
                        // Return to the original state if the mode changes to the Lockout at the end.
                        CMainWindowViewModel.DclAppInfo.DeSensorMode = ESensorMode.TEACHING_TOOL;
                        CMainWindowViewModel.RefreshSensorStateDelegate();
                    }
                }

                // Maintenance data using service  edit enable...
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                {
                    // Full access: all thresholds are editable and all three resets are enabled.
                    IsEnablePowerThresh = true;
                    IsEnablePowerThreshEMT = true;
                    IsEnableLoadThresh = true;
                    IsEnabledBtnPoweTimeReset = true;
                    IsEnabledBtnPoweTimeResetEMT = true;
                    IsEnabledBtnLoadCntReset = true;
                }
                else if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER)
                {
                    // User setting mode may edit the thresholds but cannot reset any counter.
                    IsEnablePowerThresh = true;
                    IsEnablePowerThreshEMT = true;
                    IsEnableLoadThresh = true;
                    IsEnabledBtnPoweTimeReset = false;
                    IsEnabledBtnPoweTimeResetEMT = false;
                    IsEnabledBtnLoadCntReset = false;
                }
                else
                {
                    // Display in a informative manner only on all other screens. No feature.
                    IsEnablePowerThresh = false;
                    IsEnablePowerThreshEMT = false;
                    IsEnableLoadThresh = false;
                    IsEnabledBtnPoweTimeReset = false;
                    IsEnabledBtnPoweTimeResetEMT = false;
                    IsEnabledBtnLoadCntReset = false;
                }
            }
            else
            {
                // Initialize value
                PowerOnTime = "";
                AccumulatedPowerOnTime = "";
                PowerOnTimeEMT = "";
                AccumulatedPowerOnTimeEMT = "";
                LoadSwitchingFrequency = "";
                AccumulatedLoadSwitchingFrequency = "";
                // Offline, the thresholds stay editable while every reset button is off, because
                // each reset goes through DclIFU to the device.
                IsEnablePowerThresh = true;
                IsEnablePowerThreshEMT = true;
                IsEnableLoadThresh = true;

                IsEnabledBtnPoweTimeReset = false;
                IsEnabledBtnPoweTimeResetEMT = false;
                IsEnabledBtnLoadCntReset = false;
            }

            // In the secondary, the settings related to LoadCount become invalid..
            if (IsEnableLoadThresh == true)
            {
                // Runs after every mode branch and so overrides them: a channel other than 0 never
                // gets the load threshold input or the load reset button.
                if (isPrimary == false)
                {
                    IsEnableLoadThresh = false;
                }
            }

            if (IsEnabledBtnLoadCntReset == true)
            {
                if (isPrimary == false)
                {
                    IsEnabledBtnLoadCntReset = false;
                }
            }

            // Evaluated on every InitData call, whatever the mode or channel.
            IsSaveCsv = CMaintenanceLogCSV.IsEnableSaveCSV();
        }
    }
}
