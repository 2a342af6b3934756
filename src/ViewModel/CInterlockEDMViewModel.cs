/*
 * Backs an interlock and EDM settings panel. It loads values from the shared setting store in
 * CMainWindowViewModel and writes user changes back to it. Every read and write first checks the
 * mute setting and picks the mute or normal variant of the value, so the panel edits whichever set
 * is active at that moment. InitData has to run first: it decides whether controls are editable,
 * fills the bound properties and builds the PSDI choice list. The EDM choice and delay time are
 * written through their property setters, while the start and restart interlock and PSDI choices
 * are written only when their commands run.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    public class CInterlockEDMViewModel : CViewModelBase
    {
        #region "FIELD"
        public delegate void UCClose();
        /// <summary>
        /// Holds a parameterless callback and stays null until a caller assigns one.
        /// </summary>
        public UCClose UCcloseCallBack = null;

        /// <summary>
        /// Starts false, so the controls stay locked until InitData decides otherwise.
        /// </summary>
        private bool isUiEnable = false;
        /// <summary>
        /// InitData keeps isEDMEnable and isEDMDisable as opposites, and only a setter that
        /// receives true writes to the store.
        /// </summary>
        private bool isEDMEnable;
        private bool isEDMDisable;
        // Starts at the setting's initial value, inside the slider's range (set in the view's
        // code-behind), so the bound slider does not coerce it and write the minimum back.
        private double allowableDelayTimeForSlider = double.Parse(CEDMSetting.CstrInitAllowDelayTime);
        /// <summary>
        /// When set through the slider setter, this holds the one-decimal text of the slider value.
        /// </summary>
        private string allowableDelayTime;
        private bool isInterlockStartEnable;
        private bool isInterlockStartDisable;
        private bool isInterlockRestartEnable;
        private bool isInterlockRestartDisable;
        private List<string> psdi;
        private bool isEnablePSDI;
        /// <summary>
        /// Index into PSDI, where 0 is disable, 1 is single break and 2 is double break, matching
        /// both PSDISetting and GetPSDI.
        /// </summary>
        private int pSDIIsSelected;
        #endregion
        #region "PROPERTY"
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }
        public bool IsEDMEnable
        {
            get { return isEDMEnable; }
            set
            {
                isEDMEnable = value;
                this.RaisePropertyChanged("IsEDMEnable");
                // Only true is stored here, so clearing this flag leaves the stored EDM setting as
                // it was, and storing false is left to IsEDMDisable.
                if (isEDMEnable == true)
                {
                    bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
                    if (muteMode)
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteEDM(true);
                    else
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetEDM(true);
                }
            }
        }
        public bool IsEDMDisable
        {
            get { return isEDMDisable; }
            set
            {
                isEDMDisable = value;
                this.RaisePropertyChanged("IsEDMDisable");
                // Mirrors IsEDMEnable: true here stores EDM as off, and false changes nothing in
                // the store.
                if (isEDMDisable == true)
                {
                    bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
                    if (muteMode)
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteEDM(false);
                    else
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetEDM(false);
                }
            }
        }
        public double AllowableDelayTimeForSlider
        {
            get
            {
                return allowableDelayTimeForSlider;
            }

            set
            {
                // Rounds to one decimal with the "F1" format, so the field, the text property and
                // the stored setting all hold the same value; for example 2.34 becomes "2.3" and
                // 2.36 becomes "2.4".
                string changeValue = value.ToString("F1");
                allowableDelayTimeForSlider = double.Parse(changeValue);
                // The text property is updated with the rounded string, so bound text shows "2.3"
                // rather than the raw slider position.
                AllowableDelayTime = changeValue;
                this.RaisePropertyChanged("AllowableDelayTimeForSlider");
                // Each assignment is persisted, including the one InitData makes, which writes the
                // loaded value straight back after rounding.
                bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
                if (muteMode)
                    CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteAllowDelayTime(changeValue);
                else
                    CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetAllowDelayTime(changeValue);
            }
        }
        public string AllowableDelayTime
        {
            get { return allowableDelayTime; }
            set
            {
                allowableDelayTime = value;
                this.RaisePropertyChanged("AllowableDelayTime");
            }
        }
        /// <summary>
        /// The interlock flags only notify the view, and the store is updated by OnChangedStartExe
        /// and OnChangedRestartExe, which read these backing fields.
        /// </summary>
        public bool IsInterlockStartEnable
        {
            get
            {
                return isInterlockStartEnable;
            }
            set
            {
                isInterlockStartEnable = value;
                this.RaisePropertyChanged("IsInterlockStartEnable");
            }
        }
        public bool IsInterlockStartDisable
        {
            get
            {
                return isInterlockStartDisable;
            }
            set
            {
                isInterlockStartDisable = value;
                this.RaisePropertyChanged("IsInterlockStartDisable");
            }
        }
        public bool IsInterlockRestartEnable
        {
            get
            {
                return isInterlockRestartEnable;
            }
            set
            {
                isInterlockRestartEnable = value;
                this.RaisePropertyChanged("IsInterlockRestartEnable");
            }
        }
        public bool IsInterlockRestartDisable
        {
            get
            {
                return isInterlockRestartDisable;
            }
            set
            {
                isInterlockRestartDisable = value;
                this.RaisePropertyChanged("IsInterlockRestartDisable");
            }
        }
        public List<string> PSDI
        {
            get
            {
                return psdi;
            }
            set
            {
                psdi = value;
                RaisePropertyChanged("PSDI");
            }
        }
        public bool IsEnablePSDI
        {
            get
            {
                return isEnablePSDI;
            }
            set
            {
                isEnablePSDI = value;
                RaisePropertyChanged("IsEnablePSDI");
            }
        }
        public int PSDIIsSelected
        {
            get
            {
                return pSDIIsSelected;
            }
            set
            {
                pSDIIsSelected = value;
                RaisePropertyChanged("PSDIIsSelected");
            }
        }
        #endregion


        #region "METHOD"
        /// <summary>
        /// Copies store values into the bound properties and decides whether the panel can be
        /// edited. Because the EDM and delay setters persist, running this also writes the loaded
        /// EDM choice and delay time back to the store.
        /// </summary>
        public void InitData()
        {
            //--- Get parameter
            bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            CEDMSetting edmParameter = CMainWindowViewModel.DclSettingParameter.GetEDMSetting();
            CInterlockSetting interlockParameter = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();

            #region "Enable/Disable Control"
            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // When online and the sensor mode is neither TEACHING_TOOL nor SETTING_ADMIN, the
            // panel is locked. In every other case it is editable only when channel 0 is selected;
            // for example, offline with channel 1 selected stays locked.
            if ((CMainWindowViewModel.DclAppInfo.IsOffline == false)
                && (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL)
                && (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN))
                IsUiEnable = false;
            else
            {
                if (iSelectChannel == 0)
                    IsUiEnable = true;
                else
                    IsUiEnable = false;
            }
            #endregion
            //--- Check mode mute or otherwise
            if (muteMode)
            {
                IsEDMEnable = edmParameter.GetMuteEDM();
                // Set after IsEDMEnable so the pair always holds opposite values, and whichever of
                // the two is true triggers the store write.
                IsEDMDisable = !IsEDMEnable;
                // The stored delay text is parsed and passed through the slider setter, which
                // rounds it to one decimal and stores it again under the same mute or normal key.
                AllowableDelayTimeForSlider = double.Parse(edmParameter.GetMuteAllowDelayTime());
                IsInterlockStartEnable = interlockParameter.GetStartMuteInterlock();
                IsInterlockStartDisable = !IsInterlockStartEnable;
                IsInterlockRestartEnable = interlockParameter.GetRestartMuteInterlock();
                IsInterlockRestartDisable = !IsInterlockRestartEnable;
            }
            else
            {
                IsEDMEnable = edmParameter.GetEDM();
                IsEDMDisable = !IsEDMEnable;
                AllowableDelayTimeForSlider = double.Parse(edmParameter.GetAllowDelayTime());
                IsInterlockStartEnable = interlockParameter.GetStartInterlock();
                IsInterlockStartDisable = !IsInterlockStartEnable;
                IsInterlockRestartEnable = interlockParameter.GetRestartInterlock();
                IsInterlockRestartDisable = !IsInterlockRestartEnable;
            }


            #region "PSDI"
            // The order of these three entries must match the indexes used by PSDISetting and
            // GetPSDI.
            PSDI = new List<string> { Resources.PSDI_disable, Resources.PSDI_single, Resources.PSDI_double };
            PSDIIsSelected = GetPSDI();

            // Reads whether PSDI is available for the selected channel, so iSelectChannel must be
            // a valid index into DeFunctionListModel.
            IsEnablePSDI = CMainWindowViewModel.DclAppInfo.DeFunctionListModel[iSelectChannel].PSDI.IsEnable;
            #endregion
        }
        #endregion

        #region "COMMAND"
        private ICommand onChangedStart;
        public ICommand OnChangedStart
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                if (onChangedStart == null)
                {
                    onChangedStart = new RelayCommand(OnChangedStartExe);
                }
                return onChangedStart;
            }
        }
        /// <summary>
        /// Stores the current start-interlock flag under the mute or normal key. The flag is read
        /// from the backing field, so the bound property must already be updated when the command
        /// runs.
        /// </summary>
        private void OnChangedStartExe()
        {
            //--- Change param to Parameter file
            bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            if (muteMode)
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetStartMuteInterlock(isInterlockStartEnable);
            else
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetStartInterlock(isInterlockStartEnable);

            // The limitation check is skipped while IsLangUpadate is set; otherwise it runs with
            // this view model's type name.
            if (!CMainWindowViewModel.IsLangUpadate)
            {
                string viewModelName = GetType().Name;
                CFunctionLimitation cFunctionLimitation = new CFunctionLimitation();
                bool functionLimitation = cFunctionLimitation.CheckFunctionLimitation(viewModelName);
            }
        }

        private ICommand onChangedRestart;
        public ICommand OnChangedRestart
        {
            get
            {
                if (onChangedRestart == null)
                {
                    onChangedRestart = new RelayCommand(OnChangedRestartExe);
                }
                return onChangedRestart;
            }
        }
        /// <summary>
        /// Follows the same pattern as OnChangedStartExe, applied to the restart-interlock flag and
        /// its mute or normal key.
        /// </summary>
        private void OnChangedRestartExe()
        {
            //--- Change param to Parameter file
            bool muteMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            if (muteMode)
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetRestartMuteInterlock(isInterlockRestartEnable);
            else
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetRestartInterlock(isInterlockRestartEnable);


            if (!CMainWindowViewModel.IsLangUpadate)
            {
                string viewModelName = GetType().Name;
                CFunctionLimitation cFunctionLimitation = new CFunctionLimitation();
                bool functionLimitation = cFunctionLimitation.CheckFunctionLimitation(viewModelName);
            }
        }

        #region "PSDI"
        private ICommand cmdPSDISetting;
        public ICommand CmdPSDISetting
        {
            get
            {
                if (cmdPSDISetting == null)
                {
                    cmdPSDISetting = new RelayCommand(PSDISetting);
                }

                return cmdPSDISetting;
            }
        }

        private void PSDISetting()
        {
            // An index outside 0 to 2, such as -1 when nothing is selected, matches no case and
            // leaves the stored PSDI setting unchanged.
            switch (PSDIIsSelected)
            {
                case 0:
                    CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().SetPsdiFunc(EPsdiFuncSetting.DISABLE);
                    break;
                case 1:
                    CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().SetPsdiFunc(EPsdiFuncSetting.SINGLE_BREAK);
                    break;
                case 2:
                    CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().SetPsdiFunc(EPsdiFuncSetting.DOUBLE_BREAK);
                    break;
            }

            // The check is called with the fixed name "PSDIViewModel" instead of this type's name,
            // and like the others it is skipped while IsLangUpadate is set.
            if (!CMainWindowViewModel.IsLangUpadate)
            {
                CFunctionLimitation cFunctionLimitation = new CFunctionLimitation();
                bool functionLimitation = cFunctionLimitation.CheckFunctionLimitation("PSDIViewModel");
            }
        }

        /// <summary>
        /// Reverses PSDISetting's mapping so InitData can select the stored choice; any stored
        /// value other than DISABLE or SINGLE_BREAK gives 2, the double-break entry.
        /// </summary>
        private int GetPSDI()
        {
            switch (CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().GetPsdiFunc())
            {
                case EPsdiFuncSetting.DISABLE:
                    return 0;
                case EPsdiFuncSetting.SINGLE_BREAK:
                    return 1;
                default:
                    return 2;
            }
        }
        #endregion
        #endregion
    }
}
