/*
 * Drives the login dialog that switches the sensor into the operator or the maintenance
 * administrator setting mode. Two commands toggle the password box between enabled and dimmed,
 * Cancel only asks the view to close, and OK performs the mode change through
 * CMainWindowViewModel.DclIFU. On success, OK stops the background worker of the chart or list
 * currently shown, re-initialises several shared view models, sets read-mode flags on
 * CMainWindowViewModel and closes the dialog. On failure it shows an error message and leaves the
 * dialog open. State is shared through static members of CMainWindowViewModel, notably BeforeMode,
 * IsLogin and DclAppInfo.
 */
#region 名前空間取り込み
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.View;
using SDManager3.Properties;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>ログイン ビューモデルクラス</summary>
    public class CLoginViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>ログインアイコン</summary>
        //----------
        private ImageSource iconLogin = CIconImage.Extract("imageres.dll", 77, true);

        //----------
        /// <summary>現場オペレータを選択したかどうか</summary>
        //----------
        private bool isOperatorSelected;

        //----------
        /// <summary>ウィンドウを閉じるかどうか</summary>
        //----------
        private bool closeWindow;

        //----------
        /// <summary>パスワード欄有効かどうか</summary>
        //----------
        private bool isPassWordBoxEnable;

        //----------
        /// <summary>パスワード欄の不透明度</summary>
        //----------
        private double passWordBoxOpacity = 0.5;
        #endregion

        #region コマンド宣言

        //----------
        /// <summary>現場オペレータを選択</summary>
        //----------
        private ICommand cmd_OnClickRbnOperator;

        //----------
        /// <summary>保守管理者を押下</summary>
        //----------
        private ICommand cmd_OnClickAdmin;

        //----------
        /// <summary>キャンセルを押下</summary>
        //----------
        private ICommand cmd_OnClickCancel;

        //----------
        // OKを押下
        //----------
        private ICommand cmd_OnClickOk;

        #endregion

        #region コンストラクタ
        
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CLoginViewModel()
        {
            // Operator is the initial choice. The field is set directly, so no notification is
            // raised, and the password box starts disabled with the 0.5 opacity given by the field
            // initialiser.
            isOperatorSelected = true;
            // PassWord stays empty until a successful OK stores the entered password; a failed
            // attempt leaves the previous value in place.
            this.PassWord = "";
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>ログインアイコンのプロパティ</summary>
        //--------------
        public ImageSource IconLogin
        {
            get { return iconLogin; }
            set
            {
                iconLogin = value;
                this.RaisePropertyChanged("IconLogin");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>パスワードのプロパティ</summary>
        //--------------
        public string PassWord { get; private set; }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>現場オペレータを選択したかどうかのプロパティ</summary>
        //--------------
        public bool IsOperatorSelected
        {
            get { return isOperatorSelected; }
            set
            {
                isOperatorSelected = value;
                this.RaisePropertyChanged("IsOperatorSelected");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>ウィンドウを閉じるかどうかのプロパティ</summary>
        //--------------
        public bool CloseWindow
        {
            get { return closeWindow; }
            set 
            {
                closeWindow = value;
                this.RaisePropertyChanged("CloseWindow");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>パスワード欄有効かどうか</summary>
        //--------------
        public bool IsPassWordBoxEnable
        {
            get { return isPassWordBoxEnable; }
            set
            {
                isPassWordBoxEnable = value;
                // Opacity is updated before the enable flag's own notification, so the dimming
                // follows every enable change made through this property.
                PassWordBoxOpacity = CMainWindowViewModel.GetOpacity(value);
                this.RaisePropertyChanged("IsPassWordBoxEnable");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>パスワード欄の不透明度</summary>
        //--------------
        public double PassWordBoxOpacity
        {
            get { return passWordBoxOpacity; }
            set
            {
                passWordBoxOpacity = value;
                this.RaisePropertyChanged("PassWordBoxOpacity");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>現場オペレータを選択</summary>
        //--------------
        public ICommand Cmd_OnClickRbnOperator
        {
            get
            {
                if (this.cmd_OnClickRbnOperator == null)
                {
                    this.cmd_OnClickRbnOperator = new RelayCommand(this.Exe_OnClickRbnOperator);
                }
                return this.cmd_OnClickRbnOperator;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>保守管理者を押下</summary>
        //--------------
        public ICommand Cmd_OnClickAdmin
        {
            get
            {
                if (this.cmd_OnClickAdmin == null)
                {
                    this.cmd_OnClickAdmin = new RelayCommand(this.Exe_OnClickAdmin);
                }
                return this.cmd_OnClickAdmin;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>キャンセルを押下</summary>
        //--------------
        public ICommand Cmd_OnClickCancel
        {
            get
            {
                if (this.cmd_OnClickCancel == null)
                {
                    this.cmd_OnClickCancel = new RelayCommand(this.Exe_OnClickCancel);
                }
                return this.cmd_OnClickCancel;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>OKを押下</summary>
        //--------------
        public ICommand Cmd_OnClickOk
        {
            get
            {
                if (this.cmd_OnClickOk == null)
                {
                    // Uses the generic RelayCommand so the view can pass its PasswordBox as the
                    // command parameter; the password text is read from the control only when OK
                    // is executed.
                    this.cmd_OnClickOk = new RelayCommand<object>(this.Exe_OnClickOk);
                }
                return this.cmd_OnClickOk;
            }
        }

        #endregion

        #region メソッド


        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Exe_OnClickRbnOperator</summary>
        //--------------
        private void Exe_OnClickRbnOperator()
        {
            // パスワードテキストボックスを無効にする
            IsPassWordBoxEnable = false;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Exe_OnClickAdmin</summary>
        //--------------
        private void Exe_OnClickAdmin()
        {
            // パスワードテキストボックスを有効にする
            IsPassWordBoxEnable = true;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Exe_OnClickCancel</summary>
        //--------------
        private void Exe_OnClickCancel()
        {
            // Viewに伝達してcloseする
            CloseWindow = true;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Exe_OnClickOk</summary>
        //--------------
        private void Exe_OnClickOk(object password)
        {
            // password 変数をキャストしてPasswordを取得する
            PasswordBox pb = password as PasswordBox;
            // The view is expected to pass its PasswordBox as the command parameter; the plain
            // text comes from its Password property.
            string strPassword = pb.Password;

            // 呼び出す前のモードで初期化前に設定しておく
            if (CMainWindowViewModel.BeforeMode == ESensorMode.NONE)
            {
                // BeforeMode keeps the mode that was active before the first login attempt. It is
                // only overwritten while NONE, so repeated attempts keep the original mode until
                // one of the NONE resets below.
                CMainWindowViewModel.BeforeMode = CMainWindowViewModel.DclAppInfo.DeSensorMode;
            }

            // Assigned in both branches below, so it always holds the result of the last
            // SetSensorMode call made.
            EErrorCode DeErrorCode;

            // Target mode used to choose the read-mode flags after success. On the admin path it
            // stays NONE unless both stages succeed.
            ESensorMode DeSensorMode = ESensorMode.NONE;

            // オペレータが選択された場合
            if (isOperatorSelected)
            {
                // センサモードをオペレータ設定モード(一段階目)に設定する
                DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(
                                        ESensorMode.SETTING_USER, 
                                            CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

                // Set regardless of the result; the switch that reads it only runs when
                // DeErrorCode is NORMAL.
                DeSensorMode = ESensorMode.SETTING_USER;
            }
            // 保守管理者が選択された場合
            else
            {
                // センサモードをオペレータ設定モード(一段階目)に設定する
                // 一段階目で失敗したら二段階目はチェックしない
                DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(
                                        ESensorMode.SETTING_USER,
                                        CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

                // The admin path makes two calls: first the user setting mode with an empty
                // password, then the admin mode with the entered password. If either call returns
                // a value other than NORMAL, the code falls into the failure branch below.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // センサモードを保守管理者設定モード(二段階目)に設定する
                    DeErrorCode = CMainWindowViewModel.
                                    DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, 
                                        CMainWindowViewModel.DclAppInfo.DeSensorMode, strPassword);
                    // A failed second stage still counts as a failed login: DeErrorCode carries
                    // its error and DeSensorMode stays NONE.
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DeSensorMode = ESensorMode.SETTING_ADMIN;
                    }
                }
            }

            // 失敗したら
            if (DeErrorCode != EErrorCode.NORMAL)
            {
                // 警告メッセージを「ログイン失敗」とする
                CMainWindowViewModel.DclVmWarningMessage.
                                SetWarningMessage(Resources.Login_Error);
                
                // 切り替える前のモードをNONEに戻す
                CMainWindowViewModel.BeforeMode = ESensorMode.NONE;
            }

            // 成功したら
            else
            {
                // 開いているグラフ、リストの更新処理を停止する
                switch (CMainWindowViewModel.DstrSubViewName)
                {
                    // Each case compares against the exact class name of a sub view model. Any
                    // other sub view name stops nothing.
                    case "CIncidentLighChartViewModel":
                        CIncidentLighChart.StopWorker();
                        break;

                    case "CInterferenceLightChartViewModel":
                        CInterferenceLightChart.StopWorker();
                        break;

                    case "CIncidentLighListViewModel":
                        CIncidentLighList.StopWorker();
                        break;

                    case "CInterferenceLightListViewModel":
                        CInterferenceLightList.StopWorker();
                        break;
                }

                // 警告メッセージを「ログイン成功」とする
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Login_Ok);

                //成功時は、送信中フラグをOFF
                CMainWindowViewModel.DclAppInfo.DbIsMonitoring = false;

                // ログインしたので各画面を初期化する
                CMainWindowViewModel.DclVmInterlock.InitData();
                // Reloads the shared view models so they read the settings for the newly entered
                // mode. They run before the read-mode flags below are set.
                CMainWindowViewModel.DclVmMutOverride.InitData();
                CMainWindowViewModel.DclVmEndCapLamp.InitData();
                CMainWindowViewModel.DclVmReducedResolution.InitData();
                CMainWindowViewModel.DclVmSlowResponse.InitData();
                CMainWindowViewModel.DclVmSttsInfo.InitData();

                // Only the two setting modes have a case. NONE cannot arrive here on success,
                // because both branches set a setting mode whenever DeErrorCode is NORMAL.
                switch (DeSensorMode)
                {
                    case ESensorMode.SETTING_USER:
                        // リスト画面とチャート画面表示時のSettingButtonが押されたら、
                        // leftTreeWindowの機器情報のみ表示する
                        CMainWindowViewModel.DbWillDataReadUserMode = true;
                        break;

                    case ESensorMode.SETTING_ADMIN:
                        // リスト画面とチャート画面表示時のSettingButtonが押されたら、
                        // リスト画面、チャート画面を最小化し、data/sysの全情報を表示する
                        CMainWindowViewModel.DbWillDataReadAdminMode = true;
                        // IsLogin is set true here but may be cleared again just below when the
                        // previous mode was SETTING_USER.
                        CMainWindowViewModel.IsLogin = true;
                        break;
                }

                // ログインパスワードを保持する
                this.PassWord = strPassword;

                // 切り替える前のモードをNONEに戻す
                if (CMainWindowViewModel.BeforeMode == ESensorMode.SETTING_USER)
                {
                    // Runs after the switch, so an admin login from SETTING_USER ends with IsLogin
                    // false. For example, with BeforeMode SETTING_USER an admin login sets IsLogin
                    // true, then false here, and BeforeMode returns to NONE. From any other
                    // previous mode BeforeMode is kept.
                    CMainWindowViewModel.BeforeMode = ESensorMode.NONE;
                    CMainWindowViewModel.IsLogin = false;
                }

                // 成功したので、画面を閉じる
                CloseWindow = true;
            }

        }

        #endregion
    }
}
