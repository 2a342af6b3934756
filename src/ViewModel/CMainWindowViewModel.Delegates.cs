/*
 * Declares the delegate types and static hook fields through which this view model and other
 * screens call one another, keeps application-wide static state (sensor logs, setting parameters,
 * front-shield strings, language and sub-view maps), and adds a few helpers. Each hook field
 * starts as a lambda that does nothing and returns a fixed value, so calls made before a real
 * handler is assigned just get that value. The helpers all work from CurrentViewModel.
 * ResetManualTeachIn turns teach mode back to manual on area-editing views.
 * NotifyEditedAreaDataDestruction asks the user before edits are discarded.
 * AdminModeActionByTeachInMode runs an action inside an admin-mode switch while the main
 * processing is stopped.
 */
using System;
using System.Printing;
using System.Collections.Generic;
using SDManager3.Common;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.SettingParameterCtrl;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using SDManager3.IFU;


namespace SDManager3.ViewModel
{
    /// <summary>
    /// MainWindowViewModel画面で使われるデータクラスです。
    /// </summary>
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        /// サブビュー名を更新するデリゲートメソッド
        /// </summary>
        public delegate void PublicDelegate();

        /// <summary>
        /// サブビュー名を更新するデリゲートメソッド
        /// </summary>
        public delegate bool PublicDelegateRetBool(ref string outDstrErrMsg);

        /// <summary>
        /// 各Boxの設定パラメータの共通情報を更新
        /// </summary>
        public delegate void UpdateUISettingParam(bool DbIsFileOpen, int DiTarget);

        /// <summary>
        /// 各Boxの設定パラメータの共通情報を更新
        /// </summary>
        public delegate bool NotifyAreaDataDestruction();

        /// <summary>
        /// 各Boxの設定パラメータの共通情報を更新
        /// </summary>
        public delegate void RefreshSensorState();

        /// <summary>
        /// SensorDataRead
        /// </summary>
        public delegate bool SensorDataRead();

        /// <summary>
        /// TopPageに戻る
        /// </summary>
        public delegate void MoveTopPageFunc();

        /// <summary>
        ///スペイシーの初期化
        /// </summary>
        public delegate void ResetLayout();

        /// <summary>
        /// The callback signatures below have no summary. Like the others, each is a plain delegate
        /// type that any method or lambda with a matching signature can fill.
        /// </summary>
        public delegate void FocusSpaceE();

        public delegate void AutoHideSize();

        /// <summary>
        /// Takes one string whose meaning is set by the handler. Its signature equals
        /// ReturnFocusTree, but C# does not let the two delegate types be assigned to each other
        /// without wrapping.
        /// </summary>
        public delegate void ESpaceViewConrol(string param);

        public delegate void ReturnFocusTree(string param);

        /// <summary>
        /// 処理を止める関数
        /// </summary>
        public delegate void MainThreadStop();

        /// <summary>
        /// 処理を開始する関数
        /// </summary>
        public delegate void MainThreadStart();

        /// <summary>
        /// IsSetCurrentView
        /// </summary>
        public delegate bool IsSetCurrentView(string type);

        /// <summary>
        /// IsVisibillityOtherPage
        /// </summary>
        public delegate bool IsVisibillityOtherPage();

        /// <summary>
        /// UpdateForControlState
        /// </summary>
        public delegate void UpdateForControlState(bool isCheckedTeachin);

        /// <summary>
        /// ActionForTeachInMode
        /// </summary>
        public delegate bool ActionForTeachInMode(Action action);

        /// <summary>
        /// ActionForTeachInModeBool
        /// </summary>
        public delegate bool ActionForTeachInModeBool(Func<bool> func);

        #region メンバ変数

        /// <summary>
        /// 言語切り替え停止フラグ
        /// </summary>
        public static bool IsLangUpadate = false;

        /// <summary>
        /// トップページのビューモデル
        /// </summary>
        public static CTopPageViewModel DclVmTopPage = new CTopPageViewModel();

        /// <summary>
        /// Shared view model for the teaching-method screen, created when the class is first
        /// initialized. Being static, one instance serves every CMainWindowViewModel, and its state
        /// stays as it is across screen changes.
        /// </summary>
        public static CTeachingMethodViewModel DclVmTeachingMethod = new CTeachingMethodViewModel();

