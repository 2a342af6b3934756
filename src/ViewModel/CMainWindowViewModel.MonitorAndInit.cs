/*
 * Handles the main window's startup sequence and its monitor on/off switch for a sensor device,
 * plus helpers that turn shared state into UI flags and a system-info tree. InitApp resets the
 * application state and calls InitSettingParameter, which puts the device into user setting mode
 * and checks that it is reachable. It then runs InitSerialNumber and the UI initializers, and
 * finally uses the sensor mode to decide whether to call DataMonitorFunc or DataReadFunc.
 * DataMonitorFunc moves the device to NORMAL mode when needed, reads the monitor setting
 * parameters, advances the read state and reloads the child view models. CreateSystemInfo and
 * SetChannelInfo read DclAppInfo and DclSettingParameter, so they must run after those have been
 * filled. All methods share state through DclAppInfo, DclIFU and DclSettingParameter.
 */
using System;
using System.Windows;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Grids;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Printing;
using System.Windows.Controls;
using System.Security.Cryptography;

using SDManager3.Properties;
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.ViewModel;
using SDManager3.View;
using TreeNodeModel = SDManager3.Common.TreeModel.TreeNodeModel;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// CMainWindowViewModelクラス
    /// </summary>
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        /// DataMonitor処理
        /// </summary>
        /// <param name="dialog">True:確認ダイアログを表示する,False-確認ダイアログを非表示する</param>
        /// <returns></returns>
        private bool DataMonitorFunc(bool dialog = true)
        {
            // Only a successful start of monitoring sets this to true. Stopping monitoring, a
            // cancelled mode change, a failed mode change and a failed parameter read all return
            // false.
            bool isSuccess = false;

            // Cleared when the user cancels the confirmation. That keeps canMonitorFlg false, so
            // the method then returns without further device traffic.
            bool isDisplay;
            CDlgWaiting dw;

            try
            {
                // Paired with MainThreadStartCallBack in the finally block, so the main thread is
                // restarted even if any device call or dialog below throws.
                MainThreadStopCallBack();

                // Stays false while the method runs. It is set back to true only at the end of the
                // try block, so an exception leaves it false.
                DclAppInfo.IsBeamCheckOK = false;
                // Shared by both waiting-dialog delegates. It starts at NORMAL, so when the device
                // is already in a monitorable mode the parameter read runs without any mode
                // change.
                EErrorCode ret = EErrorCode.NORMAL;
                // The channel and connection count are captured once here, so both delegates use
                // the same values.
                int diChannel = DclAppInfo.DISelectChannel;
                int diConnectCnt = DclAppInfo.DiConnection;
                bool canMonitorFlg = false;

                isDisplay = true;

                // When monitoring is off, this branch starts it. When monitoring is on, the else
                // branch only clears the flag and icon and does not talk to the device. NORMAL,
                // TEACHNG_DIP and LOCKOUT count as monitorable; every other mode has to be
                // switched to NORMAL first.
                if(DclAppInfo.DbIsMonitoring == false)
                {
                    //状態の確認と変更
                    if ((DclAppInfo.DeSensorMode != ESensorMode.NORMAL)
                        && (DclAppInfo.DeSensorMode != ESensorMode.TEACHNG_DIP)
                        && (DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT))
                    {
                        // With dialog == false the mode change goes ahead without asking. InitApp
                        // passes true, but only for NORMAL and LOCKOUT, which skip this whole
                        // block.
                        if (dialog)
                        {
                                // Choosing Cancel skips both the mode change and the monitor
                                // start, so the device stays in its current mode.
                                if (MessageBox.Show(Resources.Msg_Sensor_Mode_Change_To_Normal, "", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                                {
                                    isDisplay = false;
                                }
                        }

                        if (isDisplay)
                        {
                                // Runs inside the waiting dialog. From TEACHING_TOOL the device
                                // first goes to SETTING_USER and then to NORMAL; any other
                                // non-monitorable mode goes straight to NORMAL. After the switch,
                                // the mode is read back from the device and stored, so
                                // DeSensorMode reflects the device. canMonitorFlg becomes true
                                // only if every step returned NORMAL.
                                dw = new CDlgWaiting(Resources.Msg_Please_Wait, delegate
                                {
                                    if(DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                                    {
                                        ret = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, DclAppInfo.DeSensorMode);
                                    }

                                    if(ret == EErrorCode.NORMAL)
                                    {
                                        ret = DclIFU.SetSensorMode(ESensorMode.NORMAL, DclAppInfo.DeSensorMode);
                                        if (ret == EErrorCode.NORMAL)
                                        {
                                            CSensorModeInfo DclSensorModeInfo = DclIFU.GetSensorMode();
                                            ret = DclSensorModeInfo.GetErrorCode();
                                            DclAppInfo.DeSensorMode = DclSensorModeInfo.GetSensorMode();
                                        }
                                        if (ret == EErrorCode.NORMAL)
                                        {
                                            canMonitorFlg = true;
                                        }
                                    }
                                });
                                // ShowDialog blocks until the delegate has finished, so ret and
                                // canMonitorFlg are final before they are checked below.
                                dw.ShowDialog();

                                // Runs whether the mode change succeeded or failed, so the
                                // displayed state follows whatever mode was read back.
                                RefreshSensorStateDelegate();
                        }
                    }
                    else
                    {
                        // The device is already monitorable. ret is still NORMAL, so the parameter
                        // read below runs straight away.
                        canMonitorFlg = true;
                    }

                    //モニター開始
                    if (canMonitorFlg)
                    {
                            // Reads the monitor parameters for the selected channel and connection
                            // count. DclSettingParameter is passed by ref and then replaced with
                            // the returned parameter object. The UI values are refreshed and
                            // SaveCRCforReadWrite is called only when the read succeeded.
                            dw = new CDlgWaiting(Resources.Msg_Please_Wait, delegate
                            {
                                if (ret == EErrorCode.NORMAL)
                                {
                                    CSettingParameterInfo DclSettingParameterInfo = DclIFU.GetMonitorSettingParameter(diChannel, diConnectCnt, ref DclSettingParameter);
                                    ret = DclSettingParameterInfo.GetErrorCode();

                                    if (ret == EErrorCode.NORMAL)
                                    {
                                        DclSettingParameter = DclSettingParameterInfo.GetSettingParameter();

                                        SetUISettingParam(false, 0);

                                        DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);
                                    }
                                }
                            });

                            dw.ShowDialog();


                        // ret here is the result of the parameter read (or of the earlier mode
                        // change), so every later step assumes DclSettingParameter now holds the
                        // freshly read values.
                        if (ret == EErrorCode.NORMAL)
                        {
                            isSuccess = true;
                            DclAppInfo.DbIsMonitoring = true;
                            IconMonitor = DclImgMonitorON;

                            // Adds the monitor variant to the current read state: INIT becomes
                            // READ_COMP_MONITOR, READ_COMP_USER becomes READ_COMP_USER_MONITOR and
                            // READ_COMP_ADMIN becomes READ_COMP_ADMIN_MONITOR. Any other state,
                            // for example one that already has a monitor variant, is left
                            // unchanged.
                            switch (DclAppInfo.DeReadState)
                            {
                                case ReadState.INIT:
                                    DclAppInfo.DeReadState = ReadState.READ_COMP_MONITOR;
                                    break;
                                case ReadState.READ_COMP_USER:
                                    DclAppInfo.DeReadState = ReadState.READ_COMP_USER_MONITOR;
                                    break;
                                case ReadState.READ_COMP_ADMIN:
                                    DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN_MONITOR;
                                    break;
                            }

                            //Update Rated Response Time
                            ReadRatedResponseTime();

                            //Reflect setting value to UI
                            DclVmIncidentLightChart.UpdateView();
                            // All of these reloads come after DclSettingParameter was replaced
                            // above. The chart, list and analysis views use UpdateView, while the
                            // setting pages use InitData.
                            DclVmIncidentLightList.UpdateView();
                            DclVmInterferenceLightChart.UpdateView();
                            DclVmInterferenceLightList.UpdateView();
                            DclVmMutSixSigmaAnalyze.UpdataView();
                            DclVmInterlock.InitData();
                            DclVmEndCapLamp.InitData();
                            DclVmFixBlanking.InitData();
                            DclVmFltBlanking.InitData();
                            DclVmMutOverride.InitData();
                            DclVmPreReset.InitData();
                            DclVmReducedResolution.InitData();
                            DclVmWarningZone.InitData();
                            DclVmSlowResponse.InitData();
                            DclVmSettingRecovery.UpdateView();
                            DclVmAreaBeamInd.InitData();
                            DclVmStableLightTresh.InitData();
                            DclVmVibDetect.InitData();
                            DclVmExtTestFuction.InitData();
                            DclVmTeachingMethod.InitData();
                            DclVmRangeSelection.InitData();
                            DclVmResetSettings.InitData();

                            //Added log information
                            DclVmLogsHistory.UpdateView(false);

                            // Must come after ReadRatedResponseTime above, because the tree's
                            // response-time node is built from DstrRatedResponseTime.
                            CreateSystemInfo();
                            UpdateView(false);
                            UpdateTreeView();
                        }
                        else
                        {
                            // Reached only when the mode was monitorable (or the switch succeeded)
                            // but a later step failed. The monitoring flag, icon and read state
                            // keep their old values. A cancelled or failed mode change skips this
                            // block entirely and shows no warning.
                            DclVmWarningMessage.SetWarningMessage(Resources.WarMess_CommunicationFail);
                        }
                    }
                }
                else
                {
                    // Stopping monitoring leaves DeReadState as it is, so a later start adds the
                    // monitor variant again only from INIT, READ_COMP_USER or READ_COMP_ADMIN.
                    DclAppInfo.DbIsMonitoring = false;

                    IconMonitor = DclImgMonitorOFF;
                }

                // Reached on every path that does not throw, including cancel and failure.
                DclAppInfo.IsBeamCheckOK = true;
            }
            finally
            {
                // Restarts the main thread whatever happened above, including exceptions.
                MainThreadStartCallBack();
            }


            // Callers only get true after a successful start. InitApp does not check the result.
            return isSuccess;
        }

        /// <summary>
        /// CreateSystemInfo
        /// </summary>
        private void CreateSystemInfo()
        {
            // A new collection replaces the old one on every call. The tree has a single "Root"
            // node, added at the end once it is fully built.
            SystemInfo = new ObservableCollection<TreeNodeModel>();

            TreeNodeModel root = new TreeNodeModel();
            root.cName = "Root";

            // The group nodes are created expanded and not selectable, so the tree serves as a
            // read-only display.
            TreeNodeModel TopNode = new TreeNodeModel();
            TopNode.cName = Resources.Top_SysInfo_Title;
            TopNode.IsSelectable = false;
            TopNode.IsExpanded = true;

            int idx = DclAppInfo.DISelectChannel;

            TreeNodeModel innerNode1 = new TreeNodeModel();
            innerNode1.IsSelectable = false;
            // An empty response time produces a label ending in ": ". The Intelligent Tap fields
            // below show "N/A" in that case instead.
            if (DstrRatedResponseTime == "")
            {
                innerNode1.cName = Resources.Top_SysInfo_ResTime + ": ";
            }
            else
            {
                innerNode1.cName = Resources.Top_SysInfo_ResTime + ": " + DstrRatedResponseTime;
            }
            TopNode.Children.Add(innerNode1);

            TreeNodeModel innerNode2 = new TreeNodeModel();
            // Shows DiConnection, the number of sensor nodes built in the loop below.
            innerNode2.cName = Resources.Top_SysInfo_Conn + ": " + DclAppInfo.DiConnection;
            innerNode2.IsSelectable = false;
            TopNode.Children.Add(innerNode2);

            root.Children.Add(TopNode);

            TreeNodeModel ItapNode = new TreeNodeModel();
            ItapNode.cName = Resources.IntelligentTap;
            ItapNode.IsSelectable = false;
            ItapNode.IsExpanded = true;

            TreeNodeModel ITInnerNode = new TreeNodeModel();
            ITInnerNode.IsSelectable = false;
            // These strings are filled by GetStringReadoutITAP in InitSettingParameter. If that
            // branch never ran, they show "N/A" when empty.
            if (DstrIntelligentTapFormString == "")
            {
                ITInnerNode.cName = Resources.FormString + ": N/A";
            }
            else
            {
                ITInnerNode.cName = Resources.FormString + ": " + DstrIntelligentTapFormString;
            }
            ItapNode.Children.Add(ITInnerNode);

            TreeNodeModel ITInnerNode1 = new TreeNodeModel();
            ITInnerNode1.IsSelectable = false;
            if (DstrIntelligentTapSerialNumber == "")
            {
                ITInnerNode1.cName = Resources.Top_ChInfo_LOT + ": N/A";
            }
            else
            {
                ITInnerNode1.cName = Resources.Top_ChInfo_LOT + ": " + DstrIntelligentTapSerialNumber;
            }
            ItapNode.Children.Add(ITInnerNode1);

            // The Intelligent Tap group is added only in SETTING_ADMIN, SETTING_USER or
            // TEACHING_TOOL mode. In other modes its nodes are built but not shown.
            if( (DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                || (DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER) 
                || (DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
            {
                root.Children.Add(ItapNode);
            }

            // One node per connected sensor, numbered from 1: index 0 is titled with " 1".
            // DlstSensorForm and DclSettingParameter.GetSensorBasic must provide an entry for each
            // index below DiConnection.
            for (int i=0;i<DclAppInfo.DiConnection;i++)
            {
                TreeNodeModel SensorNode = new TreeNodeModel();
                SensorNode.cName = Resources.Top_ChInfo_Ttitle + " " + (i + 1);
                SensorNode.IsExpanded = true;
                SensorNode.IsSelectable = false;

                // This writes "N/A" back into DclAppInfo.DlstSensorForm itself, so later readers
                // of that list see "N/A" instead of an empty string.
                if (DclAppInfo.DlstSensorForm[i] == "")
                {
                    DclAppInfo.DlstSensorForm[i] = "N/A";
                }

                TreeNodeModel innerNodeForm = new TreeNodeModel();
                innerNodeForm.cName = Resources.Top_ChInfo_Form + ": " +  DclAppInfo.DlstSensorForm[i];
                innerNodeForm.IsSelectable = false;
                SensorNode.Children.Add(innerNodeForm);

                TreeNodeModel innerNodeId = new TreeNodeModel();
                // The serial comes from GetSerialNumberForDisplay, not directly from
                // DstrSerialNumber, which InitSerialNumber fills.
                innerNodeId.cName = Resources.Top_ChInfo_Serial + ": " + DclAppInfo.GetSerialNumberForDisplay(i);
                innerNodeId.IsSelectable = false;
                SensorNode.Children.Add(innerNodeId);

                TreeNodeModel innerNodePitch = new TreeNodeModel();

                // The axis count uses the form stored in DclSettingParameter, not the form in
                // DlstSensorForm. For form "60" it is twice the beam count, so 20 beams shows 40;
                // otherwise it equals the beam count.
                int iBeamSum = DclSettingParameter.GetSensorBasic(i).GetBeamsNum();
                int iAxis = 0;
                if (DclSettingParameter.GetSensorBasic(i).GetSensorForm().Equals("60"))
                {
                    iAxis = iBeamSum * 2;
                }
                else
                {
                    iAxis = iBeamSum;
                }
                innerNodePitch.cName = Resources.Top_ChInfo_Axis + ": " + iAxis;
                innerNodePitch.IsSelectable = false;
                SensorNode.Children.Add(innerNodePitch);

                TreeNodeModel innerNodeBeam = new TreeNodeModel();
                // Forms "60", "70" and "72" always show 30mm. Any other form shows
                // GetPitchInteger, so a pitch of 14 shows "14mm".
                if (DclSettingParameter.GetSensorBasic(i).GetSensorForm().Equals("60") ||
                    DclSettingParameter.GetSensorBasic(i).GetSensorForm().Equals("70") ||
                    DclSettingParameter.GetSensorBasic(i).GetSensorForm().Equals("72"))
                {
                    innerNodeBeam.cName = Resources.Top_ChInfo + ": " + 30 + "mm";
                }
                else
                {
                    innerNodeBeam.cName = Resources.Top_ChInfo + ": " + DclSettingParameter.GetSensorBasic(i).GetPitchInteger() + "mm";
                }
                innerNodeBeam.IsSelectable = false;
                SensorNode.Children.Add(innerNodeBeam);

                root.Children.Add(SensorNode);
            }

            // Added last, so the bound collection receives the whole tree in one change.
            SystemInfo.Add(root);
        }

        /// <summary>
        /// IsEnableViewModel
        /// </summary>
        /// <param name="inDclView"></param>
        /// <returns></returns>
        private bool IsEnableViewModel(CViewModelBase inDclView)
        {
            // Returns false for null and for any type not listed below.
            bool isEnable = false;

            if (inDclView != null)
            {
                // Matches on the runtime type's simple name, so renaming a view-model class makes
                // it fall to default and report false. The four light views share
                // isEnableRecvLight and both log views share isEnableLogInfo. CSttsInfoViewModel
                // reads the IsEnableSttsInfo property; the other cases read the backing fields.
                switch (inDclView.GetType().Name)
                {
                    case "CIncidentLighChartViewModel":
                    case "CIncidentLighListViewModel":
                    case "CInterferenceLightChartViewModel":
                    case "CInterferenceLightListViewModel":
                        isEnable = isEnableRecvLight;
                        break;
                    case "CSttsInfoViewModel":
                        isEnable = IsEnableSttsInfo;
                        break;
                    case "CMutSixSigmaAnalyzeViewModel":
                        isEnable = isEnableMutStatics;
                        break;
                    case "CLogsHistoryViewModel":
                    case "CLogInfoViewModel":
                        isEnable = isEnableLogInfo;
                        break;
                    case "CInterlockEDMViewModel":
                        isEnable = isEnableInterlockEMD;
                        break;
                    case "CAuxEndCapLampViewModel":
                        isEnable = isEnableAuxEndCap;
                        break;
                    case "CMutOverrideViewModel":
                        isEnable = isEnableMutOverride;
                        break;
                    case "CFixBlankingViewModel":
                        isEnable = isEnableFixBlanking;
                        break;
                    case "CFltBlankingViewModel":
                        isEnable = isEnableFltBlanking;
                        break;
                    case "CPreResetViewModel":
                        isEnable = isEnablePreReset;
                        break;
                    case "CReducedResolutionViewModel":
                        isEnable = isEnableReduceResolution;
                        break;
                    case "CWarningZoneViewModel":
                        isEnable = isEnableWarningZone;
                        break;
                    case "CSlowResponseViewModel":
                        isEnable = isEnableSlowResTime;
                        break;
                    case "CSettingRecoveryViewModel":
                        isEnable = isEnableSetRecovery;
                        break;
                    case "CVibrationDetectionViewModel":
                        isEnable = isEnableVibDetection;
                        break;
                    case "CAreaBeamIndicationsViewModel":
                        isEnable = isEnableAreaBeamIndicator;
                        break;
                    case "CStableLightThresholdViewModel":
                        isEnable = isEnableStableLightTreshold;
                        break;
                    case "CExternalTestFunctionViewModel":
                        isEnable = isEnableExtTestFunc;
                        break;
                    case "CRangeSelectionViewModel":
                        isEnable = isEnableRangeSelection;
                        break;
                    case "CResetSettingsViewModel":
                        isEnable = isEnableResetSettings;
                        break;
                    case "CTeachingMethodViewModel":
                        isEnable = isEnableTeaching;
                        break;
                    // Types not listed, such as the top page, get false.
                    default:
                        break;
                }
            }

            return isEnable;
        }

        /// <summary>
        /// SetChannelInfo
        /// </summary>
        private void SetChannelInfo()
        {
            // Enables the first N channel buttons for 0 to 3 connections; for example 2 enables
            // Ch1 and Ch2 and disables Ch3. Any other count leaves the three flags as they were.
            switch(DclAppInfo.DiConnection)
            {
                case 3:
                    IsEnableCh1 = true;
                    IsEnableCh2 = true;
                    IsEnableCh3 = true;
                    break;
                case 2:
                    IsEnableCh1 = true;
                    IsEnableCh2 = true;
                    IsEnableCh3 = false;
                    break;
                case 1:
                    IsEnableCh1 = true;
                    IsEnableCh2 = false;
                    IsEnableCh3 = false;
                    break;
                case 0:
                    IsEnableCh1 = false;
                    IsEnableCh2 = false;
                    IsEnableCh3 = false;
                    break;
                default:
                    break;
            }

            // DISelectChannel is zero-based. The selected channel shows its "Selected" visual and
            // hides its plain one, and the other channels do the opposite. Channels 2 and 3 change
            // only when enabled, so a disabled channel keeps its previous visibility. Example:
            // channel 1 selected with 2 connections gives Ch1 plain, Ch2 selected and Ch3
            // untouched. These checks read the isEnableCh fields, not the properties assigned
            // above.
            switch (DclAppInfo.DISelectChannel)
            {
                case 0:
                    if (isEnableCh1)
                    {
                        IsVisibilityCh1Selected = System.Windows.Visibility.Visible;
                        IsVisibilityCh1 = System.Windows.Visibility.Hidden;
                    }

                    if (isEnableCh2)
                    {
                        IsVisibilityCh2Selected = System.Windows.Visibility.Hidden;
                        IsVisibilityCh2 = System.Windows.Visibility.Visible;
                    }

                    if (isEnableCh3)
                    {
                        IsVisibilityCh3Selected = System.Windows.Visibility.Hidden;
                        IsVisibilityCh3 = System.Windows.Visibility.Visible;
                    }
                    break;
                case 1:
                    IsVisibilityCh1Selected = System.Windows.Visibility.Hidden;
                    IsVisibilityCh1 = System.Windows.Visibility.Visible;

                    if (isEnableCh2)
                    {
                        IsVisibilityCh2Selected = System.Windows.Visibility.Visible;
                        IsVisibilityCh2 = System.Windows.Visibility.Hidden;
                    }
                    if (isEnableCh3)
                    {
                        IsVisibilityCh3Selected = System.Windows.Visibility.Hidden;
                        IsVisibilityCh3 = System.Windows.Visibility.Visible;
                    }
                    break;
                case 2:
                    IsVisibilityCh1Selected = System.Windows.Visibility.Hidden;
                    IsVisibilityCh1 = System.Windows.Visibility.Visible;
                    if (isEnableCh2)
                    {
                        IsVisibilityCh2Selected = System.Windows.Visibility.Hidden;
                        IsVisibilityCh2 = System.Windows.Visibility.Visible;
                    }
                    if (isEnableCh3)
                    {
                        IsVisibilityCh3Selected = System.Windows.Visibility.Visible;
                        IsVisibilityCh3 = System.Windows.Visibility.Hidden;
                    }
                    break;
                default:
                    break;
            }

            // Only the view model currently shown is reloaded, compared by reference, so the new
            // channel is reflected without reloading every page.
            if (CurrentViewModel == DclVmIncidentLightChart)
            {
                DclVmIncidentLightChart.UpdateView();
            }
            else if (CurrentViewModel == DclVmIncidentLightList)
            {
                DclVmIncidentLightList.UpdateView();
            }
            else if (CurrentViewModel == DclVmInterferenceLightChart)
            {
                DclVmInterferenceLightChart.UpdateView();
            }
            else if (CurrentViewModel == DclVmInterferenceLightList)
            {
                DclVmInterferenceLightList.UpdateView();
            }
            else if (CurrentViewModel == DclVmEndCapLamp)
            {
                DclVmEndCapLamp.InitData();
            }
            else if (CurrentViewModel == DclVmFixBlanking)
            {
                DclVmFixBlanking.InitData();
            }
            else if (CurrentViewModel == DclVmFltBlanking)
            {
                DclVmFltBlanking.InitData();
            }
            else if (CurrentViewModel == DclVmMutOverride)
            {
                DclVmMutOverride.InitData();
            }
            else if (CurrentViewModel == DclVmReducedResolution)
            {
                DclVmReducedResolution.InitData();
            }
            else if (CurrentViewModel == DclVmWarningZone)
            {
                DclVmWarningZone.InitData();
            }
            else if (CurrentViewModel == DclVmEndCapLamp)
            {
                DclVmEndCapLamp.InitData();
            }
            else if (CurrentViewModel == DclVmInterlock)
            {
                DclVmInterlock.InitData();
            }
            else if (CurrentViewModel == DclVmPreReset)
            {
                DclVmPreReset.InitData();
            }
            else if (CurrentViewModel == DclVmSlowResponse)
            {
                DclVmSlowResponse.InitData();            
            }
            else if (CurrentViewModel == DclVmAreaBeamInd)
            {
                // Selecting area beam indications also reloads the end-cap lamp view model.
                DclVmAreaBeamInd.InitData();
                //Update Status Viewer if can
                DclVmEndCapLamp.InitData();
            }
            else if (CurrentViewModel == DclVmVibDetect)
            {
                DclVmVibDetect.InitData();
            }
            else if (CurrentViewModel == DclVmTeachingMethod)
            {
                DclVmTeachingMethod.InitData();
            }
            else if (CurrentViewModel == DclVmStableLightTresh)
            {
                DclVmStableLightTresh.InitData();
            }
            else if (CurrentViewModel == DclVmResetSettings)
            {
                DclVmResetSettings.InitData();
            }
            else if (CurrentViewModel == DclVmRangeSelection)
            {
                DclVmRangeSelection.InitData();
            }
            else if (CurrentViewModel == DclVmExtTestFuction)
            {
                DclVmExtTestFuction.InitData();
            }
            else
            {
                // Any view model not matched above, including the top page and the status and
                // analysis views, falls through to a refresh of the two log views.
                DclVmLogsHistory.UpdateView(false);
                DclVmLogInfo.InitData();
            }
        }

        /// <summary>
        /// InitSerialNumber
        /// </summary>
        private void InitSerialNumber()
        {
            // Offline mode does nothing, so serials and forms keep whatever values they already
            // had.
            EErrorCode ret = EErrorCode.NORMAL;

            if (DclAppInfo.IsOffline == false)
            {
                // The serial numbers are requested once and then fetched channel by channel. A
                // failed channel keeps its previous serial. If the request itself fails, no
                // serials are read, but the form request below still runs.
                ret = DclIFU.RequestMonitorSerialNum();
                if (ret == EErrorCode.NORMAL)
                {
                    for (int inch = 0; inch < DclAppInfo.DiConnection; inch++)
                    {
                        string serial = "";

                        ret = DclIFU.GetMonitorSerialNum(inch, ref serial);
                        if (ret == EErrorCode.NORMAL)
                        {
                            DclAppInfo.DstrSerialNumber[inch] = serial;
                        }
                    }
                }

                ret = DclIFU.RequestMonitorSensorAsciiForm();
                if (ret == EErrorCode.NORMAL)
                {
                    // strForms has three slots, indexed by channel 0 to 2. Each channel's form is
                    // copied into DlstSensorForm only when that channel's read succeeds.
                    string[] strForms = new string[3];
                    strForms[0] = "";
                    strForms[1] = "";
                    strForms[2] = "";
                    for (int inch = 0; inch < DclAppInfo.DiConnection; inch++)
                    {
                        ret = DclIFU.GetMonitorSensorAsciiForm(inch, ref strForms[inch]);
                        if (ret == EErrorCode.NORMAL)
                        {
                            DclAppInfo.DlstSensorForm[inch] = strForms[inch];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// InitSettingParameter
        /// </summary>
        /// <param name="outDstrErrorMsg"></param>
        /// <returns></returns>
        private bool InitSettingParameter(ref string outDstrErrorMsg)
        {
            // Returns false with outDstrErrorMsg set on the first blocking error. Returns true
            // when offline or when every check passes.
            EErrorCode ret = EErrorCode.NORMAL;

            // Replaced with an empty parameter object even when offline. Anything that reads it
            // before monitoring or a data read sees defaults.
            DclSettingParameter = new CSettingParameter();
            if (DclAppInfo.IsOffline == false)
            {
                // SetSensorMode
                if ((DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                ||  (DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                ||  (DclAppInfo.DeSensorMode == ESensorMode.SETTING_FACTORY)
                ||  (DclAppInfo.DeSensorMode == ESensorMode.SETTING_DEV))
                {
                    // From admin, teaching-tool, factory or development mode the device is first
                    // switched to SETTING_USER, with the current mode passed as the second
                    // argument. On success DeSensorMode is set locally, without reading the mode
                    // back. On failure the method stops here.
                    ret = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, DclAppInfo.DeSensorMode);
                    if (ret != EErrorCode.NORMAL)
                    {
                        outDstrErrorMsg = Resources.Msg_Init_Sensor_Mode_Change_Error;
                        return false;
                    }

                    DclAppInfo.DeSensorMode = ESensorMode.SETTING_USER;
                }

                //Check if in connection
                if(DclAppInfo.DeSensorMode == ESensorMode.NONE)
                {
                    // Checked after the switch above. Modes outside that list, such as NONE or
                    // BACKUPANDRESTORE, reach these checks unchanged.
                    outDstrErrorMsg = Resources.Msg_Sensor_is_not_in_connection_new;
                    return false;
                }

                //Check if in Backup and Restore
                if (DclAppInfo.DeSensorMode == ESensorMode.BACKUPANDRESTORE)
                {
                    outDstrErrorMsg = Resources.Msg_Sensor_is_in_BackupAndRestore;
                    return false;
                }

                //Read Sensor Information Data
                ret = ReadSensorInfo();

                // Called before the next condition, which reads DbIsReceiver, DbIsEmitter and
                // IsOnlyTAP.
                DclIFU.GetControllerSttsFirst();

                // Used when no receiver or emitter was found, or only the tap is present. Yes
                // switches to SETTING_USER if needed, reads the tap strings and re-reads the
                // connected configuration. No ends the whole process at once with exit code 0.
                if ((DclIFU.DbIsReceiver == false && DclIFU.DbIsEmitter == false) || DclIFU.IsOnlyTAP)
                {
                    if (MessageBox.Show(Resources.ITapRide, "", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        ESensorMode tmpBeforeMode = ESensorMode.NORMAL;

                        // Already in SETTING_USER means no switch is needed. Otherwise
                        // DeSensorMode is updated only if the switch succeeds.
                        switch (DclAppInfo.DeSensorMode)
                        {
                            case ESensorMode.SETTING_USER:
                                break;
                            default:
                                tmpBeforeMode = DclAppInfo.DeSensorMode;
                                ret = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.NORMAL);
                                if (ret == EErrorCode.NORMAL)
                                {
                                    DclAppInfo.DeSensorMode = ESensorMode.SETTING_USER;
                                }
                                break;
                        }
                        // Fills the Intelligent Tap form, serial and software version by ref.
                        // CreateSystemInfo later reads the form and serial.
                        DclIFU.GetStringReadoutITAP(ref DstrIntelligentTapFormString, ref DstrIntelligentTapSerialNumber, ref DstrIntelligentTapSoftVersion);

                        //Read Connected configuration
                        ret = ReadConnectedConfig();
                    }
                    else
                    {
                        Environment.Exit(0); // stop process
                    }
                }

                // ret comes from ReadSensorInfo, or from ReadConnectedConfig if the tap branch
                // ran. CheckSensorInfo runs only when that step succeeded.
                if (ret == EErrorCode.NORMAL)
                {
                    //Check Sensor Information
                    ret = CheckSensorInfo();
                }

                // A failure in any of the read or check steps gives the same unconnectable
                // message.
                if (ret != EErrorCode.NORMAL)
                {
                    outDstrErrorMsg = Resources.Msg_Sensor_Unconnectable;
                    return false;
                }

                //Check Edit Mode
                CheckEditMode();
            }

            // Also reached directly when offline, leaving DclSettingParameter as the empty object
            // created above.
            return true;
        }

        /// <summary>
        /// GetViewNameFromViewModelName
        /// </summary>
        /// <param name="DstrViewName"></param>
        /// <returns></returns>
        private string GetViewNameFromViewModelName(string DstrViewName)
        {
            // For example "CLogInfoViewModel" maps to "CLogInfo". Any unlisted name, including an
            // empty string, returns "".
            string rename = "";

            // Each known view-model name maps to its view name, in most cases by dropping the
            // "ViewModel" suffix.
            switch (DstrViewName)
            {
                case "CIncidentLighChartViewModel":
                    rename = "CIncidentLighChart";
                    break;
                case "CIncidentLighListViewModel":
                    rename = "CIncidentLighList";
                    break;
                case "CInterferenceLightChartViewModel":
                    rename = "CInterferenceLightChart";
                    break;
                case "CInterferenceLightListViewModel":
                    rename = "CInterferenceLightList";
                    break;
                case "CMutSixSigmaAnalyzeViewModel":
                    rename = "CMutSixSigmaAnalyze";
                    break;
                case "CLogsHistoryViewModel":
                    rename = "CLogsHistory";
                    break;
                case "CLogInfoViewModel":
                    rename = "CLogInfo";
                    break;
                case "CInterlockEDMViewModel":
                    rename = "CInterlockEDM";
                    break;
                case "CAuxEndCapLampViewModel":
                    rename = "CAuxEndCapLamp";
                    break;
                case "CFixBlankingViewModel":
                    rename = "CFixBlanking";
                    break;
                case "CFltBlankingViewModel":
                    rename = "CFltBlanking";
                    break;
                case "CMutOverrideViewModel":
                    rename = "CMutOverride";
                    break;
                case "CPreResetViewModel":
                    rename = "CPreReset";
                    break;
                case "CReducedResolutionViewModel":
                    rename = "CReducedResolution";
                    break;
                case "CWarningZoneViewModel":
                    rename = "CWarningZone";
                    break;
                case "CSlowResponseViewModel":
                    rename = "CSlowResponse";
                    break;
                case "CSttsInfoViewModel":
                    rename = "CSttsInfo";
                    break;
                case "CSettingRecoveryViewModel":
                    rename = "CSettingRecovery";
                    break;
                case "CAreaBeamIndicationsViewModel":
                    rename = "CAreaBeamIndications";
                    break;
                case "CVibrationDetectionViewModel":
                    rename = "CVibrationDetection";
                    break;
                // This entry does not follow the suffix rule: the view name is
                // "CSynchronizedMethod", not "CSynchronizationMethod".
                case "CSynchronizationMethodViewModel":
                    rename = "CSynchronizedMethod";
                    break;
                case "CStableLightThresholdViewModel":
                    rename = "CStableLightThreshold";
                    break;
                case "CExternalTestFunctionViewModel":
                    rename = "CExternalTestFunction";
                    break;
                case "CTeachingMethodViewModel":
                    rename = "CTeachingMethod";
                    break;
                case "CRangeSelectionViewModel":
                    rename = "CRangeSelection";
                    break;
                case "CResetSettingsViewModel":
                    rename = "CResetSettings";
                    break;
                default:
                    rename = "";
                    break;
            }

            return rename;
        }

        /// <summary>
        /// DisableUI
        /// </summary>
        private void DisableUI()
        {
            // Turns off every file, language, read/write and feature command flag listed here. The
            // channel flags IsEnableCh1 to IsEnableCh3 are not changed.
            IsEnableFileNew = false;
            IsEnableFileOpen = false;
            IsEnableSave = false;
            IsEnableSaveAs = false;
            IsEnableChgPass = false;
            IsEnableClrPass = false;
            IsEnablePrint = false;
            IsEnableLang = false;
            IsEnableJapanese = false;
            IsEnableEnglish = false;
            IsEnableDeutsch = false;
            IsEnableItaliano = false;
            IsEnableChinese = false;
            IsEnableAbout = false;
            IsEnableF3SGRead = false;
            IsEnableF3SGWrite = false;
            IsEnableMonitor = false;
            IsEnableList = false;
            IsEnableRecvLight = false;
            IsEnableSttsInfo = false;
            IsEnableMutStatics = false;
            IsEnableLogInfo = false;
            IsEnableSetRecovery = false;

            IsEnableInterlockEMD = false;
            IsEnableAuxEndCap = false;
            IsEnableFixBlanking = false;
            IsEnableFltBlanking = false;
            IsEnableMutOverride = false;
            IsEnablePreReset = false;
            IsEnableReduceResolution = false;
            IsEnableWarningZone = false;
            IsEnableSlowResTime = false;
            IsEnableAreaBeamIndicator = false;
            IsEnableStableLightTreshold = false;
            IsEnableVibDetection = false;
            IsEnableExtTestFunc = false;
            IsEnableResetSettings = false;
            IsEnableRangeSelection = false;
            IsEnableTeaching = false;
            IsEnablePSDI = false;
        }

        /// <summary>
        /// InitApp
        /// </summary>
        /// <param name="outDstrErrMsg"></param>
        /// <returns></returns>
        private bool InitApp(ref string outDstrErrMsg)
        {
            // Any exception thrown during startup is caught below and reported as "not in
            // connection". State changed before the throw stays as it was.
            try
            {
                // Resets file, password, read-state and monitoring state before talking to the
                // device, so each launch starts from INIT with monitoring off.
                DclAppInfo.IsFileRead = false;
                DclAppInfo.IsSaveLocate = false;
                DstrAdminPassword = "";
                DclAppInfo.DeReadState = ReadState.INIT;
                DclAppInfo.DbIsMonitoring = false;
                IconMonitor = DclImgMonitorOFF;
                DclAppInfo.IsFltAdjustment = true;

                string strErrMsg = "";
                // A failure here returns that method's specific message, and none of the
                // initialization below runs.
                if (InitSettingParameter(ref strErrMsg) == false)
                {
                    outDstrErrMsg = strErrMsg;
                    return false;
                }

                // Must run before CreateSystemInfo, which reads DstrSerialNumber through
                // GetSerialNumberForDisplay and reads DlstSensorForm.
                InitSerialNumber();

                //Initialize ControllerInfomation
                if (DclIFU != null)
                {
                    ControllerInformationInfo DclControllerInformationInfo = DclIFU.GetControllerInformation();
                }

                //Initialize UI floating
                InitUIFloating();

                //Initialize Error and Warning Log
                InitErrorWarningLog();

                //Initialize View Language
                InitViewLang();

                //Update Rated Response Time
                ReadRatedResponseTime();

                //Intialize to Setting Mode
                SetSensorMode();

                // Runs after SetSensorMode. It depends on DiConnection and DISelectChannel being
                // set by the reads above.
                SetChannelInfo();

                //Initialize Ribbon Menu
                RibbonInIt();

                //Initialize View
                UpdateView(false);
                // The views are first built here from the startup state. DataMonitorFunc or
                // DataReadFunc below may update them again.
                UpdateTreeView();

                //Intialize Resize
                ResizeInIt();

                //Init Flag
                DclAppInfo.DbIsRaunch = true;

                // NORMAL and LOCKOUT are monitorable, so DataMonitorFunc starts monitoring without
                // the mode-change dialog. In SETTING_USER, if channel 0 is neither receiver nor
                // emitter, IsBackUpEmpty is set and a warning is shown; otherwise the settings are
                // read through DataReadFunc. Other modes start with neither.
                switch (DclAppInfo.DeSensorMode)
                {
                    case ESensorMode.NORMAL:
                    case ESensorMode.LOCKOUT:
                        DataMonitorFunc(true);
                        break;
                    case ESensorMode.SETTING_USER:
                        if (DclIFU.IsReceiver[0] == false && DclIFU.IsEmitter[0] == false)
                        {
                            IsBackUpEmpty = true;
                            DclVmWarningMessage.SetWarningMessage(Resources.ITapWriteError);
                        }
                        else
                        {
                            BeforeMode = ESensorMode.SETTING_USER;
                            DataReadFunc();
                        }
                        break;
                    default:
                        break;
                }

                //Create TreeView
                CreateSystemInfo();

                //Set Current ViewModel TopPage
                CurrentViewModel = DclVmTopPage;
                // The tree is rebuilt after the mode-specific reads above, so it reflects the
                // final mode and the tap strings. The top page is then set both as
                // CurrentViewModel and through the view-change command.
                ChangeViewCommandExecute("CTopPage");
            }
            catch (System.Exception)
            {
                // Every exception gets the same not-in-connection message, whatever its cause.
                outDstrErrMsg = Resources.Msg_Sensor_is_not_in_connection_new;
                return false;    
            }


            // Reached only when InitSettingParameter succeeded and nothing threw. A failed monitor
            // start or data read still returns true.
            return true;
        }
    }
}
