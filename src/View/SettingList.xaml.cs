/*
 * Builds a read-only table of sensor settings, one row per setting, from the edited
 * CSettingParameter. Each row is flagged when its value differs from a copy parsed out of the
 * device data strings in CIFUData. The constructor creates the view model, publishes it through
 * CMainWindowViewModel and calls CreateList. CreateList picks the admin or user row set for each
 * connected channel from shared application state. Each Add method turns one function's values
 * into resource strings and appends rows straight to ListParam.Items, so call order is display
 * order; its paired IsChanged method re-parses the device string and compares, on the mute or
 * normal side chosen by the muting flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;
using System.Windows.Threading;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System.Collections;

namespace SDManager3.View
{
    /// <summary>
    /// SettingList.xaml の相互作用ロジック
    /// </summary>
    public partial class CSettingList : Window
    {
        /// <summary>
        /// Returns null when DataContext holds anything other than a CSettingListViewModel.
        /// </summary>
        private CSettingListViewModel VM
        {
            get { return this.DataContext as CSettingListViewModel; }
        }
        /// <summary>
        /// Display names for the status output modes, built once per window. The ABI status rows
        /// search it with First, which throws InvalidOperationException if no entry matches the
        /// mode.
        /// </summary>
        private IEnumerable<COutOpeModeInfo> DenumOutOpeMode = COutOpeModeInfo.Create();

        /// <summary>
        /// Replaced by a new empty collection, and set as ListParam's DataContext, at the start of
        /// each CreateAdminList or CreateUserList call. The rows themselves are added through
        /// ListParam.Items.
        /// </summary>
        private ObservableCollection<CSettingParamListItemInfo> List;

        /// <summary>
        /// Keeps the parameter object the rows were built from; assigned only after CreateList has
        /// finished.
        /// </summary>
        private CSettingParameter DclTmpSettingParameter;

        /// <summary>
        /// isWriteVisible goes to the view model and also selects the row set in CreateList.
        /// Visible lets the sensor mode decide; Hidden always lists the admin rows.
        /// </summary>
        public CSettingList(CSettingParameter DclSettimgParameter, Visibility isWriteVisible = Visibility.Visible)
        {
            InitializeComponent();

            // The view model must be the DataContext before the next statements, which read it
            // back through a cast to publish it and to register the close callback.
            this.DataContext = new CSettingListViewModel();

            // Publishes this window's view model through a static on the main window view model,
            // so each new CSettingList replaces the previous reference.
            CMainWindowViewModel.DclVmSettingList = this.DataContext as CSettingListViewModel;
            CMainWindowViewModel.DclVmSettingList.IsWriteVisible = isWriteVisible;
            //// コールバック関数を登録する
            (this.DataContext as CSettingListViewModel).CloseWindowCallBack = this.Close;
            // リスト作成
            this.CreateList(DclSettimgParameter, isWriteVisible);

            DclTmpSettingParameter = DclSettimgParameter;
        }

        /// <summary>
        /// Takes the channel count and sensor mode from the static CMainWindowViewModel.DclAppInfo
        /// and the muting flag from the given parameter, so that shared state must be set before
        /// the window is built. Each channel's rows are appended after the previous channel's.
        /// </summary>
        public void CreateList(CSettingParameter DclSettingParameter, Visibility isWriteVisble = Visibility.Visible)
        {

            // Number of connected channels; zero or less adds no rows at all.
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            ESensorMode DeSensorMode = CMainWindowViewModel.DclAppInfo.DeSensorMode;
            // Read once and passed down, so every row of the list shows the mute-side or the
            // normal-side values consistently.
            bool DbMuting = DclSettingParameter.GetMutFunc().GetMutSetting();

            if (isWriteVisble == Visibility.Visible)
            {
                // Example: two channels in SETTING_USER mode call CreateUserList for channel 0 and
                // then for channel 1. A mode other than TEACHING_TOOL, SETTING_ADMIN or
                // SETTING_USER adds nothing on this path.
                for (int i = 0; i < DiConnection; i++)
                {
                    if (DeSensorMode == ESensorMode.TEACHING_TOOL || DeSensorMode == ESensorMode.SETTING_ADMIN)
                    {
                        CreateAdminList(DclSettingParameter, i, DbMuting);
                    }
                    else if (DeSensorMode == ESensorMode.SETTING_USER)
                    {
                        CreateUserList(DclSettingParameter, i, DbMuting);
                    }

                }
            }
            else if (isWriteVisble == Visibility.Hidden)
            {
                // With the write function hidden, the admin rows are listed whatever the sensor
                // mode. A Visibility other than Visible or Hidden, such as Collapsed, leaves the
                // list empty.
                for (int i = 0; i < DiConnection; i++)
                {
                    CreateAdminList(DclSettingParameter, i, DbMuting);
                }
            }
        }

        /// <summary>
        /// Appends the admin row set for one channel. Channel 0 gets the full set; any later
        /// channel gets its power-on rows plus the reduced resolution, beam, blanking, muting and
        /// warning zone rows. Through the Visible path of CreateList the mode is TEACHING_TOOL or
        /// SETTING_ADMIN, so the NORMAL clauses below only take effect on the Hidden path.
        /// </summary>
        private void CreateAdminList(CSettingParameter DclSettingParameter, int DiChannel, bool DbMuting)
        {
            List = new ObservableCollection<CSettingParamListItemInfo>();
            this.ListParam.DataContext = List;

            // Turns the zero-based index into a one-based label: channel 0 gives "1CH", channel 1
            // gives "2CH". "D" is plain decimal without padding.
            string DstrChannel = (DiChannel + 1).ToString("D") + "CH";

            if (DiChannel == 0)
            {
                // The first row of a channel is the only one that always carries the channel
                // label; the two checks that follow blank it.
                AddPowerOnTimeList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[0] == true))
                {
                    DstrChannel = "";
                } // end if(Receiver)
                AddPowerOnTimeListEmt(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                // After both checks the label is always empty: a receiver (or offline) blanks it
                // before the emitter power-on row, a non-receiver blanks it after. Example: an
                // online emitter on channel 0 shows "1CH" on both power-on rows and nothing later;
                // a receiver shows "1CH" only on the first row.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[0] == false))
                {
                    DstrChannel = "";
                } // end if(Receiver)

                // Offline, in NORMAL mode, or when this channel is a receiver, the receiver-side
                // functions are listed. An emitter in a setting mode skips them.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {

                    AddLoadSwitchCntList(DclSettingParameter, DbMuting, DstrChannel);
                    AddInterlockList(DclSettingParameter, DbMuting, DstrChannel);
                    AddExternalDevMonList(DclSettingParameter, DbMuting, DstrChannel);
                    AddAuxOutList(DclSettingParameter, DbMuting, DstrChannel);
                    AddECLRedList(DclSettingParameter, DbMuting, DstrChannel);
                    AddECLOrangeList(DclSettingParameter, DbMuting, DstrChannel);
                    AddECLGreenList(DclSettingParameter, DbMuting, DstrChannel);

                    // PRE RESET
                    AddPreResetList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                    AddReducedResolutionList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddResponceTimeList(DclSettingParameter, DbMuting, DstrChannel);
                    AddDesignedBeamOutList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking1List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking2List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking3List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFltBlankingList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddMutingList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddWarningZoneList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                    // Rows for area beam indication, its allocations and vibration detection are
                    // skipped for the "Basic" sensor type. The type is read from the per-channel
                    // function list at index DiChannel.
                    if (CMainWindowViewModel.DclAppInfo.DeFunctionListModel[DiChannel].SensorType != "Basic")
                    {
                        AddAreaBeamIndications(DclSettingParameter, DbMuting, DstrChannel);
                        // The three colour allocation groups are added only in output linkage
                        // mode. This check reads the main window's shared setting parameter, while
                        // the rows themselves read the parameter passed in.
                        if (CMainWindowViewModel.DclSettingParameter.GetABIFunc().GetABIOutputOpeMode() == EABIOutputOpeMode.OUTPUT_LINKAGE)
                        {
                            AddABIAllocationRed(DclSettingParameter, DbMuting, DstrChannel);
                            AddABIAllocationOrange(DclSettingParameter, DbMuting, DstrChannel);
                            AddABIAllocationGreen(DclSettingParameter, DbMuting, DstrChannel);
                        }
                        AddVibrationDetection(DclSettingParameter, DbMuting, DstrChannel);
                    }
                    // 静止閾値
                    AddStableLightthreshold(DclSettingParameter, DbMuting, DstrChannel);
                }

                // External test is listed for emitters. Offline, where no device roles are
                // checked, it is listed for every channel.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsEmitter[DiChannel] == true))
                {
                    AddExternalTestFunction(DclSettingParameter, DbMuting, DstrChannel);
                } // end if(externaltest)

                // Same receiver condition as the block above, placed after the emitter-only
                // external test row so PSDI and teach-in follow it in the list.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    AddPSDI(DclSettingParameter, DbMuting, DstrChannel);
                    AddTeachIn(DclSettingParameter, DbMuting, DstrChannel);
                } // end if (receiver)

                // range
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsEmitter[DiChannel] == true))
                {
                    // Emitter-side row, under the same offline-or-emitter condition as external
                    // test.
                    AddRangeSelection(DclSettingParameter, DbMuting, DstrChannel);
                }  // end if (外部入力)

                // Repeated receiver condition, so the reset input row comes after the emitter-only
                // range row.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    AddResetInputSpiltTime(DclSettingParameter, DbMuting, DstrChannel);
                } // end if (receiver)
            }

            // Later channels repeat the label handling of channel 0, but test their own receiver
            // flag instead of channel 0's.
            if (DiChannel > 0)
            {
                AddPowerOnTimeList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    DstrChannel = "";
                }
                AddPowerOnTimeListEmt(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == false))
                {
                    DstrChannel = "";
                }

                // Rows such as load switching count, interlock, PSDI and the colour lamp settings
                // are added only in the channel 0 branch; here only the per-channel ones follow.
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    AddReducedResolutionList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddDesignedBeamOutList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking1List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking2List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFixBlanking3List(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddFltBlankingList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddMutingList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    AddWarningZoneList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                }
            }
        }


        /// <summary>
        /// User row set: power-on rows for every channel, plus the load switching count row on
        /// channel 0. When called from CreateList the mode is SETTING_USER, so the NORMAL clause
        /// below doesn't hold and that row depends on offline state or the receiver flag.
        /// </summary>
        private void CreateUserList(CSettingParameter DclSettingParameter, int DiChannel, bool DbMuting)
        {
            List = new ObservableCollection<CSettingParamListItemInfo>();
            this.ListParam.DataContext = List;

            // Same one-based label as the admin list, e.g. "1CH" for channel 0, blanked by the
            // checks below in the same way.
            string DstrChannel = (DiChannel + 1).ToString("D") + "CH";

            if (DiChannel == 0)
            {
                AddPowerOnTimeList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[0] == true))
                {
                    DstrChannel = "";
                } // end if(Receiver)
                AddPowerOnTimeListEmt(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[0] == false))
                {
                    DstrChannel = "";
                } // end if(Receiver)

                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    AddLoadSwitchCntList(DclSettingParameter, DbMuting, DstrChannel);
                }
            }

            // Later channels get only their two power-on rows; the label handling matches the
            // admin list.
            if (DiChannel > 0)
            {
                AddPowerOnTimeList(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == true))
                {
                    DstrChannel = "";
                }
                AddPowerOnTimeListEmt(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                if ((CMainWindowViewModel.DclAppInfo.IsOffline == true) || (CMainWindowViewModel.DclIFU.IsReceiver[DiChannel] == false))
                {
                    DstrChannel = "";
                }
            }
        }

        /// <summary>
        /// Adds one PSDI row. The illegal flag comes from CFunctionLimitation, not from the value
        /// shown.
        /// </summary>
        private void AddPSDI(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            string DstrTitle = Properties.Resources.PSDI_Title;

            string DstrSetting = Properties.Resources.PSDI_Setting;

            string DstrParam = "";

            // A value other than the three listed leaves the parameter text empty while the row is
            // still added.
            switch (DclSettingParameter.GetPsdiFunc().GetPsdiFunc())
            {
                case EPsdiFuncSetting.DISABLE:
                    DstrParam = Properties.Resources.PSDI_disable;
                    break;
                case EPsdiFuncSetting.SINGLE_BREAK:
                    DstrParam = Properties.Resources.PSDI_single;
                    break;
                case EPsdiFuncSetting.DOUBLE_BREAK:
                    DstrParam = Properties.Resources.PSDI_double;
                    break;
                default:
                    break;
            }

            bool IsChanged = IsChangedPSDIParameter(DclSettingParameter, DbMuting, DstrChannel);
            // This local List is a CFunctionLimitation and hides the List field for the rest of
            // the method.
            var List = new CFunctionLimitation();
            var IsIllegalPSDI = List.IsIllegalPSDI();

            // Argument order: key, channel label, title, setting name, value text, changed flag,
            // illegal flag; the other Add methods use the same order.
            this.ListParam.Items.Add(new CSettingParamListItemInfo("PSDI", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, IsIllegalPSDI));

        }

        /// <summary>
        /// Parses CIFUData.DstrPsdiFunc into a new CPsdiFunc on every call. Returns true only when
        /// that PSDI setting differs from the one in the edited parameter.
        /// </summary>
        private bool IsChangedPSDIParameter(CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool ret = false;

            var psdiFunc = new CPsdiFunc();
            psdiFunc.RefreshData(CIFUData.DstrPsdiFunc);
            EPsdiFuncSetting value1 = psdiFunc.GetPsdiFunc();

            EPsdiFuncSetting value2 = DclSettingParameter.GetPsdiFunc().GetPsdiFunc();

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;

        }

        /// <summary>
        /// Adds one row for the area beam indication output mode. DISABLE reuses the aux
        /// reverse-output disable text, and an unlisted mode leaves the value empty.
        /// </summary>
        private void AddAreaBeamIndications(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // ABI
            string DstrTitle = Properties.Resources.ABI_Title;

            string DstrSetting = Properties.Resources.ABI_OutOpeMode;

            string DstrParam = "";

            switch (DclSettingParameter.GetABIFunc().GetABIOutputOpeMode())
            {
                case EABIOutputOpeMode.BLOCK_UNBLOCK_INFO:
                    DstrParam = Properties.Resources.ABI_Flash1;
                    break;

                case EABIOutputOpeMode.INPUT_LINKAGE:
                    DstrParam = Properties.Resources.ABI_Flash2;

                    break;

                case EABIOutputOpeMode.OUTPUT_LINKAGE:
                    DstrParam = Properties.Resources.ABI_Flash3;

                    break;
                case EABIOutputOpeMode.DISABLE:
                    DstrParam = Properties.Resources.Aux_ReverseOut_Disable;

                    break;
                default:
                    break;
            }

            // The illegal flag comes from CFunctionLimitation, as for PSDI; the changed flag from
            // the device comparison below.
            bool IsChanged = IsChangedABIParameter(DclSettingParameter, DbMuting, DstrChannel);
            var List = new CFunctionLimitation();
            var IsIllegalABI = List.IsIllegalABI();
            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABI", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, IsIllegalABI));


        }

        /// <summary>
        /// Parses CIFUData.DstrABIFunc into a new CABIFunc and flags a difference in the output
        /// operation mode.
        /// </summary>
        private bool IsChangedABIParameter(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool ret = false;

            var abiFunc = new CABIFunc();
            abiFunc.RefreshData(CIFUData.DstrABIFunc);
            EABIOutputOpeMode value1 = abiFunc.GetABIOutputOpeMode();

            EABIOutputOpeMode value2 = DclSettingParameter.GetABIFunc().GetABIOutputOpeMode();

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Adds three rows for the red ABI allocation: output logic, output pattern and status
        /// output mode. The colour title is set only on the first row and blanked afterwards, so it
        /// heads the group once. DbMuting picks the mute-side getters for all three, the changed
        /// checks use the same side, and the illegal flag is always false.
        /// </summary>
        private void AddABIAllocationRed(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            #region 出力ロジック
            string DstrTitle = Properties.Resources.ABIRed;

            string DstrSetting = Properties.Resources.ABI_Red_OutLogic;

            EOutputLogicSetting DeOutputLogicSetting;
            string DstrParam = "";

            if (DbMuting == true)
            {
                DeOutputLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputLogicSetting();
            }
            else
            {
                DeOutputLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputLogicSetting();
            }

            // Only REVERSAL_DISABLED shows the disable text; every other logic value shows the
            // enable text.
            if (DeOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                DstrParam = Properties.Resources.EndCap_Red_OutLogic_Disable;
            }
            else
            {
                DstrParam = Properties.Resources.EndCap_Red_OutLogic_Enable;
            }

            bool IsChanged = IsChangedABIRedFuncParameter(DclSettingParameter, DbMuting, DstrChannel);

            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIRedOutLogic", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion

            #region 出力パターン
            // Blanked so the pattern and status rows appear under the red title without repeating
            // it.
            DstrTitle = "";

            DstrSetting = Properties.Resources.ABIPattern;

            EABIOutputPattern DeOutputPattern;

            if (DbMuting == true)
            {
                DeOutputPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputPattern();
                switch (DeOutputPattern)
                {
                    case EABIOutputPattern.SOLID_ON:
                        DstrParam = Properties.Resources.OutPattern_On;
                        break;
                    case EABIOutputPattern.FLASH_1:
                        DstrParam = Properties.Resources.Flash1;
                        break;
                    case EABIOutputPattern.FLASH_2:
                        DstrParam = Properties.Resources.Flash2;
                        break;
                    case EABIOutputPattern.FLASH_3:
                    // FLASH_3 and any unlisted pattern value both display as Flash3.
                    default:
                        DstrParam = Properties.Resources.Flash3;
                        break;
                }
            }
            else
            {
                DeOutputPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputPattern();
                switch (DeOutputPattern)
                {
                    case EABIOutputPattern.SOLID_ON:
                        DstrParam = Properties.Resources.OutPattern_On;
                        break;
                    case EABIOutputPattern.FLASH_1:
                        DstrParam = Properties.Resources.Flash1;
                        break;
                    case EABIOutputPattern.FLASH_2:
                        DstrParam = Properties.Resources.Flash2;
                        break;
                    case EABIOutputPattern.FLASH_3:
                    default:
                        DstrParam = Properties.Resources.Flash3;
                        break;
                }
            }

            IsChanged = IsChangedABIRedPatternParameter(DclSettingParameter, DbMuting, DstrChannel);

            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIRedOutPattern", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion

            #region ステータス出力モード
            // The title is still empty from the pattern row, so this third row also shows no
            // title.
            DstrSetting = Properties.Resources.SetList_Param_ECL_OutputModeStatus;

            string DstrOutOpeMode;
            if (DbMuting == true)
            {
                // The mode is formatted as uppercase hexadecimal text, the key format used by
                // CAuxEndCapLampViewModel.DdicOutOpeModeMap.
                DstrOutOpeMode = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputOpeMode().ToString("X");

            }
            else
            {
                DstrOutOpeMode = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputOpeMode().ToString("X");
            }

            // Two lookups: hexadecimal key to EOutOpeMode through the shared map, then mode to
            // display name through DenumOutOpeMode. A mode with no entry there makes First throw.
            EOutOpeMode DeOutOpeMode = CAuxEndCapLampViewModel.DdicOutOpeModeMap[DstrOutOpeMode];
            DstrOutOpeMode = DenumOutOpeMode.First(x => x.DeOutOpeMode == DeOutOpeMode).DstrViewName;

            IsChanged = IsChangedABIRedStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            DstrParam = DstrOutOpeMode;

            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIRedOutOpeMode", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion
        }

        /// <summary>
        /// Parses CIFUData.DstrABIAllocationRed into a new red CABIAllocation and compares its
        /// output pattern with the edited one. dbMuting selects the mute or normal side.
        /// </summary>
        private bool IsChangedABIRedPatternParameter(CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.RED);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationRed);

            EABIOutputPattern value1;
            EABIOutputPattern value2;
            if (dbMuting == true)
            {
                value1 = abiAllocation.GetMuteOutputPattern();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputPattern();
            }
            else
            {
                value1 = abiAllocation.GetOutputPattern();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputPattern();
            }

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Same parse as the pattern check, comparing the red output logic setting on the side
        /// chosen by dbMuting.
        /// </summary>
        private bool IsChangedABIRedFuncParameter(CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.RED);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationRed);

            EOutputLogicSetting value1;
            EOutputLogicSetting value2;
            if (dbMuting == true)
            {
                value1 = abiAllocation.GetMuteOutputLogicSetting();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputLogicSetting();
            }
            else
            {
                value1 = abiAllocation.GetOutputLogicSetting();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputLogicSetting();
            }

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Compares the hexadecimal text of both modes. Both sides are formatted the same way, so
        /// this matches a direct value comparison.
        /// </summary>
        private bool IsChangedABIRedStatusParameter(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.RED);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationRed);

            string DstrValue1;
            string DstrValue2;
            if (DbMuting == true)
            {
                DstrValue1 = abiAllocation.GetMuteOutputOpeMode().ToString("X");
                DstrValue2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputOpeMode().ToString("X");
            }
            else
            {
                DstrValue1 = abiAllocation.GetOutputOpeMode().ToString("X");
                DstrValue2 = DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetOutputOpeMode().ToString("X");
            }

            if (DstrValue1 != DstrValue2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Orange counterpart of AddABIAllocationRed, with the same three rows, flags and
        /// fallbacks, reading the orange allocation and the orange change checks. Its logic row
        /// uses the same disable and enable texts as the red group.
        /// </summary>
        private void AddABIAllocationOrange(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            #region 出力ロジック
            string DstrTitle = Properties.Resources.ABIOrange;

            string DstrSetting = Properties.Resources.ABI_Orange_OutLogic;

            EOutputLogicSetting DeOutputLogicSetting;
            string DstrParam = "";

            if (DbMuting == true)
            {
                DeOutputLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputLogicSetting();
            }
            else
            {
                DeOutputLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputLogicSetting();
            }

            if (DeOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                DstrParam = Properties.Resources.EndCap_Red_OutLogic_Disable;
            }
            else
            {
                DstrParam = Properties.Resources.EndCap_Red_OutLogic_Enable;
            }

            bool IsChanged = IsChangedABIOrangeFuncParameter(DclSettingParameter, DbMuting, DstrChannel);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIOrangeOutLogic", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion

            // Blanked before the pattern row, so only the logic row carries the orange title.
            DstrTitle = "";
            #region 出力パターン
            DstrSetting = Properties.Resources.ABIPattern;

            EABIOutputPattern DeOutputPattern;

            if (DbMuting == true)
            {
                DeOutputPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputPattern();
                switch (DeOutputPattern)
                {
                    case EABIOutputPattern.SOLID_ON:
                        DstrParam = Properties.Resources.OutPattern_On;
                        break;
                    case EABIOutputPattern.FLASH_1:
                        DstrParam = Properties.Resources.Flash1;
                        break;
                    case EABIOutputPattern.FLASH_2:
                        DstrParam = Properties.Resources.Flash2;
                        break;
                    case EABIOutputPattern.FLASH_3:
                    default:
                        DstrParam = Properties.Resources.Flash3;
                        break;
                }
            }
            else
            {
                DeOutputPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputPattern();
                switch (DeOutputPattern)
                {
                    case EABIOutputPattern.SOLID_ON:
                        DstrParam = Properties.Resources.OutPattern_On;
                        break;
                    case EABIOutputPattern.FLASH_1:
                        DstrParam = Properties.Resources.Flash1;
                        break;
                    case EABIOutputPattern.FLASH_2:
                        DstrParam = Properties.Resources.Flash2;
                        break;
                    case EABIOutputPattern.FLASH_3:
                    default:
                        DstrParam = Properties.Resources.Flash3;
                        break;
                }
            }

            IsChanged = IsChangedABIOrangePatternParameter(DclSettingParameter, DbMuting, DstrChannel);

            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIOrangeOutPattern", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion

            #region ステータス出力モード
            DstrSetting = Properties.Resources.SetList_Param_ECL_OutputModeStatus;

            string DstrOutOpeMode;
            if (DbMuting == true)
            {
                DstrOutOpeMode = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputOpeMode().ToString("X");

            }
            else
            {
                DstrOutOpeMode = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputOpeMode().ToString("X");
            }

            // Same two-step lookup as the red status row; an unmatched mode makes First throw.
            EOutOpeMode DeOutOpeMode = CAuxEndCapLampViewModel.DdicOutOpeModeMap[DstrOutOpeMode];
            DstrOutOpeMode = DenumOutOpeMode.First(x => x.DeOutOpeMode == DeOutOpeMode).DstrViewName;

            IsChanged = IsChangedABIOrangeStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            DstrParam = DstrOutOpeMode;

            this.ListParam.Items.Add(new CSettingParamListItemInfo("ABIOrangeOutOpeMode", DstrChannel, DstrTitle, DstrSetting, DstrParam, IsChanged, false));
            #endregion
        }

        /// <summary>
        /// Parses CIFUData.DstrABIAllocationOrange into a new orange CABIAllocation and flags a
        /// difference in output pattern, on the side chosen by dbMuting.
        /// </summary>
        private bool IsChangedABIOrangePatternParameter(CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.ORANGE);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationOrange);

            EABIOutputPattern value1;
            EABIOutputPattern value2;
            if (dbMuting == true)
            {
                value1 = abiAllocation.GetMuteOutputPattern();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputPattern();
            }
            else
            {
                value1 = abiAllocation.GetOutputPattern();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputPattern();
            }

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Same orange parse, comparing the output logic setting.
        /// </summary>
        private bool IsChangedABIOrangeFuncParameter(CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.ORANGE);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationOrange);

            EOutputLogicSetting value1;
            EOutputLogicSetting value2;
            if (dbMuting == true)
            {
                value1 = abiAllocation.GetMuteOutputLogicSetting();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputLogicSetting();
            }
            else
            {
                value1 = abiAllocation.GetOutputLogicSetting();
                value2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputLogicSetting();
            }

            if (value1 != value2)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Compares the orange status output mode as hexadecimal text, the same format as the red
        /// status check, so equal values always give equal text.
        /// </summary>
        private bool IsChangedABIOrangeStatusParameter(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool ret = false;

            var abiAllocation = new CABIAllocation(EABIColorSetting.ORANGE);
            abiAllocation.RefreshData(CIFUData.DstrABIAllocationOrange);

            string DstrValue1;
            string DstrValue2;
            if (DbMuting == true)
            {
                DstrValue1 = abiAllocation.GetMuteOutputOpeMode().ToString("X");
                DstrValue2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputOpeMode().ToString("X");
            }
            else
            {
                DstrValue1 = abiAllocation.GetOutputOpeMode().ToString("X");
                DstrValue2 = DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetOutputOpeMode().ToString("X");
            }

            if (DstrValue1 != DstrValue2)
            {
                ret = true;
            }
            return ret;
        }
    }
}