        /// <summary>
        /// 瞬間停止履歴情報 データオブジェクト
        /// </summary>
        public static CMomentaryStopLog[] DclMomentaryStopLog = new CMomentaryStopLog[3];

        /// <summary>
        /// 点灯波形グラフのエリア高さ
        /// </summary>
        public static double ChartDefaultHeight = 457;

        /// <summary>
        /// 点灯波形グラフのエリア幅
        /// </summary>
        public static double ChartDefaultWidth = 608;

        /// <summary>
        /// 通常書き込みメッセージの表示停止させるかどうか判断する
        /// 　true ：停止
        /// 　false：通常
        /// </summary>
        public static bool IsSettingToNormal = false;

        /// <summary>
        /// ホーム画面でのパスワードチェック
        /// </summary>
        public static bool IsLogin = false;

        /// <summary>
        /// ティーチイン時に、戻る値を覚えておく
        /// </summary>
        public static ESensorMode BeforeMode = ESensorMode.NONE;

        /// <summary>
        /// ステータス確認情報 データオブジェクト
        /// </summary>
        public static CToolSettingFile DclToolSetting = null;
        
        /// <summary>
        /// IFU記入欄を保持するバッファー
        /// </summary>
        public static CIFU DclIFU = null;

        /// <summary>
        /// アプリ全体で使用する情報(OSバージョン、Modeの取得等)
        /// </summary>
        public static CAppInfo     DclAppInfo         = new CAppInfo();

        /// <summary>
        /// センサ設定パラメータ
        /// </summary>
        public static CSettingParameter     DclSettingParameter = new CSettingParameter();

        /// <summary>
        /// フロントシールドの無効機能設定 
        /// </summary>
        public static bool[] DbFltFunc = new bool[3];

        /// <summary>
        /// フロントシールドの無効ビーム幅の文字列
        /// </summary>
        public static string[] DstrFltBeams = new string[3];

        /// <summary>
        /// フロントシールドの解像度低減機能設定
        /// </summary>
        public static bool[] DbReducedFunc = new bool[3];

        /// <summary>
        /// フロントシールドの解像度低減ビーム幅の文字列
        /// </summary>
        public static string[] DstrReducedBeams = new string[3];

        /// <summary>
        /// センサのステータス状態
        /// </summary>
        public static CSensorSttsInfo DclSensorSttsInfo = null;

        /// <summary>
        /// Single shared CSettingParameterCtrl, created eagerly alongside DclSettingParameter
        /// rather than on first use.
        /// </summary>
        public static CSettingParameterCtrl DclSettingParameterCtrl = new CSettingParameterCtrl();

        /// <summary>
        /// エラー履歴情報 データオブジェクト
        /// </summary>
        public static CErrorLog[] DclErrorLog = new CErrorLog[3];

        /// <summary>
        /// 警告履歴情報 データオブジェクト
        /// </summary>
        public static CWarningLog[] DclWarningLog = new CWarningLog[3];

        /// <summary>
        /// Intelligent Tappingエラー履歴情報 データオブジェクト
        /// </summary>
        public static CErrorLog DclIntelligentTapLog = new CErrorLog();

        /// <summary>
        /// 電源投入時間履歴情報 データオブジェクト
        /// </summary>
        public static CPowerOnTimeLog[] DclPowerOnTimeLog = new CPowerOnTimeLog[3];

        /// <summary>
        /// 係合・開放回数履歴情報 データオブジェクト
        /// </summary>
        public static CLoadOpenCloseCntLog[] DclLoadOpenCloseCntLog = new CLoadOpenCloseCntLog[3];

        /// <summary>
        /// 応答時間文字列
        /// </summary>
        public static string DstrRatedResponseTime = "";

        /// <summary>
        /// Intelligent Tapフォーマット情報
        /// </summary>
        public static string DstrIntelligentTapFormString = "";

        /// <summary>
        /// Intelligent Tappシリアル番号情報
        /// </summary>
        public static string DstrIntelligentTapSerialNumber = "";

        /// <summary>
        /// Intelligent Tappソフトバージョン情報
        /// </summary>
        public static string DstrIntelligentTapSoftVersion = "";
        
        /// <summary>
        /// 統計情報 データオブジェクト
        /// </summary>
        public static CMutStatisticsData DclMutStatisticsData = new CMutStatisticsData();

