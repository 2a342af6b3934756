/*
 * Collects the old, new and confirmation passwords from three password boxes and changes the
 * sensor's admin password when OK is clicked. On OK, the change routine is wrapped in an Action
 * and handed to the main window view model. The routine first enters admin setting mode using the
 * old password. It then requires the new and confirmation entries to match and to pass
 * CPasswordFunc's rule check. Only then does it set the new admin password and enable it on the
 * device. Each failed check, and the final result, posts a message to the shared warning monitor,
 * and setting CloseWindow signals the view to close.
 */
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Pairs a label shown to the user with the value it stands for; both are plain settable
    /// strings.
    /// </summary>
    public class SensorType
    {
        public string DisplayName { get; set; }
        public string Value { get; set; }

        public SensorType(string displayName, string value)
        {
            DisplayName = displayName;
            Value = value;
        }
    }

    public class CPasswordChangeViewModel : CViewModelBase
    {
        private bool closeWindow = false;
        private string oldPassword = "";
        private string newPassword = "";
        private string confirmPassword = "";
        private System.Windows.Media.ImageSource tools = CIconImage.Extract("shell32.dll", 238, true);
        private ICommand cmd_OldPasswordChangedCommand;
        private ICommand cmd_NewPasswordChangedCommand;
        private ICommand cmd_ConfirmPasswordChangedCommand;
        private ICommand cmd_OnClickOk;
        private ICommand cmd_OnClickCancel;

        /// <summary>
        /// The new password once the sensor has taken and enabled it; empty otherwise.
        /// </summary>
        public string ChangedPassword { get; private set; } = "";

        public ImageSource Tools
        {
            get { return tools; }
            set
            {
                tools = value;
                this.RaisePropertyChanged("Tools");
            }
        }

        public bool CloseWindow
        {
            get { return closeWindow; }
            set
            {
                closeWindow = value;
                this.RaisePropertyChanged("CloseWindow");
            }
        }

        /// <summary>
        /// Each command getter builds its RelayCommand on first read and caches it, so every
        /// binding read gets the same instance.
        /// </summary>
        public ICommand Cmd_OldPasswordChangedCommand
        {
            get
            {
                if (this.cmd_OldPasswordChangedCommand == null)
                {
                    this.cmd_OldPasswordChangedCommand
                        = new RelayCommand<object>(Exe_OldPasswordChangedCommand);
                }
                return this.cmd_OldPasswordChangedCommand;
            }
        }

        /// <summary>
        /// The field is cleared first so that a parameter that is not a PasswordBox leaves an empty
        /// value rather than text from an earlier keystroke.
        /// </summary>
        private void Exe_OldPasswordChangedCommand(object parameter)
        {
            oldPassword = "";

            if (parameter is PasswordBox)
            {
                oldPassword = (parameter as PasswordBox).Password;
            }
        }

        public ICommand Cmd_NewPasswordChangedCommand
        {
            get
            {
                if (this.cmd_NewPasswordChangedCommand == null)
                {
                    this.cmd_NewPasswordChangedCommand
                        = new RelayCommand<object>(Exe_NewPasswordChangedCommand);
                }
                return this.cmd_NewPasswordChangedCommand;
            }
        }

        /// <summary>
        /// Uses the same clear-then-read pattern as the old-password handler, so the field stays
        /// empty until its box raises a change.
        /// </summary>
        private void Exe_NewPasswordChangedCommand(object parameter)
        {
            newPassword = "";

            if (parameter is PasswordBox)
            {
                newPassword = (parameter as PasswordBox).Password;
            }
        }

        public ICommand Cmd_ConfirmPasswordChangedCommand
        {
            get
            {
                if (this.cmd_ConfirmPasswordChangedCommand == null)
                {
                    this.cmd_ConfirmPasswordChangedCommand
                        = new RelayCommand<object>(Exe_ConfirmPasswordChangedCommand);
                }
                return this.cmd_ConfirmPasswordChangedCommand;
            }
        }

        /// <summary>
        /// This value is only compared against the new password and is never sent to the sensor.
        /// </summary>
        private void Exe_ConfirmPasswordChangedCommand(object parameter)
        {
            confirmPassword = "";

            if (parameter is PasswordBox)
            {
                confirmPassword = (parameter as PasswordBox).Password;
            }
        }

        public ICommand Cmd_OnClickOk
        {
            get
            {
                if (this.cmd_OnClickOk == null)
                {
                    this.cmd_OnClickOk
                        = new RelayCommand(Exe_OnClickOk);
                }
                return this.cmd_OnClickOk;
            }
        }

        /// <summary>
        /// ChangePassword is not run here; it is passed as a delegate to
        /// CMainWindowViewModel.ActionForTeachInModeDelegate instead of being called inline.
        /// </summary>
        private void Exe_OnClickOk()
        {
            // パスワード変更判断
            Action action = new Action(this.ChangePassword);

            CMainWindowViewModel.ActionForTeachInModeDelegate(action);
        }

        /// <summary>
        /// パスワード変更判断を行います。
        /// </summary>
        public void ChangePassword()
        {
            EErrorCode resultErrorCode;

            bool validSetting = true;

            // Local copies keep every step below working on the same three values, even if the
            // change handlers reassign the fields meanwhile.
            string oldPasswordSetting = this.oldPassword;
            string newPasswordSetting = this.newPassword;
            string confirmPasswordSetting = this.confirmPassword;

            // With no device interface, nothing runs: no message is posted and the window stays
            // open.
            if (CMainWindowViewModel.DclIFU != null)
            {
                // setting callerMode
                resultErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, CMainWindowViewModel.DclAppInfo.DeSensorMode, oldPasswordSetting);
                if (resultErrorCode != EErrorCode.NORMAL)
                {
                    // エラーモニタリング（SensorMode Set Error）
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_ErrorOld);

                    validSetting = false;
                }

                // 新PW,確認PWパスワード比較
                if (validSetting)
                {
                    // For example, new "abc1" and confirm "abc2" differ, so a message is posted
                    // and nothing is sent to the sensor.
                    if (newPasswordSetting != confirmPasswordSetting)
                    {
                        // エラーモニタリング（新パスワード不一致）
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_ErrorNew);

                        validSetting = false;
                    }
                }

                // check validation
                if (validSetting)
                {
                    CPasswordFunc passwordData = new CPasswordFunc();

                    // A rule failure posts the same PWChange_ErrorNew message as a mismatch, so
                    // the two cases look alike to the user.
                    if (!passwordData.IsValidPass(newPasswordSetting))
                    {
                        // エラーモニタリング（新パスワード不正）
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_ErrorNew);

                        validSetting = false;
                    }
                }

                // IFUパスワード変更
                if (validSetting)
                {
                    // The new password is set first and enabled second. ChangedPassword is updated
                    // only when both calls return NORMAL.
                    resultErrorCode = CMainWindowViewModel.DclIFU.SetAdminPass(newPasswordSetting);

                    // Once the set succeeds, the window closes even if enabling fails. If the set
                    // itself fails, the window stays open so the user can retry.
                    if (resultErrorCode == EErrorCode.NORMAL)
                    {
                        // パスワード有効設定
                        resultErrorCode = CMainWindowViewModel.DclIFU.EnabledAdminPass();

                        if (resultErrorCode == EErrorCode.NORMAL)
                        {
                            // エラーモニタリング（パスワード変更に成功しました。）
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_Success);
                            ChangedPassword = newPasswordSetting;

                        }
                        else
                        {
                            // エラーモニタリング（パスワード変更に失敗しました。）
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_ErrorChange);

                        }

                        // ウィンドウ閉じる
                        this.CloseWindow = true;
                    }
                    else
                    {
                        // エラーモニタリング（パスワード変更に失敗しました。）
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.PWChange_ErrorChange);
                    }
                }

            }
        }

        public ICommand Cmd_OnClickCancel
        {
            get
            {
                if (this.cmd_OnClickCancel == null)
                {
                    this.cmd_OnClickCancel
                        = new RelayCommand(Exe_OnClickCancel);
                }
                return this.cmd_OnClickCancel;
            }
        }

        /// <summary>
        /// Cancel only closes the window and leaves ChangedPassword as it was.
        /// </summary>
        private void Exe_OnClickCancel()
        {
            this.CloseWindow = true;
        }
    }
}
