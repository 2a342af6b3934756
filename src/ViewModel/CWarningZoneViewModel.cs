/*
 * Backs the warning-zone settings page of a multi-channel beam sensor: users pick the zone type
 * (disabled, upper or lower) and its beam range either manually or from a teaching scan, and see a
 * chart. Every method reads the selected channel and its settings from static state on
 * CMainWindowViewModel, so that state must be ready before the constructor runs.
 * WarZoneConfirmZoneExe turns the selection into a beam count and passes it to CheckLimitation,
 * which tests it against muting, fixed-blanking, reduced and floating settings on all connections
 * before anything is written back. InitData and UpdateFunc fill the selector fields from stored
 * settings, and OnChangedFunc calls UpdateFunc when the zone type changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.View;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    public class CWarningZoneViewModel : CViewModelBase
    {
        /// <summary>
        /// Indexes the second dimension of the fixed-blanking array and the per-connection
        /// fixed-zone lists in CheckLimitation; its three members match NUM_OF_FIX_ARIAS.
        /// </summary>
        private enum EFixArias : int
        {
            ARIA_1 = 0,
            ARIA_2,
            ARIA_3
        }

        public delegate void SerializeContent();
        public SerializeContent SerializeCallBack = null;
        public SerializeContent LayoutResetCallBack = null;

        public delegate void Localization();
        public Localization LocalizeCategory = null;

        public Boolean IsTopPageHandler = false;
        public delegate void UpdateInit();
        /// <summary>
        /// Starts as an empty delegate, so InitData can invoke it with no null check even when
        /// nothing has been attached.
        /// </summary>
        public UpdateInit UpdateInitDelegate =  delegate { };

        private GridLength rd1Height;
        public GridLength RD1Height
        {
            get { return rd1Height; }
            set
            {
                rd1Height = value;
                RaisePropertyChanged("RD1Height");
            }
        }

        private GridLength cd1Width;
        public GridLength CD1Width
        {
            get { return cd1Width; }
            set
            {
                cd1Width = value;
                RaisePropertyChanged("CD1Width");
            }
        }

        private double chartActualHeight;
        public double ChartActualHeight
        {
            get { return chartActualHeight; }
            // A nonzero value above the default grows the row to value minus 101 and hides the
            // scrollbar. Any other nonzero value pins the row at the default minus 101 and lets
            // the scrollbar appear. For example, a value 200 above the default gives a row 200
            // taller than the pinned size. Zero changes neither the row nor the scrollbar, so a
            // layout pass that reports zero keeps the last size.
            set
            {
                chartActualHeight = value;
                if (value > CMainWindowViewModel.ChartDefaultHeight)
                {
                    RD1Height = new GridLength(value - 101);
                    ChartVerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else if (value != 0)
                {
                    RD1Height = new GridLength(CMainWindowViewModel.ChartDefaultHeight - 101);
                    ChartVerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
                RaisePropertyChanged("ChartActualHeight");
            }
        }

        private double chartActualWidth;
        public double ChartActualWidth
        {
            get { return chartActualWidth; }
            // Same rule as ChartActualHeight, but for the column, with an offset of 503: a width
            // above the default gives value minus 503 and a hidden scrollbar, a smaller nonzero
            // width pins the column at the default minus 503, and zero leaves both unchanged.
            set
            {
                chartActualWidth = value;
                if (value > CMainWindowViewModel.ChartDefaultWidth)
                {
                    CD1Width = new GridLength(value - 503);
                    ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else if (value != 0)
                {
                    CD1Width = new GridLength(CMainWindowViewModel.ChartDefaultWidth - 503);
                    ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
                RaisePropertyChanged("ChartActualWidth");
            }
        }
        private ScrollBarVisibility CharthorizontalScrollBarVisibility;
        public ScrollBarVisibility ChartHorizontalScrollBarVisibility
        {
            get
            {
                return CharthorizontalScrollBarVisibility;
            }
            set
            {
                CharthorizontalScrollBarVisibility = value;
                RaisePropertyChanged("ChartHorizontalScrollBarVisibility");
            }
        }
        private ScrollBarVisibility ChartverticalScrollBarVisibility;
        public ScrollBarVisibility ChartVerticalScrollBarVisibility
        {
            get
            {
                return ChartverticalScrollBarVisibility;
            }
            set
            {
                ChartverticalScrollBarVisibility = value;
                RaisePropertyChanged("ChartVerticalScrollBarVisibility");
            }
        }
        #region 定数定義

        /// <summary>
        /// Number of fixed-blanking areas per connection; sizes the arrays built in CheckLimitation
        /// and must stay in step with EFixArias.
        /// </summary>
        const int NUM_OF_FIX_ARIAS = 3;

        #endregion

        #region メンバ

        public delegate void DrawGraph();
        public DrawGraph DrawGraphCallBack = null;

        /// <summary>
        /// Returns one "0"/"1" string per beam, where index i stands for beam i+1, and "1" marks a
        /// beam that the teaching scan flagged; WarZoneConfirmZoneExe reads it only in teaching
        /// mode.
        /// </summary>
        public delegate List<string> TeachInArea();
        public TeachInArea GetTeachInAreaCallback = null;

        /// <summary>
        /// The last zone type that was applied. OnChangedFunc compares a new selection against it
        /// so UpdateFunc runs only on a real change, and UpdateFunc restores SelectWarningZoneType
        /// from it.
        /// </summary>
        private EWarningZoneType DenCurSel;

        #endregion

        #region プロパティ

        private IEnumerable<CWarningZoneTypeInfo> _warningZoneType;
        public IEnumerable<CWarningZoneTypeInfo> WarningZoneType { get { return _warningZoneType; } set { _warningZoneType = value; RaisePropertyChanged("WarningZoneType"); } }

        private EWarningZoneType selectWarningZoneType;
        public EWarningZoneType SelectWarningZoneType { get { return selectWarningZoneType; } set { selectWarningZoneType = value; RaisePropertyChanged("SelectWarningZoneType"); } }

        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        public IEnumerable<CGraphViewTypeInfo> GraphViewType { get { return _graphViewType; } set { _graphViewType = value; RaisePropertyChanged("GraphViewType"); } }

        private EGraphViewType selectGraphViewType;
        public EGraphViewType SelectGraphViewType { get { return selectGraphViewType; } set { selectGraphViewType = value; RaisePropertyChanged("SelectGraphViewType"); } }

         private Boolean isUiEnable;
        public Boolean IsUiEnable { get { return isUiEnable; } set { isUiEnable = value; RaisePropertyChanged("IsUiEnable"); } }

        private Boolean isEnableWithoutFunc;
        public Boolean IsEnableWithoutFunc { get { return isEnableWithoutFunc; } set { isEnableWithoutFunc = value; RaisePropertyChanged("IsEnableWithoutFunc"); } }

        public Boolean isSetManual;
        public Boolean IsSetManual
        {
            get { return isSetManual; }
            // Turning manual input on or off also enables or disables the area controls, and
            // turning it on moves the input-method selector to Manual so the two stay consistent.
            set
            {
                isSetManual = value;
                IsEnableAreaSet = isSetManual;
                if (value == true)
                {
                    SelectInputMethodType = EInputMethodType.Manual;
                }
                RaisePropertyChanged("IsSetManual");
            }
        }
        public Boolean isSetTeach;
        public Boolean IsSetTeach
        {
            get { return isSetTeach; }
            // The main window is told about every change, including false, so that the
            // constructor's IsSetTeach = false also updates the main window's control state.
            set
            {
                isSetTeach = value;
                CMainWindowViewModel.UpdateForControlStateDelegate(isSetTeach);
                if (value == true)
                {
                    SelectInputMethodType = EInputMethodType.Teaching;
                }
                RaisePropertyChanged("IsSetTeach");
            }
        }
        private Boolean isEnableAreaSet;
        public Boolean IsEnableAreaSet
        {
            get { return isEnableAreaSet; }
            set
            {
                isEnableAreaSet = value;
                RaisePropertyChanged("IsEnableAreaSet");
            }
        }

        public Boolean isDesignateChart;
        public Boolean IsDesignateChart
        {
            get { return isDesignateChart; }
            set
            {
                isDesignateChart = value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        private String selectedBottomBeam;
        public String SelectedBottomBeam
        {
            get { return selectedBottomBeam; }
            // A null value is stored as "0", the marker used throughout this class for no beam
            // chosen; WarZoneConfirmZoneExe treats "0" on either end as no manual range.
            set
            {
                if (value == null)
                {
                    selectedBottomBeam = "0";
                }
                else
                {
                    selectedBottomBeam = value;
                }
                RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        private String selectedTopBeam;
        public String SelectedTopBeam
        {
            get { return selectedTopBeam; }
            set
            {
                if (value == null)
                {
                    selectedTopBeam = "0";
                }
                else
                {
                    selectedTopBeam = value;
                }
                RaisePropertyChanged("SelectedTopBeam");
            }
        }

        private List<String> m_DclListBeams;
        public List<String> ListBeams
        {
            get { return m_DclListBeams; }
            set { m_DclListBeams = value; RaisePropertyChanged("ListBeams"); }
        }

        private Boolean isEnableAreaSetChart;
        public Boolean IsEnableAreaSetChart
        {
            get { return isEnableAreaSetChart; }
            set { isEnableAreaSetChart = value; RaisePropertyChanged("IsEnableAreaSetChart"); }
        }

        private Boolean isEnableBottomBeam;
        public Boolean IsEnableBottomBeam
        {
            get { return isEnableBottomBeam; }
            set { isEnableBottomBeam = value; RaisePropertyChanged("IsEnableBottomBeam"); }
        }

        private Boolean isEnableTopBeam;
        public Boolean IsEnableTopBeam
        {
            get { return isEnableTopBeam; }
            set { isEnableTopBeam = value; RaisePropertyChanged("IsEnableTopBeam"); }
        }

        private String selectedGraphBeam;
        public String SelectedGraphBeam
        {
            get { return selectedGraphBeam; }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        private Boolean isOnline;
        public Boolean IsOnline
        {
            get { return isOnline; }
            set { isOnline = value; RaisePropertyChanged("IsOnline"); }
        }

        private IEnumerable<CInputMethodTypeInfo> inputMethodType;
        public IEnumerable<CInputMethodTypeInfo> InputMethodType
        {
            get { return inputMethodType; }
            set { inputMethodType = value; RaisePropertyChanged("InputMethodType"); }
        }

        private EInputMethodType selectInputMethodType;
        public EInputMethodType SelectInputMethodType
        {
            get { return selectInputMethodType; }
            set { selectInputMethodType = value; RaisePropertyChanged("SelectInputMethodType"); }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Fills the option lists and beam list for the selected channel, starts in manual mode,
        /// and records the stored zone type as the current selection. SelectWarningZoneType itself
        /// is set later, by InitData.
        /// </summary>
        public CWarningZoneViewModel()
        {
            InputMethodType = CInputMethodTypeInfo.Create();
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            SelectedGraphBeam = DiBeamsNum.ToString("D");
            WarningZoneType = CWarningZoneTypeInfo.Create();
            GraphViewType = CGraphViewTypeInfo.Create();
            // Defaults the graph view to the first entry of the freshly built list.
            SelectGraphViewType = GraphViewType.First<CGraphViewTypeInfo>().DeGraphViewType;
            makeShowBeamsList();
            IsSetManual = true;
            IsSetTeach = false;
            IsDesignateChart = false;
            IsEnableWithoutFunc = true;
            IsEnableAreaSetChart = true;
            IsEnableAreaSet = true;
            DenCurSel = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneType();
        }
        #endregion

        #region コマンド

        /// <summary>
        /// Created once on first access and reused after that.
        /// </summary>
        private ICommand cmd_AreaSetChart;
        public ICommand Cmd_AreaSetChart
        {
            get
            {
                if (cmd_AreaSetChart == null)
                {
                    cmd_AreaSetChart = new RelayCommand(Cmd_AreaSetChartExecute);
                }
                return cmd_AreaSetChart;
            }
        }

        /// <summary>
        /// A new RelayCommand is built on every get of this property and of WarZoneConfirmZone,
        /// unlike the cached Cmd_AreaSetChart.
        /// </summary>
        private ICommand recoverStatusCommand;
        public ICommand RecoverStatusCommand
        {
            get
            {
                recoverStatusCommand = new RelayCommand(RecoverStatus);
                return recoverStatusCommand;
            }
        }

        private ICommand warZoneConfirmZone;
        public ICommand WarZoneConfirmZone
        {
            get
            {
                warZoneConfirmZone = new RelayCommand(WarZoneConfirmZoneExe);
                return warZoneConfirmZone;
            }
        }

        private ICommand _cmd_ChangeInputMethodType;
        public ICommand Cmd_ChangeInputMethodType
        {
            get
            {
                if (_cmd_ChangeInputMethodType == null) _cmd_ChangeInputMethodType = new RelayCommand(ChangeInputMethodTypeExe);
                return _cmd_ChangeInputMethodType;
            }
        }

        /// <summary>
        /// Chart area selection is enabled exactly when IsDesignateChart is false, the inverse of
        /// that flag.
        /// </summary>
        private void Cmd_AreaSetChartExecute()
        {
            //ビーム範囲指定
            if (!IsDesignateChart)
            {
                IsEnableAreaSetChart = true;
            }
            else
            {
                IsEnableAreaSetChart = false;
            }
        }//Cmd_AreaSetChartExecute

        /// <summary>
        /// キャンセル処理を実施
        /// </summary>
        private void RecoverStatus()
        {
            // Cancels edits. The raw warning-zone data held in CIFUData for the channel is parsed
            // into a separate object and checked with CheckLimitation. Only if it passes are the
            // live settings refreshed from the same raw data. In either case InitData then reloads
            // the page from the settings.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            // A separate instance is parsed first, so a failed check leaves the live settings
            // object untouched.
            CWarningZoneFunc WarningZoneFunc = new CWarningZoneFunc(DiChannel);
            WarningZoneFunc.RefreshData(CIFUData.DstrWarningZoneFunc[DiChannel]);
            // The stored beam count is a string, so Int32.Parse throws here if it is not numeric.
            Boolean IsChangeLimit = CheckLimitation(WarningZoneFunc.GetWarningZoneType(), Int32.Parse(WarningZoneFunc.GetWarningZoneBeamNum()));
            if (IsChangeLimit) //判定情報が変わったら
            {
                // Copies the raw data into the shared settings and re-runs the function-limitation
                // check, keyed by this class's type name.
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).RefreshData(CIFUData.DstrWarningZoneFunc[DiChannel]);
                var name = this.GetType().Name;

                CFunctionLimitation functionLimitation = new CFunctionLimitation();
                functionLimitation.CheckFunctionLimitation(name);
            }

            // Runs even when the check fails, so the selectors always show what the settings
            // currently hold.
            InitData();
        }

        /// <summary>
        /// Confirms the edited zone. It builds a per-beam "0"/"1" list and counts the zone's beams,
        /// either from the manual top and bottom selectors or from the teaching scan. The count and
        /// type are written to settings only if CheckLimitation accepts them, and then the chart is
        /// redrawn.
        /// </summary>
        private void WarZoneConfirmZoneExe()
        {
            List<String> dstrWarningZone = new List<String>();
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            Boolean IsChangeLimit = false;
            int DiWarningZoneBeamNum = 0;

            // Starts with 256 "0" entries, so manual ranges can be marked by index without growing
            // the list.
            for (int i = 0; i < 256; i++)
            {
                dstrWarningZone.Add("0");
            }
            if (IsSetManual)
            {
                if ((SelectedTopBeam != "0") && (SelectedBottomBeam != "0"))
                {
                    // Beams are 1-based, and the loop marks indexes Bottom-1 through Top-1. For
                    // example, Bottom "3" and Top "5" mark indexes 2, 3 and 4, giving a count of
                    // 3. Bottom above Top marks nothing and leaves the count at 0.
                    for (int i = (Int32.Parse(SelectedBottomBeam) - 1); i < Int32.Parse(SelectedTopBeam); i++)
                    {
                        dstrWarningZone.RemoveAt(i);
                        dstrWarningZone.Insert(i, "1");
                        DiWarningZoneBeamNum++;
                    }
                }
                else
                {
                    // If either end is unset, the zone becomes DISABLED with a count of 0;
                    // CheckLimitation always accepts DISABLED, so the disabled state is stored.
                    SelectWarningZoneType = EWarningZoneType.DISABLED;
                }
            }
            else
            {
                if (GetTeachInAreaCallback != null)
                {
                    String dstrZoneResult = "0";
                    int DiBeams = 0;
                    // In teaching mode the list is replaced by the scan result. If the callback is
                    // not set, the count stays 0 and the current type is checked as is.
                    dstrWarningZone = new List<String>(GetTeachInAreaCallback());
                    switch (SelectWarningZoneType)
                    {
                        // The scan runs up from beam 1. Once the first flagged beam is met, every
                        // beam from there to the top is marked and counted, and that beam becomes
                        // the bottom. Example: with 8 beams and index 5 first flagged, Bottom is
                        // "6" and the count is 3. With no flagged beam, Bottom stays "0" and the
                        // count is 0.
                        case EWarningZoneType.ENABLED_UPPER:
                            SelectedBottomBeam = "0";
                            for (int i = 0; i < DiBeamsNum; i++)
                            {
                                if (dstrWarningZone[i] == "1" && dstrZoneResult == "0")
                                {
                                    dstrZoneResult = "1";
                                    SelectedBottomBeam = (i + 1).ToString("D");
                                    DiBeams = 1;
                                }
                                dstrWarningZone.RemoveAt(i);
                                dstrWarningZone.Insert(i, dstrZoneResult);
                                DiWarningZoneBeamNum += DiBeams;
                            }
                            break;
                        // The scan runs down from the top beam. The highest flagged beam becomes
                        // the top, and it and every beam below it are marked and counted. Example:
                        // with 8 beams and beam 3 the highest flagged, Top is "3" and the count is
                        // 3. A DISABLED selection matches no case and keeps a count of 0.
                        case EWarningZoneType.ENABLED_LOWER:
                            SelectedTopBeam = "0";
                            for (int i = DiBeamsNum; i > 0; i--)
                            {
                                if (dstrWarningZone[(i - 1)] == "1" && dstrZoneResult == "0")
                                {
                                    dstrZoneResult = "1";
                                    SelectedTopBeam = i.ToString("D");
                                    DiBeams = 1;
                                }
                                dstrWarningZone.RemoveAt(i - 1);
                                dstrWarningZone.Insert((i - 1), dstrZoneResult);
                                DiWarningZoneBeamNum += DiBeams;
                            }
                            break;
                    }
                }
            }
            // The candidate is checked against every other function before anything is stored; a
            // rejected candidate leaves the settings unchanged.
            IsChangeLimit = CheckLimitation(SelectWarningZoneType, DiWarningZoneBeamNum);
            if (IsChangeLimit == true)
            {
                // Count and type are written as a pair, then the function limitation is
                // re-evaluated for this page.
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).SetWarningZoneBeamNum(DiWarningZoneBeamNum.ToString("D"));
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).SetWarningZoneType(SelectWarningZoneType);
                var name = this.GetType().Name;

                CFunctionLimitation functionLimitation = new CFunctionLimitation();
                functionLimitation.CheckFunctionLimitation(name);
                if (DrawGraphCallBack != null)
                {
                    DrawGraphCallBack();
                }
            }
        }


        /// <summary>
        /// Manual is cleared or set first and Teaching second. Both setters also write
        /// SelectInputMethodType, so the final value always matches the chosen mode.
        /// </summary>
        private void ChangeInputMethodTypeExe()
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
            }
        }

        #endregion

        #region 公開メソッド
        public void InitData()
        {
            // Loads the page from stored settings: UI lock state, zone type, the top and bottom
            // beams derived from the stored count, the graph beam and the online flag, and it
            // redraws the chart.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CSensorBasic SensorBasic = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel);
            //UIを「操作禁止状態」にする
            if (!(CMainWindowViewModel.DclAppInfo.IsOffline || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN) || SensorBasic.DeSensorSpecial == ESensorSpecial.BRASATRO)
            {
                // The page is locked unless the tool is offline or in TEACHING_TOOL or
                // SETTING_ADMIN mode; a sensor whose special type is BRASATRO is locked in every
                // mode.
                IsUiEnable = false;
            }
            else
            {
                IsUiEnable = true;
            }

            //ViewModelの状態をチェック
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                // In teaching-tool mode the init delegate runs only while this page is the main
                // window's current view.
                if (CMainWindowViewModel.IsSetCurrentViewDelegate(GetType().Name))
                {
                    UpdateInitDelegate();
                }
            }

            //接地防災機能
            SelectWarningZoneType = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneType();
            // Syncing DenCurSel here stops a later OnChangedFunc call with the same type from
            // resetting the freshly loaded beams.
            DenCurSel = SelectWarningZoneType;
            // Parsed from the stored string; a non-numeric value throws out of InitData.
            int DiWarningZoneBeamNum = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneBeamNum());
            makeShowBeamsList();
            switch (SelectWarningZoneType)
            {
                case EWarningZoneType.DISABLED:
                    SelectedBottomBeam = "0";
                    IsEnableBottomBeam = false;
                    SelectedTopBeam = "0";
                    IsEnableTopBeam = false;
                    break;
                case EWarningZoneType.ENABLED_LOWER:
                    // A lower zone always starts at beam 1, so only the top end is editable and it
                    // equals the stored count; for example, a count of 5 shows beams 1 to 5.
                    SelectedBottomBeam = "1";
                    IsEnableBottomBeam = false;
                    SelectedTopBeam = DiWarningZoneBeamNum.ToString("D");
                    IsEnableTopBeam = true;
                    break;
                default:
                    // An upper zone always ends at the top beam, and its bottom is derived from
                    // the count. For example, with 16 beams and a count of 4, Bottom is 16-4+1 =
                    // "13". A count of 0 shows "0", meaning unset.
                    if (DiWarningZoneBeamNum == 0)
                    {
                        SelectedBottomBeam = "0";
                    }
                    else
                    {
                        SelectedBottomBeam = (DiBeamsNum - DiWarningZoneBeamNum + 1).ToString("D");
                    }
                    IsEnableBottomBeam = true;
                    SelectedTopBeam = DiBeamsNum.ToString("D");
                    IsEnableTopBeam = false;
                    break;
            }
            // The graph beam is reset to the highest beam before the chart is redrawn.
            SelectedGraphBeam = DiBeamsNum.ToString("D");
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
            IsEnableAreaSetChart = true;
            // IsOnline is simply the inverse of the application's offline flag.
            if (CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                IsOnline = false;
            }
            else
            {
                IsOnline = true;
            }
        }

        public void UpdateLangData()
        {
            // Rebuilds the localized option lists after a language change. Selections are captured
            // first and restored afterward, so rebuilding does not change what is chosen.
            InputMethodType = CInputMethodTypeInfo.Create();

            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CSensorBasic SensorBasic = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel);

            //接地防災機能
            DenCurSel = SelectWarningZoneType;
            WarningZoneType = CWarningZoneTypeInfo.Create();
            SelectWarningZoneType = DenCurSel;

            // Same save-and-restore step for the graph view selector.
            EGraphViewType tempSel = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = tempSel;

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }

            // If the warning-zone worker is running, the incident light level is requested again.
            if (CWarningZone.m_DclWorker != null && CWarningZone.m_DclWorker.IsBusy)
            {
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            }
        }

        /// <summary>
        /// Resets the beam selectors to the defaults for the zone type in DenCurSel, keeps the
        /// graph view selection, and redraws. Unlike InitData it does not read the stored beam
        /// count, so the user picks the free end afresh.
        /// </summary>
        public void UpdateFunc()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CSensorBasic SensorBasic = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel);
            //接地防災機能
            SelectWarningZoneType = DenCurSel;
            makeShowBeamsList();
            switch (SelectWarningZoneType)
            {
                case EWarningZoneType.DISABLED:
                    SelectedBottomBeam = "0";
                    IsEnableBottomBeam = false;
                    SelectedTopBeam = "0";
                    IsEnableTopBeam = false;
                    break;
                case EWarningZoneType.ENABLED_LOWER:
                    SelectedBottomBeam = "1";
                    IsEnableBottomBeam = false;
                    // A lower zone keeps bottom fixed at "1" and leaves top unset ("0") for the
                    // user; the upper case mirrors this with top fixed at the beam count.
                    SelectedTopBeam = "0";
                    IsEnableTopBeam = true;
                    break;
                default:
                    SelectedBottomBeam = "0";
                    IsEnableBottomBeam = true;
                    SelectedTopBeam = DiBeamsNum.ToString("D");
                    IsEnableTopBeam = false;
                    break;
            }
            EGraphViewType tempSel = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = tempSel;
            if (DrawGraphCallBack != null)
            {
                // The graph beam is brought into range only when a draw callback exists. It is set
                // to the highest beam if it is null or exceeds the current beam count, for example
                // after switching to a channel with fewer beams.
                if (SelectedGraphBeam == null)
                {
                    SelectedGraphBeam = DiBeamsNum.ToString("D");
                }
                else if (Int32.Parse(SelectedGraphBeam) > DiBeamsNum)
                {
                    SelectedGraphBeam = DiBeamsNum.ToString("D");
                }
                DrawGraphCallBack();
            }
        }

        /// <summary>
        /// Reports unsaved edits by rebuilding the selectors that the stored type and count would
        /// produce, as InitData does, and comparing them with the current ones. A changed type
        /// alone counts as an edit, and a DISABLED type with an unchanged stored type never counts.
        /// </summary>
        public Boolean IsEdit()
        {
            Boolean IsEdit = false;

            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            CWarningZoneFunc WarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);
            if (!(selectWarningZoneType == WarningZoneFunc.GetWarningZoneType()))
            {
                IsEdit = true;
            }
            else
            {
                if (selectWarningZoneType == EWarningZoneType.ENABLED_LOWER)
                {
                    // A lower zone matches when Top equals the stored count as a string and Bottom
                    // is "1".
                    String BeamNum = WarningZoneFunc.GetWarningZoneBeamNum();
                    String dstrTempSelectedBottomBeam = "1";
                    if (!BeamNum.Equals(selectedTopBeam) || !dstrTempSelectedBottomBeam.Equals(selectedBottomBeam))
                    {
                        IsEdit = true;
                    }
                }
                else if (selectWarningZoneType == EWarningZoneType.ENABLED_UPPER)
                {
                    // An upper zone matches when Top equals the beam count and Bottom equals beams
                    // minus (count minus 1). For example, 16 beams with a count of 4 expects Top
                    // "16" and Bottom "13".
                    string dstrTempSelectedTopBeam = DiBeamsNum.ToString("D");
                    string dstrTempSelectedBottomBeam = (DiBeamsNum - (Int32.Parse(WarningZoneFunc.GetWarningZoneBeamNum()) - 1)).ToString("D");
                    if (!dstrTempSelectedTopBeam.Equals(selectedTopBeam) || !dstrTempSelectedBottomBeam.Equals(selectedBottomBeam))
                    {
                        IsEdit = true;
                    }
                }
            }

            return IsEdit;

        }

        /// <summary>
        /// Builds the beam choices "1" through the channel's beam count; the list is empty when the
        /// count is zero or less.
        /// </summary>
        private void makeShowBeamsList()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            List<String> dstrBeamsList = new List<String>();

            int coundBeam = 0;
            coundBeam = 1;
            while (coundBeam <= DiBeamsNum)
            {
                dstrBeamsList.Add(coundBeam.ToString());
                ++coundBeam;
            }
            ListBeams = dstrBeamsList;
        }

        //judge the upper limit and lower limit of the beams
        private Boolean CheckLimitation(EWarningZoneType DenWarningZoneType, Int32 DiWarningZoneBeamNum)
        {
            // Returns true only when the candidate zone passes every rule below. Any exception,
            // such as a non-numeric stored beam value or an out-of-range channel index, is caught
            // and gives false, the same as a rejection. Each rejection posts one warning message,
            // and the first failing rule wins.
            Boolean IsChangeLimit = false;
            try
            {
                int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
                // Beam counts are collected for every connection, because the all-beams checks
                // look across all channels and not only the selected one.
                int[] DiBeamsNums = new int[DiConnection];
                for (int i = 0; i < DiConnection; i++)
                {
                    DiBeamsNums[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                }


                Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChannel);

                // NUM_OF_FIX_ARIAS分のCFixBlankingのインスタンスを確保する
                Common.Data.CFixBlanking[,] DclFixBlankings = new Common.Data.CFixBlanking[DiConnection, NUM_OF_FIX_ARIAS];
                // Each connection gets three fixed zones, built from the fixed-blanking lowest and
                // highest beams and their allow settings, in EFixArias order.
                List<CFixZoneBeams>[] DclFixZoneBeams = new List<CFixZoneBeams>[DiConnection];
                for (int i = 0; i < DiConnection; i++)
                {
                    DclFixBlankings[i, (int)EFixArias.ARIA_1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                    DclFixBlankings[i, (int)EFixArias.ARIA_2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                    DclFixBlankings[i, (int)EFixArias.ARIA_3] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                    DclFixZoneBeams[i] = new List<CFixZoneBeams>();
                    for (int j = 0; j < NUM_OF_FIX_ARIAS; j++)
                    {
                        CFixZoneBeams DclFixZoneBeam = new CFixZoneBeams(
                            Int32.Parse(DclFixBlankings[i, j].GetLowestLvBeam()),
                            Int32.Parse(DclFixBlankings[i, j].GetHighestLvBeam()),
                            DiBeamsNums[i],
                            (int)DclFixBlankings[i, j].GetLowerLvAllowBeamSetting(),
                            (int)DclFixBlankings[i, j].GetUpperLvAllowBeamSetting());

                        DclFixZoneBeams[i].Add(DclFixZoneBeam);
                    }
                }
                Boolean MutIsEnable = CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetMutSetting();
                // The muting zone and the floating-blanking object are read only for the selected
                // channel.
                CMutZoneBeams DclMutZoneBeam = new CMutZoneBeams(CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel).DlstSettingBeamMutFunc, DiBeamsNums[DiChannel]);



                CWarningZoneFunc[] DclWarningZoneFuncs = new CWarningZoneFunc[DiConnection];
                CWarningZoneBeams[] DclWarningZoneBeams = new CWarningZoneBeams[DiConnection];
                for (int i = 0; i < DiConnection; i++)
                {
                    DclWarningZoneFuncs[i] = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(i);
                    if (i == DiChannel)
                    {
                        // The selected channel uses the candidate type and count; every other
                        // channel uses its stored values.
                        DclWarningZoneBeams[i] = new CWarningZoneBeams(DenWarningZoneType, DiWarningZoneBeamNum, DiBeamsNums[i]);
                    }
                    else
                    {
                        DclWarningZoneBeams[i] = new CWarningZoneBeams(DclWarningZoneFuncs[i].GetWarningZoneType(), Int32.Parse(DclWarningZoneFuncs[i].GetWarningZoneBeamNum()), DiBeamsNums[i]);
                    }
                }

                //接地防災機能が無効の場合はそのままチャートに反映
                if (DenWarningZoneType == EWarningZoneType.DISABLED)
                {
                    // A disabled zone is accepted at once, before any overlap or coverage rule is
                    // checked.
                    IsChangeLimit = true;
                    return IsChangeLimit;
                }

                // Warning Zoneの全ビームの判定
                Boolean IsWarnZoneAllBlank = true;
                // This rejects only when every connection has an enabled warning zone covering all
                // of its beams; the loop stops at the first connection that is disabled or not
                // fully covered.
                for (int i = 0; i < DiConnection; i++)
                {
                    EWarningZoneType denWarningZoneType;
                    if (i == DiChannel)
                    {
                        denWarningZoneType = DenWarningZoneType;
                    }
                    else
                    {
                        denWarningZoneType = DclWarningZoneFuncs[i].GetWarningZoneType();
                    }
                    if (denWarningZoneType != EWarningZoneType.DISABLED)
                    {
                        if (!DclWarningZoneBeams[i].IsAllBeamsArea())
                        {
                            IsWarnZoneAllBlank = false;
                        }
                    }
                    else
                    {
                        IsWarnZoneAllBlank = false;
                    }
                    if (IsWarnZoneAllBlank == false)
                    {
                        break;
                    }
                }
                if (IsWarnZoneAllBlank == true)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Warn_Zone_All_Beams);
                    return IsChangeLimit;
                }

                // With muting on, the candidate zone must not overlap the selected channel's
                // muting zone.
                if (MutIsEnable)
                {
                    if (DclWarningZoneBeams[DiChannel].IsOverlapping(DclMutZoneBeam))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Muting_Warn_Overlapped);
                        return IsChangeLimit;
                    }
                }

                if (((DclFixBlankings[DiChannel, (int)EFixArias.ARIA_1].GetFuncSetting() != false) ||
                    (DclFixBlankings[DiChannel, (int)EFixArias.ARIA_2].GetFuncSetting() != false) ||
                    (DclFixBlankings[DiChannel, (int)EFixArias.ARIA_3].GetFuncSetting() != false)))
                {
                    // Only fixed areas whose function is on are tested for overlap with the
                    // candidate; the index i walks the three areas in EFixArias order.
                    for (int i = 0; i < DclFixZoneBeams[DiChannel].Count; i++)
                    {
                        if (DclFixBlankings[DiChannel, i].GetFuncSetting() != false)
                        {
                            if (DclWarningZoneBeams[DiChannel].IsOverlapping(DclFixZoneBeams[DiChannel][i]))
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Fix_Warn_Overlapped);
                                return IsChangeLimit;
                            }
                        }
                    }
                }

                // ALL BEAMS area judge
                Boolean IsAllBeamArea = true;
                // For each connection, enabled warning and fixed zones are merged. The check
                // rejects only if every connection ends up fully covered, and it stops at the
                // first one that still has an uncovered beam.
                CZoneBeams[] DclZoneBeamList = new CZoneBeams[DiConnection];
                for (int i = 0; i < DiConnection; i++)
                {
                    DclZoneBeamList[i] = new CZoneBeams(DiBeamsNums[i]);


                    if (i == DiChannel)
                    {
                        if (DenWarningZoneType != EWarningZoneType.DISABLED)
                        {
                            DclZoneBeamList[i].Merge(DclWarningZoneBeams[i]);
                        }
                    }
                    else
                    {
                        if (DclWarningZoneFuncs[i].GetWarningZoneType() != EWarningZoneType.DISABLED)
                        {
                            DclZoneBeamList[i].Merge(DclWarningZoneBeams[i]);
                        }
                    }

                    //Fix of area1
                    if (DclFixBlankings[i, (int)EFixArias.ARIA_1].GetFuncSetting())
                    {
                        DclZoneBeamList[i].Merge(DclFixZoneBeams[i][(int)EFixArias.ARIA_1]);
                    }
                    //Fix of area2
                    if (DclFixBlankings[i, (int)EFixArias.ARIA_2].GetFuncSetting())
                    {
                        DclZoneBeamList[i].Merge(DclFixZoneBeams[i][(int)EFixArias.ARIA_2]);
                    }
                    //Fix of area3
                    if (DclFixBlankings[i, (int)EFixArias.ARIA_3].GetFuncSetting())
                    {
                        DclZoneBeamList[i].Merge(DclFixZoneBeams[i][(int)EFixArias.ARIA_3]);
                    }
                    if (!DclZoneBeamList[i].IsAllBeamsArea())
                    {
                        IsAllBeamArea = false;
                        break;
                    }
                }
                if (IsAllBeamArea)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Fix_Warn_All_Beams);
                    return IsChangeLimit;
                }

                // With neither floating nor reduced function on for this channel, nothing more is
                // checked and the candidate is accepted.
                if (((CMainWindowViewModel.DbFltFunc[DiChannel] == false) && (CMainWindowViewModel.DbReducedFunc[DiChannel] == false)))
                {
                    IsChangeLimit = true;
                    return IsChangeLimit;

                }
                // A reduced function on this channel always rejects an enabled warning zone.
                if (CMainWindowViewModel.DbReducedFunc[DiChannel])
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Reduced_WarningZone);
                    return IsChangeLimit;
                }

                // Floating blanking is not allowed together with an enabled muting zone that has
                // beams set.
                if (((MutIsEnable == true) &&
                    (DclMutZoneBeam.IsNonBeamsArea() != true)))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Muting_All_Beams);
                    return IsChangeLimit;
                }
                // Merges the candidate warning zone and the enabled fixed zones for this channel
                // to find the remaining beams left free for floating blanking.
                CZoneBeams DclAllBlankBeams = new CZoneBeams(DiBeamsNums[DiChannel]);
                DclAllBlankBeams.Merge(DclWarningZoneBeams[DiChannel]);

                for (int i = 0; i < DclFixZoneBeams[DiChannel].Count; i++)
                {
                    if (DclFixBlankings[DiChannel, i].GetFuncSetting() != false)
                    {
                        DclAllBlankBeams.Merge(DclFixZoneBeams[DiChannel][i]);
                    }
                }


                // The free beams must form one contiguous run. Its top must be above its bottom,
                // and the floating beam count must not exceed top minus bottom. For example, free
                // beams 4 to 12 allow at most 8 floating beams.
                Int32 OdClearAreaMaxBeamNo = 0;
                Int32 OdClearAreaMinBeamNo = 0;

                // Page3,Page4,0x9xなど不連続判定
                if (!DclAllBlankBeams.IsOffBeamsSequential(ref OdClearAreaMaxBeamNo, ref OdClearAreaMinBeamNo))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Zone_Discontinusly);
                    return IsChangeLimit;
                }

                // OdClearAreaMaxBeamNoとOdClearAreaMinBeamNoの逆転チェック
                if (!(OdClearAreaMaxBeamNo > OdClearAreaMinBeamNo))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Area_Setting_Conflict);
                    return IsChangeLimit;
                }
                // フローティングブランキングのビーム数が範囲を超えているかチェック
                if (Int32.Parse(DclFltBlanking.GetBeamsNum()) > OdClearAreaMaxBeamNo - OdClearAreaMinBeamNo)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                    return IsChangeLimit;
                }


                // On acceptance, the floating-blanking range in settings is overwritten with the
                // free run, so a successful check also changes those settings.
                DclFltBlanking.SetHighestLvBeam(OdClearAreaMaxBeamNo.ToString("D"));
                DclFltBlanking.SetLowestLvBeam(OdClearAreaMinBeamNo.ToString("D"));

                IsChangeLimit = true;

            }
            catch (System.Exception)
            {
            }
            // Reached on the catch path, or after the try block returns early; false unless a rule
            // above set it.
            return IsChangeLimit;
        }

        /// <summary>
        /// Selection of warning zone
        /// </summary>
        /// <param name="DenSel">selection value</param>
        public void OnChangedFunc(EWarningZoneType DenSel)
        {
            // Called when the zone type selector changes. It enables the beam controls for UPPER
            // or LOWER and disables them for DISABLED, and it calls UpdateFunc only when the type
            // differs from DenCurSel.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            switch (DenSel)
            {
                case EWarningZoneType.ENABLED_UPPER:
                    IsEnableWithoutFunc = true;
                    break;
                case EWarningZoneType.ENABLED_LOWER:
                    IsEnableWithoutFunc = true;
                    break;
                case EWarningZoneType.DISABLED:
                    IsEnableWithoutFunc = false;
                    int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    // Turning off a stored, enabled zone while floating or reduced function is on
                    // posts a message and clears the floating-adjustment flag.
                    if((CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(channel).GetWarningZoneType() != EWarningZoneType.DISABLED) && 
                        (CMainWindowViewModel.DbFltFunc[channel] || CMainWindowViewModel.DbReducedFunc[channel]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Please_Execute_Zone_Ajustment);
                        CMainWindowViewModel.DclAppInfo.IsFltAdjustment = false;
                    }
                    // DISABLED is stored at once, without CheckLimitation; the value written is
                    // the bound SelectWarningZoneType.
                    CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(channel).SetWarningZoneType(SelectWarningZoneType);
                    break;
            }
            // Re-selecting the current type does nothing here, so beams entered or loaded for that
            // type are kept.
            if (!(DenCurSel == DenSel))
            {
                DenCurSel = DenSel;
                UpdateFunc();
            }
        }
        #endregion
    }
}