        /// <summary>
        /// エラーを表示するメッセージボックスのデータオブジェクト
        /// </summary>
        public static CWarningMessageViewModel DclVmWarningMessage = new CWarningMessageViewModel();

        /// <summary>
        /// Ascii形式のセンサ情報
        /// </summary>
        public static string[] DstrSensorAsciiForm = new string[3]; 
        
        /// <summary>
        /// サブビュー名
        /// </summary>
        public static string DstrSubViewName = "";
        
        /// <summary>
        /// 編集モード時かどうか
        /// </summary>
        public static bool IsEditableMode = false;

        #endregion
        #region mspec.c

        /// <summary>
        /// 対応言語とカルチャ対応辞書
        /// </summary>
        public static Dictionary< ELangType, string > CdicTypeCulturesMap
             = new Dictionary< ELangType, string >() { { ELangType.JP, "ja-JP" }, { ELangType.EN, "en-US" }, { ELangType.DE, "de-DE" }, { ELangType.ITA, "it-IT" }, { ELangType.ZHCN, "zh-CN" }, { ELangType.ZHTW, "zh-TW" } };

        /// <summary>
        /// 各サブウィンドウのクラス名対応辞書
        /// </summary>
        private static Dictionary< EFuncViewType, string > CdicFuncView
             = new Dictionary< EFuncViewType, string >
        {
            { EFuncViewType.INCIDENT_CHART, "CIncidentLighChart" }, { EFuncViewType.INCIDENT_LIST, "CIncidentLighList" }, // Incident/OutgoingLight
            { EFuncViewType.INTERFERENCE_CHART, "CInterferenceLightChart" }, { EFuncViewType.INTERFERENCE_LIST, "CInterferenceLightList" }, // Interference light
            { EFuncViewType.STTSINFO, "CSttsInfo" }, { EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, "CMutSixSigmaAnalyze" }, // Unit info
            { EFuncViewType.LOG_HISTORY, "CLogsHistory" }, { EFuncViewType.LOG_INFO, "CLogInfo" }, // Operation history
            { EFuncViewType.INTERLOCK_EDM, "CInterlockEDM"}, { EFuncViewType.AUX_ENDCAP, "CAuxEndCapLamp" }, { EFuncViewType.FIX_BLANKING, "CFixBlanking" }, { EFuncViewType.FLT_BLANKING, "CFltBlanking" }, { EFuncViewType.MUT_OVERRIDE, "CMutOverride" }, { EFuncViewType.PRE_RESET, "CPreReset" }, { EFuncViewType.REDUCED_RESOLUTION, "CReducedResolution" }, { EFuncViewType.WARNING_AREA, "CWarningZone" }, { EFuncViewType.SLOW_RESPONSE, "CSlowResponse" }, { EFuncViewType.EXTTESTFUNCTION, "CExternalTestFunction" }, { EFuncViewType.ABI, "CAreaBeamIndications" }, { EFuncViewType.VIB_DETECTION, "CVibrationDetection" }, // Setting value
            { EFuncViewType.STA_LIGHT_THRESHOLD, "CStableLightThreshold" }, { EFuncViewType.RANGE_SELECTION, "CRangeSelection" }, { EFuncViewType.RESET_SETTINGS, "CResetSettings" }, { EFuncViewType.TEACHIN, "CTeachingMethod" } 
        };

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// サブビュー名を更新するデリゲートメソッド
        /// </summary>
        public static PublicDelegateRetBool InitAppDelegate = ( ref string outDstrErrMsg ) =>
        {
            // Default body, used until the field is reassigned: it leaves outDstrErrMsg as the
            // caller passed it and reports false.
            return false;
        };

        /// <summary>
        /// サブビュー名を更新するデリゲートメソッド
        /// </summary>
        public static PublicDelegate UpdateMonitorFuncDelegate = () =>
        {
        };

        /// <summary>
        /// 画面下端にあるボタンを持つ画面
        /// </summary>
        public static MoveTopPageFunc MoveTopPageFuncDelegate = () =>
        {
        };

        /// <summary>
        /// UpdateUISettingをコールするデリゲート
        /// </summary>
        public static UpdateUISettingParam UpdateUISettingParamDelegate = ( bool DbIsFileOpen, int DiTarget ) =>
        {
        };

