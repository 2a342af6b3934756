/*
 * Backs the settings list window: it holds a tools icon, decides whether the write button is
 * enabled, and runs the write of the edited setting parameters to the sensor. The constructor
 * calls LimitationCheck and reads the parameter version pattern of CMainWindowViewModel.DclIFU to
 * set IsWriteEnable. WriteDataFunc reads and updates state held in static members of
 * CMainWindowViewModel. Its order is fixed: the sensor-mode and adjustment gate, the CRC check,
 * the mode switch prompt, the lock prompt, then a waiting dialog that writes, reads back, checks
 * and enables the data, and saves the CRC. Outcomes are reported through DclVmWarningMessage and
 * message boxes, and as a bool to the caller.
 */
using Microsoft.VisualBasic.CompilerServices;
namespace SDManager3.ViewModel
{
    #region "CSettingListViewModel Class"
    public class CSettingListViewModel : Common.CViewModelBase
    {
        /// <summary>
        /// Window close function.
        /// </summary>
        public delegate void CloseWindow();
        /// <summary>
        /// Set by the owner of the window; CloseSettingList calls it only when it is non-null, so
        /// nothing happens if it was never assigned.
        /// </summary>
        public CloseWindow CloseWindowCallBack;

        /// <summary>
        /// The icon is extracted once when the view model is created; replacing it through the
        /// setter raises a change notification so bound images refresh.
        /// </summary>
        private System.Windows.Media.ImageSource tools = Common.CIconImage.Extract("shell32.dll", 165, true);
        public System.Windows.Media.ImageSource Tools
        {
            get { return tools; }
            set
            {
                tools = value;
                RaisePropertyChanged("Tools");
            }
        }



        /// <summary>
        /// The constructor writes the backing field directly, so no change notification is raised
        /// for the initial Visible value; bindings pick it up when they first read the property.
        /// </summary>
        public System.Windows.Visibility IsWriteVisible
        {
            get { return isWriteVisible; }
            set
            {
                isWriteVisible = value;
                RaisePropertyChanged("IsWriteVisible");
            }
        }
        /// <summary>
        /// Ends up false when LimitationCheck fails or the interface reports PatternA; otherwise
        /// the constructor leaves it true.
        /// </summary>
        public bool IsWriteEnable
        {
            get { return isWriteEnable; }
            set
            {
                isWriteEnable = value;
                RaisePropertyChanged("IsWriteEnable");
            }
        }
        #region "CSettingListViewModel Constructor"
        /// <summary>
        /// the structured method
        /// </summary>
        public CSettingListViewModel()
        {
            // is write button is visible.
            isWriteVisible = System.Windows.Visibility.Visible;
            int DiConnections = CMainWindowViewModel.DclAppInfo.DiConnection;
            bool DbCanWrite = false;

            // LimitationCheck can return false only in SETTING_ADMIN or TEACHING_TOOL mode; every
            // other sensor mode passes.
            DbCanWrite = LimitationCheck();

            // Start enabled, then only switch off, so either condition alone disables writing; for
            // example a passing limitation check with PatternA still gives false.
            IsWriteEnable = true;           

            if (DbCanWrite == false)
            {
                IsWriteEnable = false;
            }

            // With no interface object the pattern test is skipped and the result rests on the
            // limitation check alone.
            if (CMainWindowViewModel.DclIFU != null)
            {
                if (CMainWindowViewModel.DclIFU.ParamVerPattern == Common.Settings.EParameterVerPattern.PatternA)
                {
                    IsWriteEnable = false;
                }
            }
        }

        #endregion

        private System.Windows.Visibility isWriteVisible;
        private bool isWriteEnable;

        /// <summary>
        /// close the setting window.
        /// </summary>
        public void CloseSettingList()
        {
            if (this.CloseWindowCallBack != null)
                CloseWindowCallBack();
        }

        /// <summary>
        /// Check for alignment adjustment and use restriction.
        /// </summary>
        public bool LimitationCheck()
        {
            // Defaults to true, so any sensor mode outside the two tested below returns true
            // without further checks.
            bool DbLimitResult = true;
            int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

            // In these two modes writing requires IsFltAdjustment; when it is set,
            // CFunctionLimitation decides using the runtime class name, and when it is not, the
            // result is false.
            if(CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.SETTING_ADMIN || CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.TEACHING_TOOL)
            {
                if(CMainWindowViewModel.DclAppInfo.IsFltAdjustment)
                {
                    // GetType returns the runtime type, so a derived class would be checked under
                    // its own name rather than CSettingListViewModel.
                    string DsClassName = GetType().Name;
                    Parameter.CFunctionLimitation DclFunctionLimitation = new Parameter.CFunctionLimitation();
                    DbLimitResult = DclFunctionLimitation.CheckFunctionLimitation(DsClassName);
                }
                else
                {
                    DbLimitResult = false;
                }
            }

            return DbLimitResult;
        }

        /// <summary>
        /// Write the settings to the sensor.
        /// </summary>
        public bool WriteDataFunc()
        {
            // Becomes true only if the sensor is already in a setting or teaching mode, or the
            // user agrees to switch and SetSensorMode returns NORMAL; the waiting-dialog delegate
            // reads it later.
            bool DbCanWrite = false;
            // Captured by the delegate below and set true only when write, read-back, parameter
            // check, every enable call and the CRC save have all gone through.
            bool DbResult = false;
            Common.Settings.EErrorCode DeResult = Common.Settings.EErrorCode.NORMAL;
            bool DbLimitResult = true;
            int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

            // Same gate as LimitationCheck, except that a missing adjustment here also posts a
            // warning message before refusing.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.SETTING_ADMIN || CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.TEACHING_TOOL)
            {
                if (CMainWindowViewModel.DclAppInfo.IsFltAdjustment)
                {
                    string DsClassName = GetType().Name;
                    Parameter.CFunctionLimitation DclFunctionLimitation = new Parameter.CFunctionLimitation();
                    DbLimitResult = DclFunctionLimitation.CheckFunctionLimitation(DsClassName);
                }
                else
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Please_Execute_Zone_Ajustment);
                    DbLimitResult = false;

                }
            }

