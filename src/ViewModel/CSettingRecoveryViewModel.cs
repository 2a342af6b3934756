/*
 * Restores a connected sensor's settings to their factory-shipment state, either through a
 * standard variant or an iTap variant. The two variants differ only in the flag passed to the
 * recovery call and in the messages shown. Each command hands its recovery method as an Action to
 * CMainWindowViewModel.ActionForTeachInModeDelegate. That method runs the device call inside a
 * waiting dialog, stores the returned parameters in the shared CMainWindowViewModel state, and on
 * success reinitialises the dependent view models. The remaining members drive page navigation and
 * the enabled state and opacity of the recovery control.
 */
using System;
using System.Windows;
using SDManager3.Common;
using System.Windows.Input;
using SDManager3.Common.Settings;
using SDManager3.View;
using SDManager3.Properties;
using SDManager3.Common.Data;

namespace SDManager3.ViewModel
{
    public class CSettingRecoveryViewModel : SDManager3.Common.CViewModelBase
    {
        private ICommand _settingRecoveryCommand = null;
        public ICommand SettingRecoveryCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand and overwrites the field, so
                // every binding access gets a fresh command instance.
                _settingRecoveryCommand = new RelayCommand(Cmd_RecoverSettingExe);
                return _settingRecoveryCommand;
            }
        }

        private ICommand _settingRecoveryCommandITap = null;
        public ICommand SettingRecoveryCommandITap
        {
            get
            {
                _settingRecoveryCommandITap = new RelayCommand(Cmd_RecoverSettingExeITap);
                return _settingRecoveryCommandITap;
            }
        }

        private void Cmd_RecoverSettingExe()
        {
            // Nothing here calls RecoverSetting directly; it runs only when the main window view
            // model invokes this Action.
            Action DelegateExcuteCommand = RecoverSetting;
            CMainWindowViewModel.ActionForTeachInModeDelegate(DelegateExcuteCommand);
        }

        private void Cmd_RecoverSettingExeITap()
        {
            // The iTap variant asks for OK/Cancel confirmation first, and Cancel returns without
            // handing the recovery to the main window view model.
            MessageBoxResult ClickResult = MessageBox.Show(SDManager3.Properties.Resources.SettingRecovery_iTapWarning, "", MessageBoxButton.OKCancel);

            if (ClickResult == MessageBoxResult.OK)
            {
                Action DelegateExcuteCommand = RecoverSettingITap;
                CMainWindowViewModel.ActionForTeachInModeDelegate(DelegateExcuteCommand);
            }
        }
        
        public void RecoverSetting()
        {
            // DbResult is captured by the waiting-dialog lambda and read after ShowDialog returns,
            // so it is the only way success leaves the work, and it relies on the lambda having
            // run by then.
            bool DbResult = false;
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();
            // The target channel and connection count for the device call are copied into locals
            // before the dialog is built, while DeSensorVer and DiConnection are read live inside
            // the lambda.
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

            CDlgWaiting WindowWaiting = new CDlgWaiting(SDManager3.Properties.Resources.Msg_Please_Wait, () =>
                {
                    // Passing false selects the standard recovery; RecoverSettingITap makes the
                    // same call with true. Only the first entry of DeSensorVer is passed.
                    DclSettingParameterInfo = CMainWindowViewModel.DclIFU.RecoveryFactoryShipmentStatus(DiTarget, DiConnectCnt, CMainWindowViewModel.DclAppInfo.DeSensorVer[0], false);
                    EErrorCode DeErrorCode = DclSettingParameterInfo.GetErrorCode();

                    // Any code other than NORMAL leaves DclSettingParameter and the read state
                    // untouched, so the method ends with the communication-failure message.
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The recovered parameters are stored in the shared field first, because
                        // the CRC save below is given that stored object.
                        CMainWindowViewModel.DclSettingParameter = DclSettingParameterInfo.GetSettingParameter();
                        CMainWindowViewModel.UpdateUISettingParamDelegate(false, 0);
                        CMainWindowViewModel.DclSettingParameterCtrl.SaveCRCforReadWrite(CMainWindowViewModel.DclSettingParameter, CMainWindowViewModel.DclAppInfo.DiConnection);

                        // A successful recovery while still in INIT is recorded as
                        // READ_COMP_ADMIN; any other read state is kept as it was.
                        if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT)
                        {
                            CMainWindowViewModel.DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN;
                        }
                        DbResult = true;
                    }
                }
            );

            WindowWaiting.ShowDialog();

            if (DbResult == true)
            {
                MessageBox.Show(SDManager3.Properties.Resources.WarMess_SuccessToRecovery, "", MessageBoxButton.OK);

                // These refresh calls run only after the modal success message has been dismissed,
                // in the order listed.
                CMainWindowViewModel.DclVmIncidentLightChart.UpdateView();
                CMainWindowViewModel.DclVmInterlock.InitData();
                CMainWindowViewModel.DclVmEndCapLamp.InitData();
                CMainWindowViewModel.DclVmMutOverride.InitData();
                CMainWindowViewModel.DclVmReducedResolution.InitData();
                CMainWindowViewModel.DclVmSlowResponse.InitData();
                CMainWindowViewModel.DclVmSttsInfo.InitData();
            }
            else
            {
                MessageBox.Show(SDManager3.Properties.Resources.WarMess_CommunicationFail, "", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Same sequence as RecoverSetting, but the recovery flag is true and the success and
        /// failure messages are the iTap ones.
        /// </summary>
        public void RecoverSettingITap()
        {
            bool DbResult = false;
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

            CDlgWaiting WindowWaiting = new CDlgWaiting(SDManager3.Properties.Resources.Msg_Please_Wait, () =>
            {
                DclSettingParameterInfo = CMainWindowViewModel.DclIFU.RecoveryFactoryShipmentStatus(DiTarget, DiConnectCnt, CMainWindowViewModel.DclAppInfo.DeSensorVer[0], true);
                EErrorCode DeErrorCode = DclSettingParameterInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    CMainWindowViewModel.DclSettingParameter = DclSettingParameterInfo.GetSettingParameter();
                    CMainWindowViewModel.UpdateUISettingParamDelegate(false, 0);
                    CMainWindowViewModel.DclSettingParameterCtrl.SaveCRCforReadWrite(CMainWindowViewModel.DclSettingParameter, CMainWindowViewModel.DclAppInfo.DiConnection);

                    if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT)
                    {
                        CMainWindowViewModel.DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN;
                    }
                    DbResult = true;
                }
            }
            );

            WindowWaiting.ShowDialog();

            if (DbResult == true)
            {
                MessageBox.Show(SDManager3.Properties.Resources.WarMess_SuccessToRecoveryITap, "", MessageBoxButton.OK);

                CMainWindowViewModel.DclVmIncidentLightChart.UpdateView();
                CMainWindowViewModel.DclVmInterlock.InitData();
                CMainWindowViewModel.DclVmEndCapLamp.InitData();
                CMainWindowViewModel.DclVmMutOverride.InitData();
                CMainWindowViewModel.DclVmReducedResolution.InitData();
                CMainWindowViewModel.DclVmSlowResponse.InitData();
                CMainWindowViewModel.DclVmSttsInfo.InitData();
            }
            else
            {
                MessageBox.Show(SDManager3.Properties.Resources.WarMess_CommunicationFailITap, "", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// For example, a mode of SETTING_ADMIN or TEACHING_TOOL keeps the current page, and any
        /// other mode calls MoveTopPageFuncDelegate.
        /// </summary>
        public void UpdateView()
        {
            ESensorMode DeSensorMode = CMainWindowViewModel.DclAppInfo.DeSensorMode;

            if (DeSensorMode != ESensorMode.SETTING_ADMIN &&
                DeSensorMode != ESensorMode.TEACHING_TOOL)
            {
                CMainWindowViewModel.MoveTopPageFuncDelegate();
            }
        }

        private bool isEnableSetRecoverySensor;
        /// <summary>
        /// Setting this also recomputes OpacityRecoverySensor through GetOpacity, so the opacity
        /// notification is raised before this property's own. Both notifications fire even when the
        /// value is unchanged.
        /// </summary>
        public bool IsEnableSetRecoverySensor
        {
            get { return isEnableSetRecoverySensor; }
            set
            {
                isEnableSetRecoverySensor = value;

                OpacityRecoverySensor =
                    CMainWindowViewModel.GetOpacity(value);

                this.RaisePropertyChanged("IsEnableSetRecoverySensor");
            }
        }

        private double opacityRecoverySensor;
        /// <summary>
        /// Derived from IsEnableSetRecoverySensor through GetOpacity whenever that flag is set,
        /// though it can also be assigned directly.
        /// </summary>
        public double OpacityRecoverySensor
        {
            get { return opacityRecoverySensor; }
            set
            {
                opacityRecoverySensor = value;
                this.RaisePropertyChanged("OpacityRecoverySensor");
            }
        }
    }
}
