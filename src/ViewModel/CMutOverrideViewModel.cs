#region Using
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;
#endregion

namespace SDManager3.ViewModel
{
    /// <summary>
    /// ミューティング・オーバーライド設定画面のViewModel
    /// View model of the muting and override setting page. It edits the muting function (on/off,
    /// muting type, timing values T1-T5, dynamic muting, statistics recording), the override
    /// function and the muting zone of the selected channel (manual or teach-in). Every accepted
    /// edit is written at once into CMainWindowViewModel.DclSettingParameter, so a later write to
    /// the sensor or save to file carries it. Only the muting zone is held on the page until
    /// Cmd_ConfirmZone stores it, and IsEdit reports a zone that is not yet stored. The
    /// time-setting panel (timing sheet of the selected muting type) is opened by SetTimeInfo,
    /// closed by Cmd_MutTimeSetClose and printed by DoPrint.
    /// </summary>
    public class CMutOverrideViewModel : CViewModelBase
    {
        #region Delegate

        /// <summary>レイアウト保存・リセット用 / Layout save and reset of the page's DockSite</summary>
        public delegate void SerializeContent();

        /// <summary>カテゴリ名ローカライズ用 / Relabels the property grid categories</summary>
        public delegate void Localization();

        /// <summary>入射光レベル受信開始用 / Starts the incident light polling of the view</summary>
        public delegate void UpdateInit();

        /// <summary>グラフ再描画用 / Redraws the chart of the view</summary>
        public delegate void DrawGraph();

        /// <summary>ティーチイン結果取得用 / Returns the taught beams ("1" blocked, "0" not) from beam 1 up</summary>
        public delegate List<string> TeachInArea();

        #endregion

        #region Callback members

        /// <summary>レイアウト保存 / Saves the layout (view: SerializeHandler)</summary>
        public SerializeContent SerializeCallBack = delegate { };

        /// <summary>レイアウトリセット / Resets the layout (view: LayoutResetHandler)</summary>
        public SerializeContent LayoutResetCallBack = delegate { };

        /// <summary>カテゴリ名ローカライズ / Relabels the grids after a language change</summary>
        public Localization LocalizeCategory = delegate { };

        /// <summary>ティーチングツールモードで画面表示時に呼ばれる / Called by InitData in teaching-tool mode</summary>
        public UpdateInit UpdateInitDelegate = delegate { };

        /// <summary>グラフ描画 / Redraws the chart; null until the view sets it</summary>
        public DrawGraph DrawGraphCallBack = null;

        /// <summary>ティーチイン情報取得 / Teach-in result of the view; null until the view sets it</summary>
        public TeachInArea GetTeachInAreaCallback = null;

        /// <summary>トップページから遷移したか / Set by the main window when the page is opened from the top page</summary>
        public bool IsTopPageHandler = false;

        #endregion

        #region Constants

        private const string ZERO = "0";
        private const string INFINITY_MARK = "∞";

        /// <summary>ビーム設定の最大数 / Entries of a beam flag list</summary>
        private const int MAX_BEAM_FLAGS = 256;

        // Resize: the same linear fits of the main window size as the other resizable pages.
        private const double HEIGHT_BASE = 0.864779874;
        private const double HEIGHT_INTERCEPT = -171.2075472;
        private const double GAP_RIBBON = 50;
        private const double WIDTH_BASE = 0.817934783;
        private const double WIDTH_INTERCEPT = -24.52173913;
        private const double OFFSET = 15;

        // Print: margin of the page and the gap below the heading, in 1/96 inch.
        private const double PRINT_MARGIN = 48;
        private const double PRINT_HEADER_GAP = 8;
        private const double PRINT_HEADER_FONT_SIZE = 14;

        #endregion

        #region Members

        /// <summary>InitData中はセッターから設定値へ書き戻さない / Set while the page loads the stored values</summary>
        private bool DbIsLoading = false;

        /// <summary>印刷対象 / Print targets of the four timing sheets</summary>
        private Grid DclPrintStd1;
        private Grid DclPrintStd2;
        private Grid DclPrintPosition;
        private Grid DclPrintExitOnly;

        private bool isUiEnable;
        private bool isOnline;
        private bool isRibbonMinimalized;
        private Visibility svisVisible = Visibility.Hidden;
        private bool svisEnable;
        private Visibility isBeamSetLView = Visibility.Visible;
        private ScrollBarVisibility horizontalScrollBarVisibility = ScrollBarVisibility.Auto;
        private ScrollBarVisibility verticalScrollBarVisibility = ScrollBarVisibility.Auto;
        private double timeSetHeight;
        private double timeSetWidth;
        private string timeInfo = string.Empty;

        private IEnumerable<CFunctionStateInfo> functionState;
        private EFunctionState selectMutFuncSetting = EFunctionState.DISABLED;
        private bool isSetFuncEnable;
        private bool isSetFuncDisable = true;
        private bool isEnableWithoutFunc;

        private IEnumerable<CMutTypeViewModel> mutType;
        private EMutType selectMutType = EMutType.STANDARD_1_CLOSS;
        private Visibility timeSetStd1Visibility = Visibility.Visible;
        private Visibility timeSetStd2Visibility = Visibility.Collapsed;
        private Visibility timeSetPositionVisibility = Visibility.Collapsed;
        private Visibility timeSetExitOnlyVisibility = Visibility.Collapsed;
        private Visibility t1MinVisibility = Visibility.Visible;
        private Visibility exitOnlyTimeVisibility = Visibility.Collapsed;

        private string mutT1Min = string.Empty;
        private string mutT1Max = string.Empty;
        private string mutT2 = string.Empty;
        private string mutT3 = string.Empty;
        private string mutT4 = string.Empty;
        private string mutT5 = string.Empty;

        private bool isDynamicMutEnable;
        private string measurementTime = string.Empty;
        private List<string> listDynamicMutAllowableBeams;
        private string dynamicMutAllowableBeam = ZERO;

        private bool isAnalysisEnable;

        private bool isOvrdEnable;
        private string ovrdT1 = string.Empty;
        private string ovrdT2 = string.Empty;

        private bool isSetManual;
        private bool isSetTeach;
        private bool isTeachIn = true;
        private bool isEnableAreaSet = true;
        private bool isDesignateChart;
        private bool isEnableAreaSetWithoutDesignate = true;
        private IEnumerable<CInputMethodTypeInfo> inputMethodType;
        private EInputMethodType selectInputMethodType = EInputMethodType.Manual;

        private List<string> listBeams = new List<string>();
        private string selectedBottomBeam = ZERO;
        private string selectedTopBeam = ZERO;
        private string selectedGraphBeam = ZERO;
        private IEnumerable<CGraphViewTypeInfo> graphViewType;
        private EGraphViewType selectGraphViewType = EGraphViewType.WIDTH_BEAM;

        private ICommand cmd_MutTimeSetClose;
        private ICommand setTimeInfo;
        private ICommand cmd_ConfirmZone;
        private ICommand cmd_RecoverStatus;
        private ICommand cmd_SelectBottomBeam;
        private ICommand cmd_SelectTopBeam;
        private ICommand cmd_SelectGraphBeam;
        private ICommand cmd_CheckDesignateChart;
        private ICommand cmd_ChangeInputMethodType;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ / Constructor. Builds the choice lists and loads the selected channel's
        /// values, so SelectMutFuncSetting is valid even before the page is first shown.
        /// </summary>
        public CMutOverrideViewModel()
        {
            functionState = CFunctionStateInfo.Create().ToList();
            mutType = CMutTypeViewModel.Create().ToList();
            inputMethodType = CInputMethodTypeInfo.Create().ToList();
            graphViewType = CGraphViewTypeInfo.Create().ToList();
            selectGraphViewType = EGraphViewType.WIDTH_BEAM;

            List<string> DlstAllowable = new List<string>();
            int DiMin = int.Parse(CMutFunc.CstrMinDynamicMutAllowableBeam);
            int DiMax = int.Parse(CMutFunc.CstrExMaxDynamicMutAllowableBeam);
            for (int DiBeam = DiMin; DiBeam <= DiMax; DiBeam++)
            {
                DlstAllowable.Add(DiBeam.ToString("D"));
            }
            listDynamicMutAllowableBeams = DlstAllowable;

            IsSetManual = true;
            IsSetTeach = false;

            InitData();
        }

