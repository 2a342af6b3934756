/*
 * Handles the main window's file and session commands: creating a new settings set, opening a
 * settings file, saving on close, logging out, and the icon menu's read, write, monitor and list
 * actions. Each command is created on first use and bound to a private handler. The handlers work
 * on shared state: DclSettingParameter, DclAppInfo, the CIFUData strings and the per-feature view
 * models such as DclVmInterlock or DclVmFltBlanking. New and open first compare the current edits
 * with the stored blanking state and with CSettingParameterInfo.CheckParameter, and ask the user
 * before discarding anything. Loaded parameters are then pushed to the UI channel by channel
 * through SetUISettingParam, matched against the XML sensor definitions, and followed by view,
 * tree and top-page refreshes. The callback delegates other code invokes stay null until
 * CmdInitializeExe has run.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Input;

using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.SensorDefinition;
using SDManager3.View;
using SDManager3.Properties;

namespace SDManager3.ViewModel
{
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        /// The RelayCommand is built on the first read and cached in cmdInitialize, so every
        /// binding and every later read share one instance; the other command properties below
        /// follow the same lazy pattern with their own backing fields.
        /// </summary>
        public ICommand CmdInitialize
        {
            get
            {
                if (cmdInitialize == null)
                {
                    cmdInitialize = new RelayCommand(CmdInitializeExe);
                }
                return cmdInitialize;
            }
        }

        /// <summary>
        /// Logoutクリック時のCommand属性
        /// </summary>
        public ICommand Cmd_Logout
        {
            get
            {
                if (cmd_Logout == null)
                {
                    // Logout is handled by Cmd_LogoutExecute, which stops the main thread for the
                    // duration of the mode change and restarts it in a finally block.
                    cmd_Logout = new RelayCommand(Cmd_LogoutExecute);
                }
                return cmd_Logout;
            }
        }

        /// <summary>
        /// The generic RelayCommand passes the bound parameter through to IconMenuCommandExecute,
        /// which switches on the strings "Read", "Write", "Monitor" and "ListShow"; any other value
        /// does nothing.
        /// </summary>
        public ICommand IconMenuCommand
        {
            get
            {
                if (_iconMenuCommand == null)
                {
                    _iconMenuCommand = new RelayCommand<string>(IconMenuCommandExecute);
                }
                return _iconMenuCommand;
            }
        }

        public ICommand NewFileCommand
        {
            get
            {
                if (_newFileCommand == null)
                {
                    // The new-file handler may show a confirmation box and then the CNewFile
                    // dialog, so executing this command can block on modal UI.
                    _newFileCommand = new RelayCommand(NewFileCreate);
                }
                return _newFileCommand;
            }
        }

        /// <summary>
        /// 開く操作のCommand属性
        /// ※Command属性名はActproに準拠して命名する
        /// </summary>
        public ICommand OpenFileCommand
        {
            get
            {
                if (_openFileCommand == null)
                {
                    // OpenFile shows a confirmation when there are unsaved edits, then a file
                    // dialog; cancelling either leaves the loaded parameters untouched.
                    _openFileCommand = new RelayCommand(OpenFile);
                }
                return _openFileCommand;
            }
        }

        /// <summary>
        /// 上書き保存操作/名前をつけて保存操作時のCommand属性
        /// </summary>
        public ICommand SaveFileCommand
        {
            get
            {
                if (_saveFileCommand == null)
                {
                    // The boolean command parameter is handed unchanged to SaveFile, so the view
                    // binding decides which save behaviour is requested.
                    _saveFileCommand = new RelayCommand<bool>(SaveFile);
                }
                return _saveFileCommand;
            }
        }

        public ICommand Cmd_Print
        {
            get
            {
                if (_cmd_Print == null)
                {
                    // Printing is delegated to Print with no parameter.
                    _cmd_Print = new RelayCommand(Print);
                }
                return _cmd_Print;
            }
        }

        /// <summary>
        /// ChannelButton(Ch1～Ch3)をクリックした時のCommand属性
        /// </summary>
        public ICommand ChangeChannelCommand
        {
            get
            {
                if (_changeChannelCommand == null)
                {
                    // The parameter is the channel index as a string; OpenFile executes this
                    // command with "0" after a successful load so the first channel is shown.
                    _changeChannelCommand = new RelayCommand<string>(ChangeTargetChannel);
                }
                return _changeChannelCommand;
            }
        }

        /// ***********************************************************
        /// <summary>
        /// Language, Address情報変更ボタンをクリックした時のCommand属性
        /// </summary>
        public ICommand LanguageMenuCommand
        {
            get
            {
                if (_languageMenuCommand == null)
                {
                    // LanguageMenuExecute takes no parameter; one command serves the language and
                    // address menu.
                    _languageMenuCommand = new RelayCommand(LanguageMenuExecute);
                }
                return _languageMenuCommand;
            }
        }

        /// ***********************************************************
        /// <summary>
        /// CMainWindowViewModelの初期化処理（Command属性）
        /// </summary>
        private void CmdInitializeExe()
        {
            // Only when a sensor link is active (not offline) are the chart/list views redrawn and
            // the per-feature view models reset from current data; an offline start skips straight
            // to UpdateView.
            if (!DclAppInfo.IsOffline){
                // グラフ/テーブルビューの再描画
                DclVmIncidentLightChart.UpdateView();
                DclVmIncidentLightList.UpdateView();
                DclVmInterferenceLightChart.UpdateView();
                DclVmInterferenceLightList.UpdateView();
                // Status information is reset together with the per-channel feature view models so
                // every panel starts from the same parameter snapshot.
                DclVmSttsInfo.InitData();

                DclVmInterlock.InitData();
                DclVmEndCapLamp.InitData();
                DclVmFixBlanking.InitData();
                DclVmFltBlanking.InitData();
                DclVmMutOverride.InitData();
                DclVmWarningZone.InitData();
                DclVmPreReset.InitData();
                DclVmReducedResolution.InitData();
                DclVmSlowResponse.InitData();
                // The six-sigma analysis view uses UpdataView here, not InitData, so its existing
                // content is refreshed rather than cleared.
                DclVmMutSixSigmaAnalyze.UpdataView();

                // CR対応後の遺残障害対策（エンターサーバ4）の追加機能
                DclVmExtTestFuction.InitData();
                // The later feature view models (external test, ABI, stable light threshold,
                // vibration detection, teaching method, range selection, reset settings) are reset
                // after the core blanking and muting ones.
                DclVmAreaBeamInd.InitData();
                // 分光拡張
                DclVmStableLightTresh.InitData();
                // OJ安定化用ビーム遮光認識制御
                DclVmVibDetect.InitData();
                DclVmTeachingMethod.InitData();
                // SR対応
                DclVmRangeSelection.InitData();
                DclVmResetSettings.InitData();

            }

            // UpdateView(false) runs in both online and offline mode, after any online resets
            // above.
            UpdateView(false);

            // Initメソッドの初期化(初期.※初期化AsyncWorkerに登録するDelegateを事前に作成しておく)
            InitAppDelegate = new PublicDelegateRetBool(InitApp);

            // Monitorメソッドの初期化(初期.※Monitor共通処理に登録するDelegateを事前に作成しておく
            UpdateMonitorFuncDelegate = new PublicDelegate(() =>
            {
                // Whoever invokes UpdateMonitorFuncDelegate always starts monitoring with the true
                // argument, the same call the Monitor icon uses for views without their own
                // handling.
                DataMonitorFunc(true);
            });

            // TopPageメソッドの生成(通知メソッドを事前に作成しておく)
            MoveTopPageFuncDelegate = new MoveTopPageFunc(MoveTopPage);

            // SetSettingParameterメソッドの生成(通知メソッドを事前に作成しておく)
            UpdateUISettingParamDelegate = new UpdateUISettingParam(SetUISettingParam);

            //確認メッセージ表示メソッドの生成
            NotifyAreaDataDestructionDelegate = new NotifyAreaDataDestruction(NotifyEditedAreaDataDestruction);

            // SetSensorModeメソッドの生成(通知メソッドを事前に作成しておく)
            RefreshSensorStateDelegate = new RefreshSensorState(SetSensorMode);

            // DataReadメソッドの生成(通知メソッドを事前に作成しておく)
            DataReadFuncDelegate = new SensorDataRead(DataReadFunc);

            // IsSettingCurrentViewメソッドの生成(通知メソッドを事前に作成しておく)
            IsSetCurrentViewDelegate = new IsSetCurrentView(IsSettingCurrentView);

            // VisibilityOtherPageメソッドの生成(通知メソッドを事前に作成しておく)
            IsVisibillityOtherPageDelegate = new IsVisibillityOtherPage(IsVisibillityOthePage);

            // UpdateForControlStateメソッドの生成(通知メソッドを事前に作成しておく)
            UpdateForControlStateDelegate = new UpdateForControlState(UpdateControlState);

            // This delegate takes an Action; the Read icon builds its read as an Action and passes
            // it here instead of calling DataReadFunc itself.
            ActionForTeachInModeDelegate = new ActionForTeachInMode(AdminModeActionByTeachInMode);
        }

        /// <summary>
        /// Logoutボタン押下時コールバック
        /// </summary>
        private void Cmd_LogoutExecute()
        {
            // The finally block restarts the main thread even if the read or mode change throws or
            // DataReadFunc returns false, which keeps the stop/start calls paired.
            try
            {
                // ログインしていない場合、読込/書出委ボタンを表示しない。
                IsLogin = false;

                // WorkerThreadの停止(SetSensorMode)
                this.stopChildWorker();

                // メインスレッドの停止
                this.MainThreadStopCallBack();

                // 最新の設定パラメータを保持しているか確認
                if (DataReadFunc())
                {
                    //モードをSetting/Userにする
                    EErrorCode result = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.SETTING_ADMIN, "");
                    // When the switch to SETTING_USER fails only a warning is shown and BeforeMode
                    // is reset; IsLogin has already been set false above, and the views keep their
                    // data.
                    if (result != EErrorCode.NORMAL)
                    {
                        DclVmWarningMessage.SetWarningMessage(Properties.Resources.Logout_Error);
                        // ログアウトに失敗したのでLoginのフラグを戻す
                        BeforeMode = ESensorMode.NONE;
                    }
                    else
                    {
                        // On success the chart/list views are redrawn and every per-channel
                        // feature view model is cleared, so no admin-read data stays visible after
                        // logout.
                        DclVmWarningMessage.SetWarningMessage(Properties.Resources.Logout_Ok);
                        // グラフ/テーブルビューの初期化処理(内容はデータがあっても表示しない)
                        DclVmIncidentLightChart.UpdateView();
                        DclVmIncidentLightList.UpdateView();
                        DclVmInterferenceLightChart.UpdateView();
                        DclVmInterferenceLightList.UpdateView();

                        // チャンネルごとの情報クリア
                        DclVmInterlock.InitData();
                        DclVmEndCapLamp.InitData();
                        DclVmFixBlanking.InitData();
                        DclVmFltBlanking.InitData();
                        DclVmMutOverride.InitData();
                        DclVmWarningZone.InitData();
                        DclVmPreReset.InitData();
                        DclVmReducedResolution.InitData();
                        DclVmSlowResponse.InitData();
                        // Status information is cleared after the blanking and muting view models,
                        // unlike the initialize path, where it is reset first.
                        DclVmSttsInfo.InitData();

                        // CR対応後の遺残障害対策（エンターサーバ4）の追加機能
                        DclVmExtTestFuction.InitData();
                        DclVmAreaBeamInd.InitData();
                        // 分光拡張
                        DclVmStableLightTresh.InitData();
                        // OJ安定化用ビーム遮光認識制御
                        DclVmVibDetect.InitData();
                        DclVmTeachingMethod.InitData();
                        // 20210826 SR対応
                        DclVmRangeSelection.InitData();
                        DclVmResetSettings.InitData();
                        
                        // 20210827 SR対応
                        IsEnableSetRecovery = false;

                        // The tree view is rebuilt after IsEnableSetRecovery is cleared so its
                        // items reflect the logged-out state.
                        UpdateTreeView();

                        // BeforeMode is reset to NONE on both the success and the failure path of
                        // the mode change.
                        BeforeMode = ESensorMode.NONE;

                    }
                }
            }
            finally
            {
                // メインスレッドの再開
                this.MainThreadStartCallBack();
            }
        }

       /// <summary>
        /// アイコンメニュー押下時のコールバック
        /// </summary>
        /// <param name="param"></param>
        private void IconMenuCommandExecute(object param)
        {

            // The parameter is cast with as, so a null or non-string parameter matches no case and
            // falls through to default.
            switch (param as string)
            {
                case "Read":
                    // act is only defined here; it runs when ActionForTeachInModeDelegate invokes
                    // it, and then stores the result of DataReadFunc in Readflag.
                    System.Action act = () =>
                    {
                        Readflag = DataReadFunc();
                    };

                    // Readflag is tested before act has been handed on, so this check sees the
                    // value left by an earlier read; when it is true the worker of the chart or
                    // list view now on screen is stopped.
                    if (Readflag)
                    {

                        // View names are compared as exact strings, so any other current view
                        // stops no worker.
                        switch (GetCurrentViewName())
                        {
                            case "CIncidentLighChart":
                                CIncidentLighChart.StopWorker();
                                break;
                            case "CInterferenceLightChart":
                                CInterferenceLightChart.StopWorker();
                                break;
                            case "CIncidentLighList":
                                CIncidentLighList.StopWorker();
                                break;
                            case "CInterferenceLightList":
                                CInterferenceLightList.StopWorker();
                                break;
                        }
                    }

                    // The teach-in delegate decides how and when act runs; the read result becomes
                    // visible in Readflag only after that.
                    ActionForTeachInModeDelegate(act);

                    break;
                case "Write":
                    // Write has no view-specific handling and goes straight to DataWriteFunc.
                    DataWriteFunc();
                    break;
                case "Monitor":
                    // For the four chart and list views, monitoring is restarted only when the
                    // sensor mode is neither NORMAL nor LOCKOUT; that view model's
                    // StopMonitoringCallback is then called in every mode.
                    switch (GetCurrentViewName())
                    {
                        case "CIncidentLighChart":
                            // Example: in LOCKOUT mode the chart only gets StopMonitoringCallback,
                            // and DataMonitorFunc is not called.
                            if (DclAppInfo.DeSensorMode != ESensorMode.NORMAL && DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT)
                            {
                                DataMonitorFunc(true);
                            }
                            
                            DclVmIncidentLightChart.StopMonitoringCallback();
                            break;
                        case "CInterferenceLightChart":
                            if (DclAppInfo.DeSensorMode != ESensorMode.NORMAL && DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT)
                            {
                                DataMonitorFunc(true);
                            }
                            
                            DclVmInterferenceLightChart.StopMonitoringCallback();
                            break;
                        case "CIncidentLighList":
                            if (DclAppInfo.DeSensorMode != ESensorMode.NORMAL && DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT)
                            {
                                DataMonitorFunc(true);
                            }
                            
                            DclVmIncidentLightList.StopMonitoringCallback();
                            break;
                        case "CInterferenceLightList":
                            if (DclAppInfo.DeSensorMode != ESensorMode.NORMAL && DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT)
                            {
                                DataMonitorFunc(true);
                            }
                            
                            DclVmInterferenceLightList.StopMonitoringCallback();
                            break;
                        default:
                            // Any other view, including the top page, starts monitoring
                            // unconditionally.
                            DataMonitorFunc(true);
                            break;
                    }
                    break;
                case "ListShow":
                    // ListShow has no mode check and calls DataListFunc directly.
                    DataListFunc();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 設定判定
        /// </summary>
        /// <returns></returns>
        private EErrorCode CheckSensorInfo()
        {
            // The result starts as XML_FILE_NOTFOUND_ERROR and becomes NORMAL only when all three
            // entries of adet are NORMAL.
            EErrorCode eRet = EErrorCode.XML_FILE_NOTFOUND_ERROR;
            // adet has one slot per channel, three in total; the loop fills only the first
            // DiConnection slots.
            EErrorCode[] adet = new EErrorCode[3];

            for (int i = 0; i < DclAppInfo.DiConnection; i++)
            {
                // Xmlファイルから取り込んだ設定値のCollectionと接続しているセンサのチャンネルの情報を照合する。
                adet[i] = EErrorCode.XML_FILE_NOTFOUND_ERROR;
                // A channel matches when a definition has the same sensor form and one of its
                // forms has Mos equal to the pitch hex string and Axis equal to the beam count as
                // a decimal string, for example 24 beams against Axis "24".
                foreach (SensorDefinitionModel model in XMLFileSensorModelList)
                {
                    if (model.Sensor.SensorForm == DclSettingParameter.GetSensorBasic(i).GetSensorForm())
                    {
                        foreach (FormModel form in model.Sensor.Form)
                        {
                            if (form.Mos.Equals(DclSettingParameter.GetSensorBasic(i).GetPitchHex()) && form.Axis.Equals(DclSettingParameter.GetSensorBasic(i).GetBeamsNum().ToString()))
                            {
                                // パラメータバージョンが1未満の場合はエラー判定とする。
                                if (DclSettingParameter.GetSensorBasic(i).GetParameterVersion() >= 1)
                                {
                                    // The loops do not break after a match, so if several forms
                                    // match, the last one decides the function list and the stored
                                    // form text.
                                    adet[i] = EErrorCode.NORMAL;
                                    DclAppInfo.SetFunctionListModel(model.FunctionList, i);
                                    // With no sensor mode (NONE) the definition's form name is
                                    // stored; in any other mode the serial number from the
                                    // channel's string area goes into DlstSensorForm instead.
                                    if (DclAppInfo.DeSensorMode == ESensorMode.NONE)
                                    {
                                        DclAppInfo.DlstSensorForm[i] = form.FormName;
                                    }
                                    else
                                    {
                                        DclAppInfo.DlstSensorForm[i] = DclSettingParameter.GetStringArea(i).GetSerialNum();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // All three slots are checked, so a channel that never matched leaves the overall
            // result at XML_FILE_NOTFOUND_ERROR.
            if (adet[0] == EErrorCode.NORMAL && adet[1] == EErrorCode.NORMAL && adet[2] == EErrorCode.NORMAL)
            {
                eRet = EErrorCode.NORMAL;
            }

            return eRet;
        }

        /// <summary>
        /// NotifyEditedAreaDataDestruction decides whether to continue; when it returns false the
        /// current page and workers are left as they are.
        /// </summary>
        private void TopPageFunc()
        {
            // 編集中の場合の確認メッセージ表示 
            bool DbCanProceed = NotifyEditedAreaDataDestruction();

            if (DbCanProceed)
            {
                // WorkerThreadの停止
                if (DclAppInfo.IsOffline == false)
                {
                    // Child workers run only with a live sensor link, so they are stopped only
                    // when online.
                    stopChildWorker();
                }
                // マニュアルティーチンの設定
                ResetManualTeachIn();

                // The page switch comes after ResetManualTeachIn, and UpdateView(true) then
                // redraws for the top page.
                DclVmTopPage.MenuChange("CTopPage");
                UpdateView(true);
            }
        }

        /// <summary>
        /// 新規作成操作時のコールバック
        /// </summary>
        private void NewFileCreate()
        {
            // flag starts true and nothing below sets it false; the only way out before the dialog
            // is the Cancel return.
            bool flag = true;
            int diChannelNum = DclAppInfo.DISelectChannel;
            int diConnectNum = DclAppInfo.DiConnection;
            // CUpdate wraps the current DclSettingParameter so CheckParameter can compare it
            // against the held data.
            CSettingParameterInfo CUpdate = new CSettingParameterInfo();
            CUpdate.SetSettingParameter(DclSettingParameter);

            // 新規作成の状態かつ、初期状態から設定を変更しているか。
            if (DclAppInfo.DeReadState != ReadState.INIT || DclAppInfo.IsFileRead)
            {
                bool UpdateFlg = false;

                // Every connected channel is checked, and the loop stops at the first channel that
                // differs.
                for (int i = 0; i < diConnectNum; i++)
                {
                    // FltVM decodes the channel's floating blanking text from
                    // CIFUData.DstrFltBlanking0 so its function state and beam count can be
                    // compared with the UI fields.
                    Common.Data.CFltBlanking FltVM = new Common.Data.CFltBlanking(i);
                    FltVM.RefreshData(CIFUData.DstrFltBlanking0[i]);
                    // 固定ブロックが設定されているか否かのチェック
                    //	・閾光エリア幅不足警告:無効   AND  閾光エリア単独警告:無効   =>	固定ブロック:未設定
                    //	・閾光エリア幅不足警告:有効   OR   閾光エリア単独警告:有効   =>	固定ブロック:設定済み
                    //固定ブロック:未設定NG(警告機能なし)
                    if (!FltVM.GetFuncSetting())
                    {
                        // With the floating function off, the UI must have both flags false, the
                        // floating beam count equal to the stored one and reduced beams "1"; for
                        // example DbFltFunc[i] true, or DstrReducedBeams[i] "2", marks an edit.
                        if (!(DbFltFunc[i] == false && DbReducedFunc[i] == false)
                            || (DstrFltBeams[i] != FltVM.GetBeamsNum() || DstrReducedBeams[i] != "1"))
                        {
                            UpdateFlg = true;
                            break;
                        }
                    }
                    //有効共通判定
                    else
                    {
                        //異常警告
                        if (FltVM.GetFuncMode() == EFuncMode.SEQ_BEAM)
                        {
                            // In SEQ_BEAM mode the expected UI state is floating on, reduced off,
                            // and reduced beams "1".
                            if (!(DbFltFunc[i] == true && DbReducedFunc[i] == false) || (DstrFltBeams[i] != FltVM.GetBeamsNum() || DstrReducedBeams[i] != "1"))
                            {
                                UpdateFlg = true;
                                break;
                            }


                        }
                        //警告
                        else
                        {
                            // In any other active mode the expected state is floating off, reduced
                            // on, and both beam strings equal to the stored beam count.
                            if (!(DbFltFunc[i] == false && DbReducedFunc[i] == true) || (DstrFltBeams[i] != FltVM.GetBeamsNum() || DstrReducedBeams[i] != FltVM.GetBeamsNum()))
                            {
                                UpdateFlg = true;
                                break;
                            }
                        }
                    }
                }

                // マニュアルティーチンの設定と編集内容の比較
                if (!CUpdate.CheckParameter(DclAppInfo.DiConnection, false, 0) || UpdateFlg)
                {
                    if (MessageBox.Show(Properties.Resources.Msg_Delete_Edit_Data, "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        flag = true;
                    }
                    else
                    {
                        //いいえ選択は何もしない
                        return;
                    }
                }
            }


            if (flag)
            {
                // The CNewFile dialog opens centred; only an explicit true result continues, so
                // closing it leaves all data as it was.
                CNewFile obj = new CNewFile();
                obj.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                bool? result = obj.ShowDialog();
                if (result != true) return;

                // Warnings are cleared only after the dialog is confirmed, so a cancelled dialog
                // keeps the previous messages.
                DclVmWarningMessage.ClearWarningMessage();

                // All three serial number slots are cleared, whatever the number of connected
                // channels.
                DclAppInfo.DstrSerialNumber[0] = "";
                DclAppInfo.DstrSerialNumber[1] = "";
                DclAppInfo.DstrSerialNumber[2] = "";

                // For each connected channel, SetUISettingParam(false, i) copies the parameters
                // into CIFUData and the UI before HoldNewData stores them, so the held data
                // matches what is shown.
                for (int i = 0; i < DclAppInfo.DiConnection; i++)
                {
                    // パラメーターをUIや表示グラフ(SensorProfile画面等)に反映する
                    SetUISettingParam(false, i);
                    // 設定情報をVMにセットする。(04)
                    DclSettingParameterCtrl.HoldNewData(DclSettingParameter, i);
                }

                // シミュレーター用保有データに読込データのCRC値を登録
                DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);

                // 書き込みフラグの初期化
                DclAppInfo.IsFileRead = true;

                // 正常に設定画面V/M→Common.Dataに設定値の格納終了
                DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN;
                // New data has no file location yet; OpenFile sets this flag to true after a
                // successful load.
                DclAppInfo.IsSaveLocate = false;

                // 統計情報の初期化(入力-重要な保持データ統計情報)
                DclMutStatisticsData = new CMutStatisticsData();
                // A fresh statistics object is created and its detail list emptied, so no
                // statistics from the previous data remain.
                DclMutStatisticsData.GetMutStatisticsDataDtl().Clear();

                // INITログ初期化(検出ログ初期化)
                DclVmLogInfo.InitData();
                // 複雑な情報の初期化
                DclVmInterlock.InitData();
                DclVmEndCapLamp.InitData();
                DclVmFixBlanking.InitData();
                DclVmFltBlanking.InitData();
                DclVmMutOverride.InitData();
                DclVmPreReset.InitData();
                DclVmReducedResolution.InitData();
                DclVmWarningZone.InitData();
                DclVmSlowResponse.InitData();
                // Unlike initialization, the six-sigma analysis view is cleared here with
                // InitData.
                DclVmMutSixSigmaAnalyze.InitData();
                //OJ安定化用ビーム遮光認識制御
                DclVmVibDetect.InitData();
                //分光
                DclVmStableLightTresh.InitData();
                // CR対応後の遺残障害対策（エンターサーバ4）の追加機能
                DclVmExtTestFuction.InitData();
                // Range selection, reset settings and teaching method are not reset on this path,
                // unlike logout.
                DclVmAreaBeamInd.InitData();

                // グラフ/テーブルビューの再描画
                UpdateView(false);
                // Views, system info and tree are rebuilt before TopPageFunc, which can still show
                // its own confirmation before switching pages.
                CreateSystemInfo();
                UpdateTreeView();
                TopPageFunc();
            }
        }

        /// <summary>
        /// 開く操作のコールバック
        /// </summary>
        private void OpenFile()
        {
            // As in NewFileCreate, flag is never set false; the Cancel branch returns instead.
            bool flag = true;
            int diChannelNum = DclAppInfo.DISelectChannel;
            int diConnectNum = DclAppInfo.DiConnection;
            CSettingParameterInfo CUpdate = new CSettingParameterInfo();
            CUpdate.SetSettingParameter(DclSettingParameter);

            // The edit check is skipped when IsBackUpEmpty is true, or when channel 0's pitch name
            // contains "BODY"; in both cases the file dialog opens directly.
            if (!IsBackUpEmpty)
            {
                if (DclSettingParameter.GetSensorBasic(0).DePitch.ToString().Contains("BODY") == false)
                {
                    // 新規作成の状態かつ、初期状態から設定を変更しているか。
                    if (DclAppInfo.DeReadState != ReadState.INIT || DclAppInfo.IsFileRead)
                    {
                        // Unlike NewFileCreate, only the selected channel diChannelNum is checked,
                        // and CheckParameter receives true and that channel index.
                        bool UpdateFlg = false;

                            // The same floating-blanking rules as in NewFileCreate apply, but with
                            // no loop there is no break; any mismatch just sets UpdateFlg.
                            Common.Data.CFltBlanking FltVM = new Common.Data.CFltBlanking(diChannelNum);
                            FltVM.RefreshData(CIFUData.DstrFltBlanking0[diChannelNum]);
                            // 固定ブロックが設定されているか否かのチェック
                            //	・閾光エリア幅不足警告:無効   AND  閾光エリア単独警告:無効   =>	固定ブロック:未設定
                            //	・閾光エリア幅不足警告:有効   OR   閾光エリア単独警告:有効   =>	固定ブロック:設定済み
                            //固定ブロック:未設定NG(警告機能なし)
                            if (!FltVM.GetFuncSetting())
                            {
                                if (!(DbFltFunc[diChannelNum] == false && DbReducedFunc[diChannelNum] == false)
                                    || (DstrFltBeams[diChannelNum] != FltVM.GetBeamsNum() || DstrReducedBeams[diChannelNum] != "1"))
                                {
                                    UpdateFlg = true;
                                }
                            }
                            //有効共通判定
                            else
                            {
                                //異常警告
                                if (FltVM.GetFuncMode() == EFuncMode.SEQ_BEAM)
                                {
                                    if (!(DbFltFunc[diChannelNum] == true && DbReducedFunc[diChannelNum] == false) || (DstrFltBeams[diChannelNum] != FltVM.GetBeamsNum() || DstrReducedBeams[diChannelNum] != "1"))
                                    {
                                        UpdateFlg = true;
                                    }


                                }
                                //警告
                                else
                                {
                                    if (!(DbFltFunc[diChannelNum] == false && DbReducedFunc[diChannelNum] == true) || (DstrFltBeams[diChannelNum] != FltVM.GetBeamsNum() || DstrReducedBeams[diChannelNum] != FltVM.GetBeamsNum()))
                                    {
                                        UpdateFlg = true;
                                    }
                                }
                            }

                        // マニュアルティーチンの設定と編集内容の比較
                        if (!CUpdate.CheckParameter(DclAppInfo.DiConnection, true, diChannelNum) || UpdateFlg)
                        {
                            // OK carries on to the file dialog; Cancel returns with nothing
                            // changed.
                            if (MessageBox.Show(Properties.Resources.Msg_Delete_Edit_Data, "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                flag = true;
                            }
                            else
                            {
                                //いいえ選択は何もしない
                                return;
                            }
                        }
                    }
                }
            }

            if (flag)
            {
                // The filter string comes from resources and the first filter entry is
                // preselected.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FilterIndex = 1;
                dlg.Filter = Properties.Resources.Save_File_Type;
                dlg.Title = Properties.Resources.Open_Dlg_Title;

                // A cancelled dialog changes no parameters, flags or views.
                if (dlg.ShowDialog() == true)
                {
                    EErrorCode eRet;
                    // LoadFile fills DclSettingParameter by reference and receives the offline
                    // flag and the sensor system version; the parameters are then pushed to the UI
                    // for each connected channel and the CRC is registered.
                    if (!DclAppInfo.IsOffline)
                    {
                        //SensorIsOnly()で格納したパラメータをManager側に読み込んだ形にする
                        eRet = DclSettingParameterCtrl.LoadFile(dlg.FileName, ref DclSettingParameter, DclAppInfo.IsOffline, DclAppInfo.DeSensorSysVer);

                        // パラメーターをUIや表示グラフに反映させる関数、画面読み込みについては別のメソッドを使用する。
                        for (int i = 0; i < DclAppInfo.DiConnection; i++)
                        {
                            // With true, SetUISettingParam only updates the floating parameters,
                            // and only when the pitch does not contain "BODY"; the bulk CIFUData
                            // copy is skipped.
                            SetUISettingParam(true, i);

                        }
                        // シミュレーター用保有データに読込データのCRC値を登録
                        DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);
                    }
                    else
                    {
                        //SensorIsOnly()で格納したパラメータをManager側に読み込んだ形にする
                        eRet = DclSettingParameterCtrl.LoadFile(dlg.FileName, ref DclSettingParameter, DclAppInfo.IsOffline, DclAppInfo.DeSensorSysVer);

                        // パラメーターをUIや表示グラフに反映させる関数、画面読み込みについては別のメソッドを使用する。
                        for (int i = 0; i < DclAppInfo.DiConnection; i++)
                        {
                            SetUISettingParam(true, i);

                        }
                        // シミュレーター用保有データに読込データのCRC値を登録
                        DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);
                    }

                    // 読込成功時
                    if (eRet == EErrorCode.NORMAL)
                    {
                        // The try covers the IFU reset and the definition matching; an exception
                        // only sets the error and a warning, and the success steps after the catch
                        // still run.
                        try
                        {
                            // With IsOnlyTAP, the emitter and receiver flags of all three channels
                            // are cleared first and set back to true only for channels that match
                            // a definition below.
                            if (DclIFU != null)
                            {
                                if (DclIFU.IsOnlyTAP == true)
                                {
                                    // Channel両方を設置無しと判断している。
                                    DclIFU.IsEmitter[0] = false;
                                    DclIFU.IsReceiver[0] = false;
                                    DclIFU.IsEmitter[1] = false;
                                    DclIFU.IsReceiver[1] = false;
                                    DclIFU.IsEmitter[2] = false;
                                    DclIFU.IsReceiver[2] = false;

                                }
                            }


                            // Each connected channel is matched against the XML definitions with
                            // the same form, Mos, Axis and parameter-version rules as
                            // CheckSensorInfo.
                            for (int i = 0; i < DclAppInfo.DiConnection; i++)
                            {

                                // Xmlファイルから取り込んだ設定値のCollectionと接続しているセンサのチャンネルの情報を照合する。
                                eRet = EErrorCode.XML_FILE_NOTFOUND_ERROR;
                                foreach (SensorDefinitionModel model in XMLFileSensorModelList)
                                {
                                    if (model.Sensor.SensorForm == DclSettingParameter.GetSensorBasic(i).GetSensorForm())
                                    {
                                        foreach (FormModel form in model.Sensor.Form)
                                        {
                                            // MR信号状態、keyとなるセンサー集光レンズ位置等で存在するかどうかを判定する。
                                            if (form.Mos.Equals(DclSettingParameter.GetSensorBasic(i).GetPitchHex()) && form.Axis.Equals(DclSettingParameter.GetSensorBasic(i).GetBeamsNum().ToString()))
                                            {
                                                // パラメータバージョンが1未満の場合はエラー判定とする。
                                                if (DclSettingParameter.GetSensorBasic(i).GetParameterVersion() >= 1)
                                                {
                                                    eRet = EErrorCode.NORMAL;
                                                    DclAppInfo.SetFunctionListModel(model.FunctionList, i);

                                                    // With no sensor mode the definition's form name is
                                                    // used; otherwise, with IsOnlyTAP, the form name is
                                                    // used and the channel is marked as having an
                                                    // emitter and a receiver, and in all other cases the
                                                    // form text comes from the channel's string area.
                                                    if (DclAppInfo.DeSensorMode == ESensorMode.NONE)
                                                    {
                                                        DclAppInfo.DlstSensorForm[i] = form.FormName;
                                                    }
                                                    else
                                                    {
                                                        // シミュレータ起動の場合
                                                        if (DclIFU.IsOnlyTAP == true)
                                                        {
                                                            DclAppInfo.DlstSensorForm[i] = form.FormName;

                                                            DclIFU.IsEmitter[i] = true;
                                                            DclIFU.IsReceiver[i] = true;
                                                        }
                                                        else
                                                        {
                                                            DclAppInfo.DlstSensorForm[i] = DclSettingParameter.GetStringArea(i).GetForm();
                                                        }

                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //ファイルのバージョンは正常ですが、ファイルを開けませんでした。
                            eRet = EErrorCode.XML_FILE_NOTFOUND_ERROR;
                            DclVmWarningMessage.SetWarningMessage(Resources.Open_File_Error_CRC_new);
                        }

                        // The chosen path is stored so a later overwrite save, such as in
                        // ClosingSaveFile, writes back to the same file.
                        DclAppInfo.DstrFilePath = dlg.FileName;

                        // 書き込みフラグの初期化
                        DclAppInfo.IsFileRead = true;

                        // 正常に設定画面V/M→Common.Dataに設定値の格納終了
                        DclAppInfo.DeReadState = ReadState.READ_COMP_ADMIN;
                        // Unlike a new file, a loaded file has a location, which is why
                        // IsSaveLocate is true here.
                        DclAppInfo.IsSaveLocate = true;

                        // チャンネル1のデータ表示を行う。
                        ChangeChannelCommand.Execute("0");
                        // INITログ初期化(検出ログ初期化)
                        DclVmLogInfo.InitData();

                        // 読込データを反映
                        DclVmInterlock.InitData();
                        DclVmEndCapLamp.InitData();
                        DclVmFixBlanking.InitData();
                        DclVmFltBlanking.InitData();
                        DclVmMutOverride.InitData();
                        DclVmPreReset.InitData();
                        DclVmReducedResolution.InitData();
                        DclVmWarningZone.InitData();
                        DclVmSlowResponse.InitData();

                        // The six-sigma view is cleared after the other feature view models,
                        // before the views are redrawn.
                        DclVmMutSixSigmaAnalyze.InitData();

                        // グラフ/テーブルビューの再描画
                        UpdateView(false);
                        CreateSystemInfo();
                        UpdateTreeView();
                        // The same refresh order as NewFileCreate ends with TopPageFunc, which may
                        // ask again before switching pages.
                        TopPageFunc();

                        // Clearing IsBackUpEmpty makes the next OpenFile run the edit comparison
                        // before opening another file.
                        IsBackUpEmpty = false;
                    }
                    else if(eRet == EErrorCode.SETTING_PARAM_CRC_ERROR)
                    {
                        //ファイルのバージョンは正常ですが、ファイルを開けませんでした。
                        DclVmWarningMessage.SetWarningMessage(Resources.Open_File_Error_CRC_new);
                    }
                    else if(eRet == EErrorCode.SETTING_PARAM_VER_ERROR)
                    {
                        //ファイルのバージョンを確認してください。
                        DclVmWarningMessage.SetWarningMessage(Resources.Open_File_Error_Ver_new);
                    }
                    else
                    {
                        //機種コード、品名コード、検出幅の情報がマニュアルに存在しない為、ファイルの読み込みに失敗しました。
                        DclVmWarningMessage.SetWarningMessage(Resources.Open_File_Error_Sensor_new);
                    }
                }
            }
        }

        /// <summary>
        /// 名前を指定して保存する際に初期位置とファイル名に表示する為のテキスト取得
        /// </summary>
        /// <returns>日付_センサ形式_ch番号</returns>
        private static string GetSaveAsString()
        {
            // 日付(年月日） 
            string result = GetYearMonthDate();

            // One segment is appended per connected channel; for example, with two channels of
            // forms A and B the result is the date followed by "_A_ch1_B_ch2".
            for (int i = 0; i < DclAppInfo.DiConnection; i++)
            {
                result += "_" + DclAppInfo.DlstSensorForm[i] + "_ch" + (i + 1);
            }

            return result;
        }

        /// <summary>
        /// 終了時のファイルの保存状態を確認する処理
        /// </summary>
        private bool ClosingSaveFile()
        {
            // Returns true when nothing was saved and false after a successful save.
            bool flag = true;
            int diChannelNum = DclAppInfo.DISelectChannel;

            // An enabled overwrite save takes precedence: the file at DstrFilePath is written
            // without any dialog.
            if (IsEnableSave)
            {
                // 上書き保存
                DclSettingParameterCtrl.SaveFile(DclAppInfo.DstrFilePath, DclSettingParameter, DclAppInfo.DiConnection);
                flag = false;
            }
            else if (IsEnableSaveAs)
            {
                SaveFileDialog dlg = new SaveFileDialog();

                // A stored path supplies the dialog's file name and folder; an empty string or
                // null path falls back to the drive root.
                if (DclAppInfo.DstrFilePath != null)
                {
                    dlg.FileName = Path.GetFileName(DclAppInfo.DstrFilePath);

                    if (DclAppInfo.DstrFilePath != "")
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName(DclAppInfo.DstrFilePath);
                    }
                    else
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName("C:\\");
                    }
                }
                else
                {
                    dlg.FileName = GetSaveAsString();
                    dlg.InitialDirectory = Path.GetDirectoryName("C:\\");
                }

                dlg.Filter = Properties.Resources.Save_File_Type;
                dlg.Title = Properties.Resources.Save_Dlg_Title;
                dlg.FileName = GetSaveAsString();
                // RestoreDirectory puts the process working directory back after the dialog
                // closes.
                dlg.RestoreDirectory = true;

                // Cancelling the save dialog leaves flag true and writes nothing.
                if (dlg.ShowDialog() == true)
                {
                    DclSettingParameterCtrl.SaveFile(dlg.FileName, DclSettingParameter, DclAppInfo.DiConnection);
                    // After a save-as, the data counts as having a file location, and the views
                    // are refreshed without the top-page flag.
                    DclAppInfo.IsSaveLocate = true;
                    UpdateView(false);
                    flag = false;
                }
            }

            return flag;
        }

        private void SetUISettingParam(bool DbIsFileOpen, int DiTarget)
        {
            // Floating parameters are pushed to the UI for every call unless channel 0's pitch
            // name contains "BODY"; this is the only step when a file is being opened.
            if (DclSettingParameter.GetSensorBasic(0).DePitch.ToString().Contains("BODY") == false)
            {
                // 20210827 SR対応
                SetFloatingParamForUI(DbIsFileOpen, DiTarget);
            }

            // Only the non-open path, used by NewFileCreate, adjusts fixed blanking, end-cap mode,
            // response time and zone UI, and copies every parameter text into CIFUData.
            if (!DbIsFileOpen)
            {
                // These adjustment calls run before the CIFUData copies below.
                AdjustFixedBlankingParam();
                SetAuxEndCapOpeMode();
                SetResponseTime();
                SetMutingZoneForUI();
                SetDesignatedZoneForUI();

                // ABI機能関連
                CIFUData.DstrABIFunc = string.Copy(DclSettingParameter.GetABIFunc().GetDataText());
                // The ABI allocation is copied as three separate strings for green, orange and
                // red.
                CIFUData.DstrABIAllocationGreen = string.Copy(DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetDataText());
                CIFUData.DstrABIAllocationOrange = string.Copy(DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().GetDataText());
                CIFUData.DstrABIAllocationRed = string.Copy(DclSettingParameter.GetABIAllocation().GetABIAllocationRed().GetDataText());

                // 遺残障害対策における追加機能
                CIFUData.DstrExternalTestFunc = string.Copy(DclSettingParameter.GetExternalTestFunc().GetDataText());
                // string.Copy gives each CIFUData field its own string instance rather than the
                // reference returned by GetDataText.
                CIFUData.DstrPsdiFunc = string.Copy(DclSettingParameter.GetPsdiFunc().GetDataText());

                // OJ安定化用ビーム遮光認識制御
                CIFUData.DstrVibrationDetectionFunc = string.Copy(DclSettingParameter.GetVibrationDetectionFuncSetting().GetDataText());

                // 投光器ティーチング方式設定
                CIFUData.DstrTeachInMethodSetting = string.Copy(DclSettingParameter.GetTeachInMethodSetting().GetDataText());

                // 分光拡張
                CIFUData.DstrStableLightThreshold = string.Copy(DclSettingParameter.GetStableLightThresholdSetting().GetDataText());

                // SR対応
                CIFUData.DstrRangeSelectionFunction = string.Copy(DclSettingParameter.GetRangeSelectionFuncSetting().GetDataText());
                CIFUData.DstrResetInputSpiltTime = string.Copy(DclSettingParameter.GetResetInputSpiltTime().GetDataText());
                CIFUData.DstrEDMSetting = string.Copy(DclSettingParameter.GetEDMSetting().GetDataText());

                // The blanking, pre-reset, interlock, interference resistance and muting texts are
                // copied as single shared values, not per channel.
                CIFUData.DstrFixBlankingFunc = string.Copy(DclSettingParameter.GetFixBlankingFunc().GetDataText());
                CIFUData.DstrFltBlankingFunc = string.Copy(DclSettingParameter.GetFltBlankingFunc().GetDataText());
                CIFUData.DstrPreReset = string.Copy(DclSettingParameter.GetPreReset().GetDataText());
                CIFUData.DstrInterlockSetting = string.Copy(DclSettingParameter.GetInterlockSetting().GetDataText());
                CIFUData.DstrInterferenceResistanceFunc = string.Copy(DclSettingParameter.GetInterFerenceResistanceFunc().GetDataText());
                CIFUData.DstrMutFunc = string.Copy(DclSettingParameter.GetMutFunc().GetDataText());

                // 20210706 SR対応
                CIFUData.DstrResetInputSpiltTime = string.Copy(DclSettingParameter.GetResetInputSpiltTime().GetDataText());

                // 分光拡張
                CIFUData.DstrLoadOpenCloseCnt = string.Copy(DclSettingParameter.GetLoadOpenCloseCnt().GetDataText());

                // チャンネルによる違い
                for (int i = 0; i < DclAppInfo.DiConnection; i++)
                {
                    // 遺残障害対策における追加機能
                    CIFUData.DstrPowerOnTime[i] = string.Copy(DclSettingParameter.GetPowerOnTime(i).GetDataText());
                    // Per-channel values are indexed by channel, so the CIFUData arrays need at
                    // least DiConnection entries.
                    CIFUData.DstrPowerOnTimeEmt[i] = string.Copy(DclSettingParameter.GetPowerOnTimeEmt(i).GetDataText());

                    // The three fixed blanking texts are copied one to one from their matching
                    // getters.
                    CIFUData.DstrFixBlanking0[i] = string.Copy(DclSettingParameter.GetFixBlanking_0(i).GetDataText());
                    CIFUData.DstrFixBlanking1[i] = string.Copy(DclSettingParameter.GetFixBlanking_1(i).GetDataText());
                    CIFUData.DstrFixBlanking2[i] = string.Copy(DclSettingParameter.GetFixBlanking_2(i).GetDataText());
                    CIFUData.DstrFltBlanking0[i] = string.Copy(DclSettingParameter.GetFltBlanking_0(i).GetDataText());
                    CIFUData.DstrFltBlanking1[i] = string.Copy(DclSettingParameter.GetFltBlanking_0(i).GetDataText());
                    CIFUData.DstrFltBlanking2[i] = string.Copy(DclSettingParameter.GetFltBlanking_0(i).GetDataText());
                    CIFUData.DstrFltBlanking3[i] = string.Copy(DclSettingParameter.GetFltBlanking_0(i).GetDataText());

                    // Warning zone and specified beam settings are also copied per channel, after
                    // the blanking texts.
                    CIFUData.DstrWarningZoneFunc[i] = string.Copy(DclSettingParameter.GetWarningZoneFunc(i).GetDataText());
                    CIFUData.DstrSpecifiedBeamSetting[i] = string.Copy(DclSettingParameter.GetSpecifiedBeamSetting(i).GetDataText());
                }
            }
        }
    }
}
