/*
 * Runs the dialog where a serial port is chosen, and finds the ports that answer. To build the
 * port list, it opens each port the system reports through an interface object and runs an
 * echo-back test, keeping only the ports that open and answer normally. It scans once on
 * construction and again on the auto-scan command, selecting the first port it found. Each button
 * command records its choice in SelectedButton and then raises CloseWindow, so the view can close
 * the dialog and its caller can read which button was pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows;
using SDManager3.Properties;
using SDManager3.Common;
using SDManager3.Communication;
using SDManager3.IFU;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System.Printing;
using Microsoft.Win32;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Docking;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// CCommunicationSettingの画面ビューモデルクラス
    /// </summary>
    #region クラス定義 ---------------------
    public class CCommunicationSettingViewModel : CViewModelBase
    {
        #region public static

        public static bool m_DbIsInit = false;

        #endregion

        #region Private Field ------------------
        /// <summary>
        /// コンボボックスのデータ(スキャンしたCOMポート)
        /// </summary>
        private List<string> comPort;

        /// <summary>
        /// 画面を閉じるフラグ（ViewModelから画面を閉じるために指定）
        /// </summary>
        private bool closeWindow;

        /// <summary>
        /// 項目を有効にするフラグ
        /// </summary>
        private bool isEnabledCtrl;
        /// <summary>
        /// 選択ボタン
        /// </summary>
        private ESelectedButton selectedButton = ESelectedButton.Cancel;

        /// <summary>
        /// 選択アイテム
        /// </summary>
        private string selectedItem;
        /// <summary>
        /// Cancelボタンの有効/無効フラグ
        /// </summary>
        private bool isEnableCancelCommand;
        /// <summary>
        /// 設定ステータス
        /// </summary>
        private string settingStatus;

        #endregion


        #region Constructor ---------------------
        /// <summary>
        /// Scans straight away, so the combo box is filled before the dialog is first shown.
        /// </summary>
        public CCommunicationSettingViewModel() : base()
        {
            //COMポートをスキャンする
            this.COMPortScan();
            // Sets the idle state that AutoScanExecute also restores after a rescan: controls
            // enabled and no status text.
            this.IsEnabledCtrl = true;
            this.SettingStatus = "";
            
            // When DbIsRaunch is set, Cancel is left disabled (the field defaults to false) and
            // the main window's setting list is closed if one exists; otherwise only Cancel is
            // enabled.
            if(CMainWindowViewModel.DclAppInfo.DbIsRaunch)
            {
                if (CMainWindowViewModel.DclVmSettingList != null)
                {
                    CMainWindowViewModel.DclVmSettingList.CloseSettingList();
                }
            }
            else
            {
                this.IsEnableCancelCommand = true;
            }
        }
        /// <summary>
        /// Invoke blocks until the dispatcher reaches an empty action queued at Background
        /// priority, so higher-priority work already queued, such as rendering, runs first.
        /// AutoScanExecute relies on this so the wait message and disabled controls are painted
        /// before the scan blocks the UI thread.
        /// </summary>
        private void BackgroundInvoke()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                }), System.Windows.Threading.DispatcherPriority.Background);
        }
        #endregion


        #region External Event ---------------------

        /// <summary>
        /// COMポートデータ
        /// </summary>
        public List<string> ComPort
        {
            get { return this.comPort; }
            set
            {
                this.comPort = value;
                this.RaisePropertyChanged("ComPort");
            }
        }

        /// <summary>
        /// 画面を閉じるフラグ
        /// </summary>
        public bool CloseWindow
        {
            get { return this.closeWindow; }
            set
            {
                this.closeWindow = value;
                this.RaisePropertyChanged("CloseWindow");
            }
        }

        /// <summary>
        /// 項目を有効にするフラグ
        /// </summary>
        public bool IsEnabledCtrl
        {
            get { return this.isEnabledCtrl; }
            set
            {
                this.isEnabledCtrl = value;
                this.RaisePropertyChanged("IsEnabledCtrl");
            }
        }
        /// <summary>
        /// 選択アイテム
        /// </summary>
        public string SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                this.selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Cancelコマンドの有効/無効フラグ
        /// </summary>
        public bool IsEnableCancelCommand
        {
            get { return this.isEnableCancelCommand; }
            set
            {
                this.isEnableCancelCommand = value;
                this.RaisePropertyChanged("IsEnableCancelCommand");
            }
        }

        /// <summary>
        /// Read-only and starts as Cancel, so a dialog closed without any command reports Cancel.
        /// </summary>
        public ESelectedButton SelectedButton
        {
            get { return this.selectedButton; }
        }

        /// <summary>
        /// 設定ステータス
        /// </summary>
        public string SettingStatus
        {
            get { return this.settingStatus; }
            set
            {
                this.settingStatus = value;
                this.RaisePropertyChanged("SettingStatus");
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// オフラインコマンド
        /// </summary>
        private ICommand _offLineCommand;
        /// <summary>
        /// Each command is created on first read and then cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand OffLineCommand
        {
            get
            {
                if (this._offLineCommand == null)
                {
                    this._offLineCommand = new RelayCommand(this.OffLineExecute);
                }
                return this._offLineCommand;
            }
        }

        /// <summary>
        /// COMポート接続コマンド
        /// </summary>
        private ICommand _comPortConnCommand;
        public ICommand ComPortConnCommand
        {
            get
            {
                if (this._comPortConnCommand == null)
                {
                    this._comPortConnCommand = new RelayCommand(this.ComPortConnExecute);
                }
                return this._comPortConnCommand;
            }
        }

        /// <summary>
        /// 戻るコマンド
        /// </summary>
        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (this._cancelCommand == null)
                {
                    this._cancelCommand = new RelayCommand(this.CancelExecute);
                }
                return this._cancelCommand;
            }
        }

        /// <summary>
        /// スキャンコマンド
        /// </summary>
        private ICommand autoScanCommand;
        public ICommand AutoScanCommand
        {
            get
            {
                if (autoScanCommand == null)
                {
                    this.autoScanCommand = new RelayCommand(this.AutoScanExecute);
                }
                return this.autoScanCommand;
            }
        }

        //オフラインコマンド実行
        private void OffLineExecute()
        {
            // The field is set before CloseWindow is raised, so any handler that reacts to
            // CloseWindow already sees the chosen button. No change notification is raised for it.
            this.selectedButton = ESelectedButton.Offline;
            this.CloseWindow = true;
        }

        //ComPort接続コマンド実行
        private void ComPortConnExecute()
        {
            this.selectedButton = ESelectedButton.OK;
            this.CloseWindow = true;
        }

        //戻るコマンド実行
        private void CancelExecute()
        {
            this.selectedButton = ESelectedButton.Cancel;
            this.CloseWindow = true;
        }

        /// <summary>
        /// 自動スキャンコマンド実行
        /// </summary>
        private void AutoScanExecute()
        {
            // Disables the controls and shows the wait message so nothing else can be started
            // while the scan runs on the UI thread.
            this.IsEnabledCtrl = false;
            this.SettingStatus = SDManager3.Properties.Resources.Msg_Please_Wait;

            // Lets pending UI updates render before the scan blocks this thread.
            this.BackgroundInvoke();

            //COMポートをスキャンする
            this.COMPortScan();
            // Runs only if COMPortScan returns normally.
            this.IsEnabledCtrl = true;
            this.SettingStatus = "";
        }
        #endregion

        #region privateMethod --
        /// <summary>
        /// COMポートをスキャンする
        /// </summary>
        private void COMPortScan()
        {
            // This instance only lists the port names; each port is tested through its own
            // interface object built on a separate serial instance.
            CSerialCommunication cSerial = new CSerialCommunication();
            List<string> detectionList = new List<string>();
            foreach(string comPort in cSerial.GetCOMPort())
            {
                //IFU設定取得
                string minCommInterval = CMainWindowViewModel.DclToolSetting.GetMinCommInterval();
                // The timing settings are read again for every port, so each test uses the current
                // tool settings.
                string resTimeout = CMainWindowViewModel.DclToolSetting.GetResTimeout();
                string resTimeoutDataEnable = CMainWindowViewModel.DclToolSetting.GetResTimeoutDataEnable();
                string echoBackTextValue = "200";
                // The echo-back argument is fixed here, while the other values come from the tool
                // settings.
                CIFU cIFU = new CIFU(new CSerialCommunication(),minCommInterval, resTimeout, resTimeoutDataEnable, echoBackTextValue);

                //COMポートを開く
                SDManager3.Common.Settings.EErrorCode errCode = cIFU.OpenPort(comPort);

                // A port that fails to open is skipped and not closed. It never reaches the list.
                if (errCode.Equals(SDManager3.Common.Settings.EErrorCode.NORMAL))
                {
                    //エコーバックテストを行う
                    CEchoBackTest cEchoBack = cIFU.ExecEchoBackTest();
                    SDManager3.Common.Settings.EErrorCode errCodeEchoBack = cEchoBack.GetErrorCode();
                    // Only a normal echo-back result counts as a responding port. Any other error
                    // code just leaves the port out.
                    if (errCodeEchoBack == SDManager3.Common.Settings.EErrorCode.NORMAL)
                    {
                        detectionList.Add(comPort);
                    }
                    // Closed whether or not the echo-back succeeded, so no tested port stays open
                    // after the scan.
                    cIFU.ClosePort();
                }
            }
            // A new list replaces the old one rather than being changed in place, so the property
            // change makes the binding reload it. If no port answered, the list is empty.
            this.ComPort = detectionList;

            // If no port answered, SelectedItem keeps whatever it held before. For example, if the
            // system reports three ports and only the second and third pass, the list holds those
            // two in the order they were reported and the first of them is selected.
            if (detectionList.Count != 0)
            {
                this.SelectedItem = detectionList[0];
            }
        }
        #endregion
    }
    #endregion
}
