/*
 * Clears the sensor's admin password. The receiver serial number taken from the main window view
 * model is shown, and on OK the password typed by the user is passed to the device's clear call.
 * Success posts a message and closes the window; a failure posts an error message and leaves it
 * open for another try.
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
    public class CPasswordClearViewModel : CViewModelBase
    {
        private string receiver;
        private bool closeWindow = false;
        private System.Windows.Media.ImageSource tools = CIconImage.Extract("shell32.dll", 131, true);
        private ICommand cmd_OnClickCancel;
        private ICommand cmd_OnClickOk;

        public CPasswordClearViewModel()
        {
            // The serial number is copied once at construction, so later changes in the main view
            // model do not appear here.
            Receiver = CMainWindowViewModel.DstrIntelligentTapSerialNumber;
        }

        public System.Windows.Media.ImageSource Tools
        {
            get { return tools; }
            set
            {
                tools = value;
                this.RaisePropertyChanged("Tools");
            }
        }

        public string Receiver
        {
            get { return receiver; }
            set
            {
                receiver = value;
                this.RaisePropertyChanged("Receiver");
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

        public ICommand Cmd_OnClickOk
        {
            get
            {
                if (this.cmd_OnClickOk == null)
                {
                    this.cmd_OnClickOk
                        = new RelayCommand<Object>(Exe_OnClickOk);
                }
                return this.cmd_OnClickOk;
            }
        }

        /// <summary>
        /// The command parameter is the PasswordBox itself, so the password is read only at click
        /// time rather than tracked on each keystroke.
        /// </summary>
        private void Exe_OnClickOk(Object password)
        {
            PasswordBox passwordbox = password as PasswordBox;
            string pw = passwordbox.Password;

            // Without a device interface, nothing is sent, no message is shown and the window
            // stays open.
            if (CMainWindowViewModel.DclIFU != null)
            {
                // アドミンパスワード初期化
                EErrorCode errorCode = CMainWindowViewModel.DclIFU.ClearAdminPass(pw);
                if (errorCode == EErrorCode.NORMAL)
                {
                    // モニタリング
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.ClearPW_Success);

                    // ウィンドウ閉じる
                    this.CloseWindow = true;
                }
                else
                {
                    // モニタリング
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.ClearPW_ErrorClear);
                }
            }
        }

        /// <summary>
        /// Cancel closes the window without contacting the sensor.
        /// </summary>
        private void Exe_OnClickCancel()
        {
            this.CloseWindow = true;
        }
    }
}
