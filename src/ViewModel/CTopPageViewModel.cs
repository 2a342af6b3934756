/*
 * Backs the top page menu: a lazily created command forwards the clicked button's string parameter
 * to the MenuChange callback, and a set of enable flags controls which menu buttons are usable.
 * Every enable flag is paired with an opacity property, and setting the flag also sets its opacity
 * from CMainWindowViewModel.GetOpacity before raising the flag's own change notification, so the
 * view receives the opacity update first. The opacity properties can also be set on their own,
 * which leaves them out of step with their flag until the flag is next assigned.
 */
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace SDManager3.ViewModel
{
    public class CTopPageViewModel : Common.CViewModelBase
    {
        // Top page menu change event
        public delegate void TopPageClick(string param);
        /// <summary>
        /// A public delegate field: plain assignment replaces any earlier handler, and a click does
        /// nothing while it is null.
        /// </summary>
        public TopPageClick MenuChange; //menu change callback

        /// <summary>
        /// Created on the first read of TopPageClickCommand and reused afterwards, so every binding
        /// shares one command instance.
        /// </summary>
        private ICommand _topPageClickCommand;

        public ICommand TopPageClickCommand
        {
            get
            {
                if (_topPageClickCommand == null)
                {
                    // The string type argument is the command's parameter type; the handler still
                    // takes object and casts it.
                    _topPageClickCommand = new Common.RelayCommand<string>(TopPageClickCommandExecute);
                }
                return _topPageClickCommand;
            }
        }
        // execute menu change
        void TopPageClickCommandExecute(object param)
        {
            if (MenuChange != null)
            {
                this.MenuChange((string)param);
            }

        }

        #region menu button control
        /// <summary>
        /// Backing fields for the buttons' enabled state; each is false until its property setter
        /// is first called.
        /// </summary>
        private bool isEnableRecvLight;
        private bool isEnableSttsInfo;
        private bool isEnableMutStatics;
        private bool isEnableLogInfo;
        private bool isEnableVibDetection;
        private bool isEnableSetRecovery;
        private bool isEnableInterlockEMD;
        private bool isEnableAuxEndCap;
        private bool isEnableAreaBeamIndicator;
        private bool isEnableStableLightTreshold;
        private bool isEnableFixBlanking;
        private bool isEnableFltBlanking;
        private bool isEnableMutOverride;
        private bool isEnablePreReset;
        private bool isEnableWarningZone;
        private bool isEnableSlowResTime;
        private bool isEnableReduceResolution;
        private bool isEnableExtTestFunc;
        private bool isEnableResetSettings;
        private bool isEnablePSDI;
        private bool isEnableRangeSelection;
        private bool isEnableTeaching;

        /// <summary>
        /// Drives OpacityRcvLightButton; there is no equality check, so every assignment raises
        /// both notifications even when the value is unchanged.
        /// </summary>
        public bool IsEnableRecvLight
        {
            get { return isEnableRecvLight; }
            set
            {
                isEnableRecvLight = value;

                //Light effect checking..
                OpacityRcvLightButton = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableRecvLight");
            }
        }
        /// <summary>
        /// Paired with OpacityStatusInfoBtn; the opacity is recomputed on each assignment.
        /// </summary>
        public bool IsEnableSttsInfo
        {
            get { return isEnableSttsInfo; }
            set
            {
                isEnableSttsInfo = value;
                OpacityStatusInfoBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableSttsInfo");
            }
        }
        /// <summary>
        /// Paired with OpacityStatisticsBtn, whose name differs from this flag's name.
        /// </summary>
        public bool IsEnableMutStatics
        {
            get { return isEnableMutStatics; }
            set
            {
                isEnableMutStatics = value;
                OpacityStatisticsBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableMutStatics");
            }
        }
        /// <summary>
        /// Paired with OpacityLogInfoBtn.
        /// </summary>
        public bool IsEnableLogInfo
        {
            get { return isEnableLogInfo; }
            set
            {
                isEnableLogInfo = value;
                OpacityLogInfoBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableLogInfo");
            }
        }
        /// <summary>
        /// Paired with OpacityVibDetectionBtn.
        /// </summary>
        public bool IsEnableVibDetection
        {
            get { return isEnableVibDetection; }
            set
            {
                isEnableVibDetection = value;
                OpacityVibDetectionBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableVibDetection");
            }
        }
        /// <summary>
        /// Paired with OpacityRecoveryBtn, named without the Set prefix used here.
        /// </summary>
        public bool IsEnableSetRecovery
        {
            get { return isEnableSetRecovery; }
            set
            {
                isEnableSetRecovery = value;
                OpacityRecoveryBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableSetRecovery");
            }
        }
        /// <summary>
        /// Paired with OpacityInterlockBtn, named without the EMD suffix used here.
        /// </summary>
        public bool IsEnableInterlockEMD
        {
            get { return isEnableInterlockEMD; }
            set
            {
                isEnableInterlockEMD = value;
                OpacityInterlockBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableInterlockEMD");
            }
        }
        /// <summary>
        /// Paired with OpacityAuxBtn, named without the EndCap suffix used here.
        /// </summary>
        public bool IsEnableAuxEndCap
        {
            get { return isEnableAuxEndCap; }
            set
            {
                isEnableAuxEndCap = value;
                OpacityAuxBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableAuxEndCap");
            }
        }
        /// <summary>
        /// Paired with OpacityAreaBeamIndicatorBtn.
        /// </summary>
        public bool IsEnableAreaBeamIndicator
        {
            get { return isEnableAreaBeamIndicator; }
            set
            {
                isEnableAreaBeamIndicator = value;
                OpacityAreaBeamIndicatorBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableAreaBeamIndicator");
            }
        }
        /// <summary>
        /// Paired with OpacityStableLightTresholdBtn; both names share the same spelling, which the
        /// raised notification strings must match.
        /// </summary>
        public bool IsEnableStableLightTreshold
        {
            get { return isEnableStableLightTreshold; }
            set
            {
                isEnableStableLightTreshold = value;
                OpacityStableLightTresholdBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableStableLightTreshold");
            }
        }
        /// <summary>
        /// Paired with OpacityFixBtn.
        /// </summary>
        public bool IsEnableFixBlanking
        {
            get { return isEnableFixBlanking; }
            set
            {
                isEnableFixBlanking = value;
                OpacityFixBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableFixBlanking");
            }
        }
        /// <summary>
        /// Paired with OpacityFltBtn.
        /// </summary>
        public bool IsEnableFltBlanking
        {
            get { return isEnableFltBlanking; }
            set
            {
                isEnableFltBlanking = value;
                OpacityFltBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableFltBlanking");
            }
        }
        /// <summary>
        /// Paired with OpacityMutBtn, which belongs to this override flag and not to
        /// IsEnableMutStatics.
        /// </summary>
        public bool IsEnableMutOverride
        {
            get { return isEnableMutOverride; }
            set
            {
                isEnableMutOverride = value;
                OpacityMutBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableMutOverride");
            }
        }
        /// <summary>
        /// Paired with OpacityPreResetBtn.
        /// </summary>
        public bool IsEnablePreReset
        {
            get { return isEnablePreReset; }
            set
            {
                isEnablePreReset = value;
                OpacityPreResetBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnablePreReset");
            }
        }

        /// <summary>
        /// Paired with OpacityWarningBtn.
        /// </summary>
        public bool IsEnableWarningZone
        {
            get { return isEnableWarningZone; }
            set
            {
                isEnableWarningZone = value;
                OpacityWarningBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableWarningZone");
            }
        }
        /// <summary>
        /// Paired with OpacitySlowResBtn.
        /// </summary>
        public bool IsEnableSlowResTime
        {
            get { return isEnableSlowResTime; }
            set
            {
                isEnableSlowResTime = value;
                OpacitySlowResBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableSlowResTime");
            }
        }
        /// <summary>
        /// Paired with OpacityReduceResoBtn.
        /// </summary>
        public bool IsEnableReduceResolution
        {
            get { return isEnableReduceResolution; }
            set
            {
                isEnableReduceResolution = value;
                OpacityReduceResoBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableReduceResolution");
            }
        }
        /// <summary>
        /// Paired with OpacityExtTestFuncBtn.
        /// </summary>
        public bool IsEnableExtTestFunc
        {
            get { return isEnableExtTestFunc; }
            set
            {
                isEnableExtTestFunc = value;
                OpacityExtTestFuncBtn = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableExtTestFunc");
            }
        }

        /// <summary>
        /// Paired with OpacityResetSettings, one of the opacity properties named without the Btn
        /// suffix.
        /// </summary>
        public bool IsEnableResetSettings
        {
            get { return isEnableResetSettings; }
            set
            {
                isEnableResetSettings = value;
                OpacityResetSettings = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableResetSettings");
            }
        }

        /// <summary>
        /// Paired with OpacityPSDI.
        /// </summary>
        public bool IsEnablePSDI
        {
            get { return isEnablePSDI; }
            set
            {
                isEnablePSDI = value;
                OpacityPSDI = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnablePSDI");
            }
        }

        /// <summary>
        /// Paired with OpacityRangeSelection.
        /// </summary>
        public bool IsEnableRangeSelection
        {
            get { return isEnableRangeSelection; }
            set
            {
                isEnableRangeSelection = value;
                OpacityRangeSelection = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableRangeSelection");
            }
        }

        /// <summary>
        /// Paired with OpacityTeaching, the last flag and opacity pair in the class.
        /// </summary>
        public bool IsEnableTeaching
        {
            get { return isEnableTeaching; }
            set
            {
                isEnableTeaching = value;
                OpacityTeaching = CMainWindowViewModel.GetOpacity(value);

                RaisePropertyChanged("IsEnableTeaching");
            }
        }


        /// <summary>
        /// Opacity backing fields start at 0.0 and hold that value until their enable flag or the
        /// opacity property itself is first assigned.
        /// </summary>
        private double opacityRcvLightButton;
        /// <summary>
        /// Set from IsEnableRecvLight; the notification string must match the property name
        /// exactly, or the bound button will not refresh.
        /// </summary>
        public double OpacityRcvLightButton
        {
            get { return opacityRcvLightButton; }
            set
            {
                opacityRcvLightButton = value;
                RaisePropertyChanged("OpacityRcvLightButton");
            }
        }

        private double opacityStatusInfoBtn;
        /// <summary>
        /// Set from IsEnableSttsInfo.
        /// </summary>
        public double OpacityStatusInfoBtn
        {
            get { return opacityStatusInfoBtn; }
            set
            {
                opacityStatusInfoBtn = value;
                RaisePropertyChanged("OpacityStatusInfoBtn");
            }
        }

        private double opacityStatisticsBtn;
        /// <summary>
        /// Set from IsEnableMutStatics.
        /// </summary>
        public double OpacityStatisticsBtn
        {
            get { return opacityStatisticsBtn; }
            set
            {
                opacityStatisticsBtn = value;
                RaisePropertyChanged("OpacityStatisticsBtn");
            }
        }

        private double opacityLogInfoBtn;
        public double OpacityLogInfoBtn
        {
            get { return opacityLogInfoBtn; }
            set
            {
                opacityLogInfoBtn = value;
                RaisePropertyChanged("OpacityLogInfoBtn");
            }
        }

        private double opacityVibDetectionBtn;
        public double OpacityVibDetectionBtn
        {
            get { return opacityVibDetectionBtn; }
            set
            {
                opacityVibDetectionBtn = value;
                RaisePropertyChanged("OpacityVibDetectionBtn");
            }
        }

        private double opacityRecoveryBtn;
        public double OpacityRecoveryBtn
        {
            get { return opacityRecoveryBtn; }
            set
            {
                opacityRecoveryBtn = value;
                RaisePropertyChanged("OpacityRecoveryBtn");
            }
        }

        private double opacityInterlockBtn;
        /// <summary>
        /// Set from IsEnableInterlockEMD.
        /// </summary>
        public double OpacityInterlockBtn
        {
            get { return opacityInterlockBtn; }
            set
            {
                opacityInterlockBtn = value;
                RaisePropertyChanged("OpacityInterlockBtn");
            }
        }

        private double opacityAuxBtn;
        /// <summary>
        /// Set from IsEnableAuxEndCap.
        /// </summary>
        public double OpacityAuxBtn
        {
            get { return opacityAuxBtn; }
            set
            {
                opacityAuxBtn = value;
                RaisePropertyChanged("OpacityAuxBtn");
            }
        }

        private double opacityAreaBeamIndicatorBtn;
        public double OpacityAreaBeamIndicatorBtn
        {
            get { return opacityAreaBeamIndicatorBtn; }
            set
            {
                opacityAreaBeamIndicatorBtn = value;
                RaisePropertyChanged("OpacityAreaBeamIndicatorBtn");
            }
        }

        private double opacityStableLightTresholdBtn;
        public double OpacityStableLightTresholdBtn
        {
            get { return opacityStableLightTresholdBtn; }
            set
            {
                opacityStableLightTresholdBtn = value;
                RaisePropertyChanged("OpacityStableLightTresholdBtn");
            }
        }

        private double opacityFixBtn;
        public double OpacityFixBtn
        {
            get { return opacityFixBtn; }
            set
            {
                opacityFixBtn = value;
                RaisePropertyChanged("OpacityFixBtn");
            }
        }

        private double opacityFltBtn;
        public double OpacityFltBtn
        {
            get { return opacityFltBtn; }
            set
            {
                opacityFltBtn = value;
                RaisePropertyChanged("OpacityFltBtn");
            }
        }

        private double opacityMutBtn;
        /// <summary>
        /// Set from IsEnableMutOverride.
        /// </summary>
        public double OpacityMutBtn
        {
            get { return opacityMutBtn; }
            set
            {
                opacityMutBtn = value;
                RaisePropertyChanged("OpacityMutBtn");
            }
        }

        private double opacityPreResetBtn;
        public double OpacityPreResetBtn
        {
            get { return opacityPreResetBtn; }
            set
            {
                opacityPreResetBtn = value;
                RaisePropertyChanged("OpacityPreResetBtn");
            }
        }

        private double opacityReduceResoBtn;
        /// <summary>
        /// Set from IsEnableReduceResolution; it is declared before OpacityWarningBtn, but
        /// declaration order has no effect on the notifications.
        /// </summary>
        public double OpacityReduceResoBtn
        {
            get { return opacityReduceResoBtn; }
            set
            {
                opacityReduceResoBtn = value;
                RaisePropertyChanged("OpacityReduceResoBtn");
            }
        }

        private double opacityWarningBtn;
        public double OpacityWarningBtn
        {
            get { return opacityWarningBtn; }
            set
            {
                opacityWarningBtn = value;
                RaisePropertyChanged("OpacityWarningBtn");
            }
        }

        private double opacitySlowResBtn;
        public double OpacitySlowResBtn
        {
            get { return opacitySlowResBtn; }
            set
            {
                opacitySlowResBtn = value;
                RaisePropertyChanged("OpacitySlowResBtn");
            }
        }

        private double opacityExtTestFuncBtn;
        public double OpacityExtTestFuncBtn
        {
            get { return opacityExtTestFuncBtn; }
            set
            {
                opacityExtTestFuncBtn = value;
                RaisePropertyChanged("OpacityExtTestFuncBtn");
            }
        }

        private double opacityResetSettings;
        /// <summary>
        /// Set from IsEnableResetSettings.
        /// </summary>
        public double OpacityResetSettings
        {
            get { return opacityResetSettings; }
            set
            {
                opacityResetSettings = value;
                RaisePropertyChanged("OpacityResetSettings");
            }
        }

        private double opacityPSDI;
        public double OpacityPSDI
        {
            get { return opacityPSDI; }
            set
            {
                opacityPSDI = value;
                RaisePropertyChanged("OpacityPSDI");
            }
        }

        private double opacityRangeSelection;
        public double OpacityRangeSelection
        {
            get { return opacityRangeSelection; }
            set
            {
                opacityRangeSelection = value;
                RaisePropertyChanged("OpacityRangeSelection");
            }
        }

        private double opacityTeaching;
        /// <summary>
        /// Set from IsEnableTeaching; assigning it directly changes only the opacity, not whether
        /// the button is enabled.
        /// </summary>
        public double OpacityTeaching
        {
            get { return opacityTeaching; }
            set
            {
                opacityTeaching = value;
                RaisePropertyChanged("OpacityTeaching");
            }
        }

        #endregion
    }
}