        /// <summary>
        /// NotifyAreaDataDestructionをコールするデリゲート
        /// </summary>
        public static NotifyAreaDataDestruction NotifyAreaDataDestructionDelegate = () =>
        {
            // Until a real handler is assigned, this hook reports false to every caller.
            return false;
        };
        
        /// <summary>
        /// RefreshSensorStateをコールするデリゲート
        /// </summary>
        public static RefreshSensorState RefreshSensorStateDelegate = () =>
        {
        };

        /// <summary>
        /// SensorDataReadをコールするデリゲート
        /// </summary>
        public static SensorDataRead DataReadFuncDelegate = () =>
        {
            // Default read hook: nothing is read and false is returned.
            return false;
        };

        /// <summary>
        /// IsSetCurrentView
        /// </summary>
        public static IsSetCurrentView IsSetCurrentViewDelegate = (type) =>
        {
            // Default answers false for any type string, including null.
            return false;
        };
        
        /// <summary>
        /// IsVisibillityOtherPage
        /// </summary>
        public static IsVisibillityOtherPage IsVisibillityOtherPageDelegate = () =>
        {
            // Default reports false until a handler replaces it.
            return false;
        };
        
        /// <summary>
        /// UpdateForControlState
        /// </summary>
        public static UpdateForControlState UpdateForControlStateDelegate = (isCheckedTeachin) =>
        {
        };
        
        /// <summary>
        /// ActionForTeachInMode
        /// </summary>
        public static ActionForTeachInMode ActionForTeachInModeDelegate = (action) =>
        {
            // The default never invokes action, so until this field is reassigned, calls through
            // the hook run nothing yet still report true.
            return true;
        };
        
        /// <summary>
        /// ActionForTeachInModeBool
        /// </summary>
        public static ActionForTeachInModeBool ActionForTeachInModeBoolDelegate = (func) =>
        {
            // Like the Action variant, the default never calls func, so the func's own result is
            // never seen and true is returned.
            return true;
        };

        #endregion

        #region 公開メソッド