        #endregion

        #region Properties : page state

        /// <summary>画面の操作可否 / Editing allowed (offline, or teaching-tool / setting-admin mode)</summary>
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set { isUiEnable = value; RaisePropertyChanged("IsUiEnable"); }
        }

        /// <summary>オンライン状態 / True while connected to a sensor</summary>
        public bool IsOnline
        {
            get { return isOnline; }
            set { isOnline = value; RaisePropertyChanged("IsOnline"); }
        }

        /// <summary>リボン最小化フラグ / Ribbon minimized; Resize takes 50 more off the height when false</summary>
        public bool IsRibbonMinimalized
        {
            get { return isRibbonMinimalized; }
            set { isRibbonMinimalized = value; RaisePropertyChanged("IsRibbonMinimalized"); }
        }

        /// <summary>
        /// タイミング設定画面の表示状態 / Visibility of the time-setting panel. Visible while the user
        /// has it open; Hidden keeps it laid out (for printing) without showing it.
        /// </summary>
        public Visibility SVisVisible
        {
            get { return svisVisible; }
            set { svisVisible = value; RaisePropertyChanged("SVisVisible"); }
        }

        /// <summary>タイミング設定画面の操作可否 / Time-setting panel enabled</summary>
        public bool SVisEnable
        {
            get { return svisEnable; }
            set { svisEnable = value; RaisePropertyChanged("SVisEnable"); }
        }

        /// <summary>ビーム設定（チャート）画面の表示状態 / Visibility of the beam-setting (chart) view</summary>
        public Visibility IsBeamSetLView
        {
            get { return isBeamSetLView; }
            set { isBeamSetLView = value; RaisePropertyChanged("IsBeamSetLView"); }
        }