            if(DbLimitResult)
            {
                // The CRC check runs before anything is sent; any result other than NORMAL skips
                // the whole write and shows the CRC error message.
                DeResult = CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(CMainWindowViewModel.DclSettingParameter, DiConnectCnt);

                if (DeResult == Common.Settings.EErrorCode.NORMAL)
                {
                    // This list adds SETTING_USER to the modes checked by the limitation gate; in
                    // these modes no switch is needed.
                    if (CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.SETTING_USER || CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.SETTING_ADMIN || CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.TEACHING_TOOL)
                    {
                        DbCanWrite = true;
                    }
                    else
                    {
                        // In any other mode the user is asked to switch; choosing Cancel or a
                        // failed switch leaves DbCanWrite false, yet the flow continues, the
                        // delegate writes nothing, and the communication-fail message is shown.
                        if (System.Windows.MessageBox.Show(Properties.Resources.Msg_Sensor_Mode_Change_To_Setting, "", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
                        {
                            Common.Settings.EErrorCode RtnCode = CMainWindowViewModel.DclIFU.SetSensorMode(Common.Settings.ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

                            if (RtnCode == Common.Settings.EErrorCode.NORMAL)
                            {
                                DbCanWrite = true;
                            }
                        }
                    }

                    // The lock status is read into the shared static DIPSwStatus by reference,
                    // whether or not writing was allowed above.
                    CMainWindowViewModel.DclIFU.GetIntelligentTapLockStatus(CMainWindowViewModel.DclAppInfo.DeSensorMode, ref CMainWindowViewModel.DIPSwStatus);

                    if (CMainWindowViewModel.DIPSwStatus)
                    {
                        System.Windows.MessageBoxResult DmResult = System.Windows.MessageBox.Show(Properties.Resources.DIP_SW_Lock_Write, "", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation);

                        // Answering No leaves the method returning true with nothing written and
                        // no warning message set.
                        if (DmResult == System.Windows.MessageBoxResult.No)
                        {
                            return true;
                        }
                    }

                    // The delegate holds the whole sensor exchange; DbResult, which it sets, is
                    // read only after ShowDialog returns.
                    View.CDlgWaiting DclWaitingDlg = new View.CDlgWaiting(Properties.Resources.Msg_Please_Wait, delegate
                    {
                        if (DbCanWrite)
                        {
                            Common.Settings.EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.WriteSettingParameter(CMainWindowViewModel.DclSettingParameter, CMainWindowViewModel.DclAppInfo.DeSensorMode, DiConnectCnt);

                            if (DeErrorCode == Common.Settings.EErrorCode.NORMAL)
                            {
                                // After a successful write the parameters are read back from the
                                // sensor into the shared DclSettingParameter by reference; the
                                // returned object carries the read's error code, and a copy of the
                                // refreshed shared parameters is made for checking.
                                Common.Data.CSettingParameterInfo DclSettingParam = CMainWindowViewModel.DclIFU.ReadSettingParameter(CMainWindowViewModel.DclAppInfo.DiConnection, CMainWindowViewModel.DclAppInfo.DeSensorMode, CMainWindowViewModel.DclAppInfo.DeSensorVer[0], ref CMainWindowViewModel.DclSettingParameter);
                                Common.Data.CSettingParameterInfo DclReadSettingParam = new Common.Data.CSettingParameterInfo();
                                DclReadSettingParam.SetSettingParameter(CMainWindowViewModel.DclSettingParameter);

                                if (DclSettingParam.GetErrorCode() == Common.Settings.EErrorCode.NORMAL)
                                {
                                    // The UI is refreshed from the read-back values before the
                                    // parameter check runs.
                                    CMainWindowViewModel.UpdateUISettingParamDelegate(false, 0);
                                    if (DclReadSettingParam.CheckParameter(DiConnectCnt, false, 0))
                                    {
                                        // Enables the data on connections 0 to DiConnectCnt minus
                                        // 1 in order; the first failure stops the loop, so with
                                        // three connections and a failure at index 1, index 2 is
                                        // never called and the CRC is not saved.
                                        for (int i = 0; i < DiConnectCnt; i++)
                                        {
                                            DeErrorCode = CMainWindowViewModel.DclIFU.ExeEnableData(i);

                                            if (DeErrorCode != Common.Settings.EErrorCode.NORMAL)
                                            {
                                                break;
                                            }
                                        }

                                        if (DeErrorCode == Common.Settings.EErrorCode.NORMAL)
                                        {
                                            // The CRC is saved from the read-back parameters,
                                            // which later CheckCRCforWrite calls compare against.
                                            CMainWindowViewModel.DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParam.GetSettingParameter(), CMainWindowViewModel.DclAppInfo.DiConnection);
                                            DbResult = true;
                                        }
                                    }
                                }
                            }
                        }
                    });

                    DclWaitingDlg.ShowDialog();

                    // Any failure inside the delegate, including a declined mode switch, ends up
                    // in the communication-fail message here.
                    if (DbResult)
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_SuccessToWrite);

                        System.Windows.MessageBoxResult DsResult = System.Windows.MessageBox.Show(Properties.Resources.DIP_SW_Unlock_Write, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                    }
                    else
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
                    }
                }
                else
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_CRC_Error);
                }

            }

            // False when the gate refuses, when the CRC check fails, or when any step in the
            // delegate fails.
            return DbResult;

        }
    }
    #endregion
}
