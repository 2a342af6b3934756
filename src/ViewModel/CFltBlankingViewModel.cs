/*
 * Backs a WPF settings screen for floating-object blanking on the selected sensor channel. It
 * reads and writes shared settings held in static members of CMainWindowViewModel. The constructor
 * builds the option tables and beam lists, InitData then loads the channel's stored state, and
 * UpdateLangData rebuilds the localized tables while keeping the current choices. View commands
 * check beam selections, the max-time text and the zone layout, correct bad input with a warning,
 * and write results into the channel's FltBlanking_0 object and the per-channel arrays DbFltFunc
 * and DstrFltBeams. CheckLimitation derives the floating zone's beam bounds, and several handlers
 * then invoke DrawGraphCallBack.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// FLTBlanking用のViewModel
    /// </summary>
    public class CFltBlankingViewModel : CViewModelBase
    {

        #region Delegate型を作る

        /// <summary>
        /// Parameterless callback type used by both SerializeCallBack and LayoutResetCallBack; like
        /// every delegate field here, each stays null until something assigns it.
        /// </summary>
        public delegate void SerializeContent();          //SerializeCallBackのDelegate宣言
        public SerializeContent SerializeCallBack;              // Serializeコールバック

        public SerializeContent LayoutResetCallBack;              // レイアウトリセットコールバック

        /// <summary>
        /// Parameterless callback type for the LocalizeCategory field.
        /// </summary>
        public delegate void Localization();                //LocalizeCategoryドロップダウンのローカリゼーションのDelegate宣言

        public Localization LocalizeCategory;               //LocalizeCategoryのDelegateと変数宣言     

        #endregion

        #region カンマの演算のための変数

        public bool IsTopPageHandler;

        #endregion

        #region Grid 幅 、高さ

        /// <summary>
        /// Backing fields for the chart area layout; the ChartActualHeight and ChartActualWidth
        /// setters derive the row height, column width and both scrollbar modes from the measured
        /// chart size.
        /// </summary>
        private GridLength rd1Height;
        private GridLength cd1Width;
        private double chartActualHeight;
        private double chartActualWidth;
        private ScrollBarVisibility CharthorizontalScrollBarVisibility;
        private ScrollBarVisibility ChartverticalScrollBarVisibility;

        public GridLength RD1Height
        {
            get { return rd1Height; }
            set
            {
                rd1Height = value;
                RaisePropertyChanged("RD1Height");
            }
        }

        public GridLength CD1Width
        {
            get { return cd1Width; }
            set
            {
                cd1Width = value;
                RaisePropertyChanged("CD1Width");
            }
        }

        /// <summary>
        /// Sizes the chart row from the measured height. Above
        /// CMainWindowViewModel.ChartDefaultHeight the row grows with the height, less a fixed 101,
        /// and the vertical scrollbar is hidden. At or below the default the row is pinned to the
        /// default minus 101 and the scrollbar becomes Auto so the chart can scroll. For example, a
        /// height 200 above the default gives a row 99 above the default.
        /// </summary>
        public double ChartActualHeight
        {
            get { return chartActualHeight; }
            set
            {
                chartActualHeight = value;
                if (value > CMainWindowViewModel.ChartDefaultHeight)
                {
                    RD1Height = new GridLength(value - 101);
                    ChartVerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else
                {
                    // A zero height leaves the row height and scrollbar mode as they were;
                    // negative values fall into the pinned branch.
                    if (value != 0)
                    {
                        RD1Height = new GridLength(CMainWindowViewModel.ChartDefaultHeight - 101);
                        ChartVerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    }
                }
                RaisePropertyChanged("ChartActualHeight");
            }
        }

        /// <summary>
        /// Same rule as the height setter, applied to the chart column with 503 subtracted: a width
        /// 300 above CMainWindowViewModel.ChartDefaultWidth gives a column of the default minus
        /// 203, with the horizontal scrollbar hidden.
        /// </summary>
        public double ChartActualWidth
        {
            get { return chartActualWidth; }
            set
            {
                chartActualWidth = value;
                if (value > CMainWindowViewModel.ChartDefaultWidth)
                {
                    CD1Width = new GridLength(value - 503);
                    ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else
                {
                    // Zero is ignored here as well, keeping the previous column width and
                    // scrollbar mode.
                    if (value != 0)
                    {
                        CD1Width = new GridLength(CMainWindowViewModel.ChartDefaultWidth - 503);
                        ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    }
                }
                RaisePropertyChanged("ChartActualWidth");
            }
        }
        public ScrollBarVisibility ChartHorizontalScrollBarVisibility
        {
            get { return CharthorizontalScrollBarVisibility; }
            set
            {
                CharthorizontalScrollBarVisibility = value;
                RaisePropertyChanged("ChartHorizontalScrollBarVisibility");
            }
        }

        public ScrollBarVisibility ChartVerticalScrollBarVisibility
        {
            get { return ChartverticalScrollBarVisibility; }
            set
            {
                ChartverticalScrollBarVisibility = value;
                RaisePropertyChanged("ChartVerticalScrollBarVisibility");
            }
        }

        /// <summary>
        /// 固定領域の数
        /// </summary>
        private const int NUM_OF_FIX_ARIAS = 3;

        /// <summary>
        /// Set by InitData, true only for channel 0; SetSelectFltMonFunc needs it before it enables
        /// the TempDisMon controls, and InitData uses it to enable that group.
        /// </summary>
        private bool isPrimary;

        /// <summary>
        /// Localized function-state options; UpdateLangData replaces this sequence with a fresh
        /// CFunctionStateInfo.Create() result.
        /// </summary>
        private IEnumerable<CFunctionStateInfo> functionState = CFunctionStateInfo.Create();
        /// <summary>
        /// Starts at DISABLED and is kept equal to the IsSetTempDisMonFuncEnable checkbox by that
        /// property's setter; OnChangeDisTempFuncExe reads it back to set the checkbox.
        /// </summary>
        private SDManager3.Common.Settings.EFunctionState selectDisTempFuncState = SDManager3.Common.Settings.EFunctionState.DISABLED;

        /// <summary>
        /// Copy of the selected graph view type, refreshed on every SelectGraphViewType assignment.
        /// </summary>
        private EGraphViewType DeGraphViewType;
        
        /// <summary>
        /// Redraw request; every call site checks it for null first, so the view model still works
        /// when no drawer is registered.
        /// </summary>
        public delegate void DrawGraph();
        public DrawGraph DrawGraphCallBack;

        #endregion

        #region アプリケーション制御用

        /// <summary>
        /// 各UIエレメント活性化プロパティ
        /// </summary>
        private bool isUiEnable = false;
        /// <summary>
        /// 各UIエレメント活性化プロパティ
        /// </summary>
        /// 
        private bool isEnableWithoutFunc;

        /// <summary>
        /// 機能有効のラジオボタン
        /// </summary>
        private bool isSetFuncEnable;

        /// <summary>
        /// 機能無効のラジオボタン
        /// </summary>
        private bool isSetFuncDisable = false;

        #endregion

        #region 登録用プロパティ

        /// <summary>
        /// Mode options for the blanking function; both InitData and UpdateLangData force the
        /// selection to SEQ_BEAM.
        /// </summary>
        private IEnumerable<CFltBlankingModeInfo> fltBlankingMode;
        private SDManager3.Common.Settings.EFuncMode selectFltBlankingMode;

        /// <summary>
        /// FLT監視機能の登録
        /// </summary>
        private bool isFltMonFuncEnabled;

        /// <summary>
        /// FLT監視機能設定各
        /// </summary>
        private IEnumerable<CFltMonFuncInfo> fltMonFunc;

        /// <summary>
        /// 選択したFLT監視機能
        /// </summary>
        private SDManager3.Common.Settings.EFltMonFuncSetting selectFltMonFunc;
        #endregion

        #region  プロパティ

        /// <summary>
        /// 浮遊物誤報防止グループ
        /// </summary>
        private bool isTempDisMonGroupEnable;

        /// <summary>
        /// 浮遊物誤報防止グループエレメント可視性
        /// </summary>
        private Visibility isVisibleTempDisMon = Visibility.Visible;

        /// <summary>
        /// 浮遊物誤報防止エレメント活性化プロパティ
        /// </summary>
        private bool isTempDisMonFuncEnable;

        /// <summary>
        /// 機能有効のラジオボタン
        /// </summary>
        private bool isSetTempDisMonFuncEnable = false;

        /// <summary>
        /// 機能無効のラジオボタン
        /// </summary>
        private bool isSetTempDisMonFuncDisable;

        /// <summary>
        /// テキストボックス活性化プロパティ
        /// </summary>
        private Visibility isVisibleMaxTime = Visibility.Visible;

        /// <summary>
        /// テキストボックス活性化プロパティ
        /// </summary>
        private bool isMaxTimeEnable = false;

        /// <summary>
        /// 浮遊物の最大遅延時間
        /// </summary>
        private string maxTime;

        /// <summary>
        /// 浮遊物コンボボックスのマージン
        /// </summary>
        private string fltBeamsMargin;

        #endregion

        #region  ソロビームス演算のための変数

        /// <summary>
        /// 浮遊物コンボボックスのリスト_DCL用
        /// </summary>
        List<string> _floatBeams;

        /// <summary>
        /// 登録用浮遊物のプロパティ
        /// </summary>
        private string selectedFloatBeams;

        /// <summary>
        /// Allowableコンボボックスのリスト
        /// </summary>
        List<string> _allowableBeams;

        /// <summary>
        /// 登録用Allowableのプロパティ
        /// </summary>
        private string selectedAllowableBeams;

        /// <summary>
        /// DCL表示用の全ビーム数のリスト
        /// </summary>
        List<string> m_DclListBeams;

        /// <summary>
        /// Graph用の特定のビームのプロパティ
        /// </summary>
        private string selectedGraphBeam;

        /// <summary>
        /// Graphビュータイプ各
        /// </summary>
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;

        /// <summary>
        /// 選択したGraphビュータイプ
        /// </summary>
        private SDManager3.Common.Settings.EGraphViewType selectGraphViewType;

        /// <summary>
        /// 選択した機能
        /// </summary>
        private SDManager3.Common.Settings.EFunctionState selectFuncState;
        #endregion


        #region instance

        /// <summary>
        /// CFltBlankingViewModelのコンストラクタ
        /// </summary>
        public CFltBlankingViewModel()
        {

            // The constructor relies on CMainWindowViewModel.DclAppInfo and DclSettingParameter
            // already holding the selected channel and its sensor settings; the channel's beam
            // count seeds the graph beam.
            int iSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;

            //機能モードテーブルの定義
            FltBlankingMode = CFltBlankingModeInfo.Create();

            //監視テーブルの定義
            FltMonFunc = CFltMonFuncInfo.Create();
            // Assigning through the property, not the field, runs SetSelectFltMonFunc. That writes
            // LOCKOUT into the channel's FltBlanking_0 setting and, unless a language update is in
            // progress, also runs the function-limitation check. Because isPrimary is still false
            // here, the TempDisMon and max-time controls end up disabled.
            SelectFltMonFunc = EFltMonFuncSetting.LOCKOUT;

            // The beam list is built before the graph beam is chosen: with 16 beams it holds "1"
            // to "16", and the graph beam defaults to "16", the last entry.
            makeShowBeamsList();
            SelectedGraphBeam = iBeamNum.ToString("D");

            //グラフビュータイプテーブルの定義
            GraphViewType = CGraphViewTypeInfo.Create();
            // Assigning through the property also sets DeGraphViewType.
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;

            //浮遊物ビームリストの生成
            CreateFloatBeamsList();
            //Allowableビームリスト
            CreateAllowableBeamsList();
        }

        #endregion

        #region 各エレメント制御用プロパティ

        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }
        /// <summary>
        /// Mirrors the function radio: Cmd_ChangedFuncExe and InitData copy isSetFuncEnable into it
        /// so that the dependent controls follow the function's state.
        /// </summary>
        public bool IsEnableWithoutFunc
        {
            get { return isEnableWithoutFunc; }
            set
            {
                isEnableWithoutFunc = value;
                RaisePropertyChanged("IsEnableWithoutFunc");
            }
        }
        /// <summary>
        /// Keeps SelectFuncState in step with the radio: true maps to ENABLE and false to DISABLED,
        /// assigned only when the state actually differs. SelectFuncState writes back through
        /// fields rather than through this property, so the two setters never call each other in a
        /// loop.
        /// </summary>
        public bool IsSetFuncEnable
        {
            get { return isSetFuncEnable; }
            set
            {
                isSetFuncEnable = value;

                if (value == true)
                {
                    if (selectFuncState != SDManager3.Common.Settings.EFunctionState.ENABLE)
                        SelectFuncState = SDManager3.Common.Settings.EFunctionState.ENABLE;
                }
                else
                {
                    if (selectFuncState != SDManager3.Common.Settings.EFunctionState.DISABLED)
                        SelectFuncState = SDManager3.Common.Settings.EFunctionState.DISABLED;
                }

                RaisePropertyChanged("IsSetFuncEnable");
            }
        }
        /// <summary>
        /// Stores the flag only and does not touch SelectFuncState, so callers such as InitData set
        /// it next to IsSetFuncEnable as its complement.
        /// </summary>
        public bool IsSetFuncDisable
        {
            get { return isSetFuncDisable; }
            set
            {
                isSetFuncDisable = value;

                RaisePropertyChanged("IsSetFuncDisable");
            }
        }

        public IEnumerable<CFltBlankingModeInfo> FltBlankingMode
        {
            get { return fltBlankingMode; }
            set
            {
                fltBlankingMode = value;
                RaisePropertyChanged("FltBlankingMode");
            }
        }
        public SDManager3.Common.Settings.EFuncMode SelectFltBlankingMode
        {
            get { return selectFltBlankingMode; }
            set
            {
                selectFltBlankingMode = value;
                RaisePropertyChanged("SelectFltBlankingMode");
            }
        }
        /// <summary>
        /// InitData always sets this to true.
        /// </summary>
        public bool IsFltMonFuncEnabled
        {
            get { return isFltMonFuncEnabled; }
            set
            {
                isFltMonFuncEnabled = value;
                RaisePropertyChanged("IsFltMonFuncEnabled");
            }
        }
        public IEnumerable<CFltMonFuncInfo> FltMonFunc
        {
            get { return fltMonFunc; }
            set
            {
                fltMonFunc = value;
                RaisePropertyChanged("FltMonFunc");
            }
        }
        /// <summary>
        /// The new value is stored first, so SetSelectFltMonFunc writes it to the channel's
        /// settings and recomputes the TempDisMon and max-time enable flags before the change is
        /// announced.
        /// </summary>
        public SDManager3.Common.Settings.EFltMonFuncSetting SelectFltMonFunc
        {
            get { return selectFltMonFunc; }
            set
            {
                selectFltMonFunc = value;
                SetSelectFltMonFunc();
                RaisePropertyChanged("SelectFltMonFunc");

                //文字変更には影響しない
                if (!CMainWindowViewModel.IsLangUpadate)
                {

                    //使用不可影響として処理を実施
                    string strEleName = GetType().Name;
                    // The limitation check is keyed by this object's runtime type name. During a
                    // language refresh it is skipped, so re-selecting a value only stores it and
                    // refreshes the enable flags.
                    CFunctionLimitation limit = new CFunctionLimitation();
                    limit.CheckFunctionLimitation(strEleName);
                }

            }
        }

        public bool IsTempDisMonGroupEnable
        {
            get { return isTempDisMonGroupEnable; }
            set
            {
                isTempDisMonGroupEnable = value;
                RaisePropertyChanged("IsTempDisMonGroupEnable");
            }
        }


        public Visibility IsVisibleTempDisMon
        {
            get { return isVisibleTempDisMon; }
            set
            {
                isVisibleTempDisMon = value;
                RaisePropertyChanged("IsVisibleTempDisMon");
            }
        }
        public bool IsTempDisMonFuncEnable
        {
            get { return isTempDisMonFuncEnable; }
            set
            {
                isTempDisMonFuncEnable = value;
                RaisePropertyChanged("IsTempDisMonFuncEnable");
            }
        }
        /// <summary>
        /// Checking the box enables the max-time field only when SelectFltMonFunc is not DISABLED;
        /// unchecking does not disable the field here, which is left to IsSetTempDisMonFuncDisable.
        /// The value is then mirrored into SelectDisTempFuncState, assigned only when it differs,
        /// so OnChangeDisTempFuncExe can set this property from that state without recursion.
        /// </summary>
        public bool IsSetTempDisMonFuncEnable
        {
            get { return isSetTempDisMonFuncEnable; }
            set
            {
                isSetTempDisMonFuncEnable = value;
                //チェックを付ける
                if (isSetTempDisMonFuncEnable == true)
                {
                    if (selectFltMonFunc != EFltMonFuncSetting.DISABLED)
                    {
                        IsMaxTimeEnable = true;
                    }
                }

                if (value == true)
                {
                    if (selectDisTempFuncState != SDManager3.Common.Settings.EFunctionState.ENABLE)
                        SelectDisTempFuncState = SDManager3.Common.Settings.EFunctionState.ENABLE;
                }
                else
                {
                    if (selectDisTempFuncState != SDManager3.Common.Settings.EFunctionState.DISABLED)
                        SelectDisTempFuncState = SDManager3.Common.Settings.EFunctionState.DISABLED;
                }

                RaisePropertyChanged("IsSetTempDisMonFuncEnable");
            }
        }

        /// <summary>
        /// Setting true turns the max-time field off; setting false leaves IsMaxTimeEnable
        /// unchanged, so re-enabling depends on the paired checkbox setter.
        /// </summary>
        public bool IsSetTempDisMonFuncDisable
        {
            get { return isSetTempDisMonFuncDisable; }
            set
            {
                isSetTempDisMonFuncDisable = value;
                if (isSetTempDisMonFuncDisable == true)
                {
                    IsMaxTimeEnable = false;
                }

                RaisePropertyChanged("IsSetTempDisMonFuncDisable");
            }
        }

        public Visibility IsVisibleMaxTime
        {
            get { return isVisibleMaxTime; }
            set
            {
                isVisibleMaxTime = value;
                RaisePropertyChanged("IsVisibleMaxTime");
            }
        }
        /// <summary>
        /// Written by both TempDisMon checkbox setters and by SetSelectFltMonFunc; whichever of
        /// them runs last decides the value.
        /// </summary>
        public bool IsMaxTimeEnable
        {
            get { return isMaxTimeEnable; }
            set
            {
                isMaxTimeEnable = value;
                RaisePropertyChanged("IsMaxTimeEnable");
            }
        }

        /// <summary>
        /// CheckMaxTime normalizes the text before the change is raised, so the view receives the
        /// corrected value; only then is it written to the shared settings. Typing "0" shows "∞" in
        /// the view and is stored as "0". Non-numeric text such as "abc" is replaced with
        /// CFltBlanking.CstrInitDisableBlankingMonLimTime after a range warning.
        /// </summary>
        public string MaxTime
        {
            get { return maxTime; }
            set
            {
                maxTime = value;

                CheckMaxTime();
                RaisePropertyChanged("MaxTime");

                SetSettingParameterDisableBlankingMonLimTime();
            }
        }

        public string FltBeamsMargin
        {
            get { return fltBeamsMargin; }
            set
            {
                fltBeamsMargin = value;
                RaisePropertyChanged("FltBeamsMargin");
            }
        }

        /// <summary>
        /// 浮遊物ビームコンボボックスのリスト
        /// </summary>
        public List<string> FloatBeams
        {
            get { return _floatBeams; }
            set
            {
                _floatBeams = value;
                RaisePropertyChanged("FloatBeams");
            }
        }

        /// <summary>
        /// Stored without checks; range and ordering rules come from Cmd_SelectFloatBeamsExe, which
        /// uses this setter when it corrects the value.
        /// </summary>
        public string SelectedFloatBeams
        {
            get { return selectedFloatBeams; }
            set
            {
                selectedFloatBeams = value;
                RaisePropertyChanged("SelectedFloatBeams");
            }
        }


        /// <summary>
        /// Allowableに表示するための特定ビームフィールド
        /// </summary>
        public List<string> AllowableBeams
        {
            get { return _allowableBeams; }
            set
            {
                _allowableBeams = value;
                RaisePropertyChanged("AllowableBeams");
            }
        }

        /// <summary>
        /// Stored without checks; Cmd_SelectAllowableBeamsExe makes it stay below the floating beam
        /// count.
        /// </summary>
        public string SelectedAllowableBeams
        {
            get { return selectedAllowableBeams; }
            set
            {
                selectedAllowableBeams = value;
                RaisePropertyChanged("SelectedAllowableBeams");
            }
        }


        /// <summary>
        /// DCL表示用の全ビームフィールド(UI表示用)
        /// </summary>
        public List<string> ListBeams
        {
            get { return m_DclListBeams; }
            set
            {
                m_DclListBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }
        /// <summary>
        /// Graph表示用の特定ビームフィールド
        /// </summary>
        public string SelectedGraphBeam
        {
            // Holds a beam number as text; the constructor and InitData both set it to the
            // channel's last beam.
            get { return selectedGraphBeam; }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return _graphViewType; }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }
        public SDManager3.Common.Settings.EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set
            {
                selectGraphViewType = value;
                DeGraphViewType = selectGraphViewType;
                RaisePropertyChanged("SelectGraphViewType");

            }
        }

        /// <summary>
        /// 機能
        /// </summary>
        public IEnumerable<CFunctionStateInfo> FunctionState
        {
            get { return functionState; }
            set
            {
                functionState = value;
                RaisePropertyChanged("FunctionState");
            }

        }
        /// <summary>
        /// Derives the radio fields from the state: ENABLE sets isSetFuncEnable true, any other
        /// value sets it false, and isSetFuncDisable becomes the complement. The fields are written
        /// directly, not through IsSetFuncEnable, so that setter is not re-entered.
        /// </summary>
        public SDManager3.Common.Settings.EFunctionState SelectFuncState
        {
            get { return selectFuncState; }
            set
            {
                selectFuncState = value;

                /*********************Enable*************************/
                if (selectFuncState == SDManager3.Common.Settings.EFunctionState.ENABLE)
                {
                    if (isSetFuncEnable == false)
                    {
                        isSetFuncEnable = true;
                    }
                }
                else
                {
                    if (isSetFuncEnable == true)
                    {
                        isSetFuncEnable = false;
                    }
                }
                isSetFuncDisable = !isSetFuncEnable;
                RaisePropertyChanged("SelectFuncState");
            }

        }
        public SDManager3.Common.Settings.EFunctionState SelectDisTempFuncState
        {
            get { return selectDisTempFuncState; }
            set
            {
                selectDisTempFuncState = value;
                RaisePropertyChanged("SelectDisTempFuncState");
            }
        }
        #endregion

        #region Fltアジャストメント、ビームのコンボボックス用

        /// <summary>
        /// Each command is created on first access and cached in its field, so the view always gets
        /// the same RelayCommand instance.
        /// </summary>
        public ICommand Cmd_ZoneAdjustment
        {
            get
            {
                if (cmd_ZoneAdjustment == null)
                    cmd_ZoneAdjustment = new RelayCommand(Cmd_ZoneAdjustmentExe);

                return cmd_ZoneAdjustment;
            }
        }

        public ICommand Cmd_SelectFloatBeams
        {
            get
            {
                if (cmd_SelectFloatBeams == null)
                    cmd_SelectFloatBeams = new RelayCommand(Cmd_SelectFloatBeamsExe);

                return cmd_SelectFloatBeams;
            }
        }


        public ICommand Cmd_SelectAllowableBeams
        {
            get
            {
                if (cmd_SelectAllowableBeams == null)
                    cmd_SelectAllowableBeams = new RelayCommand(Cmd_SelectAllowableBeamsExe);

                return cmd_SelectAllowableBeams;
            }
        }

        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (cmd_SelectGraphBeam == null)
                    cmd_SelectGraphBeam = new RelayCommand(Cmd_SelectGraphBeamExe);
                return cmd_SelectGraphBeam;
            }
        }

        /// <summary>
        /// Runs Cmd_ChangedFuncExe, which acts on whatever isSetFuncEnable holds at the moment the
        /// command fires.
        /// </summary>
        public ICommand OnChangeFunc
        {
            get { if (onChangeFunc == null) onChangeFunc = new RelayCommand(Cmd_ChangedFuncExe); return onChangeFunc; }
        }
        /// <summary>
        /// Runs OnChangeDisTempFuncExe, which derives the checkbox from SelectDisTempFuncState as
        /// it stands when the command fires.
        /// </summary>
        public ICommand OnChangeDisTempFunc
        {
            get { if (onChangeDisTempFunc == null) onChangeDisTempFunc = new RelayCommand(OnChangeDisTempFuncExe); return onChangeDisTempFunc; }
        }

        #region フィアルド

        /// Fltアジャストメント&ビーム用のコマンド
        ICommand cmd_ZoneAdjustment = null;
        ICommand cmd_SelectFloatBeams = null;
        ICommand cmd_SelectAllowableBeams = null;
        ICommand cmd_SelectGraphBeam = null;

        //機能有効用のコマンド
        ICommand onChangeFunc = null;

        //浮遊物監視機能用のコマンド
        ICommand onChangeDisTempFunc = null;

        #endregion

        #region Fltアジャストメントボタンのイベントハンドラ

        /// <summary>
        /// Marks the app as in floating adjustment before the check, so the flag is set even when
        /// CheckLimitation fails. On success CheckLimitation has already written the new highest
        /// and lowest beams, and the graph is redrawn.
        /// </summary>
        private void Cmd_ZoneAdjustmentExe()
        {
            bool bCheck = true;

            CMainWindowViewModel.DclAppInfo.IsFltAdjustment = true;

            bCheck = CheckLimitation();
            if (bCheck)
            {
                //グラフを描画する
                if (DrawGraphCallBack != null)
                {
                    DrawGraphCallBack();
                }


            }

        }

        /// <summary>
        /// Checks a new floating beam count in two passes, then stores it. First, the allowable
        /// count must stay below it: a float of 3 with an allowable of 3 moves the float to "4".
        /// Second, when the floating function is on for this channel, the float must fit the span
        /// between FltBlanking_0's highest and lowest beams: highest 12 and lowest 5 give a span of
        /// 7, so a float of 9 becomes "7". Each correction shows a warning.
        /// </summary>
        private void Cmd_SelectFloatBeamsExe()
        {
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            if (selectedFloatBeams != null && selectedAllowableBeams != null)
            {
                int intFlt = 0;
                int intAllowable = 0;
                bool bBlockFlt = int.TryParse(selectedFloatBeams, out intFlt);
                if (bBlockFlt)
                {
                    bBlockFlt = int.TryParse(selectedAllowableBeams, out intAllowable);

                    if (bBlockFlt)
                    {
                        // An allowable count equal to or above the float is rejected by moving the
                        // float one above it. The property assignment also updates
                        // selectedFloatBeams, so the span check below sees the bumped value.
                        if (intAllowable >= intFlt)
                        {
                            //Allowableが浮遊物以上だったらエラーを出して、値をずらす
                            SelectedFloatBeams = (intAllowable + 1).ToString("D");
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                        }
                    }

                }

                #region 浮遊物が裏ビームより小さいかチェックし、浮遊物の数をセットする
                //浮遊物が領域ビーム数より大きくなっていないか検査

                CFltBlanking flt0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh);

                if (CMainWindowViewModel.DbFltFunc[sensorCh])
                {
                    // The stored highest and lowest beams must be numeric text, because
                    // Int32.Parse throws otherwise.
                    int nBetween = Int32.Parse(flt0.GetHighestLvBeam()) - Int32.Parse(flt0.GetLowestLvBeam());
                    bBlockFlt = int.TryParse(selectedFloatBeams, out intFlt);
                    if (bBlockFlt)
                    {
                        if (intFlt > nBetween)
                        {
                            //浮遊物が領域幅に収まらないエラー 
                            SelectedFloatBeams = nBetween.ToString("D");
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                        }
                    }
                }
                #endregion

                //浮遊物をセットする
                CMainWindowViewModel.DstrFltBeams[sensorCh] = SelectedFloatBeams;

                // DstrFltBeams always receives the value, but FltBlanking_0 gets it only when the
                // channel's reduced function is off.
                if (!CMainWindowViewModel.DbReducedFunc[sensorCh])
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh).SetBeamsNum(SelectedFloatBeams);

                }
            }
        }


        #endregion

        #region Graphのコンボボックスのイベントハンドラ

        /// <summary>
        /// Only requests a redraw; nothing is stored or checked here.
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            //グラフを描画する
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        #endregion

        #region 機能有効のイベントハンドラ

        /// <summary>
        /// Applies the function radio to the channel. Turning it on when the stored DbFltFunc flag
        /// was off writes the flag and checks the zone layout with CheckLimitation: success keeps
        /// it and runs the limitation check, while failure sets the radio, the stored flag and the
        /// dependent controls back to off. Turning it on when it is already stored as on changes
        /// nothing. Turning it off stores false and sets IsFltAdjustment. Every path then refreshes
        /// the monitoring enable flags and redraws.
        /// </summary>
        private void Cmd_ChangedFuncExe()
        {
            bool bCheck = true;

            IsEnableWithoutFunc = isSetFuncEnable;

            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            bool bFltFunc = CMainWindowViewModel.DbFltFunc[sensorCh];

            //機能が有効
            if (isSetFuncEnable)
            {
                //初回を除き、前回の値から変化している場合
                if (isSetFuncEnable != bFltFunc)
                {
                    // The flag is stored before CheckLimitation runs; the failure branch below
                    // writes it back to false.
                    CMainWindowViewModel.DbFltFunc[sensorCh] = isSetFuncEnable;

                    bCheck = CheckLimitation();

                    if (bCheck)
                    {
                        CMainWindowViewModel.DbFltFunc[sensorCh] = isSetFuncEnable;

                        //文字変更には影響しない
                        if (!CMainWindowViewModel.IsLangUpadate)
                        {

                            //使用不可影響として処理を実施
                            string strEleName = GetType().Name;
                            CFunctionLimitation limit = new CFunctionLimitation();
                            limit.CheckFunctionLimitation(strEleName);
                        }
                    }
                    else
                    {
                        //使用不可に戻す
                        IsSetFuncEnable = false;
                        // IsSetFuncEnable = false above went through its setter, which also set
                        // SelectFuncState to DISABLED; the disable radio, the stored flag and the
                        // dependent controls now follow it.
                        IsSetFuncDisable = !IsSetFuncEnable;
                        CMainWindowViewModel.DbFltFunc[sensorCh] = isSetFuncEnable;
                        IsEnableWithoutFunc = isSetFuncEnable;

                    }
                }


            }
            else//機能が無効
            {
                CMainWindowViewModel.DbFltFunc[sensorCh] = isSetFuncEnable;
                IsEnableWithoutFunc = isSetFuncEnable;
                // Turning the function off also sets IsFltAdjustment, as Cmd_ZoneAdjustmentExe
                // does.
                CMainWindowViewModel.DclAppInfo.IsFltAdjustment = true;
            }
            // 目ぱち抑止や使用不可設定を各機能対応に修正
            SetSelectFltMonFunc();

            //グラフを描画する
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }

        }
        #endregion

        #region 浮遊物誤報防止機能の有効のイベントハンドラ

        /// <summary>
        /// Turns the SelectDisTempFuncState choice into the checkbox pair and then stores it:
        /// ENABLE checks the enable box and any other state unchecks it. Setting the disable box as
        /// the complement turns the max-time field off whenever the enable box ends up unchecked.
        /// </summary>
        private void OnChangeDisTempFuncExe()
        {
            #region for equipping

            if (selectDisTempFuncState == SDManager3.Common.Settings.EFunctionState.ENABLE)
            {
                IsSetTempDisMonFuncEnable = true;
            }
            else
            {
                IsSetTempDisMonFuncEnable = false;
            }

            IsSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;
            // Writes the new checkbox value into the shared settings and re-runs the limitation
            // check, unless a language refresh is under way.
            Cmd_ChangedTempDisMonFuncExe();
            #endregion
        }
        #endregion

        #endregion

        #region  浮遊物、Allowableへの数値設定

        /// <summary>
        /// Writes the monitoring selection into the channel's FltBlanking_0, then derives the
        /// control states from it. DISABLED turns the TempDisMon and max-time controls off. Any
        /// other setting enables TempDisMon only when the function radio is on and this is channel
        /// 0, and then enables max time only if its checkbox is checked; otherwise both are turned
        /// off. If the box is unchecked in the enabling case, IsMaxTimeEnable keeps its previous
        /// value.
        /// </summary>
        private void SetSelectFltMonFunc()
        {
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            ESensorVer eSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[sensorCh];
            EFltMonFuncSetting eFltMonFuncSetting = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh).GetFltMonFuncSetting();

            bool bSetting = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();

            // This write happens before the enable checks, so the settings follow the selection
            // even when the controls end up disabled.
            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh).SetFltMonFuncSetting(selectFltMonFunc);

            if (selectFltMonFunc == EFltMonFuncSetting.DISABLED)
            {
                IsTempDisMonFuncEnable = false;
                IsMaxTimeEnable = false;
            }
            else
            {
                if (IsSetFuncEnable && isPrimary) /* 比較部設定対応 */
                {
                    IsTempDisMonFuncEnable = true;
                    if (isSetTempDisMonFuncEnable)
                    {
                        IsMaxTimeEnable = true;
                    }
                }
                else
                {
                    IsTempDisMonFuncEnable = false;
                    IsMaxTimeEnable = false;
                }
            }

        }

        /// <summary>
        /// The text "∞" is stored as "0"; any other text, already normalized by CheckMaxTime in the
        /// MaxTime setter, is stored as it is. The value goes to the CFltBlankingFunc object, which
        /// is fetched without a channel argument.
        /// </summary>
        private void SetSettingParameterDisableBlankingMonLimTime()
        {
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            ESensorVer eSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[sensorCh];
            ESensorSysVer sysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;

            //上限は無限
            if (maxTime == "∞")
            {
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetDisableBlankingMonLimTime("0");
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetDisableBlankingMonLimTime(maxTime);
            }

        }

        #endregion

        #region  浮遊物、Allowableのコンボボックス


        /// <summary>
        /// 浮遊物ビーム領域コンボボックスのビームリストの作成
        /// </summary>
        private void CreateFloatBeamsList()
        {
            // Lists every count from CFltBlanking.CstrMinBeamsNum to CstrExMaxBeamsNum inclusive:
            // if they parse to 2 and 5, the list is "2", "3", "4", "5". The range comes only from
            // these two constants, and a minimum above the maximum gives an empty list.
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iBlockBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(sensorCh).DiBeamsNum;

            List<string> list = new List<string>();

            //jsonテーブルから最小値と最大値をとってくる
            int iMin = 0;
            int iMax = 0;

            // Int32.Parse throws if either constant is not numeric text.
            iMin = Int32.Parse(CFltBlanking.CstrMinBeamsNum);
            iMax = Int32.Parse(CFltBlanking.CstrExMaxBeamsNum);

            //ビームリストを表示する数値は(Min～Max)まで
            for (int i = iMin; i <= iMax; i++)
            {
                list.Add(i.ToString());
            }
            FloatBeams = list;

        }

        /// <summary>
        /// Allowableコンボボックスのビームリストの作成
        /// </summary>
        private void CreateAllowableBeamsList()
        {
            // Built the same way as the floating list, bounded by CstrMinAllowBeamsNum and
            // CstrExMaxAllowBeamsNum.
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(sensorCh).DiBeamsNum;
            List<string> list = new List<string>();

            //jsonテーブルから最小値と最大値をとってくる
            int iMin = 0;
            int iMax = 0;

            iMin = Int32.Parse(CFltBlanking.CstrMinAllowBeamsNum);
            iMax = Int32.Parse(CFltBlanking.CstrExMaxAllowBeamsNum);

            //ビームリストを表示する数値は(Min～Max)まで
            for (int i = iMin; i <= iMax; i++)
            {
                list.Add(i.ToString());
            }
            AllowableBeams = list;
        }

        /// <summary>
        /// Allowableコンボボックス選択時に発生するイベントハンドラ
        /// </summary>
        private void Cmd_SelectAllowableBeamsExe()
        {
            // Keeps the allowable count below the float by lowering the allowable count, the
            // opposite of Cmd_SelectFloatBeamsExe, which raises the float: a float of 4 with an
            // allowable of 6 makes the allowable "3", with a warning. The result is then written
            // to the channel's FltBlanking_0. A null or "-1" in either field, as InitData places
            // there while loading, makes this handler do nothing.
            if (selectedFloatBeams != null && selectedFloatBeams != "-1" && selectedAllowableBeams != null && selectedAllowableBeams != "-1")
            {
                if (Int32.Parse(selectedAllowableBeams) >= Int32.Parse(selectedFloatBeams))
                {
                    // Allowableが浮遊物以上だったらエラーを出して、値をずらす
                    SelectedAllowableBeams = (Int32.Parse(selectedFloatBeams) - 1).ToString("D");
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                }
                //Allowableのデータをセットする
                int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;

                CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh).SetAllowBeamsNum(SelectedAllowableBeams);

            }

        }


        /// <summary>
        /// ビーム領域コンボボックスのビームリストの作成
        /// </summary>
        private void makeShowBeamsList()
        {
            // Builds "1" up to the channel's beam count for the graph beam selector; a zero or
            // negative count gives an empty list.
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int Beam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(sensorCh).DiBeamsNum;

            List<string> list = new List<string>();

            //ビームリストを表示する数値は(Min～MaxBeam)まで
            for (int i = 1; i <= Beam; i++)
            {
                list.Add(i.ToString());
            }
            ListBeams = list;
        }

        #endregion
        #region 初期化

        /// <summary>
        /// 各プロパティ、パラメータの初期化
        /// </summary>
        public void InitData()
        {

            // Loads the selected channel's stored state; the constructor only builds tables, so
            // the radios, checkboxes, max time and beam selections come from here. Editing is
            // allowed when offline or when the sensor mode is SETTING_ADMIN or TEACHING_TOOL; an
            // online sensor in any other mode makes the screen read-only.
            if ((!CMainWindowViewModel.DclAppInfo.IsOffline) && (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN) && (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL))
            {
                // UIエレメト不可
                IsUiEnable = false;
            }
            else
            {
                // UIエレメト可
                IsUiEnable = true;
            }

            #region login時に一括で行う部分

            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int Beam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(sensorCh).DiBeamsNum;

            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            // Channel 0 is treated as primary; only it can enable the TempDisMon group and
            // controls.
            if (sensorCh == 0)
            {
                isPrimary = true;
            }
            else
            {
                isPrimary = false;
            }

            ESensorVer eSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[sensorCh];
            ESensorSysVer eSensorSysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;

            CFltBlankingFunc flt = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            CFltBlanking flt0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh);

            //浮遊物機能設定
            IsSetFuncEnable = CMainWindowViewModel.DbFltFunc[sensorCh];
            // Setting IsSetFuncEnable above also set SelectFuncState through its setter; the
            // disable radio and the dependent controls follow as its complement and its copy.
            IsSetFuncDisable = !IsSetFuncEnable;
            IsEnableWithoutFunc = isSetFuncEnable;

            //フローティングモード
            SelectFltBlankingMode = EFuncMode.SEQ_BEAM;

            //浮遊物監視
            isSetTempDisMonFuncEnable = false;
            // Both checkbox fields are set directly, with the enable box cleared, before
            // SelectFltMonFunc is assigned. SetSelectFltMonFunc, which that assignment runs, then
            // sees an unchecked box and does not enable max time from an earlier state.
            isSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;
            // Assigning the loaded value writes it back to flt0 and recomputes the enable flags;
            // outside a language refresh it also runs the limitation check.
            SelectFltMonFunc = flt0.GetFltMonFuncSetting();

            // The checkbox comes from the shared LockoutDisabledByWriting flag, not from the
            // channel; its setter enables max time when the box is checked and monitoring is not
            // DISABLED.
            IsSetTempDisMonFuncEnable = flt.GetLockoutDisabledByWriting();

            IsSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;

            // 目ぱち抑止中の連続出力禁止時間
            MaxTime = flt.GetDisableBlankingMonLimTime();


            #region TEST

            // Only the primary channel gets the TempDisMon group enabled.
            if (isPrimary)
            {
                IsTempDisMonGroupEnable = true;
            }
            else
            {
                IsTempDisMonGroupEnable = false;

            }


            #endregion


            #region プロパティの初期化

            //常に活性化
            IsFltMonFuncEnabled = true;

            IsVisibleTempDisMon = Visibility.Visible;
            IsVisibleMaxTime = Visibility.Visible;

            // Fixed margin applied to the floating-beam selector on every load.
            FltBeamsMargin = "11,325,0,0";

            // Both selections are set to "-1" through the fields, without notifications, before
            // the real values are assigned below; Cmd_SelectAllowableBeamsExe ignores "-1", so if
            // that command runs in between it does nothing.
            selectedFloatBeams = "-1";
            selectedAllowableBeams = "-1";

            // Repairs the graph beam: null or "0" becomes the channel's beam count, and a value
            // above the count is clamped to it, so with 16 beams "20" becomes "16". A non-numeric
            // value makes Int32.Parse throw.
            if (SelectedGraphBeam == null || SelectedGraphBeam == "0")
            {
                SelectedGraphBeam = Beam.ToString("D");
            }
            else
            {
                if (Int32.Parse(SelectedGraphBeam) > Beam)
                {
                    SelectedGraphBeam = Beam.ToString("D");
                }
            }


            #endregion

            #region コンボボックスポジションの初期化

            //Floatビーム数の初期値
            SelectedFloatBeams = CMainWindowViewModel.DstrFltBeams[sensorCh];

            //Allowable
            SelectedAllowableBeams = flt0.GetAllowBeamsNum();

            #endregion

            // The beam list is rebuilt for this channel's count, and the graph beam is then set to
            // its last entry.
            makeShowBeamsList();

            SelectedGraphBeam = Beam.ToString("D");


            #endregion

            //グラフを描画する
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }

        }
        /// <summary>
        /// Rebuilds each localized option table with a fresh Create() call and reassigns the
        /// current selections, so the bound selectors find them among the new items; the selections
        /// themselves are kept.
        /// </summary>
        public void UpdateLangData()
        {
            FunctionState = CFunctionStateInfo.Create();
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int Beam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(sensorCh).DiBeamsNum;
            CFltBlanking flt0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(CMainWindowViewModel.DclAppInfo.DISelectChannel);

            // These self-assignments re-raise the change notifications and, for SelectFuncState,
            // derive the radio fields again.
            SelectFuncState = selectFuncState;
            SelectDisTempFuncState = selectDisTempFuncState;

            FltBlankingMode = CFltBlankingModeInfo.Create();
            SelectFltBlankingMode = EFuncMode.SEQ_BEAM;

            FltMonFunc = CFltMonFuncInfo.Create();

            bool bLockout = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();
            // A stored LOCKOUT_DISABLED is shown as LOCKOUT. Assigning LOCKOUT runs
            // SetSelectFltMonFunc, which writes LOCKOUT into flt0, so the next line puts
            // LOCKOUT_DISABLED back into the stored setting.
            if (flt0.GetFltMonFuncSetting() == EFltMonFuncSetting.LOCKOUT_DISABLED)
            {
                SelectFltMonFunc = EFltMonFuncSetting.LOCKOUT;
                flt0.SetFltMonFuncSetting(EFltMonFuncSetting.LOCKOUT_DISABLED);
            }
            else
            {
                SelectFltMonFunc = flt0.GetFltMonFuncSetting();
            }

            // The graph type is saved before the table is replaced and restored afterwards, which
            // also refreshes DeGraphViewType.
            EGraphViewType eGraph = selectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = eGraph;



            //グラフを描画する
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        /// <summary>
        /// Normalizes maxTime in place before the MaxTime setter raises its change. Null is left
        /// alone and "∞" is accepted. Non-numeric text becomes CstrInitDisableBlankingMonLimTime, a
        /// value above CstrMaxDisableBlankingMonLimTime becomes that maximum, and a negative value
        /// becomes CstrMinDisableBlankingMonLimTime, each with a range warning; 0 becomes "∞", and
        /// other values stay. For example, "-5" becomes the minimum constant.
        /// </summary>
        private void CheckMaxTime()
        {
            if (maxTime != null)
            {
                int iVal;
                // Int32.TryParse fails on "∞", so it is handled right after as a valid value of 0.
                bool bCheck = Int32.TryParse(maxTime, out iVal);
                if (maxTime == "∞")
                {
                    iVal = 0;
                    bCheck = true;
                }
                //文字列チェック
                if (!bCheck)
                {
                    if (maxTime == "∞")
                    {
                        maxTime = "∞";
                    }
                    else
                    {
                        //適切ではない文字列
                        maxTime = CFltBlanking.CstrInitDisableBlankingMonLimTime;
                        // The warning gives the accepted range as 0 up to the maximum constant.
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - " + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    }
                }
                //文字ではあるが適切ではない値
                else
                {
                    //MAXより大きくセットはできない
                    if (iVal > Int32.Parse(CFltBlanking.CstrMaxDisableBlankingMonLimTime))
                    {
                        maxTime = CFltBlanking.CstrMaxDisableBlankingMonLimTime;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - " + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    }
                    else if (iVal < 0)
                    {
                        //Minより小さくなることはない
                        maxTime = CFltBlanking.CstrMinDisableBlankingMonLimTime;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - " + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    }
                    else if (iVal == 0)
                    {
                        maxTime = "∞";
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 手動で設定された積層範囲が検査対象。
        /// </summary>
        /// <returns>  true:range is OK /false range is NG </returns>
        private bool CheckLimitation()
        {
            // Checks the floating zone against the channel's other zones and, when it fits, writes
            // its highest and lowest beams into FltBlanking_0 and returns true. Each rejection
            // shows a warning and returns false, leaving FltBlanking_0 unchanged. Any exception,
            // such as one from unparsable beam text, also returns false, but without a warning.
            bool bRet = false;

            try
            {
                //検査対象チャンネルのロード
                int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

                int nTotalBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(channel).DiBeamsNum;

                //固定領域1～3のチャンネル別パラメータの取得
                CFixBlanking[] fix = new CFixBlanking[NUM_OF_FIX_ARIAS];
                // The three fixed zones are read per channel and wrapped with their lowest and
                // highest beams, the total beam count and their lower and upper allowable beam
                // settings.
                fix[0] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(channel);
                fix[1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(channel);
                fix[2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(channel);

                //チェック用のオブジェクトListを作成
                List<CFixZoneBeams> MutingFixZoneArray = new List<CFixZoneBeams>();

                //検査は自分自身の編集中の領域パラメータから検査を行う
                for (int i = 0; i < NUM_OF_FIX_ARIAS; i++)
                {
                    CFixZoneBeams fixZoneBeams = new CFixZoneBeams(
                        Int32.Parse(fix[i].GetLowestLvBeam()),       /// 範囲の下限 1ORG
                        Int32.Parse(fix[i].GetHighestLvBeam()),      /// 範囲の上限 1ORG
                        nTotalBeam,                                  /// ビーム総数
                        (int)fix[i].GetLowerLvAllowBeamSetting(),    /// 下側許容ビーム 0/1/2/3
                        (int)fix[i].GetUpperLvAllowBeamSetting());   /// 上側許容ビーム 0/1/2/3

                    MutingFixZoneArray.Add(fixZoneBeams);
                }

                //移動領域Check用オブジェクト
                CMutFunc mutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                CMutZone mutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(channel);
                // Muting zone beams built from the channel's per-beam muting settings.
                CMutZoneBeams mutZoneBeams = new CMutZoneBeams(mutZone.DlstSettingBeamMutFunc, nTotalBeam);

                //浮遊物Check用オブジェクト
                CWarningZoneFunc warningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(channel);
                CWarningZoneBeams warningZoneBeams = new CWarningZoneBeams(
                    warningZoneFunc.GetWarningZoneType(),
                    Int32.Parse(warningZoneFunc.GetWarningZoneBeamNum()),
                    nTotalBeam);

                #region 比較部検出領域設定
                // Muting branch: muting is on and its zone covers at least one beam. The floating
                // zone may then coexist with it only when no fixed zone is active, the warning
                // zone is DISABLED and muting covers every beam; that case sets the floating zone
                // to the full range, 1 to the total, and succeeds. Every other combination warns
                // and fails.
                if (mutFunc.DbMutSetting && !mutZoneBeams.IsNonBeamsArea())
                {
                    // The negated AND reads as: at least one of the three fixed zones has its
                    // function on.
                    if (!(false == fix[0].GetFuncSetting() && false == fix[1].GetFuncSetting() && false == fix[2].GetFuncSetting())
                        || warningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                    {
                        // 移動領域を１ビーム以上に設定して下さい
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                        return bRet;
                    }
                    else if (mutZoneBeams.IsAllBeamsArea())
                    {
                        //HigtestとLowestを入れ替えて重複しないようにする
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetHighestLvBeam(nTotalBeam.ToString("D"));
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetLowestLvBeam("1");

                        bRet = true;
                        return bRet;
                    }
                    else
                    {
                        // 移動領域を１ビーム以上に設定して下さい
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                        return bRet;
                    }
                }
                else
                {
                    // Without an active muting zone: if any fixed zone or the warning zone is
                    // active, the floating zone has to fit the beams they leave off; otherwise it
                    // spans all beams.
                    if (!(false == fix[0].GetFuncSetting() && false == fix[1].GetFuncSetting() && false == fix[2].GetFuncSetting())
                        || warningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                    {
                        // With the channel's reduced function on, this combination is rejected
                        // outright.
                        if (CMainWindowViewModel.DbReducedFunc[channel])
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Resolution_All_Beams);
                            return bRet;
                        }
                        else
                        {
                            // The active fixed zones and the warning zone are merged into one beam
                            // map; IsOffBeamsSequential must then report the beams left off as one
                            // run, returned through preNum and postNum.
                            CZoneBeams zoneBeams = new CZoneBeams(nTotalBeam);

                            for (int i = 0; i < MutingFixZoneArray.Count; i++)
                            {
                                if (fix[i].GetFuncSetting())
                                {
                                    zoneBeams.Merge(MutingFixZoneArray[i]);
                                }
                            }

                            if (warningZoneFunc.GetWarningZoneType() !=
                                EWarningZoneType.DISABLED)
                            {
                                zoneBeams.Merge(warningZoneBeams);
                            }

                            int preNum = 0, postNum = 0;

                            if (!zoneBeams.IsOffBeamsSequential(ref preNum, ref postNum))
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Zone_Discontinusly);
                                return bRet;
                            }
                            else
                            {

                                // preNum must be strictly above postNum, and the stored floating
                                // count must fit their difference. For 16 beams with preNum 12 and
                                // postNum 4 the span is 8: a floating count of 3 passes and sets
                                // highest 12 and lowest 4, while 9 is rejected.
                                if (preNum <= postNum)
                                {
                                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                                    return bRet;
                                }
                                else
                                {
                                    // DstrFltBeams is parsed here; non-numeric text throws and
                                    // ends in the catch, which returns false without a warning.
                                    if (Int32.Parse(CMainWindowViewModel.DstrFltBeams[channel]) > preNum - postNum)
                                    {
                                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                                        return bRet;
                                    }
                                    else
                                    {
                                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetHighestLvBeam(preNum.ToString("D"));
                                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetLowestLvBeam(postNum.ToString("D"));
                                    }
                                }
                            }


                        }
                    }
                    else
                    {
                        // No fixed or warning zone is active, so the floating zone covers 1 to the
                        // total beam count.
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetHighestLvBeam(nTotalBeam.ToString("D"));
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetLowestLvBeam("1");
                    }

                }
                #endregion

                // Reached only by paths that did not return early, and each of them has already
                // written the floating zone bounds.
                bRet = true;
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// 目ぱち抑止中の連続出力禁止のイベントハンドラ
        /// </summary>
        private void Cmd_ChangedTempDisMonFuncExe()
        {
            // Stores the TempDisMon checkbox and re-runs the limitation check, both skipped during
            // a language refresh. The flag goes to the CFltBlankingFunc object, which is fetched
            // without a channel argument.
            int sensorCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            ESensorVer eSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[sensorCh];
            ESensorSysVer eSensorSysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;
            EFltMonFuncSetting eFltMonFuncSetting = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(sensorCh).GetFltMonFuncSetting();
            #region for equipping
            bool bPrivteSetting = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();
            #endregion


            if (!CMainWindowViewModel.IsLangUpadate)
            {
                //サブ領域側に対しては、保持変数だけ更新しておく
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetLockoutDisabledByWriting(isSetTempDisMonFuncEnable);

                //使用不可影響として処理を実施
                string strEleName = GetType().Name;
                CFunctionLimitation limit = new CFunctionLimitation();
                limit.CheckFunctionLimitation(strEleName);
            }

        }

    }

}
