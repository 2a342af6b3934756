/*
 * Backs the area beam indication settings screen. It loads the orange, red and green ABI
 * allocation settings and the ABI output operation mode from the shared
 * CMainWindowViewModel.DclSettingParameter into bindable properties, and writes each later
 * selection straight back to those same objects. InitData rebuilds the combo-box lists, computes
 * IsUiEnable, and then assigns the selected values through their setters, so each load also writes
 * the loaded values back and recomputes the lamp zone flags. Each write goes to the normal or the
 * mute variant of a setting, depending on GetMutFunc().DbMutSetting at the moment of the call.
 * Lamp operation modes are stored as integers in the settings and shown as EOutOpeMode values,
 * converted through the hex-keyed DdicOutOpeModeMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.IO;


using System.Xml.Linq;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Every property setter raises PropertyChanged with its own name. The selection setters then
    /// push the value into the settings model, so assigning one of them from code has the same
    /// effect as a user choice.
    /// </summary>
    public class CAreaBeamIndicationsViewModel : CViewModelBase
    {
        //-GUI Control-
        private bool isEnableGreenLampZone = false;
        private bool isEnableRedLampZone = false;
        private bool isEnableOrangeLampZone = false;
        /// <summary>
        /// Gate for editing. The lamp mode setters read it when they decide the lamp zone flags, so
        /// it has to be set before those modes are assigned.
        /// </summary>
        private bool isUiEnable = false;
        private IEnumerable<COutOpeModeInfo> _outOpeMode;
        private IEnumerable<CABIOutputOpeModeInfo> _aBIOutputOperationMode;
        private EABIOutputOpeMode selectABIOutputOperationMode;
        private EABIOutputPattern selectABIOutputPtternOrange;
        private EABIOutputPattern selectABIOutputPtternGreen;
        private EABIOutputPattern selectABIOutputPtternRed;
        private EOutOpeMode selectOutOpeModeLampRed;
        private EOutOpeMode selectOutOpeModeLampOrange;
        private EOutOpeMode selectOutOpeModeLampGreen;
        private IEnumerable<CABIOutputPatternInfo> _aBIOutputPattern;
        /// <summary>
        /// True only while the ABI output operation mode is OUTPUT_LINKAGE; SetABIOpeMode and
        /// InitData keep it in step.
        /// </summary>
        private bool isEnableABIZone = false;
        /// <summary>
        /// Each colour has an Enable/Disable pair. After InitData exactly one flag of each pair is
        /// true, and that flag mirrors whether the allocation's output logic is REVERSAL_ENABLED.
        /// </summary>
        private bool isABIOrangeEnable = false;
        private bool isABIOrangeDisable = false;
        private bool isABIRedEnable = false;
        private bool isABIRedDisable = false;
        private bool isABIGreenEnable = false;
        private bool isABIGreenDisable = false;
        //-ICommand-
        private ICommand onChangedReverseOrangeABI;
        private ICommand onChangedReverseRedABI;
        private ICommand onChangedReverseGreenABI;

        //-Show map-
        public static Dictionary<string, EOutOpeMode> DdicOutOpeModeMap = new Dictionary<string, EOutOpeMode>
        {
            {"0", EOutOpeMode.ID_0x00},{"2", EOutOpeMode.ID_0x02},{"3", EOutOpeMode.ID_0x03},{"4", EOutOpeMode.ID_0x04}
            ,{"5", EOutOpeMode.ID_0x05} ,{"6", EOutOpeMode.ID_0x06}  ,{"9", EOutOpeMode.ID_0x09},{"A", EOutOpeMode.ID_0x0A}
            ,{"B", EOutOpeMode.ID_0x0B} ,{"17", EOutOpeMode.ID_0x17} ,{"18", EOutOpeMode.ID_0x18},{"1C", EOutOpeMode.ID_0x1C}
            ,{"1D", EOutOpeMode.ID_0x1D},{"1F", EOutOpeMode.ID_0x1F} ,{"20", EOutOpeMode.ID_0x20},{"2C", EOutOpeMode.ID_0x2C}
            ,{"30", EOutOpeMode.ID_0x30},{"31", EOutOpeMode.ID_0x31} ,{"33", EOutOpeMode.ID_0x33}
            ,{"34", EOutOpeMode.ID_0x34},{"40", EOutOpeMode.ID_0x40} ,{"48", EOutOpeMode.ID_0x48} ,{"50", EOutOpeMode.ID_0x50}
            ,{"37", EOutOpeMode.ID_0x37},{"16", EOutOpeMode.ID_0x16} ,{"1B", EOutOpeMode.ID_0x1B},{"38", EOutOpeMode.ID_0x38}
            ,{"39", EOutOpeMode.ID_0x39},{"3A", EOutOpeMode.ID_0x3A} ,{"FF", EOutOpeMode.ID_0xFF}
        };

        /// <summary>
        /// Fills the combo-box item lists so that bindings have items before InitData runs;
        /// InitData builds the lists again.
        /// </summary>
        public CAreaBeamIndicationsViewModel()
        {
            OutOpeMode = COutOpeModeInfo.Create();
            ABIOutputOperationMode = CABIOutputOpeModeInfo.Create();
            ABIOutputPattern = CABIOutputPatternInfo.Create();
        }

        #region -------------------- GUI 制御 --------------------
        public bool IsEnableGreenLampZone
        {
            get
            {
                return isEnableGreenLampZone;
            }
            set
            {
                isEnableGreenLampZone = value;
                this.RaisePropertyChanged("IsEnableGreenLampZone");
            }
        }

        public bool IsEnableRedLampZone
        {
            get
            {
                return isEnableRedLampZone;
            }
            set
            {
                isEnableRedLampZone = value;
                this.RaisePropertyChanged("IsEnableRedLampZone");
            }
        }

        public bool IsEnableOrangeLampZone
        {
            get
            {
                return isEnableOrangeLampZone;
            }
            set
            {
                isEnableOrangeLampZone = value;
                this.RaisePropertyChanged("IsEnableOrangeLampZone");
            }
        }

        public bool IsUiEnable
        {
            get
            {
                return isUiEnable;
            }
            set
            {
                isUiEnable = value;
                this.RaisePropertyChanged("IsUiEnable");
            }
        }
        #endregion

        #region -------------------- Combobox項目追加. --------------------

        /// <summary>
        /// Item list of lamp operation modes. InitData replaces it as a whole, which raises a
        /// change notification.
        /// </summary>
        public IEnumerable<COutOpeModeInfo> OutOpeMode
        {
            get
            {
                return _outOpeMode;
            }
            set
            {
                _outOpeMode = value;
                this.RaisePropertyChanged("OutOpeMode");
            }
        }

        /// <summary>
        /// ABI出力動作モード設定の設定値のリスト
        /// </summary>
        public IEnumerable<CABIOutputOpeModeInfo> ABIOutputOperationMode
        {
            get
            {
                return _aBIOutputOperationMode;
            }
            set
            {
                _aBIOutputOperationMode = value;
                this.RaisePropertyChanged("ABIOutputOperationMode");
            }
        }
        #endregion

        #region -------------------- ComboBoxにBindingPropertyを追加  --------------------

        /// <summary>
        /// Selected ABI output operation mode. Assigning it does more than notify; see the setter.
        /// </summary>
        public EABIOutputOpeMode SelectABIOutputOperationMode
        {
            get
            {
                return selectABIOutputOperationMode;
            }
            set
            {
                selectABIOutputOperationMode = value;
                this.RaisePropertyChanged("SelectABIOutputOperationMode");
                // Stores the mode in the settings and recomputes IsEnableABIZone. This runs after
                // this property's own notification, so IsEnableABIZone raises its change
                // separately afterwards.
                SetABIOpeMode(selectABIOutputOperationMode);

                //言語更新中でない場合のみ機能制限をチェックする
                if (!CMainWindowViewModel.IsLangUpadate)
                {
                    string windowName = GetType().Name;
                    var functionLimitation = new CFunctionLimitation();
                    functionLimitation.CheckFunctionLimitation(windowName);
                }
            }
        }

        /// <summary>
        /// Orange output pattern. The setter stores it in the orange allocation's normal or mute
        /// pattern slot.
        /// </summary>
        public EABIOutputPattern SelectABIOutputPtternOrange
        {
            get
            {
                return selectABIOutputPtternOrange;
            }
            set
            {
                selectABIOutputPtternOrange = value;
                this.RaisePropertyChanged("SelectABIOutputPtternOrange");
                // The colour string selects the allocation in SetABIAllocationOutputPattern. It
                // must match one of that method's case labels exactly, or the value is not stored.
                SetABIAllocationOutputPattern("Orange", selectABIOutputPtternOrange);
            }
        }

        public EABIOutputPattern SelectABIOutputPtternGreen
        {
            get
            {
                return selectABIOutputPtternGreen;
            }
            set
            {
                selectABIOutputPtternGreen = value;
                this.RaisePropertyChanged("SelectABIOutputPtternGreen");
                SetABIAllocationOutputPattern("Green", selectABIOutputPtternGreen);
            }
        }

        public EABIOutputPattern SelectABIOutputPtternRed
        {
            get
            {
                return selectABIOutputPtternRed;
            }
            set
            {
                selectABIOutputPtternRed = value;
                this.RaisePropertyChanged("SelectABIOutputPtternRed");
                SetABIAllocationOutputPattern("Red", selectABIOutputPtternRed);
            }
        }

        public EOutOpeMode SelectOutOpeModeLampRed
        {
            get
            {
                return selectOutOpeModeLampRed;
            }
            set
            {
                selectOutOpeModeLampRed = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampRed");
                // Writes the mode to the red allocation, then recomputes IsEnableRedLampZone from
                // the mode and IsUiEnable.
                SetLampRedOpeMode(selectOutOpeModeLampRed);
            }
        }


        public EOutOpeMode SelectOutOpeModeLampOrange
        {
            get
            {
                return selectOutOpeModeLampOrange;
            }
            set
            {
                selectOutOpeModeLampOrange = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampOrange");
                SetLampOrangeOpeMode(selectOutOpeModeLampOrange);
            }
        }

        public EOutOpeMode SelectOutOpeModeLampGreen
        {
            get
            {
                return selectOutOpeModeLampGreen;
            }
            set
            {
                selectOutOpeModeLampGreen = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampGreen");
                SetLampGreenOpeMode(selectOutOpeModeLampGreen);
            }
        }
        /// <summary>
        /// ABI出力パターン設定の設定値のリスト
        /// </summary>
        public IEnumerable<CABIOutputPatternInfo> ABIOutputPattern
        {
            get
            {
                return _aBIOutputPattern;
            }
            set
            {
                _aBIOutputPattern = value;
                this.RaisePropertyChanged("ABIOutputPattern");
            }
        }

        /// <summary>
        /// ABI出力割り当て領域がEnableかDisableか
        /// </summary>
        public bool IsEnableABIZone
        {
            get
            {
                return isEnableABIZone;
            }
            set
            {
                isEnableABIZone = value;
                this.RaisePropertyChanged("IsEnableABIZone");
            }
        }

        public bool IsABIOrangeEnable
        {
            get
            {
                return isABIOrangeEnable;
            }
            set
            {
                isABIOrangeEnable = value;
                this.RaisePropertyChanged("IsABIOrangeEnable");
            }
        }
        public bool IsABIOrangeDisable
        {
            get
            {
                return isABIOrangeDisable;
            }
            set
            {
                isABIOrangeDisable = value;
                this.RaisePropertyChanged("IsABIOrangeDisable");
            }
        }
        public bool IsABIRedEnable
        {
            get
            {
                return isABIRedEnable;
            }
            set
            {
                isABIRedEnable = value;
                this.RaisePropertyChanged("IsABIRedEnable");
            }
        }
        public bool IsABIRedDisable
        {
            get
            {
                return isABIRedDisable;
            }
            set
            {
                isABIRedDisable = value;
                this.RaisePropertyChanged("IsABIRedDisable");
            }
        }
        public bool IsABIGreenEnable
        {
            get
            {
                return isABIGreenEnable;
            }
            set
            {
                isABIGreenEnable = value;
                this.RaisePropertyChanged("IsABIGreenEnable");
            }
        }
        public bool IsABIGreenDisable
        {
            get
            {
                return isABIGreenDisable;
            }
            set
            {
                isABIGreenDisable = value;
                this.RaisePropertyChanged("IsABIGreenDisable");
            }
        }
        #endregion

        #region -------------------- Button押下. --------------------

        /// <summary>
        /// Bound to the orange reversal control. Its handler reads IsABIOrangeEnable, so that
        /// property must already hold the new choice when the command executes.
        /// </summary>
        public ICommand OnChangedReverseOrangeABI
        {
            get
            {
                if (onChangedReverseOrangeABI == null)
                {
                    onChangedReverseOrangeABI = new RelayCommand(OnChangedReverseOrangeABIExe);
                }
                return onChangedReverseOrangeABI;
            }
        }

        /// <summary>
        /// Lazily created command that runs OnChangedReverseRedABIExe.
        /// </summary>
        public ICommand OnChangedReverseRedABI
        {
            get
            {
                if (onChangedReverseRedABI == null)
                {
                    onChangedReverseRedABI = new RelayCommand(OnChangedReverseRedABIExe);
                }
                return onChangedReverseRedABI;
            }
        }

        /// <summary>
        /// Lazily created command that runs OnChangedReverseGreenABIExe.
        /// </summary>
        public ICommand OnChangedReverseGreenABI
        {
            get
            {
                if (onChangedReverseGreenABI == null)
                {
                    onChangedReverseGreenABI = new RelayCommand(OnChangedReverseGreenABIExe);
                }
                return onChangedReverseGreenABI;
            }
        }


        /// <summary>
        /// Converts the orange Enable flag into an output logic setting (REVERSAL_ENABLED when
        /// true, REVERSAL_DISABLED otherwise). It then stores that setting in the mute or the
        /// normal slot of the orange allocation, as DbMutSetting decides.
        /// </summary>
        private void OnChangedReverseOrangeABIExe()
        {
            EOutputLogicSetting OutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            if (IsABIOrangeEnable)
            {
                OutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }

            // DbMutSetting is read when the command executes, so the same action lands in a
            // different slot once the mute function state changes.
            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteOutputLogicSetting( OutputLogicSetting );
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetOutputLogicSetting(OutputLogicSetting);
            }
        }

        /// <summary>
        /// Same steps as the orange handler, applied to the red allocation and IsABIRedEnable.
        /// </summary>
        private void OnChangedReverseRedABIExe()
        {
            EOutputLogicSetting OutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            if (IsABIRedEnable)
            {
                OutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }

            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteOutputLogicSetting( OutputLogicSetting );
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetOutputLogicSetting(OutputLogicSetting);
            }
        }

        /// <summary>
        /// Same steps as the orange handler, applied to the green allocation and IsABIGreenEnable.
        /// </summary>
        private void OnChangedReverseGreenABIExe()
        {
            EOutputLogicSetting OutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            if (IsABIGreenEnable)
            {
                OutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }

            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteOutputLogicSetting(OutputLogicSetting);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetOutputLogicSetting(OutputLogicSetting);
            }
        }

        #endregion -------------------- Button押下. --------------------

        /// <summary>
        /// ABI出力割り当ての出力パターン設定の設定値を変更
        /// </summary>
        /// <param name="color">対象色</param>
        /// <param name="DeOpeMode">Orange/Red/Greenで切り替え</param>
        private void SetABIAllocationOutputPattern(string color, EABIOutputPattern DeOpeMode)
        {
            // Switches on the exact, case-sensitive colour name. Any other string falls through to
            // default and nothing is written.
            switch (color)
            {
                case "Orange":
                    // Normal slot when DbMutSetting is false, mute slot when it is true. The
                    // branches are in the reverse order from the reversal handlers, but the
                    // mapping is the same.
                    if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetOutputPattern(DeOpeMode);
                    }
                    else
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteOutputPattern(DeOpeMode);
                    }
                    break;

                case "Red":
                    if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetOutputPattern(DeOpeMode);
                    }
                    else
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteOutputPattern(DeOpeMode);
                    }
                    break;

                case "Green":
                    if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetOutputPattern(DeOpeMode);
                    }
                    else
                    {
                        CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteOutputPattern(DeOpeMode);
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Reloads the screen from the settings model, and the order matters. The lists are rebuilt
        /// first so the combo boxes hold the items about to be selected. IsUiEnable is computed
        /// before the lamp modes are assigned, because the lamp setters read it. Every Select
        /// assignment goes through its setter and so writes the value back to the settings.
        /// </summary>
        public void InitData()
        {
            OutOpeMode = COutOpeModeInfo.Create();
            ABIOutputOperationMode = CABIOutputOpeModeInfo.Create();
            ABIOutputPattern = CABIOutputPatternInfo.Create();

            int DISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // The screen is editable by default, and either check below can switch that off.
            // Example: being online in a sensor mode other than SETTING_ADMIN or TEACHING_TOOL
            // gives false. So does any channel other than 0, even when offline.
            IsUiEnable = true;

            if (CMainWindowViewModel.DclAppInfo.IsOffline == false)
            {
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN
                    && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL)
                {
                    IsUiEnable = false;
                }
            }
            if (CMainWindowViewModel.DclAppInfo.DISelectChannel != 0)
            {
                IsUiEnable = false;
            }

            // Assigning through the property also runs SetABIOpeMode and, outside a language
            // update, the function-limitation check.
            SelectABIOutputOperationMode = CMainWindowViewModel.DclSettingParameter.GetABIFunc().GetABIOutputOpeMode();

            //EnableかDisableか
            IsEnableABIZone = false;
            // Repeats the zone rule from SetABIOpeMode: the zone is enabled only for
            // OUTPUT_LINKAGE.
            if (selectABIOutputOperationMode == EABIOutputOpeMode.OUTPUT_LINKAGE)
            {
                IsEnableABIZone = true;
            }

            // All six flags are cleared first. The branch below then sets exactly one flag per
            // colour, so no pair keeps a true value from an earlier load.
            IsABIGreenDisable = false;
            IsABIGreenEnable = false;
            IsABIOrangeDisable = false;
            IsABIOrangeEnable = false;
            IsABIRedDisable = false;
            IsABIRedEnable = false;

            CABIAllocation OrangeAllocation = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange();
            CABIAllocation RedAllocation = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed();
            CABIAllocation GreenAllocation = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen();
            // Normal or mute values are chosen here by DclVmMutOverride.SelectMutFuncSetting. The
            // setters called below, however, write back to the slot chosen by
            // GetMutFunc().DbMutSetting.
            if (CMainWindowViewModel.DclVmMutOverride.SelectMutFuncSetting == EFunctionState.DISABLED)
            {
                SelectABIOutputPtternOrange = OrangeAllocation.GetOutputPattern();
                SelectABIOutputPtternRed = RedAllocation.GetOutputPattern();
                SelectABIOutputPtternGreen = GreenAllocation.GetOutputPattern();

                // The stored mode is an integer. ToString("X") renders it as uppercase hex without
                // leading zeros to match the map keys: 10 gives "A" and so ID_0x0A, and 28 gives
                // "1C". A number with no key, such as 1, makes the dictionary indexer throw
                // KeyNotFoundException, which ends the load here.
                SelectOutOpeModeLampRed = DdicOutOpeModeMap[RedAllocation.GetOutputOpeMode().ToString("X")];
                SelectOutOpeModeLampOrange = DdicOutOpeModeMap[OrangeAllocation.GetOutputOpeMode().ToString("X")];
                SelectOutOpeModeLampGreen = DdicOutOpeModeMap[GreenAllocation.GetOutputOpeMode().ToString("X")];

                // Exactly one flag of the orange pair becomes true: Enable for REVERSAL_ENABLED,
                // Disable for any other value.
                if (OrangeAllocation.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIOrangeEnable = true;
                }
                else
                {
                    IsABIOrangeDisable = true;
                }

                if (RedAllocation.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIRedEnable = true;
                }
                else
                {
                    IsABIRedDisable = true;
                }

                if (GreenAllocation.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIGreenEnable = true;
                }
                else
                {
                    IsABIGreenDisable = true;
                }
            }
            else
            {
                // Mute branch: the same steps as above, but reading the mute pattern, mute mode
                // and mute logic getters.
                SelectABIOutputPtternOrange = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetMuteOutputPattern();
                SelectABIOutputPtternRed = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetMuteOutputPattern();
                SelectABIOutputPtternGreen = CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputPattern();

                // Mute operation modes go through the same hex-key lookup, so an unmapped number
                // throws here as well.
                SelectOutOpeModeLampRed = DdicOutOpeModeMap[RedAllocation.GetMuteOutputOpeMode().ToString("X")];
                SelectOutOpeModeLampOrange = DdicOutOpeModeMap[OrangeAllocation.GetMuteOutputOpeMode().ToString("X")];
                SelectOutOpeModeLampGreen = DdicOutOpeModeMap[GreenAllocation.GetMuteOutputOpeMode().ToString("X")];

                // The same one-of-two rule as the normal branch, applied to the mute output logic
                // setting.
                if (OrangeAllocation.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIOrangeEnable = true;
                }
                else
                {
                    IsABIOrangeDisable = true;
                }

                if (RedAllocation.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIRedEnable = true;
                }
                else
                {
                    IsABIRedDisable = true;
                }

                if (GreenAllocation.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsABIGreenEnable = true;
                }
                else
                {
                    IsABIGreenDisable = true;
                }
            }
        }
        #region -------------------- Lamp光色モードの設定 --------------------

        /// <summary>
        /// ABI出力の動作モードを設定する
        /// </summary>
        /// <param name="DeOpeMode">設定する動作モード</param>
        private void SetABIOpeMode(EABIOutputOpeMode DeOpeMode)
        {
            //この設定領域のEnable/Disableを切り替える
            IsEnableABIZone = false;
            // The zone is cleared first and enabled again only for OUTPUT_LINKAGE, so every other
            // mode leaves the ABI allocation area disabled.
            if (DeOpeMode == EABIOutputOpeMode.OUTPUT_LINKAGE)
            {
                IsEnableABIZone = true;
            }
            // The mode is stored whatever its value, after the zone flag has been updated.
            CMainWindowViewModel.DclSettingParameter.GetABIFunc().SetABIOutputOpeMode(DeOpeMode);
        }
        /// <summary>
        /// Lamp赤光色の目光色モードを設定する
        /// </summary>
        /// <param name="DeOpeMode">設定する動作モード</param>
        private void SetLampRedOpeMode(EOutOpeMode DeOpeMode)
        {
            // Does a reverse lookup from the enum to its map key, then parses that key as hex:
            // ID_0x1C finds key "1C", which gives 28 to store. FirstOrDefault scans the pairs in
            // order. A mode with no key yields a null key, which Convert.ToInt32 turns into 0.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetOutputOpeMode(IisNum);
                // ID_0xFF stores inverted signal output DISABLE; every other mode stores ENABLE.
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetInvertedSignalOutput(EABIInvertedSignalOutput.DISABLE);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetInvertedSignalOutput(EABIInvertedSignalOutput.ENABLE);
                }
            }
            else
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteOutputOpeMode(IisNum);
                // Mute branch: the same conversion and inverted-signal rule, written through the
                // mute setters.
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteInvertedOutputSignal( EABIInvertedSignalOutput.DISABLE );
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteInvertedOutputSignal( EABIInvertedSignalOutput.ENABLE );
                }
            }


            // The red lamp zone opens only for ID_0x20, and only while the screen is editable.
            // IsUiEnable is read only here, so a later change to it leaves this flag as it is
            // until the mode is assigned again.
            if (DeOpeMode == EOutOpeMode.ID_0x20 && IsUiEnable)
            {
                IsEnableRedLampZone = true;
            }
            else
            {
                IsEnableRedLampZone = false;
            }
        }

        /// <summary>
        /// Lampオレンジ光色の目光色モードを設定する
        /// </summary>
        /// <param name="DeOpeMode">設定する動作モード</param>
        private void SetLampOrangeOpeMode(EOutOpeMode DeOpeMode)
        {
            // Same steps as SetLampRedOpeMode, applied to the orange allocation.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetOutputOpeMode(IisNum);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetInvertedSignalOutput(EABIInvertedSignalOutput.DISABLE);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetInvertedSignalOutput(EABIInvertedSignalOutput.ENABLE);
                }
            }
            else
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteOutputOpeMode(IisNum);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.DISABLE);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.ENABLE);
                }
            }

            // The orange lamp zone follows the same rule: ID_0x20 and IsUiEnable must both hold.
            if (DeOpeMode == EOutOpeMode.ID_0x20 && IsUiEnable)
            {
                IsEnableOrangeLampZone = true;
            }
            else
            {
                IsEnableOrangeLampZone = false;
            }
        }

        /// <summary>
        /// Lamp緑光色の目光色モードを設定する
        /// </summary>
        /// <param name="DeOpeMode">設定する動作モード</param>
        private void SetLampGreenOpeMode(EOutOpeMode DeOpeMode)
        {
            // Same steps for the green allocation. The == false test is the same check as the
            // negation used in the other two methods.
            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting == false )
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetOutputOpeMode(IisNum);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetInvertedSignalOutput( EABIInvertedSignalOutput.DISABLE);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetInvertedSignalOutput( EABIInvertedSignalOutput.ENABLE );
                }
            }
            else
            {
                //DeOpeModeからstringに変換
                string strCode = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                // 文字列型の数値を int型に変換する
                int IisNum = Convert.ToInt32(strCode, 16);
                //出力動作モード設定を設定する。
                CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteOutputOpeMode(IisNum);
                // Mute branch for green: ID_0xFF stores DISABLE, and any other mode stores ENABLE.
                if( DeOpeMode == EOutOpeMode.ID_0xFF )
                {
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.DISABLE);
                }
                else
                {       
                    CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.ENABLE);
                }
            }

            // The green lamp zone is enabled only for ID_0x20 while IsUiEnable is true. For
            // example, ID_0xFF on an editable screen still gives false.
            if (DeOpeMode == EOutOpeMode.ID_0x20 && IsUiEnable)
            {
                IsEnableGreenLampZone = true;
            }
            else
            {
                IsEnableGreenLampZone = false;
            }
        }

        #endregion -------------------- Lamp光色モードの設定 --------------------
    }
}
