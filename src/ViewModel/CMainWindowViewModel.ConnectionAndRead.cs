/*
 * Connects the tool to a sensor, decides which feature views are available, shows the sensor mode,
 * and reads settings and logs from the sensor into shared state. At startup, InitCOMPortConnection
 * builds a serial interface object from tool settings and retries until it connects. If a
 * connection fails, the user can pick another port, go offline or quit. IsEnableFunc and
 * IsEnableFuncPSDI combine each channel's function-list flags with receiver or emitter presence
 * reported by DclIFU, and OffLineMode uses them to set the menu flags. DataReadFunc asks before
 * discarding edits and puts the sensor into a setting mode. It then reads parameters and logs
 * behind a waiting dialog, and re-initialises every feature view model. SetPattern runs once after
 * the first read on intelligent-tap hardware and picks a parameter-version pattern. Most state
 * passes through static members such as DclAppInfo, DclIFU and DclSettingParameter.
 */
using ActiproSoftware.Windows.Controls.Docking;
using Microsoft.Win32;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.IFU;
using SDManager3.Properties;
using SDManager3.SensorDefinition;
using SDManager3.View;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// CMainWindowViewmodel
    /// </summary>
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        ///  Offline functions setup
        /// </summary>
        /// <returns>none</returns>
        private void OffLineMode(int DiTarget)
        {
            //New file
            IsEnableFileNew = true;

            //File open
            IsEnableFileOpen = true;

            //Read state
            if (DclAppInfo.IsFileRead)
            {
                //Save as
                IsEnableSaveAs = true;

                //Save
                if (DclAppInfo.IsSaveLocate)
                {
                    // Save is enabled only when DclAppInfo.IsSaveLocate is set, while Save As
                    // needs only a read file. This method only ever sets flags to true or to a
                    // computed value, so when IsFileRead is false every flag keeps whatever value
                    // it had before the call.
                    IsEnableSave = true;
                }

                //print
                IsEnablePrint = true;

                //list
                IsEnableList = true;

                //Mut statics
                IsEnableMutStatics = IsEnableFunc(EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, DiTarget, DclAppInfo.DeSensorMode, 
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //LogInfo
                IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //EDM interlock
                IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Auxiliary endcap lamp
                IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Fix blanking
                IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Float blanking
                IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Mut ovarride
                IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Pre-Reset
                IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode,
                                                DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Reduced resolution
                IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode,
                                                        DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Warning area
                IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                // Slow response time. Each feature flag here is computed for the channel DiTarget,
                // so DeFunctionListModel must hold an entry at that index. While DclIFU is still
                // null, receiver-gated features follow their function-list flag alone, because
                // IsConnectedReceiver returns the flag unchanged.
                IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Vibration detection
                IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Stable light treshold
                IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, 
                                                            DclAppInfo.DeSensorMode,DclAppInfo.DeReadState,
                                                            DclAppInfo.DeFunctionListModel[DiTarget]);

                //Abi
                IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, 
                                                            DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Ext test functions
                IsEnableExtTestFunc= IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Range selection
                IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Reset settings
                IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //Teaching
                IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode,
                                                    DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                //PSDI
                IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode,DclAppInfo.DeReadState,
                                                    DclAppInfo.DeFunctionListModel[DiTarget]);
            }
        }

        /// <summary>
        /// Blocks the startup path until a sensor is connected or the user picks Offline in the
        /// communication dialog. Cancel, or a sensor reporting BACKUPANDRESTORE, ends the process
        /// through Environment.Exit(0). The default empty port string is passed to App.Connection
        /// as is on the first attempt.
        /// </summary>
        public static void InitCOMPortConnection(string inDstrCOMPort = "")
        {
            // The loop ends only when a connection succeeds in a mode other than BACKUPANDRESTORE,
            // or when Offline is selected. An OK press with a new port, or any unlisted button
            // result, goes round again.
            bool bFlg = false;
            string DstrCOMPort = "";

            // The first attempt uses the caller's port. Later attempts use the port picked in the
            // communication dialog at the OK branch.
            DstrCOMPort = inDstrCOMPort;

            while (bFlg == false)
            {
                //Make IFU objcct
                string DstrMinCommInterval = DclToolSetting.GetMinCommInterval();
                // Timing settings are read again on every pass, so each attempt builds its
                // interface object from the values current at that moment.
                string DstrResTimeout = DclToolSetting.GetResTimeout();
                string DstrResTimeoutDataEnable = DclToolSetting.GetResTimeoutDataEnable();
                string DstrCommTimeout = DclToolSetting.GetCommTimeout();
                // A new CIFU with its own serial communication object is built for each attempt.
                // Only the one that connects is kept in DclIFU; objects from failed attempts are
                // simply dropped.
                IFU.CIFU claIFU = new IFU.CIFU(new Communication.CSerialCommunication(), DstrMinCommInterval, 
                                                DstrResTimeout, DstrResTimeoutDataEnable, DstrCommTimeout);
                CControllerSttsInfo cbaControllerSttsInfo = null;

                // A null status result is treated as a failed connection. A non-null result
                // supplies the sensor mode stored below.
                cbaControllerSttsInfo = App.Connection(claIFU,DstrCOMPort);

                if (cbaControllerSttsInfo != null)
                {
                    string DstrMessage = "";

                    // DclIFU is assigned only here, after a successful connection. From this point
                    // IsConnectedReceiver and IsEnableFunc read receiver and emitter state from
                    // this object instead of falling back on the function-list flags.
                    DclIFU = claIFU;

                    //Offline setting
                    DclAppInfo.IsOffline = false;

                    //Sensor mode setting
                    DclAppInfo.DeSensorMode = cbaControllerSttsInfo.GetSensorMode();

                    //Select channel
                    DclAppInfo.DISelectChannel = 0;

                    //COM port name setting
                    DclToolSetting.SetCOMPort(DclIFU.GetPortName());

                    // A sensor in backup-and-restore mode cannot be used. The user sees the
                    // message and the application exits, even though DclAppInfo and the saved COM
                    // port were already updated above.
                    if (DclAppInfo.DeSensorMode == ESensorMode.BACKUPANDRESTORE)
                    {
                        DstrMessage = Resources.Msg_Sensor_is_in_BackupAndRestore;
                        MessageBox.Show(DstrMessage);
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        bFlg = true;
                    }
                }
                else
                {
                    // ShowDialog is modal, so the switch below reads the button and port the user
                    // left in the dialog's view model after it closes.
                    CCommunicationSetting cfrmCommSetting = new CCommunicationSetting();
                    cfrmCommSetting.ShowDialog();

                    // The dialog's DataContext is cast with `as`, so this assumes it is a
                    // CCommunicationSettingViewModel; any other type would give null here.
                    switch ((cfrmCommSetting.DataContext as CCommunicationSettingViewModel).SelectedButton)
                    {
                        case ESelectedButton.OK:
                            // Only the port changes. The loop then builds a fresh interface object
                            // with it on the next pass.
                            DstrCOMPort = (cfrmCommSetting.DataContext as CCommunicationSettingViewModel).SelectedItem;
                            break;
                        case ESelectedButton.Offline:
                            // Offline leaves DclIFU untouched and resets the application state to
                            // "no device": no file read, mode NONE, zero connections, channel 0,
                            // and version V100 for the system and all three sensor slots.
                            DclAppInfo.IsOffline = true;
                            DclAppInfo.IsFileRead = false;
                            DclAppInfo.DeSensorMode = ESensorMode.NONE;
                            DclAppInfo.DiConnection = 0;
                            DclAppInfo.DISelectChannel = 0;
                            // DeSensorVer is indexed 0 to 2 here, so it must hold at least three
                            // entries.
                            DclAppInfo.DeSensorVer[0] = ESensorVer.V100;
                            DclAppInfo.DeSensorVer[1] = ESensorVer.V100;
                            DclAppInfo.DeSensorVer[2] = ESensorVer.V100;
                            DclAppInfo.DeSensorSysVer = ESensorSysVer.V100;
                            bFlg = true;
                            break;
                        case ESelectedButton.Cancel:
                            // Cancel ends the whole application instead of continuing without a
                            // connection.
                            System.Environment.Exit(0);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Check if the Receiver is active for target
        /// </summary>
        /// <returns>True... Connected Falase...Not connected</returns>
        public static bool IsConnectedReceiver(int DiTarget,bool bIsFuncEnabled)
        {
            //When the optional condition is set, return is true.
            //(Wrote because CIFU is not instantiated at initial security management)
            if (DclIFU == null)
            {
                // With no interface object there is no receiver data, so the function-list flag
                // decides alone. For example, flag true gives true.
                return bIsFuncEnabled;
            }

            //When there is no recipient it returns false
            if (DclIFU.IsReceiver[DiTarget] == false)
            {
                // With an interface object present, a channel without a receiver is always
                // disabled. For example, IsReceiver[0] false with flag true gives false. DiTarget
                // must be a valid index into IsReceiver.
                return false;
            }

            //Control option response when there is receiver
            return bIsFuncEnabled;
        }

        /// <summary>
        /// PSDI check function
        /// </summary>
        /// <returns></returns>
        public static bool IsEnableFuncPSDI(int DiTarget, ESensorMode eMode, ReadState eRead, FunctionListModel funcListMod)
        {
            // PSDI stays disabled unless both conditions below hold.
            bool bIsEnable = false;

            // PSDI is offered only on channel 0. For example, DiTarget 1 returns false whatever
            // the function list says.
            if (DiTarget == 0 && (funcListMod.PSDI.IsEnable == true))
            {
                // The flag passed in is already true here, so the result is simply whether channel
                // 0 has a receiver, or true when DclIFU is null.
                bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.PSDI.IsEnable);
            }

            return bIsEnable;
        }


        /// <summary>
        /// Function confirmation function (SDM3 functions implemented).
        /// </summary>
        /// <returns>True: Usable False: Unusable</returns>
        public static bool IsEnableFunc(EFuncViewType eFunc, int DiTarget, ESensorMode eMode, ReadState eRead, FunctionListModel funcListMod)
        {
            // Any EFuncViewType not handled in the switch below returns false.
            bool bIsEnable = false;

            switch (eFunc)
            {
                //Auxiliary endcap lamp
                case SDManager3.Common.Settings.EFuncViewType.AUX_ENDCAP:
                    // Receiver-gated cases like this one return the function-list flag when DclIFU
                    // is null. Otherwise they return the flag only if the channel has a receiver.
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.AuxLamp.IsEnable);
                    break;

                //Abi
                case SDManager3.Common.Settings.EFuncViewType.ABI:
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.ABI.IsEnable);
                    break;

                //Ext test functions
                case SDManager3.Common.Settings.EFuncViewType.EXTTESTFUNCTION:

                    // The external test function is limited to channel 0 and, unlike most
                    // features, is gated on the emitter rather than the receiver.
                    if (DiTarget == 0 && (funcListMod.TestInvert.IsEnable == true))
                    {
                        // In mode NONE the feature is enabled without consulting DclIFU at all.
                        if (eMode == ESensorMode.NONE)
                        {
                            bIsEnable = true;
                        }
                        else if (DclIFU.IsEmitter[DiTarget] == true)
                        {
                            // In any other mode, channel 0 must report an emitter through DclIFU.
                            bIsEnable = true;
                        }
                    }

                    break;
                        
                //Fix blanking
                case SDManager3.Common.Settings.EFuncViewType.FIX_BLANKING:
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.FixedBlanking.IsEnable);
                    break;

                //Float blanking
                case SDManager3.Common.Settings.EFuncViewType.FLT_BLANKING:
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.FloatingBlanking.IsEnable);
                    break;

                //For SDM3 of light quantity monitor
                case SDManager3.Common.Settings.EFuncViewType.INCIDENT_CHART:
                case SDManager3.Common.Settings.EFuncViewType.INCIDENT_LIST:
                case SDManager3.Common.Settings.EFuncViewType.INTERFERENCE_CHART:
                case SDManager3.Common.Settings.EFuncViewType.INTERFERENCE_LIST:
                    // All four incident and interference light views share one LightMonitor flag,
                    // so they are always enabled or disabled together.
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.LightMonitor.IsEnable);
                    break;

                //EDM interlock
                case SDManager3.Common.Settings.EFuncViewType.INTERLOCK_EDM:
                    // Limited to channel 0. Other channels return false even if the function list
                    // enables the interlock.
                    if (DiTarget == 0 && (funcListMod.InterlockEdm.IsEnable == true))
                    {
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.InterlockEdm.IsEnable);
                    }
                    break;

                //Log info (history, LOG info)
                case SDManager3.Common.Settings.EFuncViewType.LOG_HISTORY:
                case SDManager3.Common.Settings.EFuncViewType.LOG_INFO:
                    // Log views depend only on the Maintenance flag, with no channel or receiver
                    // check.
                    bIsEnable = funcListMod.Maintenance.IsEnable;
                    break;

                //Mut ovarride
                case SDManager3.Common.Settings.EFuncViewType.MUT_OVERRIDE:
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.MutingOverride.IsEnable);
                    break;

                //Mut statics
                case SDManager3.Common.Settings.EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS:
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.MutingStatistics.IsEnable);
                    break;

                //Pre-Reset
                case SDManager3.Common.Settings.EFuncViewType.PRE_RESET:
                    // Channel 0 only. The final value is the receiver check on the next line, so
                    // the assignment of true is replaced straight away.
                    if (DiTarget == 0 && (funcListMod.PreReset.IsEnable == true))
                    {
                        bIsEnable = true;
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.PreReset.IsEnable);
                    }
                    break;

                //Reduced resolution
                case SDManager3.Common.Settings.EFuncViewType.REDUCED_RESOLUTION:
                    // Receiver-gated on any channel, as with fixed and floating blanking.
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.ReducedResolution.IsEnable);
                    break;

                //Slow response time
                case SDManager3.Common.Settings.EFuncViewType.SLOW_RESPONSE:
                    // Channel 0 only. The result again comes from the receiver check that follows.
                    if (DiTarget == 0 && (funcListMod.ResponseTimeAdjustment.IsEnable == true))
                    {
                        bIsEnable = true;
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.ResponseTimeAdjustment.IsEnable);
                    }
                    break;

                //Teachin
                case SDManager3.Common.Settings.EFuncViewType.TEACHIN:
                    // Channel 0 only, and the final value comes from the receiver check.
                    if (DiTarget == 0 && (funcListMod.TeachIn.IsEnable == true))
                    {
                        bIsEnable = true;
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.TeachIn.IsEnable);
                    }
                    break;

                //Reset settings
                case SDManager3.Common.Settings.EFuncViewType.RESET_SETTINGS:
                    // Channel 0 only, and the final value comes from the receiver check.
                    if (DiTarget == 0 && (funcListMod.ResetSettings.IsEnable == true))
                    {
                        bIsEnable = true;
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.ResetSettings.IsEnable);
                    }
                    break;

                //Range selection
                case SDManager3.Common.Settings.EFuncViewType.RANGE_SELECTION:
                    // Same rule as the external test function: channel 0, then enabled in mode
                    // NONE or when channel 0 has an emitter.
                    if (DiTarget == 0 && (funcListMod.RangeSelection.IsEnable == true))
                    {
                        if (eMode == ESensorMode.NONE)
                        {
                            bIsEnable = true;
                        }
                        else if (DclIFU.IsEmitter[DiTarget] == true)
                        {
                            bIsEnable = true;
                        }
                    }
                    break;

                //Stable light treshold
                case SDManager3.Common.Settings.EFuncViewType.STA_LIGHT_THRESHOLD:
                    // Channel 0 only, and the final value comes from the receiver check.
                    if (DiTarget == 0 && (funcListMod.StableLightThreshold.IsEnable == true))
                    {
                        bIsEnable = true;
                        bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.StableLightThreshold.IsEnable);
                    }
                    break;

                //Vibration detection
                case SDManager3.Common.Settings.EFuncViewType.VIB_DETECTION:
                    // Vibration detection needs channel 0 and its flag, but makes no receiver or
                    // emitter check.
                    if (DiTarget == 0 && (funcListMod.VibrationDetection.IsEnable == true))
                    {
                        bIsEnable = true;
                    }
                    break;

                //Warning area
                case SDManager3.Common.Settings.EFuncViewType.WARNING_AREA:
                    bIsEnable = funcListMod.WarningZone.IsEnable;
                    // The result comes from this receiver check, which replaces the plain flag
                    // assigned on the line above.
                    bIsEnable = IsConnectedReceiver(DiTarget, funcListMod.WarningZone.IsEnable);
                    break;

                //Setting recovery
                case SDManager3.Common.Settings.EFuncViewType.RECOVERY:
                    // Setting recovery depends only on its function-list flag.
                    bIsEnable = funcListMod.SettingRecovery.IsEnable;
                    break;

                //Operating status monitor
                case SDManager3.Common.Settings.EFuncViewType.STTSINFO:
                    // This case tests the currently selected channel, DISelectChannel, not
                    // DiTarget. The result can therefore change with the selection even when
                    // DiTarget stays the same.
                    if (DclIFU.IsReceiver[DclAppInfo.DISelectChannel])
                    {
                        bIsEnable = funcListMod.OperatingStatusMonitor.IsEnable;
                    }
                    break;
            }

            // At most one case runs, and the value it leaves is returned.
            return bIsEnable;
        }

        /// <summary>
        /// Get CSV file default name
        /// </summary>
        public static string GetCsvFileString()
        {
            // The name starts with the date string and gains one segment per connected channel.
            string DstrFileName;
            // The connection count is read once, so DlstSensorForm must hold at least that many
            // entries.
            int DiConnectCnt = DclAppInfo.DiConnection;

            //Form
            DstrFileName = GetYearMonthDate();

            // Each channel adds "_form_chN" with N counted from 1. For example, base "D" with
            // forms "A " and "B" gives "D_A_ch1_B_ch2". With zero connections the base string is
            // returned unchanged.
            for (int i = 0; i < DiConnectCnt; i++)
            {
                string DstrForm = DclAppInfo.DlstSensorForm[i];
                string DstrChannel = "ch" + (i + 1).ToString();
                DstrFileName = DstrFileName + "_" + DstrForm.Trim() + "_" + DstrChannel;
            }
            return DstrFileName;
        }

        /// <summary>
        /// Sensor mode setting function
        /// </summary>
        public void SetSensorMode()
        {
            // Online, the display follows the sensor mode reported by the device. Offline, a fixed
            // "no connection" state is shown and both login and logout are disabled.
            if (DclAppInfo.IsOffline == false)
            {
                // Every mode case sets the mode text and background brush. Login and logout
                // availability is set in most cases, but NONE and TEACHNG_DIP leave it as it was.
                switch (DclAppInfo.DeSensorMode)
                {
                    case ESensorMode.NONE:
                        //No device connection (mode field)
                        SensorMode = Resources.Top_SensorMode_NoConnection;
                        //No device connection (SEMSOR MODE background color gray)
                        SensorBrush = new SolidColorBrush(Colors.Gray);
                        break;
                    case ESensorMode.NORMAL:
                        // login
                        IsEnableLogin = true;
                        // logout
                        IsEnableLogout = false;
                        // sensor detecting(mode field)
                        SensorMode = Resources.Top_SensorMode_Detecting;
                        //SENSOR MODE ground color green
                        SensorBrush = new SolidColorBrush(Colors.LimeGreen);
                        //System Information
                        CreateSystemInfo();
                        // System information is rebuilt only for NORMAL, SETTING_ADMIN and
                        // SETTING_USER. LOCKOUT, TEACHING_TOOL and TEACHNG_DIP skip it.
                        break;
                    case ESensorMode.LOCKOUT:
                        // login
                        IsEnableLogin = true;
                        // logout
                        IsEnableLogout = false;
                        // sensor lockout (mode field)
                        SensorMode = Resources.Top_SensorMode_Lockout;
                        // SENSOR MODE ground color red
                        SensorBrush = new SolidColorBrush(Colors.Red);
                        break;
                    // In the administrator setting mode only logout is available.
                    case ESensorMode.SETTING_ADMIN:
                        // login
                        IsEnableLogin = false;
                        // logout
                        IsEnableLogout = true;
                        //sensor setting(mode field)
                        SensorMode = Resources.Top_SensorMode_Setting;
                        //SENSOR MODE ground color yellow
                        SensorBrush = new SolidColorBrush(Colors.Yellow);
                        //System Information
                        CreateSystemInfo();
                        break;
                    // Teaching-tool mode shows the same text, colour and login state as the
                    // administrator setting mode, but does not rebuild system information.
                    case ESensorMode.TEACHING_TOOL:
                        // login
                        IsEnableLogin = false;
                        // logout
                        IsEnableLogout = true;
                        //sensor setting(mode field)
                        SensorMode = Resources.Top_SensorMode_Setting;
                        //SENSOR MODE ground color yellow
                        SensorBrush = new SolidColorBrush(Colors.Yellow);
                        break;
                    // In the user setting mode login stays available and logout is disabled.
                    case ESensorMode.SETTING_USER:
                        // login
                        IsEnableLogin = true;
                        // logout
                        IsEnableLogout = false;
                        // sensor setting (mode field)
                        SensorMode = Resources.Top_SensorMode_Setting;
                        //SENSOR MODE ground color yellow
                        SensorBrush = new SolidColorBrush(Colors.Yellow);
                        //System Information
                        CreateSystemInfo();
                        break;
                    case ESensorMode.TEACHNG_DIP:
                        // DIP teaching mode posts a warning and shows the setting text and colour.
                        DclVmWarningMessage.SetWarningMessage(Resources.WarMess_DIPMODE);
                        // sensor setting
                        SensorMode = Resources.Top_SensorMode_Setting;
                        // SENSOR MODE ground color yellow
                        SensorBrush = new SolidColorBrush(Colors.Yellow);
                        break;
                }

                // Intelligent-tap-only hardware overrides whatever text and colour the switch
                // chose. This happens only on the online branch, so DclIFU is expected to be set
                // here.
                if (DclIFU.IsOnlyTAP)
                {
                    SensorMode = Resources.Top_SensorMode_ITap;
                    SensorBrush = new SolidColorBrush(Colors.Yellow);
                }
            }
            else
            {
                // login
                IsEnableLogin = false;
                // logout
                IsEnableLogout = false;
                // no device connection (mode field)
                SensorMode = Resources.Top_SensorMode_NoConnection;
                //No device connection (SEMSOR MODE background color gray)
                SensorBrush = new SolidColorBrush(Colors.Gray);

            }

        }

        /// <summary>
        /// Data read function
        /// </summary>
        /// <returns>True: Success False: Failure</returns>
        private bool DataReadFunc()
        {
            //Read flag initialization
            DclAppInfo.IsBeamCheckOK = false;

            // Cleared when switching the sensor into a setting mode fails. It then skips the read
            // and the method returns false.
            bool bPopCheck = true;
            // Set only inside the waiting-dialog delegate below, and read after ShowDialog
            // returns.
            bool bResult = false;
            int DiTarget = DclAppInfo.DISelectChannel;
            // DiConnection counts the channels the application expects. DiConnectionR comes from
            // the interface and bounds the blanking comparison below, while the log reads use
            // DiConnection.
            int DiConnectCnt = DclAppInfo.DiConnection;
            int DiConnectCntAct = DclIFU.DiConnectionR;

            // Wraps the parameters currently held so that CheckParameter can later decide whether
            // unsaved edits would be lost.
            CSettingParameterInfo cfrmSettingParameterLoadInfo = new CSettingParameterInfo();
            cfrmSettingParameterLoadInfo.SetSettingParameter(DclSettingParameter);

            // BeforeMode records the mode at the start of a read. Every cancel or failure path
            // resets it to NONE so that the next call records it again.
            if (BeforeMode == ESensorMode.NONE)
            {
                BeforeMode = DclAppInfo.DeSensorMode;
            }

            //Check for BODY
            if (DclSettingParameter.GetSensorBasic(0).DePitch.ToString().Contains("BODY") == false)
            {
                //Confirmation of exite condition when not in the first reading condition
                if (DclAppInfo.DeReadState != ReadState.INIT || DclAppInfo.IsFileRead == true)
                {
                    // The edit comparison runs only when this is not the very first read, meaning
                    // the read state is past INIT or a file has been loaded.
                    bool bDifferentFlg = false;

                    // For each channel the interface reports, the device's floating-blanking
                    // string is parsed and compared with the cached DbFltFunc, DbReducedFunc,
                    // DstrFltBeams and DstrReducedBeams values.
                    for (int i = 0; i < DiConnectCntAct; i++)
                    {
                        Common.Data.CFltBlanking cFlt = new Common.Data.CFltBlanking(i);
                        cFlt.RefreshData(CIFUData.DstrFltBlanking0[i]);

                        // With the function off, the cache must show both functions off, the same
                        // beam count, and a reduced-resolution count of "1".
                        if (cFlt.GetFuncSetting() == false)
                        {
                            if (DbFltFunc[i] != false || DbReducedFunc[i] != false || //fix blokking / reduced resolution
                                (DstrFltBeams[i] != cFlt.GetBeamsNum() || DstrReducedBeams[i] != "1"))
                            {
                                bDifferentFlg = true;
                                // The first mismatching channel is enough to ask the user, so the
                                // loop stops there.
                                break;
                            }
                        }
                        else
                        {
                            // Sequential-beam mode must match floating blanking on, reduced
                            // resolution off, the same beam count, and a reduced count of "1".
                            if (cFlt.GetFuncMode() == EFuncMode.SEQ_BEAM)//sequential beam
                            {
                                if (DbFltFunc[i] != true || DbReducedFunc[i] != false || //Float blocking
                                    (DstrFltBeams[i] != cFlt.GetBeamsNum() || DstrReducedBeams[i] != "1"))
                                {
                                    bDifferentFlg = true;
                                    break;
                                }
                            }
                            else//Float resolution
                            {
                                // Any other mode counts as reduced resolution. For example,
                                // GetBeamsNum "2" matches only when both DstrFltBeams[i] and
                                // DstrReducedBeams[i] are "2" and only DbReducedFunc is set.
                                if (DbFltFunc[i] != false || DbReducedFunc[i] != true ||
                                    (DstrFltBeams[i] != cFlt.GetBeamsNum() || DstrReducedBeams[i] != cFlt.GetBeamsNum()))
                                {
                                    bDifferentFlg = true;
                                    break;
                                }
                            }
                        }
                    }
                    // The user is asked to confirm if the parameters fail CheckParameter or any
                    // channel's blanking state differs.
                    if (cfrmSettingParameterLoadInfo.CheckParameter(DclAppInfo.DiConnection, false, 0) == false || bDifferentFlg == true)
                    {
                        if (MessageBox.Show(Resources.Msg_Delete_Edit_Data,
                                        "",
                                        MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            // OK accepts that edited data will be replaced by the values read from
                            // the sensor.
                            bPopCheck = true;
                        }
                        else
                        {
                            // Cancel returns before any read. IsBeamCheckOK was cleared at the top
                            // and is not set again on this path.
                            BeforeMode = ESensorMode.NONE;
                            return false;
                        }
                    }
                }
            }

            // The sensor must be in a user or administrator setting mode before reading. Any other
            // mode is switched first.
            if (bPopCheck)
            {
                //Sensor mode
                if (DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER &&
                    DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
                {
                    // Teaching-tool mode is raised to user and then administrator with the stored
                    // admin password, without asking the user.
                    if (DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                    {
                        //User-confirmation
                        EErrorCode DeResult = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, DclAppInfo.DeSensorMode, "");

                        // If the user step succeeds but the administrator login fails, the stored
                        // mode is not changed and bPopCheck stays true, so the read still goes
                        // ahead.
                        if (DeResult == EErrorCode.NORMAL)
                        {
                            //Adminstator login
                            DeResult = DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, DclAppInfo.DeSensorMode, DstrAdminPassword);

                            if (DeResult == EErrorCode.NORMAL)
                            {
                                DclAppInfo.DeSensorMode = ESensorMode.SETTING_ADMIN;
                                RefreshSensorStateDelegate();
                            }
                        }
                        else
                        {
                            // A failed user-mode switch skips the read, and the method later
                            // returns false.
                            bPopCheck = false;
                        }
                    }
                    else
                    {
                        // Other modes, such as NORMAL or LOCKOUT, need the user's consent before
                        // the sensor is switched to the user setting mode.
                        if (MessageBox.Show(Resources.Msg_Sensor_Mode_Change_To_Setting,
                                        "",
                                        MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            EErrorCode DeResult = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, DclAppInfo.DeSensorMode, "");

                            if (DeResult != EErrorCode.NORMAL)
                            {
                                // The switch was refused by the device, so the read is skipped and
                                // BeforeMode is reset.
                                BeforeMode = ESensorMode.NONE;
                                bPopCheck = false;
                            }
                            else
                            {
                                // The new mode is stored and the UI refreshed before the read, so
                                // the read below uses SETTING_USER.
                                DclAppInfo.DeSensorMode = ESensorMode.SETTING_USER;
                                RefreshSensorStateDelegate();
                            }
                        }
                        else
                        {
                            // Declining the mode change aborts without reading. IsBeamCheckOK
                            // stays false, as on the other early return.
                            BeforeMode = ESensorMode.NONE;
                            return false;
                        }
                    }
                }
            }

            // Reached only when any needed mode switch has succeeded, or none was needed.
            if (bPopCheck)
            {
                // DbIsReading marks the span of the read and is cleared at the end of this block,
                // on success or failure.
                DbIsReading = true;

                // All device I/O runs inside this delegate, which the waiting dialog executes
                // while it is shown. The delegate reports back only through the captured bResult
                // and the shared fields it fills.
                CDlgWaiting cDlg = new CDlgWaiting(Resources.Msg_Please_Wait, delegate()
                {
                    EErrorCode DeResult = EErrorCode.NORMAL;

                    if (DeResult == EErrorCode.NORMAL)
                    {
                        //Parameter
                        CSettingParameterInfo cfrmSettingParameterInfo = DclIFU.ReadSettingParameter(DclAppInfo.DiConnection,
                            DclAppInfo.DeSensorMode, DclAppInfo.DeSensorVer[0], ref DclSettingParameter);

                        // The error code from the parameter read decides whether any later stage
                        // runs.
                        DeResult = cfrmSettingParameterInfo.GetErrorCode();

                        if (DeResult == EErrorCode.NORMAL)
                        {
                            //Store original data
                            DclSettingParameter = cfrmSettingParameterInfo.GetSettingParameter();
                            // Serial numbers are taken from the newly read parameters, so they
                            // always match what was just stored.
                            DclAppInfo.SetSerialNumbers(DclSettingParameter);

                            // Intelligent-tap details and the sensor form list are loaded only on
                            // the first successful read, because IsInIt is cleared afterwards.
                            if (DclIFU.DbIsITP == true && IsInIt == true)
                            {
                                DclIFU.GetStringReadoutITAP(ref DstrIntelligentTapFormString, ref DstrIntelligentTapSerialNumber, ref DstrIntelligentTapSoftVersion);

                                // Set to the form list
                                for (int iTemp = 0; iTemp < DclAppInfo.DiConnection; iTemp++)
                                {
                                    // These form strings are the ones GetCsvFileString later joins
                                    // into the default file name.
                                    DclAppInfo.DlstSensorForm[iTemp] = DclSettingParameter.GetStringArea(iTemp).GetForm();
                                }

                                (new System.Action(CreateSystemInfo))();

                                // Cleared so that later reads skip the intelligent-tap readout.
                                IsInIt = false;
                            }

                            //UI update
                            SetUISettingParam(false, 0);

                            //Store CRC data at parameter readout
                            DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);
                        }
                    }

                        //error log
                        if (DeResult == EErrorCode.NORMAL)
                        {
                                // Error logs are read per channel, stopping at the first failure.
                                // The failing code stays in DeResult, so the warning and
                                // momentary-stop stages are skipped as well.
                                for (int iTemp = 0; iTemp < DiConnectCnt; iTemp++)
                                {
                                    CErrorLogInfo cfrmErrorLogInfo = DclIFU.GetErrorLog(iTemp);
                                    DeResult = cfrmErrorLogInfo.GetErrorCode();

                                    if (DeResult == EErrorCode.NORMAL)
                                    {
                                        // Each channel's log goes into its own slot, so
                                        // DclErrorLog must hold at least DiConnection entries.
                                        DclErrorLog[iTemp] = cfrmErrorLogInfo.GetErrorLog();
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                        }

                        //warning log
                        if (DeResult == EErrorCode.NORMAL)
                        {
                                // Same pattern as the error logs: per channel, stopping at the
                                // first failure, with the code carried to the next stage.
                                for (int iTemp = 0; iTemp < DiConnectCnt; iTemp++)
                                {
                                    CWarningLogInfo cfrmWarningLogInfo = DclIFU.GetWarningLog(iTemp);
                                    DeResult = cfrmWarningLogInfo.GetErrorCode();

                                    if (DeResult == EErrorCode.NORMAL)
                                    {
                                        DclWarningLog[iTemp] = cfrmWarningLogInfo.GetWarningLog();
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                        }

                        //The momentary stop log
                        if (DeResult == EErrorCode.NORMAL)
                        {
                                // Momentary-stop logs are read last. A failure here alone is
                                // enough to make the whole read fail.
                                for (int iTemp = 0; iTemp < DiConnectCnt; iTemp++)
                                {
                                    CMomentaryStopLogInfo cfrmMomentaryStopLogInfo = DclIFU.GetMomentaryStopLog(iTemp);
                                    DeResult = cfrmMomentaryStopLogInfo.GetErrorCode();

                                    if (DeResult == EErrorCode.NORMAL)
                                    {
                                        DclMomentaryStopLog[iTemp] = cfrmMomentaryStopLogInfo.GetMomentaryStopLog();
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                        }

                        // Success requires the parameters and all three logs for every channel.
                        // For example, a failed warning log on channel 2 leaves bResult false.
                        if (DeResult == EErrorCode.NORMAL)
                        {
                            bResult = true;
                        }

                });

                // ShowDialog blocks until the dialog closes, so bResult holds the delegate's
                // outcome on the next line.
                cDlg.ShowDialog();

                if (bResult)
                {
                    // After a successful read, the warning message, read state and every view are
                    // refreshed from the new data.
                    DclVmWarningMessage.SetWarningMessage(Resources.WarMess_SuccessToRead);

                    //Readout completion
                    switch (DclAppInfo.DeReadState)
                    {
                        //Read initial state, read completed
                        case ReadState.INIT:
                        // From the initial or a plain read-complete state, the new state follows
                        // the current mode. For example, INIT in SETTING_USER becomes
                        // READ_COMP_USER, and INIT in SETTING_ADMIN becomes READ_COMP_ADMIN.
                        case ReadState.READ_COMP_USER:
                        case ReadState.READ_COMP_ADMIN:
                            if (DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER)
                            {
                                DclAppInfo.DeReadState = ReadState.READ_COMP_USER;
                            }
                            else
                            {
                                DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN;
                            }
                            break;

                        //Read completed during monitoring
                        case ReadState.READ_COMP_MONITOR:
                        // States that came from monitoring keep their monitor variant. For
                        // example, READ_COMP_MONITOR in SETTING_USER becomes
                        // READ_COMP_USER_MONITOR.
                        case ReadState.READ_COMP_USER_MONITOR:
                            if (DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER)
                            {
                                DclAppInfo.DeReadState = ReadState.READ_COMP_USER_MONITOR;
                            }
                            else
                            {
                                DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN_MONITOR;
                            }
                            break;

                        // The administrator monitor state is left as it is.
                        case ReadState.READ_COMP_ADMIN_MONITOR:
                            break;
                    }

                    // The version pattern is decided once, on intelligent-tap hardware that is not
                    // tap-only, because IsInItPattern is cleared after SetPattern runs.
                    if (bResult && DclIFU.DbIsITP == true && DclIFU.IsOnlyTAP == false && IsInItPattern)
                    {
                        //Pattern setting
                        SetPattern();

                        IsInItPattern = false;
                    }


                    //Monitoring flag initialization
                    DclAppInfo.DbIsMonitoring = false;

                    //Monitoring button display
                    IconMonitor = DclImgMonitorOFF;

                    //Deeling of the data, clear the graph
                    DclVmIncidentLightChart.UpdateView();
                    // Both light charts and lists are redrawn from the newly read data.
                    DclVmIncidentLightList.UpdateView();
                    DclVmInterferenceLightChart.UpdateView();
                    DclVmInterferenceLightList.UpdateView();

                    // Log information view model update
                    DclVmLogsHistory.UpdateView(false);

                    //Interlock
                    DclVmInterlock.InitData();

                    //Endcap lamp
                    DclVmEndCapLamp.InitData();

                    //FiX
                    DclVmFixBlanking.InitData();

                    //Float blanking 
                    DclVmFltBlanking.InitData();

                    //Mut overwrite
                    DclVmMutOverride.InitData();

                    //Pre-reset
                    DclVmPreReset.InitData();

                    //Reduced resolution
                    DclVmReducedResolution.InitData();

                    //Warning zone
                    DclVmWarningZone.InitData();

                    //Response time adjustment
                    DclVmSlowResponse.InitData();

                    //Stts information
                    DclVmSttsInfo.InitData();

                    // Mut 6σ analysis
                    DclVmMutSixSigmaAnalyze.UpdataView();

                    // ABI
                    DclVmAreaBeamInd.InitData();

                    //Stable light threshold
                    DclVmStableLightTresh.InitData();

                    //Vibration detection
                    DclVmVibDetect.InitData();

                    //Ext test function
                    DclVmExtTestFuction.InitData();

                    //Teaching methods
                    DclVmTeachingMethod.InitData();

                    //Range selection
                    DclVmRangeSelection.InitData();

                    //Reset settings
                    DclVmResetSettings.InitData();

                    // The feature view models are initialised above before the main view and tree
                    // are refreshed, so those refreshes see the new data.
                    UpdateView(false);

                    UpdateTreeView();
                }
                else
                {
                    // On failure BeforeMode is reset and the cached data and views are left
                    // unchanged.
                    BeforeMode = ESensorMode.NONE;
                    DclVmWarningMessage.SetWarningMessage(Resources.WarMess_CommunicationFail);
                }

                // Reading ends here whether the read succeeded or not.
                DbIsReading = false;
            }

            // Any path that reaches here sets IsBeamCheckOK, including the one where a failed mode
            // switch skipped the read.
            DclAppInfo.IsBeamCheckOK = true;

            // True only when parameters and every log were read successfully.
            return bResult;
        }

        /// <summary>
        /// Pattern determination
        /// </summary>
        private void SetPattern()
        {
            // There are three slots, one per possible channel. Channels beyond DiConnection are
            // treated as version 0.
            int[] DiVer = new int[3];
            int iTemp;
            // The comment gives 1 for pattern Z and 2 for pattern B. Any other value from the
            // interface makes neither test below true.
            int Z_B; //Pattern Z: 1, Pattern B: 2
            bool b_A = false; //for pattern setting A
            bool temp1 = true;
            bool temp2 = true;
            Z_B = DclIFU.GetITapParameterVer();

            iTemp = 0;

            // DiConnection must not exceed 3, or DiVer would be indexed out of range.
            for (; iTemp < DclAppInfo.DiConnection; iTemp++)
            {
                DiVer[iTemp] = DclSettingParameter.GetSensorBasic(iTemp).DiParameterVersion;
            }
            // iTemp continues from where the fill loop stopped, so only the unconnected slots are
            // set to zero.
            for (int i = iTemp; i < 3; i++)
            {
                DiVer[i] = 0;
            }
            // b_A is set if any version is above 1. temp1 stays true only if every version is at
            // most 1, and temp2 stays true only if every version is 0.
            for (int i = 0; i < 3; i++)
            {
                if(DiVer[i] > 1)
                {
                    b_A = true;
                    temp1 = false;
                }
                if (DiVer[i] != 0)
                {
                    temp2 = false;
                }
            }
            //pattern Z
            if (temp1 && Z_B == 1)
            {
                // The checks run in order without else, so a later match replaces an earlier one.
                DclIFU.ParamVerPattern = EParameterVerPattern.PatternZ;
            }
            //pattern B
            if (temp1 && Z_B == 2)
            {
                // For example, versions {1,0,0} with a value of 2 select pattern B and post its
                // alert.
                DclIFU.ParamVerPattern = EParameterVerPattern.PatternB;
                DclVmWarningMessage.SetWarningMessage(Resources.PatternB_VersionAlert);
            }
            //pattern A
            if (b_A)
            {
                // Any channel with a parameter version above 1 selects pattern A, whatever the
                // interface value. For example, {2,1,0} with value 1 gives A.
                DclIFU.ParamVerPattern = EParameterVerPattern.PatternA;
                DclVmWarningMessage.SetWarningMessage(Resources.PatternA_VersionAlert);
            }
            //pattern A
            if (Z_B == 2 & temp2)
            {
                // With a value of 2 and all versions 0, pattern B is first chosen above and then
                // replaced by A here, and both alerts are posted in that order.
                DclIFU.ParamVerPattern = EParameterVerPattern.PatternA;
                DclVmWarningMessage.SetWarningMessage(Resources.PatternA_VersionAlert);
            }



        }

    }
}