        /// <summary>
        /// ダイアログ画面表示に伴って、マニュアルティーチン変数を初期化する。
        /// </summary>
        private void ResetManualTeachIn()
        {
            // SetSensorMode runs first on every call, even when no view is current.
            SetSensorMode();

            // With no current view, only the mode update above takes effect.
            if (_currentViewModel != null)
            {
                // Dispatch is by the runtime type's simple name. A renamed class or a derived view
                // model therefore falls to default and keeps its flags.
                switch (CurrentViewModel.GetType().Name)
                {
                    case "CMutOverrideViewModel":
                        // Teach is swapped for manual: IsSetTeach true becomes IsSetManual true,
                        // then IsSetTeach false. When IsSetTeach is already false, neither flag is
                        // written.
                        if ((CurrentViewModel as CMutOverrideViewModel).IsSetTeach)
                        {
                            (CurrentViewModel as CMutOverrideViewModel).IsSetManual = true;
                            (CurrentViewModel as CMutOverrideViewModel).IsSetTeach = false;
                        }
                        break;
                    case "CWarningZoneViewModel":
                        if ((CurrentViewModel as CWarningZoneViewModel).IsSetTeach)
                        {
                            (CurrentViewModel as CWarningZoneViewModel).IsSetManual = true;
                            (CurrentViewModel as CWarningZoneViewModel).IsSetTeach = false;
                        }
                        break;
                    case "CFixBlankingViewModel":
                        if ((CurrentViewModel as CFixBlankingViewModel).IsSetTeach)
                        {
                            (CurrentViewModel as CFixBlankingViewModel).IsSetManual = true;
                            (CurrentViewModel as CFixBlankingViewModel).IsSetTeach = false;
                        }
                        break;
                    case "CAuxEndCapLampViewModel":
                        if ((CurrentViewModel as CAuxEndCapLampViewModel).IsSetTeach)
                        {
                            (CurrentViewModel as CAuxEndCapLampViewModel).IsSetManual = true;
                            (CurrentViewModel as CAuxEndCapLampViewModel).IsSetTeach = false;
                        }
                        break;
                    // Other view models carry no teach/manual pair to reset.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns false only when the current view is one of the four area view models, it reports
        /// an edit, and the user does not pick OK. Every other case, including an unknown or null
        /// view, returns true.
        /// </summary>
        private bool NotifyEditedAreaDataDestruction()
        {
            bool   isRet   = true;
            bool   bIsEdit = false;

            // Each comparison is by reference against the shared static view model instances, so
            // at most one branch matches.
            if( this.CurrentViewModel == DclVmFixBlanking ) {
                if( DclVmFixBlanking.IsEdit() ) {
                    bIsEdit = true; 
                }
            }
            else if( this.CurrentViewModel == DclVmWarningZone ) {
                if( DclVmWarningZone.IsEdit() ) {
                    bIsEdit = true; 
                }
            }
            else if( this.CurrentViewModel == DclVmMutOverride ) {
                if( DclVmMutOverride.IsEdit() ) {
                    bIsEdit = true; 
                }
            }
            else if( this.CurrentViewModel == DclVmEndCapLamp ) {
                if( DclVmEndCapLamp.IsEdit() ) {
                    bIsEdit = true; 
                }
            }


            // The dialog appears only for an edited view. Cancel, or closing the box, gives a
            // result other than OK and so false.
            if( bIsEdit ) {
                MessageBoxResult result 
                    = System.Windows.MessageBox.Show( Properties.Resources.Msg_Delete_Area_Data,
                    "",
                    MessageBoxButton.OKCancel );
                if( result != MessageBoxResult.OK ) {
                    isRet = false;
                }
            }

            return isRet;
        }

        /// <summary>
        /// CurrentViewModelを有効化するかどうか
        /// </summary>
        /// <returns>有効化するかどうか</returns>
        private bool IsEnableCurrentView()
        {
            // Passes the backing field, not the CurrentViewModel property, to IsEnableViewModel.
            return IsEnableViewModel(_currentViewModel);
        }

        /// <summary>
        /// 処理を止める関数デリゲートをコールする
        /// </summary>
        /// <param name="action">実行内容</param>
        private bool AdminModeActionByTeachInMode(Action action)
        {
            // Outside teach-in tool mode the action runs directly. In that mode, the main
            // processing and the receive worker are stopped before the admin-mode switch.
            try
            {
                if (DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                {
                    //処理を止める関数
                    MainThreadStopCallBack();
    
                    //受信用のWorkerスレッドは停止させておく。
                    stopChildWorker();
                            
                    // Switches to admin without a password. On any code other than NORMAL the
                    // action is skipped, and only a communication-failure warning is set.
                    EErrorCode rbRetVal = ChangeToAdminModeNoPassword();
                    if (rbRetVal == EErrorCode.NORMAL)
                    {                    
                        // The cached mode is set before the action, so code the action calls sees
                        // SETTING_ADMIN. If the action throws, ChangeToTeachInMode is skipped and
                        // control goes straight to finally.
                        DclAppInfo.DeSensorMode = ESensorMode.SETTING_ADMIN;
                        action();
                        ChangeToTeachInMode();
                    }
                    else
                    {
                        DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.WarMess_CommunicationFail);
                    }
                }
                else
                {
                    // Nothing was stopped on this path, yet finally still calls
                    // MainThreadStartCallBack.
                    action();
                }
            }
            finally
            {
                //処理を開始する関数
                MainThreadStartCallBack();
            }

            // Reached only when nothing threw. True is returned whether or not the admin switch
            // succeeded, so callers cannot detect the warning case from the result.
            return true;
        }
        #endregion

        #region 非公開メソッド

        /// <summary>
        /// Boolの値からVisibleのEnumを返す
        /// </summary>
        /// <param name="inDbIsTrue">isTrue</param>
        /// <returns>Visibilityの返却値</returns>
        private System.Windows.Visibility ConvertFromBoolToVisibility(bool inDbIsTrue, bool inDbIsCollapsed = false)
        {
            // Outcome: true gives Visible whatever inDbIsCollapsed is. False gives Hidden, which
            // keeps its layout space, by default, or Collapsed, which frees it, when
            // inDbIsCollapsed is true.
            System.Windows.Visibility rVisibility = System.Windows.Visibility.Collapsed;
          
            if (inDbIsTrue)
            {
                rVisibility = System.Windows.Visibility.Visible;
            }
            else
            {
                if (inDbIsCollapsed) {
                    rVisibility = System.Windows.Visibility.Collapsed;
                }
                else {
                    rVisibility = System.Windows.Visibility.Hidden;
                }
            }
            return rVisibility;
        }

        #endregion
    }
}