        /// <summary>横スクロールバー / Horizontal scroll bar of the time-setting panel (set by Resize)</summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return horizontalScrollBarVisibility; }
            set { horizontalScrollBarVisibility = value; RaisePropertyChanged("HorizontalScrollBarVisibility"); }
        }

        /// <summary>縦スクロールバー / Vertical scroll bar of the time-setting panel (set by Resize)</summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return verticalScrollBarVisibility; }
            set { verticalScrollBarVisibility = value; RaisePropertyChanged("VerticalScrollBarVisibility"); }
        }

        /// <summary>タイミング設定画面の高さ / Height of the time-setting panel (set by Resize)</summary>
        public double TimeSetHeight
        {
            get { return timeSetHeight; }
            set { timeSetHeight = value; RaisePropertyChanged("TimeSetHeight"); }
        }

        /// <summary>タイミング設定画面の幅 / Width of the time-setting panel (set by Resize)</summary>
        public double TimeSetWidth
        {
            get { return timeSetWidth; }
            set { timeSetWidth = value; RaisePropertyChanged("TimeSetWidth"); }
        }

        /// <summary>作成日時 / Date and time stamped on the timing sheet by SetTimeInfo</summary>
        public string TimeInfo
        {
            get { return timeInfo; }
            set { timeInfo = value; RaisePropertyChanged("TimeInfo"); }
        }

        #endregion

        #region Properties : muting function and type

        /// <summary>機能有効/無効の選択肢 / Choices of the muting function (Enabled / Disabled)</summary>
        public IEnumerable<CFunctionStateInfo> FunctionState
        {
            get { return functionState; }
            set { functionState = value; RaisePropertyChanged("FunctionState"); }
        }

        /// <summary>
        /// ミューティング機能設定 / Muting function (DbMutSetting). Read by the area beam indicator
        /// page to choose between its normal and muting values.
        /// </summary>
        public EFunctionState SelectMutFuncSetting
        {
            get { return selectMutFuncSetting; }
            set { ApplyMutFunc(value == EFunctionState.ENABLE); }
        }

        /// <summary>ミューティング機能有効 / Muting function enabled (radio "Enabled")</summary>
        public bool IsSetFuncEnable
        {
            get { return isSetFuncEnable; }
            set { ApplyMutFunc(value); }
        }

        /// <summary>ミューティング機能無効 / Muting function disabled (radio "Disabled")</summary>
        public bool IsSetFuncDisable
        {
            get { return isSetFuncDisable; }
            set { ApplyMutFunc(!value); }
        }

        /// <summary>機能有効時のみ操作可 / Controls that only apply while muting is enabled</summary>
        public bool IsEnableWithoutFunc
        {
            get { return isEnableWithoutFunc; }
            set { isEnableWithoutFunc = value; RaisePropertyChanged("IsEnableWithoutFunc"); }
        }

        /// <summary>ミューティング方式の選択肢 / Choices of the muting type</summary>
        public IEnumerable<CMutTypeViewModel> MutType
        {
            get { return mutType; }
            set { mutType = value; RaisePropertyChanged("MutType"); }
        }

        /// <summary>
        /// ミューティング方式 / Muting type. Standard (cross or parallel) is operation mode 1 with the
        /// standard type kept in the file, exit-only is mode 2, position detection is the
        /// simultaneous mode.
        /// </summary>
        public EMutType SelectMutType
        {
            get { return selectMutType; }
            set
            {
                if (selectMutType == value)
                {
                    RaisePropertyChanged("SelectMutType");
                    return;
                }
                selectMutType = value;
                RaisePropertyChanged("SelectMutType");
                UpdateTimeSetPanels();

                if (!DbIsLoading)
                {
                    CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                    switch (value)
                    {
                        case EMutType.STANDARD_2_PARALLEL:
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
                            DclMutFunc.RefreshMutTypeStd("01");
                            break;
                        case EMutType.EXIT_ONLY:
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2;
                            break;
                        case EMutType.POSITION_DETECTION:
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.SIMULTANEOUS_INPUT_MODE;
                            break;
                        default:
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
                            DclMutFunc.RefreshMutTypeStd("00");
                            break;
                    }
                    CheckFunctionLimitation();
                    InvokeDrawGraph();
                }
            }
        }

        /// <summary>規定1(クロス)のタイミングシート表示 / Standard cross sheet (gridTimeSetLStd1)</summary>
        public Visibility TimeSetStd1Visibility
        {
            get { return timeSetStd1Visibility; }
            set { timeSetStd1Visibility = value; RaisePropertyChanged("TimeSetStd1Visibility"); }
        }

        /// <summary>規定2(パラレル)のタイミングシート表示 / Standard parallel sheet (gridTimeSetLStd2)</summary>
        public Visibility TimeSetStd2Visibility
        {
            get { return timeSetStd2Visibility; }
            set { timeSetStd2Visibility = value; RaisePropertyChanged("TimeSetStd2Visibility"); }
        }

        /// <summary>位置特定方式のタイミングシート表示 / Position detection sheet (gridTimeSetLPosition)</summary>
        public Visibility TimeSetPositionVisibility
        {
            get { return timeSetPositionVisibility; }
            set { timeSetPositionVisibility = value; RaisePropertyChanged("TimeSetPositionVisibility"); }
        }

        /// <summary>退出のみ方式のタイミングシート表示 / Exit-only sheet (gridTimeSetLExitOnly)</summary>
        public Visibility TimeSetExitOnlyVisibility
        {
            get { return timeSetExitOnlyVisibility; }
            set { timeSetExitOnlyVisibility = value; RaisePropertyChanged("TimeSetExitOnlyVisibility"); }
        }

        /// <summary>T1min を使う方式か / T1 min applies (every type but position detection)</summary>
        public Visibility T1MinVisibility
        {
            get { return t1MinVisibility; }
            set { t1MinVisibility = value; RaisePropertyChanged("T1MinVisibility"); }
        }

        /// <summary>T4・T5 を使う方式か / T4 and T5 apply (exit-only only)</summary>
        public Visibility ExitOnlyTimeVisibility
        {
            get { return exitOnlyTimeVisibility; }
            set { exitOnlyTimeVisibility = value; RaisePropertyChanged("ExitOnlyTimeVisibility"); }
        }

        #endregion

        #region Properties : timing values

        /// <summary>T1min ミューティング入力判定時間(最小) / Muting input time limit min, 0.1-3.9 s, below T1max</summary>
        public string MutT1Min
        {
            get { return mutT1Min; }
            set
            {
                string DstrStored = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin;
                mutT1Min = AcceptT1Min(value, DstrStored);
                RaisePropertyChanged("MutT1Min");
            }
        }

        /// <summary>T1max ミューティング入力判定時間(最大) / Muting input time limit max, 0.2-60.0 s or ∞ (stored "0.0")</summary>
        public string MutT1Max
        {
            get { return mutT1Max; }
            set
            {
                string DstrStored = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
                mutT1Max = AcceptT1Max(value, DstrStored);
                RaisePropertyChanged("MutT1Max");
            }
        }

        /// <summary>T2 ミューティング動作保持時間 / Muting time limit, 1-600 s or ∞ (stored "0")</summary>
        public string MutT2
        {
            get { return mutT2; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrMutTimeLim, CMutFunc.CstrMinMutTimeLim, CMutFunc.CstrMaxMutTimeLim,
                    true, CMutFunc.CstrExInfiMutTimeLim, "D", Properties.Resources.SetList_Param_ITP_T2);
                DclMutFunc.DstrMutTimeLim = DstrResult;
                mutT2 = ToDisplay(DstrResult, CMutFunc.CstrExInfiMutTimeLim);
                RaisePropertyChanged("MutT2");
            }
        }

        /// <summary>T3 ミューティング入力波形乱れ許容時間 / Max. muting input distortion time, 0.1-4.0 s</summary>
        public string MutT3
        {
            get { return mutT3; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrMutInputWaveDistortionMaxTime,
                    CMutFunc.CstrMinMutInputWaveDistortionMaxTime, CMutFunc.CstrExMaxMutInputWaveDistortionMaxTime,
                    false, null, "F1", Properties.Resources.SetList_Param_ITP_T3);
                DclMutFunc.DstrMutInputWaveDistortionMaxTime = DstrResult;
                mutT3 = DstrResult;
                RaisePropertyChanged("MutT3");
            }
        }

        /// <summary>T4 ミューティング判定終了待ち時間 / Muting end wait time (exit-only), 0.1-20.0 s</summary>
        public string MutT4
        {
            get { return mutT4; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrMutEndWaitTime,
                    CMutFunc.CstrMinMutEndWaitTime, CMutFunc.CstrExMaxMutEndWaitTime,
                    false, null, "F1", Properties.Resources.SetList_Param_EOM_T4);
                DclMutFunc.DstrMutEndWaitTime = DstrResult;
                mutT4 = DstrResult;
                RaisePropertyChanged("MutT4");
            }
        }

        /// <summary>T5 L字ミューティング遅延時間 / L-shaped muting delay time (exit-only), 4.0-20.0 s</summary>
        public string MutT5
        {
            get { return mutT5; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrLShapedMutDelayTime,
                    CMutFunc.CstrCntLShapedMutDelayTime, CMutFunc.CstrExMaxLShapedMutDelayTime,
                    false, null, "F1", Properties.Resources.SetList_Param_EOM_T5);
                DclMutFunc.DstrLShapedMutDelayTime = DstrResult;
                mutT5 = DstrResult;
                RaisePropertyChanged("MutT5");
            }
        }

        #endregion

        #region Properties : dynamic muting, statistics, override

        /// <summary>動的ミューティング有効 / Dynamic muting enabled (DbDynamicMutFunc)</summary>
        public bool IsDynamicMutEnable
        {
            get { return isDynamicMutEnable; }
            set { ApplyDynamicMut(value); }
        }

        /// <summary>動的ミューティング無効 / Dynamic muting disabled</summary>
        public bool IsDynamicMutDisable
        {
            get { return !isDynamicMutEnable; }
            set { ApplyDynamicMut(!value); }
        }

        /// <summary>
        /// 動的ミューティング判定時間 / Dynamic muting measurement time, 1.0-25.0 s. Text that is not
        /// a number in range is refused with a message and the stored value is shown again, so the
        /// view's decimal.Parse of it always succeeds.
        /// </summary>
        public string MeasurementTime
        {
            get { return measurementTime; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                decimal DdValue;
                if (TryParseDecimal(value, out DdValue) &&
                    DdValue >= decimal.Parse(CMutFunc.CstrMinDynamicMutMeasurementTime) &&
                    DdValue <= decimal.Parse(CMutFunc.CstrMaxDynamicMutMeasurementTime))
                {
                    // The text shown and the stored value both have one decimal place, as the
                    // view's TextChanged handler writes them back; keeping the typed text instead
                    // would let that handler overwrite the box while the user types.
                    string DstrText = DdValue.ToString("F1");
                    DclMutFunc.DstrDynamicMutMeasurementTime = DstrText;
                    if (measurementTime == DstrText && value == DstrText)
                    {
                        return;
                    }
                    measurementTime = DstrText;
                }
                else
                {
                    ShowRangeMessage(CMutFunc.CstrMinDynamicMutMeasurementTime, CMutFunc.CstrMaxDynamicMutMeasurementTime,
                        false, Properties.Resources.SetList_Param_DMO_MeasurementTime);
                    measurementTime = DclMutFunc.DstrDynamicMutMeasurementTime;
                }
                RaisePropertyChanged("MeasurementTime");
            }
        }

        /// <summary>動的ミューティング許容光軸数の選択肢 / Choices "0"-"5" of the tolerance beams</summary>
        public List<string> ListDynamicMutAllowableBeams
        {
            get { return listDynamicMutAllowableBeams; }
            set { listDynamicMutAllowableBeams = value; RaisePropertyChanged("ListDynamicMutAllowableBeams"); }
        }

        /// <summary>動的ミューティング許容光軸数 / Number of tolerance beams, 0-5</summary>
        public string DynamicMutAllowableBeam
        {
            get { return dynamicMutAllowableBeam; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrDynamicMutAllowableBeam,
                    CMutFunc.CstrMinDynamicMutAllowableBeam, CMutFunc.CstrExMaxDynamicMutAllowableBeam,
                    false, null, "D", Properties.Resources.SetList_Param_DMO_NumberOfToleranceBeam);
                DclMutFunc.DstrDynamicMutAllowableBeam = DstrResult;
                dynamicMutAllowableBeam = DstrResult;
                RaisePropertyChanged("DynamicMutAllowableBeam");
            }
        }

        /// <summary>ミューティング統計記録有効 / Muting statistics recording enabled (DbAnalysisDataFunc)</summary>
        public bool IsAnalysisEnable
        {
            get { return isAnalysisEnable; }
            set { ApplyAnalysis(value); }
        }

        /// <summary>ミューティング統計記録無効 / Muting statistics recording disabled</summary>
        public bool IsAnalysisDisable
        {
            get { return !isAnalysisEnable; }
            set { ApplyAnalysis(!value); }
        }

        /// <summary>オーバーライド機能有効 / Override function enabled (DbOvrdSetting)</summary>
        public bool IsOvrdEnable
        {
            get { return isOvrdEnable; }
            set { ApplyOvrd(value); }
        }

        /// <summary>オーバーライド機能無効 / Override function disabled</summary>
        public bool IsOvrdDisable
        {
            get { return !isOvrdEnable; }
            set { ApplyOvrd(!value); }
        }

        /// <summary>オーバーライド T1 入力判定パルス幅 / Override input pulse width, 0.2-5.0 s</summary>
        public string OvrdT1
        {
            get { return ovrdT1; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrOvrdInputPulseWidth,
                    CMutFunc.CstrMinOvrdInputPulseWidth, CMutFunc.CstrMaxOvrdInputPulseWidth,
                    false, null, "F1", Properties.Resources.SetList_Param_OVR_T1);
                DclMutFunc.DstrOvrdInputPulseWidth = DstrResult;
                ovrdT1 = DstrResult;
                RaisePropertyChanged("OvrdT1");
            }
        }

        /// <summary>オーバーライド T2 解除猶予時間 / Override time limit, 1-600 s or ∞ (stored "0")</summary>
        public string OvrdT2
        {
            get { return ovrdT2; }
            set
            {
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                string DstrResult = AcceptValue(value, DclMutFunc.DstrOvrdTimeLim,
                    CMutFunc.CstrMinOvrdTimeLim, CMutFunc.CstrMaxOvrdTimeLim,
                    true, CMutFunc.CstrExInfiOvrdTimeLim, "D", Properties.Resources.SetList_Param_OVR_T2);
                DclMutFunc.DstrOvrdTimeLim = DstrResult;
                ovrdT2 = ToDisplay(DstrResult, CMutFunc.CstrExInfiOvrdTimeLim);
                RaisePropertyChanged("OvrdT2");
            }
        }

        #endregion

        #region Properties : muting zone and chart

        /// <summary>
        /// 手動入力 / Manual zone entry. Setting it true selects Manual in SelectInputMethodType and
        /// enables the beam boxes.
        /// </summary>
        public bool IsSetManual
        {
            get { return isSetManual; }
            set
            {
                isSetManual = value;
                IsEnableAreaSet = value;
                if (value)
                {
                    SelectInputMethodType = EInputMethodType.Manual;
                }
                RaisePropertyChanged("IsSetManual");
            }
        }

        /// <summary>
        /// ティーチイン入力 / Teach-in zone entry. Every change is reported to the main window, as on
        /// the other zone pages.
        /// </summary>
        public bool IsSetTeach
        {
            get { return isSetTeach; }
            set
            {
                isSetTeach = value;
                CMainWindowViewModel.UpdateForControlStateDelegate(isSetTeach);
                IsTeachIn = !isSetTeach;
                if (value)
                {
                    SelectInputMethodType = EInputMethodType.Teaching;
                }
                RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>ティーチイン中でない / Opposite of IsSetTeach</summary>
        public bool IsTeachIn
        {
            get { return isTeachIn; }
            set { isTeachIn = value; RaisePropertyChanged("IsTeachIn"); }
        }

        /// <summary>ビーム範囲入力可 / Beam boxes enabled (manual entry)</summary>
        public bool IsEnableAreaSet
        {
            get { return isEnableAreaSet; }
            set { isEnableAreaSet = value; RaisePropertyChanged("IsEnableAreaSet"); }
        }

        /// <summary>入力方法の選択肢 / Choices Manual / Teach-in</summary>
        public IEnumerable<CInputMethodTypeInfo> InputMethodType
        {
            get { return inputMethodType; }
            set { inputMethodType = value; RaisePropertyChanged("InputMethodType"); }
        }

        /// <summary>入力方法 / Selected input method; Cmd_ChangeInputMethodType applies it</summary>
        public EInputMethodType SelectInputMethodType
        {
            get { return selectInputMethodType; }
            set { selectInputMethodType = value; RaisePropertyChanged("SelectInputMethodType"); }
        }

        /// <summary>
        /// チャートでゾーン指定 / The zone is set by dragging the two lines on the chart. The view
        /// draws and hit-tests the lines only while this is true.
        /// </summary>
        public bool IsDesignateChart
        {
            get { return isDesignateChart; }
            set
            {
                isDesignateChart = value;
                IsEnableAreaSetWithoutDesignate = !value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        /// <summary>チャート指定でない時のビーム入力可 / Beam boxes enabled while the chart is not used</summary>
        public bool IsEnableAreaSetWithoutDesignate
        {
            get { return isEnableAreaSetWithoutDesignate; }
            set { isEnableAreaSetWithoutDesignate = value; RaisePropertyChanged("IsEnableAreaSetWithoutDesignate"); }
        }

        /// <summary>ビーム番号の選択肢 / Beam numbers "1" to the beam count of the selected channel</summary>
        public List<string> ListBeams
        {
            get { return listBeams; }
            set { listBeams = value; RaisePropertyChanged("ListBeams"); }
        }

        /// <summary>ミューティングゾーン下端 / Bottom beam of the muting zone being edited ("0" none)</summary>
        public string SelectedBottomBeam
        {
            get { return selectedBottomBeam; }
            set
            {
                selectedBottomBeam = value ?? ZERO;
                RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        /// <summary>ミューティングゾーン上端 / Top beam of the muting zone being edited ("0" none)</summary>
        public string SelectedTopBeam
        {
            get { return selectedTopBeam; }
            set
            {
                selectedTopBeam = value ?? ZERO;
                RaisePropertyChanged("SelectedTopBeam");
            }
        }

        /// <summary>グラフ表示ビーム数 / Number of beams shown on the chart</summary>
        public string SelectedGraphBeam
        {
            get { return selectedGraphBeam; }
            set { selectedGraphBeam = value; RaisePropertyChanged("SelectedGraphBeam"); }
        }

        /// <summary>グラフ横軸の選択肢 / Choices of the chart's x axis</summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return graphViewType; }
            set { graphViewType = value; RaisePropertyChanged("GraphViewType"); }
        }

        /// <summary>グラフ横軸 / X axis of the chart: beam numbers or length</summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set { selectGraphViewType = value; RaisePropertyChanged("SelectGraphViewType"); }
        }

        #endregion

        #region Commands

        /// <summary>タイミング設定画面を閉じる / Closes the time-setting panel and shows the chart again</summary>
        public ICommand Cmd_MutTimeSetClose
        {
            get
            {
                if (cmd_MutTimeSetClose == null)
                {
                    cmd_MutTimeSetClose = new RelayCommand(Cmd_MutTimeSetCloseExe);
                }
                return cmd_MutTimeSetClose;
            }
        }

        /// <summary>
        /// タイミング設定画面を開く / Opens the time-setting panel of the selected muting type: the
        /// timing values are reloaded and the current date and time are stamped in TimeInfo.
        /// </summary>
        public ICommand SetTimeInfo
        {
            get
            {
                if (setTimeInfo == null)
                {
                    setTimeInfo = new RelayCommand(SetTimeInfoExe);
                }
                return setTimeInfo;
            }
        }

        /// <summary>ゾーン確定 / Stores the edited (manual) or taught (teach-in) muting zone</summary>
        public ICommand Cmd_ConfirmZone
        {
            get
            {
                if (cmd_ConfirmZone == null)
                {
                    cmd_ConfirmZone = new RelayCommand(Cmd_ConfirmZoneExe);
                }
                return cmd_ConfirmZone;
            }
        }

        /// <summary>状態回復 / Restores the channel's muting zone last read from or written to the sensor</summary>
        public ICommand Cmd_RecoverStatus
        {
            get
            {
                if (cmd_RecoverStatus == null)
                {
                    cmd_RecoverStatus = new RelayCommand(Cmd_RecoverStatusExe);
                }
                return cmd_RecoverStatus;
            }
        }

        /// <summary>下端ビーム選択 / Checks bottom &lt;= top after a bottom change and redraws</summary>
        public ICommand Cmd_SelectBottomBeam
        {
            get
            {
                if (cmd_SelectBottomBeam == null)
                {
                    cmd_SelectBottomBeam = new RelayCommand(Cmd_SelectBottomBeamExe);
                }
                return cmd_SelectBottomBeam;
            }
        }

        /// <summary>上端ビーム選択 / Checks bottom &lt;= top after a top change and redraws</summary>
        public ICommand Cmd_SelectTopBeam
        {
            get
            {
                if (cmd_SelectTopBeam == null)
                {
                    cmd_SelectTopBeam = new RelayCommand(Cmd_SelectTopBeamExe);
                }
                return cmd_SelectTopBeam;
            }
        }

        /// <summary>グラフ表示ビーム数変更 / Redraws the chart</summary>
        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (cmd_SelectGraphBeam == null)
                {
                    cmd_SelectGraphBeam = new RelayCommand(InvokeDrawGraph);
                }
                return cmd_SelectGraphBeam;
            }
        }

        /// <summary>チャート指定切替 / Follows IsDesignateChart: beam boxes off while the chart is used</summary>
        public ICommand Cmd_CheckDesignateChart
        {
            get
            {
                if (cmd_CheckDesignateChart == null)
                {
                    cmd_CheckDesignateChart = new RelayCommand(Cmd_CheckDesignateChartExe);
                }
                return cmd_CheckDesignateChart;
            }
        }

        /// <summary>入力方法切替 / Applies SelectInputMethodType (manual or teach-in)</summary>
        public ICommand Cmd_ChangeInputMethodType
        {
            get
            {
                if (cmd_ChangeInputMethodType == null)
                {
                    cmd_ChangeInputMethodType = new RelayCommand(Cmd_ChangeInputMethodTypeExe);
                }
                return cmd_ChangeInputMethodType;
            }
        }

        #endregion

        #region Command handlers

        private void Cmd_MutTimeSetCloseExe()
        {
            SVisVisible = Visibility.Hidden;
            SVisEnable = false;
            IsBeamSetLView = Visibility.Visible;
        }

        private void SetTimeInfoExe()
        {
            TimeInfo = DateTime.Now.ToString("G", CultureInfo.CurrentCulture);

            bool DbSaveLoading = DbIsLoading;
            DbIsLoading = true;
            try
            {
                LoadTimeValues(CMainWindowViewModel.DclSettingParameter.GetMutFunc());
            }
            finally
            {
                DbIsLoading = DbSaveLoading;
            }
            UpdateTimeSetPanels();

            SVisVisible = Visibility.Visible;
            SVisEnable = true;
            IsBeamSetLView = Visibility.Collapsed;
        }

        /// <summary>
        /// Manual: the zone is the range in the two beam boxes; "0" in either box means no zone.
        /// Teach-in: the zone runs from the lowest to the highest blocked beam of the view's last
        /// teach-in sample. The zone is stored only when it passes CheckZoneLimitation.
        /// </summary>
        private void Cmd_ConfirmZoneExe()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            int DiBottom;
            int DiTop;

            if (isSetTeach)
            {
                if (GetTeachInAreaCallback == null)
                {
                    return;
                }
                List<string> DlstTeach = new List<string>(GetTeachInAreaCallback());
                GetZoneRange(DlstTeach, DiBeams, out DiBottom, out DiTop);
                if (DiBottom == 0)
                {
                    // Nothing blocked: the stored zone stays as it is.
                    return;
                }
                SelectedBottomBeam = DiBottom.ToString("D");
                SelectedTopBeam = DiTop.ToString("D");
            }
            else
            {
                if (!TryGetSelectedZone(DiBeams, out DiBottom, out DiTop))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                    return;
                }
                if (DiBottom == 0)
                {
                    // A half-filled range is cleared in both boxes.
                    SelectedBottomBeam = ZERO;
                    SelectedTopBeam = ZERO;
                }
            }

            CMutZone DclMutZone = GetChannelMutZone(DiChannel);
            List<string> DlstFlags = BuildZoneFlags(DclMutZone.GetSettingBeamMutFunc(), DiBeams, DiBottom, DiTop);

            if (!CheckZoneLimitation(DlstFlags, DiBeams))
            {
                return;
            }

            DclMutZone.SetSettingBeamMutFunc(DlstFlags);
            CheckFunctionLimitation();
            InvokeDrawGraph();
        }

        private void Cmd_RecoverStatusExe()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            string DstrDeviceZone = (CIFUData.DstrMutZone != null && DiChannel < CIFUData.DstrMutZone.Length) ? CIFUData.DstrMutZone[DiChannel] : null;

            // Nothing has been read from or written to the sensor yet: the stored zone is shown.
            if (!string.IsNullOrEmpty(DstrDeviceZone))
            {
                GetChannelMutZone(DiChannel).RefreshData(DstrDeviceZone);
                CheckFunctionLimitation();
            }
            InitData();
        }

        private void Cmd_SelectBottomBeamExe()
        {
            int DiBottom;
            int DiTop;
            if (int.TryParse(selectedBottomBeam, out DiBottom) && int.TryParse(selectedTopBeam, out DiTop) &&
                DiBottom != 0 && DiTop != 0 && DiBottom > DiTop)
            {
                SelectedBottomBeam = selectedTopBeam;
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
            }
            InvokeDrawGraph();
        }

        private void Cmd_SelectTopBeamExe()
        {
            int DiBottom;
            int DiTop;
            if (int.TryParse(selectedBottomBeam, out DiBottom) && int.TryParse(selectedTopBeam, out DiTop) &&
                DiBottom != 0 && DiTop != 0 && DiBottom > DiTop)
            {
                SelectedTopBeam = selectedBottomBeam;
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
            }
            InvokeDrawGraph();
        }

        private void Cmd_CheckDesignateChartExe()
        {
            IsEnableAreaSetWithoutDesignate = !isDesignateChart;
            InvokeDrawGraph();
        }

        private void Cmd_ChangeInputMethodTypeExe()
        {
            if (selectInputMethodType == EInputMethodType.Manual)
            {
                IsSetManual = true;
                IsSetTeach = false;
            }
            else
            {
                IsSetManual = false;
                IsSetTeach = true;
                // The chart lines are not used while teaching.
                IsDesignateChart = false;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// 画面データの初期化 / Loads the page from DclSettingParameter for the selected channel:
        /// editability, the muting and override settings, the timing values and the channel's
        /// muting zone, then redraws the chart.
        /// </summary>
        public void InitData()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            // 編集可否 / Editable offline, or online in teaching-tool or setting-admin mode.
            if (!CMainWindowViewModel.DclAppInfo.IsOffline &&
                CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL &&
                CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
            {
                IsUiEnable = false;
            }
            else
            {
                IsUiEnable = true;
            }

            // ティーチングツールモードで表示中なら入射光レベル受信を開始する
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (CMainWindowViewModel.IsSetCurrentViewDelegate(GetType().Name))
                {
                    UpdateInitDelegate();
                }
                IsTeachIn = !isSetTeach;
            }

            MakeShowBeamsList();

            // The length axis is not offered for every sensor, so the list follows the channel.
            EGraphViewType DeGraphViewType = selectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create().ToList();
            if (!graphViewType.Any(x => x.DeGraphViewType == DeGraphViewType))
            {
                DeGraphViewType = EGraphViewType.WIDTH_BEAM;
            }
            SelectGraphViewType = DeGraphViewType;

            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            DbIsLoading = true;
            try
            {
                SetMutFuncState(DclMutFunc.DbMutSetting);
                SelectMutType = GetMutTypeFromSetting(DclMutFunc);
                UpdateTimeSetPanels();

                isDynamicMutEnable = DclMutFunc.DbDynamicMutFunc;
                RaisePairChanged("IsDynamicMutEnable", "IsDynamicMutDisable");
                isAnalysisEnable = DclMutFunc.DbAnalysisDataFunc;
                RaisePairChanged("IsAnalysisEnable", "IsAnalysisDisable");
                isOvrdEnable = DclMutFunc.DbOvrdSetting;
                RaisePairChanged("IsOvrdEnable", "IsOvrdDisable");

                LoadTimeValues(DclMutFunc);
            }
            finally
            {
                DbIsLoading = false;
            }

            // ミューティングゾーン / The muting zone shown is the stored zone's lowest to highest beam.
            int DiBottom;
            int DiTop;
            GetZoneRange(GetChannelMutZone(DiChannel).GetSettingBeamMutFunc(), DiBeams, out DiBottom, out DiTop);
            SelectedBottomBeam = DiBottom.ToString("D");
            SelectedTopBeam = DiTop.ToString("D");

            IsDesignateChart = false;
            IsEnableAreaSet = isSetManual;

            SelectedGraphBeam = DiBeams.ToString("D");

            InvokeDrawGraph();

            IsOnline = !CMainWindowViewModel.DclAppInfo.IsOffline;
        }

        /// <summary>
        /// 言語切替 / Rebuilds the localized choice lists after a language change, keeping every
        /// selection, and redraws the chart. The incident light request is repeated while the
        /// view's worker is polling.
        /// </summary>
        public void UpdateLangData()
        {
            EFunctionState DeFunc = selectMutFuncSetting;
            EMutType DeMutType = selectMutType;
            EInputMethodType DeInput = selectInputMethodType;
            EGraphViewType DeGraph = selectGraphViewType;

            FunctionState = CFunctionStateInfo.Create().ToList();
            MutType = CMutTypeViewModel.Create().ToList();
            InputMethodType = CInputMethodTypeInfo.Create().ToList();
            GraphViewType = CGraphViewTypeInfo.Create().ToList();

            // The fields still hold the selections; notifying makes the combo boxes pick them in
            // the new lists.
            selectMutFuncSetting = DeFunc;
            RaisePropertyChanged("SelectMutFuncSetting");
            selectMutType = DeMutType;
            RaisePropertyChanged("SelectMutType");
            SelectInputMethodType = DeInput;
            SelectGraphViewType = DeGraph;

            InvokeDrawGraph();

            if (SDManager3.View.CMutOverride.m_DclWorker != null && SDManager3.View.CMutOverride.m_DclWorker.IsBusy)
            {
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            }
        }

        /// <summary>
        /// 未確定のゾーン編集があるか / True when the zone in the beam boxes differs from the zone
        /// stored for the selected channel, i.e. an edit was not confirmed.
        /// </summary>
        public bool IsEdit()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            int DiStoredBottom;
            int DiStoredTop;
            GetZoneRange(GetChannelMutZone(DiChannel).GetSettingBeamMutFunc(), DiBeams, out DiStoredBottom, out DiStoredTop);

            int DiBottom;
            int DiTop;
            if (!TryGetSelectedZone(DiBeams, out DiBottom, out DiTop))
            {
                return true;
            }
            return DiBottom != DiStoredBottom || DiTop != DiStoredTop;
        }

        /// <summary>タイミング設定画面が表示中か / True while the time-setting panel is shown</summary>
        public bool IsDisplayedTimeSetSettingView()
        {
            return svisVisible == Visibility.Visible;
        }

        /// <summary>
        /// サイズ変更 / Sizes the time-setting panel from the main window and document space sizes
        /// with the same linear fits as the other resizable pages; scroll bars appear when the
        /// space is smaller than the computed size.
        /// </summary>
        public void Resize(double mainWindowWidth, double mainWindowHeight, double toolWindowWidth, double toolWindowHeight)
        {
            double DdHeight = HEIGHT_BASE * mainWindowHeight + HEIGHT_INTERCEPT;
            if (!isRibbonMinimalized)
            {
                DdHeight -= GAP_RIBBON;
            }
            if (toolWindowHeight + 1 < DdHeight)
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                DdHeight = toolWindowHeight;
                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            double DdWidth = Math.Round(WIDTH_BASE * mainWindowWidth + WIDTH_INTERCEPT);
            if (toolWindowWidth + 1 < DdWidth)
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                DdWidth = toolWindowWidth;
                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            TimeSetHeight = Math.Max(0, DdHeight - OFFSET);
            TimeSetWidth = Math.Max(0, DdWidth - OFFSET);
        }

        /// <summary>
        /// 印刷対象の指定 / Registers the timing sheets of the four muting types (standard cross,
        /// standard parallel, position detection, exit-only) for DoPrint.
        /// </summary>
        public void SetPrintImage(Grid DclStd1, Grid DclStd2, Grid DclPosition, Grid DclExitOnly)
        {
            DclPrintStd1 = DclStd1;
            DclPrintStd2 = DclStd2;
            DclPrintPosition = DclPosition;
            DclPrintExitOnly = DclExitOnly;
        }

        /// <summary>
        /// 印刷 / Prints the timing sheet of the selected muting type with the print dialog: a
        /// heading (page title, muting type, TimeInfo) and the sheet scaled to fit the page. The
        /// sheet only needs to be laid out (Visible or Hidden); it is drawn as its own root.
        /// </summary>
        public void DoPrint()
        {
            Grid DclTarget = GetPrintTarget();
            if (DclTarget == null)
            {
                return;
            }

            try
            {
                PrintDialog DclDialog = new PrintDialog();
                if (DclDialog.ShowDialog() != true)
                {
                    return;
                }

                // A page that was just switched from Collapsed to Hidden has not been laid out yet.
                DclTarget.UpdateLayout();
                double DdWidth = DclTarget.ActualWidth;
                double DdHeight = DclTarget.ActualHeight;
                if (DdWidth <= 0 || DdHeight <= 0)
                {
                    DclTarget.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    DclTarget.Arrange(new Rect(DclTarget.DesiredSize));
                    DdWidth = DclTarget.DesiredSize.Width;
                    DdHeight = DclTarget.DesiredSize.Height;
                }
                if (DdWidth <= 0 || DdHeight <= 0)
                {
                    return;
                }

                string DstrHeader = Properties.Resources.TreeMenu_MutOverride + " - " +
                    CMutTypeViewModel.Create(selectMutType).DstrViewName;
                if (!string.IsNullOrEmpty(timeInfo))
                {
                    DstrHeader += "    " + timeInfo;
                }
                FormattedText DclHeader = new FormattedText(DstrHeader, CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),
                    PRINT_HEADER_FONT_SIZE, Brushes.Black, VisualTreeHelper.GetDpi(DclTarget).PixelsPerDip);

                double DdAreaWidth = DclDialog.PrintableAreaWidth - PRINT_MARGIN * 2;
                double DdAreaHeight = DclDialog.PrintableAreaHeight - PRINT_MARGIN * 2 - DclHeader.Height - PRINT_HEADER_GAP;
                double DdScale = Math.Min(1.0, Math.Min(DdAreaWidth / DdWidth, DdAreaHeight / DdHeight));
                if (DdScale <= 0)
                {
                    DdScale = 1.0;
                }

                VisualBrush DclBrush = new VisualBrush(DclTarget)
                {
                    ViewboxUnits = BrushMappingMode.Absolute,
                    Viewbox = new Rect(0, 0, DdWidth, DdHeight),
                    Stretch = Stretch.Fill
                };

                DrawingVisual DclPage = new DrawingVisual();
                using (DrawingContext DclContext = DclPage.RenderOpen())
                {
                    DclContext.DrawText(DclHeader, new Point(PRINT_MARGIN, PRINT_MARGIN));
                    DclContext.DrawRectangle(DclBrush, null,
                        new Rect(PRINT_MARGIN, PRINT_MARGIN + DclHeader.Height + PRINT_HEADER_GAP, DdWidth * DdScale, DdHeight * DdScale));
                }

                DclDialog.PrintVisual(DclPage, Properties.Resources.TreeMenu_MutOverride);
            }
            catch (Exception DclException)
            {
                // Printer and spooler errors are reported, not thrown into the main window.
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(DclException.Message);
            }
        }

        #endregion

        #region Private methods : settings

        /// <summary>
        /// Sets the three views of the muting function (EFunctionState and the two radio flags)
        /// without writing the settings.
        /// </summary>
        private void SetMutFuncState(bool DbEnable)
        {
            selectMutFuncSetting = DbEnable ? EFunctionState.ENABLE : EFunctionState.DISABLED;
            isSetFuncEnable = DbEnable;
            isSetFuncDisable = !DbEnable;
            RaisePropertyChanged("SelectMutFuncSetting");
            RaisePropertyChanged("IsSetFuncEnable");
            RaisePropertyChanged("IsSetFuncDisable");
            IsEnableWithoutFunc = DbEnable;
            if (!DbEnable)
            {
                IsDesignateChart = false;
            }
        }

        /// <summary>Muting function on/off from the page: stored at once, then checked and redrawn.</summary>
        private void ApplyMutFunc(bool DbEnable)
        {
            if (DbEnable == isSetFuncEnable)
            {
                SetMutFuncState(DbEnable);
                return;
            }
            SetMutFuncState(DbEnable);
            if (DbIsLoading)
            {
                return;
            }
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = DbEnable;
            CheckFunctionLimitation();
            InvokeDrawGraph();
        }

        private void ApplyDynamicMut(bool DbEnable)
        {
            bool DbChanged = isDynamicMutEnable != DbEnable;
            isDynamicMutEnable = DbEnable;
            RaisePairChanged("IsDynamicMutEnable", "IsDynamicMutDisable");
            if (DbChanged && !DbIsLoading)
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbDynamicMutFunc = DbEnable;
                CheckFunctionLimitation();
            }
        }

        private void ApplyAnalysis(bool DbEnable)
        {
            bool DbChanged = isAnalysisEnable != DbEnable;
            isAnalysisEnable = DbEnable;
            RaisePairChanged("IsAnalysisEnable", "IsAnalysisDisable");
            if (DbChanged && !DbIsLoading)
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbAnalysisDataFunc = DbEnable;
            }
        }

        private void ApplyOvrd(bool DbEnable)
        {
            bool DbChanged = isOvrdEnable != DbEnable;
            isOvrdEnable = DbEnable;
            RaisePairChanged("IsOvrdEnable", "IsOvrdDisable");
            if (DbChanged && !DbIsLoading)
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbOvrdSetting = DbEnable;
            }
        }

        private void RaisePairChanged(string DstrName1, string DstrName2)
        {
            RaisePropertyChanged(DstrName1);
            RaisePropertyChanged(DstrName2);
        }

        /// <summary>Shows the stored timing, dynamic muting and override values (∞ for unlimited).</summary>
        private void LoadTimeValues(CMutFunc DclMutFunc)
        {
            mutT1Min = DclMutFunc.DstrMutInputTimeLimMin;
            mutT1Max = ToDisplay(DclMutFunc.DstrMutInputTimeLimMax, CMutFunc.CstrExInfiMutInputTimeLimMax);
            mutT2 = ToDisplay(DclMutFunc.DstrMutTimeLim, CMutFunc.CstrExInfiMutTimeLim);
            mutT3 = DclMutFunc.DstrMutInputWaveDistortionMaxTime;
            mutT4 = DclMutFunc.DstrMutEndWaitTime;
            mutT5 = DclMutFunc.DstrLShapedMutDelayTime;
            measurementTime = DclMutFunc.DstrDynamicMutMeasurementTime;
            dynamicMutAllowableBeam = DclMutFunc.DstrDynamicMutAllowableBeam;
            ovrdT1 = DclMutFunc.DstrOvrdInputPulseWidth;
            ovrdT2 = ToDisplay(DclMutFunc.DstrOvrdTimeLim, CMutFunc.CstrExInfiOvrdTimeLim);

            foreach (string DstrName in new[] { "MutT1Min", "MutT1Max", "MutT2", "MutT3", "MutT4", "MutT5",
                "MeasurementTime", "DynamicMutAllowableBeam", "OvrdT1", "OvrdT2" })
            {
                RaisePropertyChanged(DstrName);
            }
        }

        /// <summary>Maps the stored operation mode (and the standard type kept in the file) to EMutType.</summary>
        private static EMutType GetMutTypeFromSetting(CMutFunc DclMutFunc)
        {
            switch (DclMutFunc.DeMutOpeMode)
            {
                case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                    return EMutType.EXIT_ONLY;
                case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                    return EMutType.POSITION_DETECTION;
                default:
                    return DclMutFunc.GetMutTypeStdText() == "01" ? EMutType.STANDARD_2_PARALLEL : EMutType.STANDARD_1_CLOSS;
            }
        }

        /// <summary>Shows the timing sheet and the timing values that belong to the selected muting type.</summary>
        private void UpdateTimeSetPanels()
        {
            TimeSetStd1Visibility = selectMutType == EMutType.STANDARD_1_CLOSS ? Visibility.Visible : Visibility.Collapsed;
            TimeSetStd2Visibility = selectMutType == EMutType.STANDARD_2_PARALLEL ? Visibility.Visible : Visibility.Collapsed;
            TimeSetPositionVisibility = selectMutType == EMutType.POSITION_DETECTION ? Visibility.Visible : Visibility.Collapsed;
            TimeSetExitOnlyVisibility = selectMutType == EMutType.EXIT_ONLY ? Visibility.Visible : Visibility.Collapsed;
            T1MinVisibility = selectMutType == EMutType.POSITION_DETECTION ? Visibility.Collapsed : Visibility.Visible;
            ExitOnlyTimeVisibility = selectMutType == EMutType.EXIT_ONLY ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Runs the cross-function checks of this page; they only post warnings.</summary>
        private void CheckFunctionLimitation()
        {
            CFunctionLimitation DclLimitation = new CFunctionLimitation();
            DclLimitation.CheckFunctionLimitation(GetType().Name);
        }

        private void InvokeDrawGraph()
        {
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        #endregion

        #region Private methods : value checks

        private static bool TryParseDecimal(string DstrValue, out decimal DdValue)
        {
            DdValue = 0;
            if (DstrValue == null)
            {
                return false;
            }
            return decimal.TryParse(DstrValue.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out DdValue);
        }

        /// <summary>The stored value, or ∞ when it equals the "unlimited" code.</summary>
        private static string ToDisplay(string DstrStored, string DstrInfinity)
        {
            return DstrStored == DstrInfinity ? INFINITY_MARK : DstrStored;
        }

        private static void ShowRangeMessage(string DstrMin, string DstrMax, bool DbAllowInfinity, string DstrReason)
        {
            string DstrRange = DstrMin + " - " + DstrMax;
            if (DbAllowInfinity)
            {
                DstrRange += ", " + INFINITY_MARK;
            }
            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Value_Range_NG + DstrRange, DstrReason);
        }

        /// <summary>
        /// Checks a typed value against [min, max] (and the "unlimited" code when allowed: "∞" or
        /// 0). Returns the value to store, formatted with DstrFormat ("F1" tenths, "D" whole), or
        /// the stored value with a range message when the text is refused. During InitData the
        /// stored value is returned unchanged.
        /// </summary>
        private string AcceptValue(string DstrValue, string DstrStored, string DstrMin, string DstrMax,
            bool DbAllowInfinity, string DstrInfinity, string DstrFormat, string DstrReason)
        {
            if (DbIsLoading)
            {
                return DstrStored;
            }

            string DstrText = DstrValue == null ? string.Empty : DstrValue.Trim();
            if (DbAllowInfinity && DstrText == INFINITY_MARK)
            {
                return DstrInfinity;
            }

            decimal DdValue;
            if (TryParseDecimal(DstrText, out DdValue))
            {
                if (DstrFormat == "D")
                {
                    if (DdValue == decimal.Truncate(DdValue))
                    {
                        if (DbAllowInfinity && DdValue == 0)
                        {
                            return DstrInfinity;
                        }
                        if (DdValue >= decimal.Parse(DstrMin) && DdValue <= decimal.Parse(DstrMax))
                        {
                            return ((int)DdValue).ToString("D");
                        }
                    }
                }
                else
                {
                    // Rounded to one decimal place, the way the device stores it.
                    decimal DdRounded = Math.Round(DdValue, 1, MidpointRounding.AwayFromZero);
                    if (DbAllowInfinity && DdRounded == 0)
                    {
                        return DstrInfinity;
                    }
                    if (DdRounded >= decimal.Parse(DstrMin) && DdRounded <= decimal.Parse(DstrMax))
                    {
                        return DdRounded.ToString("F1");
                    }
                }
            }

            ShowRangeMessage(DstrMin, DstrMax, DbAllowInfinity, DstrReason);
            return DstrStored;
        }

        /// <summary>T1min: 0.1-3.9 s and below T1max unless T1max is unlimited. Stores and returns the display text.</summary>
        private string AcceptT1Min(string DstrValue, string DstrStored)
        {
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            string DstrResult = AcceptValue(DstrValue, DstrStored, CMutFunc.CstrMinMutInputTimeLimMin, CMutFunc.CstrMaxMutInputTimeLimMin,
                false, null, "F1", Properties.Resources.SetList_Param_ITP_T1min);

            decimal DdMax;
            if (!DbIsLoading && DstrResult != DstrStored &&
                DclMutFunc.DstrMutInputTimeLimMax != CMutFunc.CstrExInfiMutInputTimeLimMax &&
                TryParseDecimal(DclMutFunc.DstrMutInputTimeLimMax, out DdMax) &&
                decimal.Parse(DstrResult) >= DdMax)
            {
                ShowRangeMessage(CMutFunc.CstrMinMutInputTimeLimMin, (DdMax - 0.1M).ToString("F1"), false, Properties.Resources.SetList_Param_ITP_T1min);
                DstrResult = DstrStored;
            }
            DclMutFunc.DstrMutInputTimeLimMin = DstrResult;
            return DstrResult;
        }

        /// <summary>T1max: 0.2-60.0 s or unlimited, and above T1min. Stores and returns the display text.</summary>
        private string AcceptT1Max(string DstrValue, string DstrStored)
        {
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            string DstrResult = AcceptValue(DstrValue, DstrStored, CMutFunc.CstrMinMutInputTimeLimMax, CMutFunc.CstrExMaxMutInputTimeLimMax,
                true, CMutFunc.CstrExInfiMutInputTimeLimMax, "F1", Properties.Resources.SetList_Param_ITP_T1max);

            decimal DdMin;
            if (!DbIsLoading && DstrResult != DstrStored &&
                DstrResult != CMutFunc.CstrExInfiMutInputTimeLimMax &&
                TryParseDecimal(DclMutFunc.DstrMutInputTimeLimMin, out DdMin) &&
                decimal.Parse(DstrResult) <= DdMin)
            {
                ShowRangeMessage((DdMin + 0.1M).ToString("F1"), CMutFunc.CstrExMaxMutInputTimeLimMax, true, Properties.Resources.SetList_Param_ITP_T1max);
                DstrResult = DstrStored;
            }
            DclMutFunc.DstrMutInputTimeLimMax = DstrResult;
            return ToDisplay(DstrResult, CMutFunc.CstrExInfiMutInputTimeLimMax);
        }

        #endregion

        #region Private methods : muting zone

        /// <summary>The channel's muting zone; a missing one is created with the default (all beams).</summary>
        private static CMutZone GetChannelMutZone(int DiChannel)
        {
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel);
            if (DclMutZone == null)
            {
                DclMutZone = new CMutZone(DiChannel);
                CMainWindowViewModel.DclSettingParameter.SetMutZone(DclMutZone);
            }
            return DclMutZone;
        }

        /// <summary>
        /// Lowest and highest 1-based beam flagged in the first DiBeams entries ("0" is off, any
        /// other text on); both 0 when none is flagged.
        /// </summary>
        private static void GetZoneRange(List<string> DlstFlags, int DiBeams, out int DiBottom, out int DiTop)
        {
            DiBottom = 0;
            DiTop = 0;
            if (DlstFlags == null)
            {
                return;
            }
            int DiCount = Math.Min(DiBeams, DlstFlags.Count);
            for (int DiIndex = 0; DiIndex < DiCount; DiIndex++)
            {
                if (DlstFlags[DiIndex] != null && DlstFlags[DiIndex] != ZERO)
                {
                    if (DiBottom == 0)
                    {
                        DiBottom = DiIndex + 1;
                    }
                    DiTop = DiIndex + 1;
                }
            }
        }

        /// <summary>
        /// Reads the beam boxes. Returns false when a box is not a beam number of the channel or
        /// bottom is above top. "0" in either box gives the empty zone (0, 0).
        /// </summary>
        private bool TryGetSelectedZone(int DiBeams, out int DiBottom, out int DiTop)
        {
            DiBottom = 0;
            DiTop = 0;
            int DiB;
            int DiT;
            if (!int.TryParse(selectedBottomBeam, out DiB) || !int.TryParse(selectedTopBeam, out DiT))
            {
                return false;
            }
            if (DiB == 0 || DiT == 0)
            {
                return true;
            }
            if (DiB < 0 || DiT < 0 || DiB > DiBeams || DiT > DiBeams || DiB > DiT)
            {
                return false;
            }
            DiBottom = DiB;
            DiTop = DiT;
            return true;
        }

        /// <summary>
        /// A copy of the stored flags with beams 1..DiBeams set to the zone [bottom, top] (none when
        /// bottom is 0). Entries past the beam count keep their stored value; a list shorter than
        /// the beam count is padded to whole bytes of 8 beams, the unit the sensor command uses.
        /// </summary>
        private static List<string> BuildZoneFlags(List<string> DlstStored, int DiBeams, int DiBottom, int DiTop)
        {
            List<string> DlstFlags = DlstStored == null ? new List<string>() : new List<string>(DlstStored);
            while (DlstFlags.Count < Math.Min(DiBeams, MAX_BEAM_FLAGS) || DlstFlags.Count % 8 != 0)
            {
                DlstFlags.Add(ZERO);
            }
            for (int DiIndex = 0; DiIndex < DiBeams && DiIndex < DlstFlags.Count; DiIndex++)
            {
                bool DbOn = DiBottom > 0 && DiIndex >= DiBottom - 1 && DiIndex < DiTop;
                DlstFlags[DiIndex] = DbOn ? "1" : ZERO;
            }
            return DlstFlags;
        }

        /// <summary>
        /// Zone checks against the other functions of the selected channel, as the other zone
        /// pages do them: while muting is enabled the zone must not overlap the warning zone, and
        /// a zone holding beams is refused while floating blanking or reduced resolution is on.
        /// </summary>
        private bool CheckZoneLimitation(List<string> DlstFlags, int DiBeams)
        {
            try
            {
                int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
                {
                    return true;
                }

                CMutZoneBeams DclMutZoneBeams = new CMutZoneBeams(DlstFlags, DiBeams);

                CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);
                if (DclWarningZoneFunc != null && DclWarningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    CWarningZoneBeams DclWarningZoneBeams = new CWarningZoneBeams(DclWarningZoneFunc.GetWarningZoneType(),
                        int.Parse(DclWarningZoneFunc.GetWarningZoneBeamNum()), DiBeams);
                    if (DclMutZoneBeams.IsOverlapping(DclWarningZoneBeams))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Muting_Warn_Overlapped);
                        return false;
                    }
                }

                if ((CMainWindowViewModel.DbFltFunc[DiChannel] || CMainWindowViewModel.DbReducedFunc[DiChannel]) &&
                    !DclMutZoneBeams.IsNonBeamsArea())
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Muting_All_Beams);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Beam choices "1" to the beam count of the selected channel.</summary>
        private void MakeShowBeamsList()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            List<string> DlstBeams = new List<string>();
            for (int DiBeam = 1; DiBeam <= DiBeams; DiBeam++)
            {
                DlstBeams.Add(DiBeam.ToString("D"));
            }
            ListBeams = DlstBeams;
        }

        /// <summary>The registered sheet of the selected muting type.</summary>
        private Grid GetPrintTarget()
        {
            switch (selectMutType)
            {
                case EMutType.STANDARD_2_PARALLEL:
                    return DclPrintStd2;
                case EMutType.POSITION_DETECTION:
                    return DclPrintPosition;
                case EMutType.EXIT_ONLY:
                    return DclPrintExitOnly;
                default:
                    return DclPrintStd1;
            }
        }

        #endregion
    }
}
