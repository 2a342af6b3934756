/*
 * Backs a WPF settings screen for the selected sensor channel. It covers the auxiliary output, the
 * red, orange and green end-cap lamp outputs, and a set of beam zones stored per channel as a list
 * of "0"/"1" flags, one per beam. InitData must run before any zone command, because IntBeamData
 * allocates the per-zone bound arrays and IntAreaData loads the output selections; all shared
 * state is reached through the static CMainWindowViewModel members. The output selection
 * properties write straight back into the setting model, using the normal or the mute variant
 * depending on the mute function flag. Zone edits collect in DstrMutLowerBeam/DstrMutUpperBeam and
 * reach the model only through Cmd_ConfirmZoneExe, and DrawGraphCallBack redraws the chart after
 * each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.View;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    public class CAuxEndCapLampViewModel : CViewModelBase
    {
        /// <summary>
        /// Keys are upper-case hex text with no leading zeros, the same form int.ToString("X")
        /// produces, so a stored mode value of 28 formats as "1C" and finds ID_0x1C, while a padded
        /// key such as "0A" would not match. The SetXxxOpeMode methods also read the map in
        /// reverse: they take the first key whose value equals the enum and parse it back as base
        /// 16.
        /// </summary>
        public static Dictionary<string, EOutOpeMode> DdicOutOpeModeMap = new Dictionary<string, EOutOpeMode>
        {
            {"0", EOutOpeMode.ID_0x00}, {"2", EOutOpeMode.ID_0x02}, {"3", EOutOpeMode.ID_0x03},
            {"4", EOutOpeMode.ID_0x04}, {"5", EOutOpeMode.ID_0x05}, {"6", EOutOpeMode.ID_0x06},
            {"9", EOutOpeMode.ID_0x09}, {"A", EOutOpeMode.ID_0x0A}, {"B", EOutOpeMode.ID_0x0B},
            {"17", EOutOpeMode.ID_0x17}, {"18", EOutOpeMode.ID_0x18}, {"1C", EOutOpeMode.ID_0x1C},
            {"1D", EOutOpeMode.ID_0x1D}, {"1F", EOutOpeMode.ID_0x1F}, {"20", EOutOpeMode.ID_0x20},
            {"2C", EOutOpeMode.ID_0x2C}, {"30", EOutOpeMode.ID_0x30}, {"31", EOutOpeMode.ID_0x31},
            {"33", EOutOpeMode.ID_0x33}, {"34", EOutOpeMode.ID_0x34}, {"40", EOutOpeMode.ID_0x40},
            {"48", EOutOpeMode.ID_0x48}, {"50", EOutOpeMode.ID_0x50}, {"37", EOutOpeMode.ID_0x37},
            {"16", EOutOpeMode.ID_0x16}, {"1B", EOutOpeMode.ID_0x1B}, {"38", EOutOpeMode.ID_0x38},
            {"39", EOutOpeMode.ID_0x39}, {"3A", EOutOpeMode.ID_0x3A}, {"FF", EOutOpeMode.ID_0xFF}
        };

        public delegate void SerializeContent();
        public SerializeContent SerializeCallBack;
        public SerializeContent LayoutResetCallBack;

        #region Delegates

        public delegate void Localization();
        public Localization LocalizeCategory;

        public delegate void UpdateInit();
        /// <summary>
        /// Starts as an empty lambda so IntBeamData can call it in teaching-tool mode without a
        /// null check; a host may replace it with its own init step.
        /// </summary>
        public UpdateInit UpdateInitDelegate = new UpdateInit(() => { });

        #endregion

        #region Data members

        public bool IsTopPageHandler;
        private Visibility svisVisible;
        private bool svisEnable;
        private GridLength rd1Height;
        private GridLength cd1Width;

        /// <summary>
        /// Last sizes pushed by the view; the setters below derive the chart grid row and column
        /// sizes and the scrollbar modes from them.
        /// </summary>
        private double chartActualHeight;
        private double chartActualWidth;

        private ScrollBarVisibility CharthorizontalScrollBarVisibility;
        private ScrollBarVisibility ChartverticalScrollBarVisibility;

        /// <summary>
        /// Set by IntBeamData: true when offline, or when online in TEACHING_TOOL or SETTING_ADMIN
        /// sensor mode. The SetXxxOpeMode methods read it to decide whether a zone editor may be
        /// enabled, so it has to be set before IntAreaData assigns the modes.
        /// </summary>
        private bool isEditableMode;
        /// <summary>
        /// True only when the selected channel is 0; IntBeamData combines it with isEditableMode to
        /// decide IsUiEnable.
        /// </summary>
        private bool isPrimary;

        public bool IsAux = true;

        /// <summary>
        /// String forms that the zone arrays and the per-beam flag list are compared against. Zero
        /// marks an unset zone bound or an unflagged beam, and One marks a flagged beam. Det is the
        /// standard "D" decimal format, so 12.ToString(Det) gives "12".
        /// </summary>
        public string Zero = "0";
        public string One = "1";
        public string Det = "D";

        /// <summary>
        /// Bottom beam of each zone as a 1-based beam number in text, indexed by zone number minus
        /// one. Its length equals the channel's beam count, and it stays null until IntBeamData
        /// allocates it, so a zone command run before InitData would fail.
        /// </summary>
        private string[] DstrMutLowerBeam;

        /// <summary>
        /// Top beam of each zone, laid out the same way as DstrMutLowerBeam. A zone counts as set
        /// only when both of its bounds are non-"0".
        /// </summary>
        private string[] DstrMutUpperBeam;
        private EGraphViewType DclGraphViewType;

        public delegate void DrawGraph();
        /// <summary>
        /// Redraw hook for the chart. Every call site checks it for null, so the view model also
        /// runs with no chart attached.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        private bool isEnableWithoutDBFunc;
        private bool isEnableGreenLampZone;
        private bool isEnableRedLampZone;
        private bool isEnableOrangeLampZone;
        private bool isEnableAuxZone;

        private bool isUiEnable;

        private IEnumerable<COutOpeModeInfo> _outOpeMode;
        private IEnumerable<CAuxOutPatternInfo> _auxOutPattern;
        private IEnumerable<CEcrOutPatternInfo> ecrOutPattern;

        /// <summary>
        /// The selection fields below back properties whose setters push the value into the setting
        /// model. Assigning them while loading (IntAreaData, UpdateLangData) therefore also writes
        /// the same value back.
        /// </summary>
        private EOutputPattern selectOutPatternAux;
        private EOutputPattern selectOutPatternLampRed;
        private EOutputPattern selectOutPatternLampOrange;
        private EOutputPattern selectOutPatternLampGreen;

        private EOutOpeMode selectOutOpeModeAux;
        private EOutOpeMode selectOutOpeModeLampRed;
        private EOutOpeMode selectOutOpeModeLampOrange;
        private EOutOpeMode selectOutOpeModeLampGreen;

        /// <summary>
        /// Visibility of the aux view and of the designated-beam view. IntBeamData and IsEdit also
        /// test the designated one as a mode flag.
        /// </summary>
        private Visibility isAuxMode;
        private Visibility isDesignatedMode;
        #endregion

        #region Properties

        public Visibility SVisVisible
        {
            get { return svisVisible; }
            set
            {
                svisVisible = value;
                RaisePropertyChanged("SVisVisible");
            }
        }

        public bool SVisEnable
        {
            get { return svisEnable; }
            set
            {
                svisEnable = value;
                RaisePropertyChanged("SVIsEnable");
            }
        }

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

        public double ChartActualHeight
        {
            get
            {
                return chartActualHeight;
            }
            // Above the default chart height, the grid row follows the actual height less 101 and
            // the vertical scrollbar is hidden. At or below the default, the row is pinned to the
            // default less 101 with automatic scrolling, so the chart scrolls rather than shrinks.
            // For example, with a default of 500, a height of 700 gives a row of 599 and a height
            // of 400 gives 399. A value of 0 changes neither the row nor the scrollbar.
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

        public double ChartActualWidth
        {
            get
            {
                return chartActualWidth;
            }
            // Works the same way as the height setter but on the grid column, using an offset of
            // 503. For example, with a default of 1000, a width of 1200 gives a column of 697 and
            // a width of 900 gives 497; 0 leaves the layout alone.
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

        public ScrollBarVisibility ChartHorizontalScrollBarVisibility
        {
            get { return CharthorizontalScrollBarVisibility;}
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
        /// Set from the stored function flag in IntBeamData and toggled by OnChangedFuncExe, so
        /// controls bound to it follow whether the function is on.
        /// </summary>
        public bool IsEnableWithoutDBFunc
        {
            get { return isEnableWithoutDBFunc; }
            set
            {
                isEnableWithoutDBFunc = value;
                RaisePropertyChanged("IsEnableWithoutDBFunc");
            }
        }

        /// <summary>
        /// The four zone flags are set only by the SetXxxOpeMode methods, and each is true only
        /// while its output is in mode ID_0x20 and the screen is editable.
        /// </summary>
        public bool IsEnableGreenLampZone
        {
            get { return isEnableGreenLampZone; }
            set
            {
                isEnableGreenLampZone = value;
                RaisePropertyChanged("IsEnableGreenLampZone");
            }
        }
        public bool IsEnableRedLampZone
        {
            get { return isEnableRedLampZone; }
            set
            {
                isEnableRedLampZone = value;
                RaisePropertyChanged("IsEnableRedLampZone");
            }
        }

        public bool IsEnableOrangeLampZone
        {
            get { return isEnableOrangeLampZone; }
            set
            {
                isEnableOrangeLampZone = value;
                RaisePropertyChanged("IsEnableOrangeLampZone");
            }
        }

        public bool IsEnableAuxZone
        {
            get { return isEnableAuxZone; }
            set
            {
                isEnableAuxZone = value;
                RaisePropertyChanged("IsEnableAuxZone");
            }
        }

        /// <summary>
        /// Computed in IntBeamData from channel, edit mode and view; Cmd_CloseExe clears it for
        /// channels other than 0.
        /// </summary>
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
        /// The option lists are replaced as a whole by the constructor, IntBeamData and
        /// UpdateLangData, never edited in place.
        /// </summary>
        public IEnumerable<COutOpeModeInfo> OutOpeMode
        {
            get { return _outOpeMode; }
            set
            {
                _outOpeMode = value;
                RaisePropertyChanged("OutOpeMode");
            }
        }

        public IEnumerable<CAuxOutPatternInfo> AuxOutPattern
        {
            get { return _auxOutPattern; }
            set
            {
                _auxOutPattern = value;
                RaisePropertyChanged("AuxOutPattern");
            }
        }

        public IEnumerable<CEcrOutPatternInfo> EcrOutPattern
        {
            get { return ecrOutPattern; }
            set
            {
                ecrOutPattern = value;
                RaisePropertyChanged("EcrOutPattern");
            }
        }

        /// <summary>
        /// The setter notifies first and then writes the pattern into the auxiliary output's normal
        /// or mute slot; the lamp setters below write first and notify after, which gives the same
        /// stored value.
        /// </summary>
        public EOutputPattern SelectOutPatternAux
        {
            get { return selectOutPatternAux; }
            set
            {
                selectOutPatternAux = value;
                RaisePropertyChanged("SelectOutPatternAux");
                SetAuxOutPutPattern(selectOutPatternAux);
            }
        }

        public EOutputPattern SelectOutPatternLampRed
        {
            get { return selectOutPatternLampRed; }
            set
            {
                selectOutPatternLampRed = value;
                SetLampRedOutPattern(selectOutPatternLampRed);
                RaisePropertyChanged("SelectOutPatternLampRed");
            }
        }

        public EOutputPattern SelectOutPatternLampOrange
        {
            get { return selectOutPatternLampOrange; }
            set
            {
                selectOutPatternLampOrange = value;
                SetLampOrangeOutPattern(selectOutPatternLampOrange);
                RaisePropertyChanged("SelectOutPatternLampOrange");
            }
        }

        public EOutputPattern SelectOutPatternLampGreen
        {
            get { return selectOutPatternLampGreen; }
            set
            {
                selectOutPatternLampGreen = value;
                SetLampGreenOutPattern(selectOutPatternLampGreen);
                RaisePropertyChanged("SelectOutPatternLampGreen");
            }
        }

        /// <summary>
        /// Assigning a mode also sets the output's function enable in the model (off for ID_0xFF,
        /// on otherwise) and the aux zone editor flag, through SetAuxOpeMode.
        /// </summary>
        public EOutOpeMode SelectOutOpeModeAux
        {
            get { return selectOutOpeModeAux; }
            set
            {
                selectOutOpeModeAux = value;
                RaisePropertyChanged("SelectOutOpeModeAux");
                SetAuxOpeMode(selectOutOpeModeAux);
            }
        }

        /// <summary>
        /// Same write-through for the red lamp via SetLampRedOpeMode; the orange and green
        /// properties that follow do the same for their lamps.
        /// </summary>
        public EOutOpeMode SelectOutOpeModeLampRed
        {
            get { return selectOutOpeModeLampRed; }
            set
            {
                selectOutOpeModeLampRed = value;
                RaisePropertyChanged("SelectOutOpeModeLampRed");
                SetLampRedOpeMode(selectOutOpeModeLampRed);
            }
        }

        public EOutOpeMode SelectOutOpeModeLampOrange
        {
            get { return selectOutOpeModeLampOrange; }
            set
            {
                selectOutOpeModeLampOrange = value;
                RaisePropertyChanged("SelectOutOpeModeLampOrange");
                SetLampOrangeOpeMode(selectOutOpeModeLampOrange);
            }
        }

        public EOutOpeMode SelectOutOpeModeLampGreen
        {
            get { return selectOutOpeModeLampGreen; }
            set
            {
                selectOutOpeModeLampGreen = value;
                RaisePropertyChanged("SelectOutOpeModeLampGreen");
                SetLampGreenOpeMode(selectOutOpeModeLampGreen);
            }
        }

        public Visibility IsAuxMode
        {
            get { return isAuxMode; }
            set
            {
                isAuxMode = value;
                RaisePropertyChanged("IsAuxMode");
            }
        }

        public Visibility IsDesignatedMode
        {
            get { return isDesignatedMode; }
            set
            {
                isDesignatedMode = value;
                RaisePropertyChanged("IsDesignatedMode");
            }
        }
        #endregion

        /// <summary>
        /// Builds the option lists and the beam list for the selected channel, starts in manual
        /// mode and selects the first graph view type. The zone arrays stay null until InitData
        /// runs. Setting IsSetTeach calls CMainWindowViewModel.UpdateForControlStateDelegate with
        /// no null check, so that static delegate must already be assigned when this object is
        /// created.
        /// </summary>
        public CAuxEndCapLampViewModel()
        {
            OutOpeMode = COutOpeModeInfo.Create();
            AuxOutPattern = CAuxOutPatternInfo.Create();
            EcrOutPattern = CEcrOutPatternInfo.Create();

            int dbSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The beam count read here only seeds the graph beam below; for example, a 24-beam
            // channel preselects graph beam "24".
            var DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(dbSelectChannel).DiBeamsNum;

            makeShowBeamsList();

            IsEnabledFuncSetting = true;
            // The IsSetManual setter also sets IsEnableMutAreaSet and IsEnableCloseButton, so this
            // one line turns on three bound flags.
            IsSetManual = true;
            IsSetTeach = false;

            // All four beam selections start at "0", the no-zone value, until InitData loads the
            // stored zones.
            BottomBeam = Zero;
            TopBeam = Zero;
            SelectedBottomBeam = Zero;
            SelectedTopBeam = Zero;

            SelectedGraphBeam = DiBeamsNum.ToString(Det);

            //
            // AREA設定画面に入った時の表示項目の選択が出来る
            //
            GraphViewType = CGraphViewTypeInfo.Create();
            // First() throws on an empty sequence, so CGraphViewTypeInfo.Create must return at
            // least one entry.
            SelectGraphViewType = GraphViewType.First().DeGraphViewType;
        }

        private bool isSetFuncEnable;

        /// <summary>
        /// Loaded from the channel's function setting in IntBeamData. OnChangedFuncExe reads it to
        /// decide whether to clear the zones. IsSetFuncDisable is set as its opposite only in
        /// IntBeamData.
        /// </summary>
        public bool IsSetFuncEnable
        {
            get { return isSetFuncEnable; }
            set
            {
                isSetFuncEnable = value;
                RaisePropertyChanged("IsSetFuncEnable");
            }
        }

        private bool isEnabledFuncSetting = true;

        public bool IsEnabledFuncSetting
        {
            get { return isEnabledFuncSetting; }
            set
            {
                isEnabledFuncSetting = value;
                RaisePropertyChanged("IsEnabledFuncSetting");
            }
        }

        private bool isSetInterrupt = true;

        /// <summary>
        /// The setter saves the choice to the channel's specified-beam setting through
        /// SetIncidenceState before notifying. It does not touch IsSetReceiving, which IntBeamData
        /// sets to the opposite value.
        /// </summary>
        public bool IsSetInterrupt
        {
            get { return isSetInterrupt; }
            set
            {
                isSetInterrupt = value;
                SetIncidenceState(isSetInterrupt);
                RaisePropertyChanged("IsSetInterrupt");
            }
        }
        private bool isSetReceiving;

        public bool IsSetReceiving
        {
            get { return isSetReceiving; }
            set
            {
                isSetReceiving = value;
                RaisePropertyChanged("IsSetReceiving");
            }
        }

        private bool isDesignateChart;

        /// <summary>
        /// While true, Cmd_AreaSetChartExecute disables chart-based zone editing; IntBeamData and
        /// OnChangedFuncExe reset it to false.
        /// </summary>
        public bool IsDesignateChart
        {
            get { return isDesignateChart; }
            set
            {
                isDesignateChart = value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        private bool isEnableMuteAreaSetChart = false;

        public bool IsEnableMuteAreaSetChart
        {
            get { return isEnableMuteAreaSetChart; }
            set
            {
                isEnableMuteAreaSetChart = value;
                RaisePropertyChanged("IsEnableMuteAreaSetChart");
            }
        }

        private bool isSetFuncDisable = true;

        public bool IsSetFuncDisable
        {
            get { return isSetFuncDisable; }
            set
            {
                isSetFuncDisable = value;
                RaisePropertyChanged("IsSetFuncDisable");
            }
        }

        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return _graphViewType; }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }

        private EGraphViewType selectGraphViewType;
        /// <summary>
        /// The value is mirrored into DclGraphViewType, so both always hold the same graph view
        /// type.
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set
            {
                selectGraphViewType = value;
                DclGraphViewType = selectGraphViewType;
                RaisePropertyChanged("SelectGraphViewType");
            }
        }

        private List<string> m_DclListBeams;
        /// <summary>
        /// Beam numbers "1" through the beam count, filled by makeShowBeamsList for the beam combo
        /// boxes.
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

        private bool isEnableMutAreaSet = false;

        public bool IsEnableMutAreaSet
        {
            get
            {
                return isEnableMutAreaSet;
            }
            set
            {
                isEnableMutAreaSet = value;
                RaisePropertyChanged("IsEnableMutAreaSet");
            }
        }
        public delegate List<string> TeachInArea();
        /// <summary>
        /// Supplies the beam flag list to Cmd_ConfirmZoneExe when not in manual mode. The returned
        /// list is copied, and it must hold at least as many entries as the channel has beams,
        /// because the zone derivation indexes up to that count.
        /// </summary>
        public TeachInArea GetTeachInAreaCallback;

        private bool isSetTeach;

        public bool IsSetTeach
        {
            get
            {
                return isSetTeach;
            }
            // Zone editing is re-synced from isSetManual, and the main window's static
            // control-state delegate, called with no null check, receives the new teach state.
            set
            {
                isSetTeach = value;
                IsEnableMutAreaSet = isSetManual;

                CMainWindowViewModel.UpdateForControlStateDelegate(isSetTeach);
                RaisePropertyChanged("IsSetTeach");
            }
        }

        private bool isSetManual = true;

        public bool IsSetManual
        {
            get
            {
                return isSetManual;
            }
            // Manual mode enables both zone editing and the close button. Cmd_ConfirmZoneExe also
            // branches on this flag to choose between the zone arrays and the teach-in callback as
            // the source of the beam flags.
            set
            {
                isSetManual = value;
                IsEnableMutAreaSet = isSetManual;

                IsEnableCloseButton = value;
                RaisePropertyChanged("IsSetManual");
            }
        }

        private bool isOnline;
        public bool IsOnline
        {
            get
            {
                return isOnline;
            }
            set
            {
                isOnline = value;
                RaisePropertyChanged("IsOnline");
            }
        }
        private bool isEnableCloseButton;
        public bool IsEnableCloseButton
        {
            get
            {
                return isEnableCloseButton;
            }
            set
            {
                isEnableCloseButton = value;
                RaisePropertyChanged("IsEnableCloseButton");
            }
        }

        #region Comboboxの連携Property
        private string selectedGraphBeam;

        /// <summary>
        /// Beam number as text. Every beam reload sets it to the beam count, which is the highest
        /// beam.
        /// </summary>
        public string SelectedGraphBeam
        {
            get
            {
                return selectedGraphBeam;
            }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        private bool isLampRedOutLogicEnable;

        /// <summary>
        /// The Enable/Disable pairs for the lamps are always set as opposites by IntAreaData and
        /// UpdateLangData. The OnChangedReverseXxxExe handlers read only the Enable half.
        /// </summary>
        public bool IsLampRedOutLogicEnable
        {
            get
            {
                return isLampRedOutLogicEnable;
            }
            set
            {
                isLampRedOutLogicEnable = value;
                RaisePropertyChanged("IsLampRedOutLogicEnable");
            }
        }

        private bool isLampRedOutLogicDisable = true;

        public bool IsLampRedOutLogicDisable
        {
            get
            {
                return isLampRedOutLogicDisable;
            }
            set
            {
                isLampRedOutLogicDisable = value;
                RaisePropertyChanged("IsLampRedOutLogicDisable");
            }
        }

        private bool isLampOrangeOutLogicEnable;

        public bool IsLampOrangeOutLogicEnable
        {
            get
            {
                return isLampOrangeOutLogicEnable;
            }
            set
            {
                isLampOrangeOutLogicEnable = value;
                RaisePropertyChanged("IsLampOrangeOutLogicEnable");
            }
        }

        private bool isLampOrangeOutLogicDisable = true;

        public bool IsLampOrangeOutLogicDisable
        {
            get
            {
                return isLampOrangeOutLogicDisable;
            }
            set
            {
                isLampOrangeOutLogicDisable = value;
                RaisePropertyChanged("IsLampOrangeOutLogicDisable");
            }
        }

        private bool isLampGreenOutLogicEnable;

        public bool IsLampGreenOutLogicEnable
        {
            get
            {
                return isLampGreenOutLogicEnable;
            }
            set
            {
                isLampGreenOutLogicEnable = value;
                RaisePropertyChanged("IsLampGreenOutLogicEnable");
            }
        }


        private bool isLampGreenOutLogicDisable = true;

        public bool IsLampGreenOutLogicDisable
        {
            get
            {
                return isLampGreenOutLogicDisable;
            }
            set
            {
                isLampGreenOutLogicDisable = value;
                RaisePropertyChanged("IsLampGreenOutLogicDisable");
            }
        }


        private string bottomBeam;

        public string BottomBeam
        {
            get
            {
                return bottomBeam;
            }
            set
            {
                bottomBeam = value;
                RaisePropertyChanged("BottomBeam");
            }
        }

        private string selectedBottomBeam;

        /// <summary>
        /// Bound selection for the current zone's bottom beam; Cmd_SelectBottomBeamExe copies it
        /// into DstrMutLowerBeam at the current zone's slot.
        /// </summary>
        public string SelectedBottomBeam
        {
            get
            {
                return selectedBottomBeam;
            }
            set
            {
                selectedBottomBeam = value;
                RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        private string topBeam;

        public string TopBeam
        {
            get
            {
                return topBeam;
            }
            set
            {
                topBeam = value;
                RaisePropertyChanged("TopBeam");
            }
        }

        private string selectedTopBeam;
        
        /// <summary>
        /// Bound selection for the current zone's top beam; Cmd_SelectTopBeamExe copies it into
        /// DstrMutUpperBeam.
        /// </summary>
        public string SelectedTopBeam
        {
            get
            {
                return selectedTopBeam;
            }
            set
            {
                selectedTopBeam = value;
                RaisePropertyChanged("SelectedTopBeam");
            }
        }
        

        /// <summary>
        /// Zone number as 1-based text. The zone commands parse it and subtract one to index the
        /// bound arrays, so "1" selects element 0.
        /// </summary>
        private string selectedMuteZone = "1";

        public string SelectedMuteZone
        {
            get
            {
                return selectedMuteZone;
            }
            set
            {
                selectedMuteZone = value;
                RaisePropertyChanged("SelectedMuteZone");
            }
        }

        private bool isAuxRevurseOutEnable = true;

        /// <summary>
        /// Aux logic pair kept as opposites by IntAreaData and UpdateLangData;
        /// OnChangedReverseAuxExe reads only the Enable flag.
        /// </summary>
        public bool IsAuxRevurseOutEnable
        {
            get
            {
                return isAuxRevurseOutEnable;
            }
            set
            {
                isAuxRevurseOutEnable = value;
                RaisePropertyChanged("IsAuxRevurseOutEnable");
            }
        }


        private bool isAuxRevurseOutDisable = false;

        public bool IsAuxRevurseOutDisable
        {
            get
            {
                return isAuxRevurseOutDisable;
            }
            set
            {
                isAuxRevurseOutDisable = value;
                RaisePropertyChanged("IsAuxRevurseOutDisable");
            }
        }

        #endregion
        private ICommand cmd_SelectGraphBeam;

        /// <summary>
        /// The command is created on the first read and cached; all other command properties follow
        /// this pattern except RecoverStatusCommand.
        /// </summary>
        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if(cmd_SelectGraphBeam == null)
                {
                    cmd_SelectGraphBeam = new RelayCommand(Cmd_SelectGraphBeamExe);
                }
                return cmd_SelectGraphBeam;
            }
        }

        private ICommand onChangedFunc;

        public ICommand OnChangedFunc
        {
            get
            {
                if (onChangedFunc == null)
                {
                    onChangedFunc = new RelayCommand(OnChangedFuncExe);
                }
                return onChangedFunc;
            }
        }

        private ICommand cmd_SelectBottomBeam;
        private ICommand cmd_SelectTopBeam;
        private ICommand cmd_SelectMuteZone;
        private ICommand recoverStatusCommand;
        private ICommand cmd_ConfirmZone;

        private ICommand onChangedReverseAux;
        private ICommand cmd_Close;
        private ICommand onChangedReverseRed;
        private ICommand onChangedReverseOrange;
        private ICommand onChangedReverseGreen;
        
        public ICommand Cmd_SelectBottomBeam
        {
            get
            {
                if(cmd_SelectBottomBeam == null)
                {
                    cmd_SelectBottomBeam = new RelayCommand(Cmd_SelectBottomBeamExe);
                }
                return cmd_SelectBottomBeam;
            }
        }
        public ICommand Cmd_SelectTopBeam
        {
            get
            {
                if(cmd_SelectTopBeam == null)
                {
                    cmd_SelectTopBeam = new RelayCommand(Cmd_SelectTopBeamExe);
                }
                return cmd_SelectTopBeam;
            }
        }
        public ICommand Cmd_SelectMuteZone
        {
            get
            {
                if(cmd_SelectMuteZone == null)
                {
                    cmd_SelectMuteZone = new RelayCommand(Cmd_SelectMuteZoneExe);
                }
                return cmd_SelectMuteZone;
            }
        }
        public ICommand RecoverStatusCommand
        {
            get
            {
                // A new RelayCommand is built on every read instead of being cached.
                recoverStatusCommand = new RelayCommand(RecoverStatus);
                return recoverStatusCommand;
            }
        }

        public ICommand Cmd_ConfirmZone
        {
            get
            {
                if(cmd_ConfirmZone == null)
                {
                    cmd_ConfirmZone = new RelayCommand(Cmd_ConfirmZoneExe);
                }
                return cmd_ConfirmZone;
            }
        }
        public ICommand OnChangedReverseAux
        {
            get
            {
                if ( onChangedReverseAux == null )
                {
                    onChangedReverseAux = new RelayCommand(OnChangedReverseAuxExe);
                }
                return onChangedReverseAux;
            }
        }

        public ICommand Cmd_Close
        {
            get
            {
                if ( cmd_Close == null )
                {
                    cmd_Close = new RelayCommand(Cmd_CloseExe);
                }
                return cmd_Close;
            }
        }

        public ICommand OnChangedReverseRed
        {
            get
            {
                if (onChangedReverseRed == null)
                {
                    onChangedReverseRed = new RelayCommand(OnChangedReverseRedExe);
                }
                return onChangedReverseRed;
            }
        }
        public ICommand OnChangedReverseOrange
        {
            get
            {
                if (onChangedReverseOrange == null)
                {
                    onChangedReverseOrange = new RelayCommand(OnChangedReverseOrangeExe);
                }
                return onChangedReverseOrange;
            }
        }
        public ICommand OnChangedReverseGreen
        {
            get
            {
                if (onChangedReverseGreen == null)
                {
                    onChangedReverseGreen = new RelayCommand(OnChangedReverseGreenExe);
                }
                return onChangedReverseGreen;
            }
        }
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
        /// Only redraws the chart; the chosen beam itself arrives through the SelectedGraphBeam
        /// binding.
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        /// <summary>
        /// Applies the on/off choice in IsSetFuncEnable. Turning the function off clears every beam
        /// flag by writing 256 "0" entries to the channel setting, resets each zone bound to "0",
        /// and returns the chart to editable, non-designated state. In both cases the flag is saved
        /// to the channel setting and the chart is redrawn. The zone arrays must already be
        /// allocated by InitData.
        /// </summary>
        private void OnChangedFuncExe()
        {
            int dbSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            if (IsSetFuncEnable)
            {
                IsEnableWithoutDBFunc = true;
            }
            else
            {
                IsEnableWithoutDBFunc = false;

                int diBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(dbSelectChannel).DiBeamsNum;
                int diConnection = CMainWindowViewModel.DclAppInfo.DiConnection;

                List<string> listSpecifiedBeamSetting = new List<string>();
                // The flag list always has 256 entries, whatever the channel's beam count; zone
                // derivation reads only the first beam-count entries.
                for (int i = 0; i < 256; ++i)
                {
                    listSpecifiedBeamSetting.Add(Zero);
                }

                for (int i = 0; i < diBeamsNum; i++)
                {
                    DstrMutLowerBeam[i] = Zero;
                    DstrMutUpperBeam[i] = Zero;
                }

                CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(dbSelectChannel).SetBeamSpecified(listSpecifiedBeamSetting);
                // After the reset the view shows zone 1, so both beam combo boxes display "0".
                SelectedBottomBeam = DstrMutLowerBeam[0];
                SelectedTopBeam = DstrMutUpperBeam[0];
                IsDesignateChart = false;
                IsEnableMuteAreaSetChart = true;
            }

            //値の取り込み
            CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(dbSelectChannel).SetFuncSetting(isSetFuncEnable);

            //再描画
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        /// <summary>
        /// Stores the chosen bottom beam into the current zone, first turning null selections into
        /// "0". When beam checking is on and both ends are set, a bottom above the top is pulled
        /// down to the top and a warning is shown. For example, zone "2" with top "5" and bottom
        /// "7" ends with bottom "5" and DstrMutLowerBeam[1] = "5". Any exception, such as from
        /// non-numeric text or a zone number past the array, is caught and discarded.
        /// </summary>
        private void Cmd_SelectBottomBeamExe()
        {
            try
            {
                if (selectedTopBeam == null)
                {
                    SelectedTopBeam = Zero;
                }
                if (selectedBottomBeam == null)
                {
                    SelectedBottomBeam = Zero;
                }

                if ( CMainWindowViewModel.DclAppInfo.IsBeamCheckOK )
                {
                    // The "0" tests are string comparisons. An unset end skips the order check,
                    // since "0" would compare below any beam number.
                    if ((selectedTopBeam != Zero) && (selectedBottomBeam != Zero))
                    {
                        if (int.Parse(selectedBottomBeam) > int.Parse(selectedTopBeam))
                        {
                            SelectedBottomBeam = SelectedTopBeam;
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(global::SDManager3.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                        }
                    }
                }

                DstrMutLowerBeam[int.Parse(selectedMuteZone) - 1] = selectedBottomBeam;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Mirrors the bottom command, but raises the top to the bottom when they are out of order;
        /// for example, bottom "7" and top "5" give top "7". This method has no try/catch, so a
        /// parse failure or a bad zone index propagates to the caller.
        /// </summary>
        private void Cmd_SelectTopBeamExe()
        {
            if (selectedTopBeam == null)
            {
                SelectedTopBeam = Zero;
            }
            if (selectedBottomBeam == null)
            {
                SelectedBottomBeam = Zero;
            }

            if ( CMainWindowViewModel.DclAppInfo.IsBeamCheckOK )
            {
                if ((selectedBottomBeam != Zero) && (selectedTopBeam != Zero))
                {
                    if (int.Parse(selectedBottomBeam) > int.Parse(selectedTopBeam))
                    {
                        SelectedTopBeam = SelectedBottomBeam;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(global::SDManager3.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                    }
                }
            }
            DstrMutUpperBeam[int.Parse(selectedMuteZone) - 1] = selectedTopBeam;
        }
        /// <summary>
        /// Shows the stored bounds of the newly selected zone. The backing fields are cleared
        /// without notification, and the properties are then set from the arrays, which raises
        /// change notifications; zone "3" loads element 2 of each array.
        /// </summary>
        private void Cmd_SelectMuteZoneExe()
        {
            selectedTopBeam = Zero;	// Top 欄
            selectedBottomBeam = Zero; // Bottom欄

            SelectedTopBeam = DstrMutUpperBeam[int.Parse(SelectedMuteZone) - 1]; // トップ切替コンボボックス
            SelectedBottomBeam = DstrMutLowerBeam[int.Parse(SelectedMuteZone) - 1]; // TB1
        }
        /// <summary>
        /// Discards unsaved edits. It reloads the channel's specified-beam setting from
        /// CIFUData.DstrSpecifiedBeamSetting, reruns InitData (which reallocates the zone arrays
        /// and reloads the outputs), and then derives the zones from the restored flags again,
        /// leaving zone 1 selected.
        /// </summary>
        private void RecoverStatus()
        {
            var iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var iBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChannel).DiBeamsNum;
            CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(iChannel).RefreshData(CIFUData.DstrSpecifiedBeamSetting[iChannel] );

            InitData();

            // ゾーンの初期化
            SelectedMuteZone = "1";

            CSpecifiedBeamSetting specifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(iChannel);
            List<string> datas = specifiedBeamSetting.GetBeamSpecified();

            // Zone derivation turns each run of consecutive non-"0" flags into one zone: the first
            // beam of the run (1-based) is the bottom and its last beam is the top, and newRead
            // stays true between runs. For 8 beams flagged 0 1 1 0 0 1 1 1, index 1 opens zone 1
            // at "2" and index 3 closes it at "3". Index 5 opens zone 2 at "6", and the run still
            // open at the end is closed after the loop at "8".
            bool newRead = true;
            int outCount = 0;
            for (int i = 0; i < iBeamNum; i++)
            {
                if (datas[i] == Zero)
                {
                    if(!newRead)
                    {
                        // i is the 0-based index of the first "0" after the run, which equals the
                        // 1-based number of the run's last beam.
                        DstrMutUpperBeam[outCount] = i.ToString(Det);

                        newRead = true;
                        outCount++;
                    }
                }
                else
                {
                    if(newRead)
                    {
                        // BLK:受光部
                        DstrMutLowerBeam[outCount] = (i + 1).ToString(Det);
                        newRead = false;
                    }
                }
            }

            // A run still open at the last beam is closed here, with the beam count as its top.
            if(!newRead)
            {
                DstrMutUpperBeam[outCount] = iBeamNum.ToString(Det);
                outCount++;
            }

            // Slots beyond the derived zones are blanked so no earlier bounds remain. Each zone
            // spans at least one beam, so outCount never exceeds the beam count.
            for (int i = outCount; i < iBeamNum; i++)
            {
                DstrMutLowerBeam[i] = Zero;
                DstrMutUpperBeam[i] = Zero;
            }

            SelectedBottomBeam = DstrMutLowerBeam[0]; // 下1ComboBox
            SelectedTopBeam = DstrMutUpperBeam[0];    // 上1ComboBox
        }

        /// <summary>
        /// Commits the zones to the channel setting. In manual mode the 256-entry flag list is
        /// built from the zone arrays; otherwise it comes from GetTeachInAreaCallback, or is all
        /// "0" when no callback is set. The arrays are then rebuilt from that list and zone 1 is
        /// selected. Finally the list is stored with SetBeamSpecified and the chart is redrawn.
        /// </summary>
        public void Cmd_ConfirmZoneExe()
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            int DISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DISelectChannel).DiBeamsNum;
            List<string> strSpecifiedBeamSetting = null;
            if (IsSetManual)
            {
                strSpecifiedBeamSetting = new List<string>();
                for (int i = 0; i < 256; ++i)
                {
                    strSpecifiedBeamSetting.Add(Zero);
                }
                for (int i = 0; i < diBeams; i++)
                {
                    // A zone with either end "0" or null marks no beams and is blanked in the else
                    // branch.
                    if((DstrMutLowerBeam[i] != Zero)		// 設定無し以外かつ、
                        && (DstrMutLowerBeam[i] != null)		// 未設定でないかつ、
                        && (DstrMutUpperBeam[i] != Zero)		// 設定無し以外かつ、
                        && (DstrMutUpperBeam[i] != null))		// 未設定でない
                    {
                        // Marks beams bottom through top inclusive, at 0-based indexes bottom-1 to
                        // top-1; zone 2..3 sets indexes 1 and 2. If the bottom exceeds the top,
                        // the loop runs zero times. RemoveAt followed by Insert at the same index
                        // keeps the list at 256 entries.
                        for (int n = int.Parse(DstrMutLowerBeam[i]) - 1; n < int.Parse(DstrMutUpperBeam[i]); n++)
                        {
                            strSpecifiedBeamSetting.RemoveAt(n);
                            strSpecifiedBeamSetting.Insert(n, One);
                        }
                    }
                    else
                    {
                        DstrMutLowerBeam[i] = Zero;  // Bottom の ComboBox
                        DstrMutUpperBeam[i] = Zero;  // Upper の ComboBox
                    }
                }
            }
            else
            {
                if( null != GetTeachInAreaCallback)
                {
                    strSpecifiedBeamSetting = new List<string>(GetTeachInAreaCallback.Invoke());
                }
                else
                {
                    strSpecifiedBeamSetting = new List<string>();
                    for (int i = 0; i < 256; ++i)
                    {
                        strSpecifiedBeamSetting.Add(Zero);
                    }
                }
            }

            // Rebuilding the arrays from the flags sorts and merges the zones. Zones entered as
            // 6-8 and 2-3 come back as zone 1 = 2-3 and zone 2 = 6-8. Zones 2-3 and 4-5 merge into
            // one zone 2-5, because their flags form a single run.
            bool newRead = true;
            int outCount = 0;
            for (int i = 0; i < diBeams; i++)
            {
                if (strSpecifiedBeamSetting[i] == Zero)
                {
                    if (!newRead)
                    {
                        DstrMutUpperBeam[outCount] = i.ToString(Det);

                        newRead = true;
                        outCount++;
                    }
                }
                else
                {
                    if (newRead)
                    {
                        DstrMutLowerBeam[outCount] = (i + 1).ToString(Det);
                        newRead = false;
                    }
                }
            }

            if (!newRead)
            {
                DstrMutUpperBeam[outCount] = diBeams.ToString(Det);
                outCount++;
            }

            for (int i = outCount; i < diBeams; i++)
            {
                DstrMutLowerBeam[i] = Zero;
                DstrMutUpperBeam[i] = Zero;
            }

            // The view returns to zone 1 because rebuilding may have reordered the zones, so the
            // old zone number can now point to other bounds.
            SelectedMuteZone = One;	// ゾーンコンボボックスリセット
            selectedBottomBeam = Zero;	// 選択されているBの変数をリセット
            selectedTopBeam = Zero;     // 選択されているTの変数をリセット

            // コンボボックス見た目規制リセット
            SelectedBottomBeam = DstrMutLowerBeam[int.Parse(SelectedMuteZone) - 1];
            SelectedTopBeam = DstrMutUpperBeam[int.Parse(SelectedMuteZone) - 1];

            if( DeErrorCode == EErrorCode.NORMAL)
            {
                // The flag list reaches the setting model only here; edits held only in the zone
                // arrays are not saved on their own.
                CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DISelectChannel).SetBeamSpecified(strSpecifiedBeamSetting);

                if(DrawGraphCallBack != null)
                {
                    DrawGraphCallBack();
                }
            }
        }
        /// <summary>
        /// Reads the Enable half of the aux logic pair and stores reversal enabled or disabled in
        /// the normal or mute slot via SetAuxOutLogic.
        /// </summary>
        private void OnChangedReverseAuxExe()
        {
            if (IsAuxRevurseOutEnable)
            {
                SetAuxOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetAuxOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }
        /// <summary>
        /// Leaves the zone editor only when NotifyAreaDataDestructionDelegate returns true. If this
        /// view model is the current view, it swaps back to the aux view and, for any channel other
        /// than 0, disables the UI. Otherwise the top page switches its menu to
        /// "CAreaBeamIndications".
        /// </summary>
        public void Cmd_CloseExe()
        {
            if (CMainWindowViewModel.NotifyAreaDataDestructionDelegate())
            {
                if (CMainWindowViewModel.IsSetCurrentViewDelegate("CAuxEndCapLampViewModel"))
                {
                    IsDesignatedMode = Visibility.Hidden;
                    IsAuxMode = Visibility.Visible;

                    if (CMainWindowViewModel.DclAppInfo.DISelectChannel != 0)
                    {
                        IsUiEnable = false;
                    }
                }
                else
                {
                    CMainWindowViewModel.DclVmTopPage.MenuChange("CAreaBeamIndications");
                }
            }
        }
        /// <summary>
        /// Same pattern for the red lamp. It reads the backing field, which holds the same value as
        /// the property. The orange and green handlers below follow suit.
        /// </summary>
        private void OnChangedReverseRedExe()
        {
            if (isLampRedOutLogicEnable)
            {
                SetLampRedOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampRedOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }
        private void OnChangedReverseOrangeExe()
        {
            if (isLampOrangeOutLogicEnable)
            {
                SetLampOrangeOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampOrangeOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }
        private void OnChangedReverseGreenExe()
        {
            if (isLampGreenOutLogicEnable)
            {
                SetLampGreenOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampGreenOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }
        /// <summary>
        /// Chart-based zone editing is allowed only while designate-chart mode is off, and the
        /// chart is redrawn either way.
        /// </summary>
        private void Cmd_AreaSetChartExecute()
        {
            if (!IsDesignateChart)
            {
                IsEnableMuteAreaSetChart = true;
            }
            else
            {
                IsEnableMuteAreaSetChart = false;
            }

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        /// <summary>
        /// Maps a hex key to its mode, falling back to ID_0xFF when the key is missing. On failure
        /// TryGetValue overwrites its out argument with the enum's default, replacing the initial
        /// value, so the else branch has to restore ID_0xFF. For example, key "7" has no entry and
        /// returns ID_0xFF.
        /// </summary>
        public EOutOpeMode GetDicOpeModeMap(string key)
        {
            EOutOpeMode result = EOutOpeMode.ID_0xFF;

            if(DdicOutOpeModeMap.TryGetValue(key, out result))
            {

            }
            else
            {
                result = EOutOpeMode.ID_0xFF;
            }
            return result;
        }
        /// <summary>
        /// Beams are loaded before outputs because IntBeamData sets isEditableMode, which the mode
        /// setters reached from IntAreaData read to enable the zone editors. IsOnline is the
        /// inverse of the app's offline flag.
        /// </summary>
        public void InitData()
        {
            IntBeamData();
            IntAreaData();
            if (CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                IsOnline = false;
            }
            else
            {
                IsOnline = true;
            }
        }
        /// <summary>
        /// Reallocates the zone arrays for the channel's beam count and decides whether the UI may
        /// be edited. It then loads the function, interrupt/receiving and beam flags from the
        /// channel's specified-beam setting, derives the zones, selects zone 1 and redraws.
        /// </summary>
        private void IntBeamData()
        {
            int DISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DISelectChannel).DiBeamsNum;
            CSpecifiedBeamSetting specifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DISelectChannel);
            OutOpeMode = COutOpeModeInfo.Create();
            DstrMutLowerBeam = new string[diBeamsNum];
            DstrMutUpperBeam = new string[diBeamsNum];

            SelectedMuteZone = One;

            isEditableMode = true;
            // Offline, the screen is always editable. Online, it stays editable only in
            // TEACHING_TOOL or SETTING_ADMIN sensor mode.
            if (!CMainWindowViewModel.DclAppInfo.IsOffline)
            { // 履歴時off最適化
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL &&
                    CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
                {
                    isEditableMode = false;
                }
            }

            isPrimary = false;
            if (DISelectChannel == 0)
            {
                isPrimary = true;
            }

            // The UI is enabled for channel 0 when editable, or whenever the designated view is
            // shown. After that, online use outside TEACHING_TOOL and SETTING_ADMIN forces it off.
            // For example, online, channel 2, designated view visible and SETTING_ADMIN gives
            // true, while the same state in any other mode gives false.
            IsUiEnable = false;
            if (isPrimary && isEditableMode)
            {
                IsUiEnable = true;
            }
            if (isDesignatedMode == Visibility.Visible)
            {
                IsUiEnable = true;
            }

            if (!CMainWindowViewModel.DclAppInfo.IsOffline)
            { // 履歴時off最適化
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL &&
                    CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
                {
                    IsUiEnable = false;
                }
            }

            // In teaching-tool mode the host's init hook runs, but only when this class is the
            // current view, matched by its type name.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (CMainWindowViewModel.IsSetCurrentViewDelegate(GetType().Name))
                {
                    UpdateInitDelegate();
                }
            }

            makeShowBeamsList();

            SelectedGraphBeam = diBeamsNum.ToString(Det);

            IsDesignateChart = false;
            IsEnableMuteAreaSetChart = true;

            // The function-setting and zone-editing controls both follow manual mode.
            IsEnabledFuncSetting = isSetManual;

            IsEnableMutAreaSet = IsSetManual;

            IsEnableWithoutDBFunc = specifiedBeamSetting.GetFuncSetting();

            IsSetFuncEnable = specifiedBeamSetting.GetFuncSetting();
            IsSetFuncDisable = !IsSetFuncEnable;

            // Setting IsSetInterrupt also writes the state back to the model through
            // SetIncidenceState; IsSetReceiving is kept as its opposite.
            if (specifiedBeamSetting.GetLightReceptionSttsSetting() == ELightReceptionSttsSetting.ON_INTERRUPTED)
            {
                IsSetInterrupt = true;
                IsSetReceiving = !isSetInterrupt;
            }
            else
            {
                IsSetInterrupt = false;
                IsSetReceiving = !isSetInterrupt;
            }

            List<string> beamSpecifieds = specifiedBeamSetting.GetBeamSpecified();
            // With the function off, the stored flags are replaced by 256 "0" entries and written
            // back, so the derivation below finds no zones.
            if (!IsSetFuncEnable)
            {
                beamSpecifieds.Clear();
                for (int i = 0; i < 256; ++i)
                {
                    beamSpecifieds.Add(Zero);
                }
                specifiedBeamSetting.SetBeamSpecified(beamSpecifieds);
            }

            bool newRead = true;
            int outCount = 0;
            for (int i = 0; i < diBeamsNum; i++)
            {
                if (beamSpecifieds[i] == Zero)
                {
                    if (!newRead)
                    {
                        DstrMutUpperBeam[outCount] = i.ToString(Det);

                        newRead = true;
                        outCount++;
                    }
                }
                else
                {
                    if (newRead)
                    {
                        // BLK:受光部
                        DstrMutLowerBeam[outCount] = (i + 1).ToString(Det);
                        newRead = false;
                    }
                }
            }

            if (!newRead)
            {
                DstrMutUpperBeam[outCount] = diBeamsNum.ToString(Det);
                outCount++;
            }

            for (int i = outCount; i < diBeamsNum; i++)
            {
                DstrMutLowerBeam[i] = Zero;
                DstrMutUpperBeam[i] = Zero;
            }

            selectedTopBeam =  Zero;
            selectedBottomBeam = Zero; 

            // The Count() checks guard a beam count of 0, where the arrays are empty and index 0
            // would throw.
            SelectedTopBeam = DstrMutUpperBeam.Count() > 0 ? DstrMutUpperBeam[0] : Zero;
            SelectedBottomBeam = DstrMutLowerBeam.Count() > 0 ? DstrMutLowerBeam[0] : Zero;


            SelectedGraphBeam = diBeamsNum.ToString(Det);

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        /// <summary>
        /// Loads the aux output and the three lamps into the bound selections. It reads the normal
        /// settings, or the mute settings when the mute function is set. For each output the logic
        /// pair starts as disabled and flips when the stored logic is REVERSAL_ENABLED. The mode is
        /// formatted as hex and mapped with GetDicOpeModeMap, and the pattern is copied. Each
        /// assignment goes through a write-through setter, so the values are stored back as well.
        /// </summary>
        private void IntAreaData()
        {
            CAuxiliaryOutput auxiliaryOutput = CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput();
            CEndCapLamp red = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed();
            CEndCapLamp orange = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange();
            CEndCapLamp green = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen();
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                IsAuxRevurseOutEnable = false;
                IsAuxRevurseOutDisable = true;
                if (auxiliaryOutput.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsAuxRevurseOutEnable = true;
                    IsAuxRevurseOutDisable = false;
                }
                // An unmapped stored code comes back as ID_0xFF. Passing it through the setter
                // stores code 0xFF and turns the aux function off.
                SelectOutOpeModeAux = GetDicOpeModeMap(auxiliaryOutput.GetOutputModeStts().ToString("X"));
                SelectOutPatternAux = auxiliaryOutput.GetOutputPattern();

                IsLampRedOutLogicEnable = false;
                IsLampRedOutLogicDisable = true;
                if (red.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampRedOutLogicEnable = true;
                    IsLampRedOutLogicDisable = false;
                }
                SelectOutOpeModeLampRed = GetDicOpeModeMap(red.GetOutputModeStts().ToString("X"));
                SelectOutPatternLampRed = red.GetOutputPattern();

                IsLampOrangeOutLogicEnable = false;
                IsLampOrangeOutLogicDisable = true;
                if (orange.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampOrangeOutLogicEnable = true;
                    IsLampOrangeOutLogicDisable = false;
                }
                SelectOutOpeModeLampOrange = GetDicOpeModeMap(orange.GetOutputModeStts().ToString("X"));
                SelectOutPatternLampOrange = orange.GetOutputPattern();

                IsLampGreenOutLogicEnable = false;
                IsLampGreenOutLogicDisable = true;
                if (green.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampGreenOutLogicEnable = true;
                    IsLampGreenOutLogicDisable = false;
                }
                SelectOutOpeModeLampGreen = GetDicOpeModeMap(green.GetOutputModeStts().ToString("X"));
                SelectOutPatternLampGreen = green.GetOutputPattern();
            }
            else
            {
                // Same steps as the normal branch, but using the mute getter of each output.
                IsAuxRevurseOutEnable = false;
                IsAuxRevurseOutDisable = true;
                if (auxiliaryOutput.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsAuxRevurseOutEnable = true;
                    IsAuxRevurseOutDisable = false;
                }
                SelectOutOpeModeAux = GetDicOpeModeMap(auxiliaryOutput.GetMuteOutputModeStts().ToString("X"));
                SelectOutPatternAux = auxiliaryOutput.GetMuteOutputPattern();

                IsLampRedOutLogicEnable = false;
                IsLampRedOutLogicDisable = true;
                if (red.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampRedOutLogicEnable = true;
                    IsLampRedOutLogicDisable = false;
                }
                SelectOutOpeModeLampRed = GetDicOpeModeMap(red.GetMuteOutputModeStts().ToString("X"));
                SelectOutPatternLampRed = red.GetMuteOutputPattern();

                IsLampOrangeOutLogicEnable = false;
                IsLampOrangeOutLogicDisable = true;
                if (orange.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampOrangeOutLogicEnable = true;
                    IsLampOrangeOutLogicDisable = false;
                }
                SelectOutOpeModeLampOrange = GetDicOpeModeMap(orange.GetMuteOutputModeStts().ToString("X"));
                SelectOutPatternLampOrange = orange.GetMuteOutputPattern();

                IsLampGreenOutLogicEnable = false;
                IsLampGreenOutLogicDisable = true;
                if (green.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampGreenOutLogicEnable = true;
                    IsLampGreenOutLogicDisable = false;
                }
                SelectOutOpeModeLampGreen = GetDicOpeModeMap(green.GetMuteOutputModeStts().ToString("X"));
                SelectOutPatternLampGreen = green.GetMuteOutputPattern();
            }
        }

        /// <summary>
        /// Rebuilds the graph view and output option lists, re-requests the incident light level
        /// while the CAuxEndCapLamp worker is busy, and re-reads every output selection from the
        /// model. Unlike IntAreaData, the mode lookup indexes DdicOutOpeModeMap directly, so a
        /// stored mode code with no key throws KeyNotFoundException rather than falling back to
        /// ID_0xFF.
        /// </summary>
        public void UpdateLangData()
        {
            var iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var dbBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChannel).DiBeamsNum;
            var specifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(iChannel);

            // The selected graph view type is saved before the list is replaced and restored
            // afterwards, so the new items source keeps the same choice.
            var tmpSelectGraphViewType = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = tmpSelectGraphViewType;

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }

            // Runs only when the static worker exists and is busy; otherwise no request is sent.
            if (CAuxEndCapLamp.m_DclWorker != null)
            {
                if (CAuxEndCapLamp.m_DclWorker.IsBusy)
                {
                    CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                }    
            }

            OutOpeMode = COutOpeModeInfo.Create();
            AuxOutPattern = CAuxOutPatternInfo.Create();
            EcrOutPattern = CEcrOutPatternInfo.Create();

            CAuxiliaryOutput auxiliaryOutput = CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput();
            CEndCapLamp red = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed();
            CEndCapLamp orange = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange();
            CEndCapLamp green = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen();

            // Each output's logic pair is set from the stored logic, and its mode and pattern are
            // assigned through the write-through setters; the else branch uses the mute getters.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                if (auxiliaryOutput.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsAuxRevurseOutEnable = true;
                    IsAuxRevurseOutDisable = false;
                }
                else
                {
                    IsAuxRevurseOutEnable = false;
                    IsAuxRevurseOutDisable = true;
                }

                SelectOutOpeModeAux = (DdicOutOpeModeMap[auxiliaryOutput.GetOutputModeStts().ToString("X")]);
                SelectOutPatternAux = (auxiliaryOutput.GetOutputPattern());

                if (red.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampRedOutLogicEnable = true;
                    IsLampRedOutLogicDisable = false;
                }
                else
                {
                    IsLampRedOutLogicEnable = false;
                    IsLampRedOutLogicDisable = true;
                }

                SelectOutOpeModeLampRed = (DdicOutOpeModeMap[red.GetOutputModeStts().ToString("X")]);
                SelectOutPatternLampRed = (red.GetOutputPattern());

                if (orange.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampOrangeOutLogicEnable = true;
                    IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    IsLampOrangeOutLogicEnable = false;
                    IsLampOrangeOutLogicDisable = true;
                }

                SelectOutOpeModeLampOrange = (DdicOutOpeModeMap[orange.GetOutputModeStts().ToString("X")]);
                SelectOutPatternLampOrange = (orange.GetOutputPattern());

                if (green.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampGreenOutLogicEnable = true;
                    IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    IsLampGreenOutLogicEnable = false;
                    IsLampGreenOutLogicDisable = true;
                }

                SelectOutOpeModeLampGreen = (DdicOutOpeModeMap[green.GetOutputModeStts().ToString("X")]);
                SelectOutPatternLampGreen = (green.GetOutputPattern());
            }
            else
            {
                if (auxiliaryOutput.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsAuxRevurseOutEnable = true;
                    IsAuxRevurseOutDisable = false;
                }
                else
                {
                    IsAuxRevurseOutEnable = false;
                    IsAuxRevurseOutDisable = true;
                }

                SelectOutOpeModeAux = (DdicOutOpeModeMap[auxiliaryOutput.GetMuteOutputModeStts().ToString("X")]);
                SelectOutPatternAux = (auxiliaryOutput.GetMuteOutputPattern());

                if (red.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampRedOutLogicEnable = true;
                    IsLampRedOutLogicDisable = false;
                }
                else
                {
                    IsLampRedOutLogicEnable = false;
                    IsLampRedOutLogicDisable = true;
                }

                SelectOutOpeModeLampRed = (DdicOutOpeModeMap[red.GetMuteOutputModeStts().ToString("X")]);
                SelectOutPatternLampRed = (red.GetMuteOutputPattern());

                if (orange.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampOrangeOutLogicEnable = true;
                    IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    IsLampOrangeOutLogicEnable = false;
                    IsLampOrangeOutLogicDisable = true;
                }

                SelectOutOpeModeLampOrange = (DdicOutOpeModeMap[orange.GetMuteOutputModeStts().ToString("X")]);
                SelectOutPatternLampOrange = (orange.GetMuteOutputPattern());

                if (green.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    IsLampGreenOutLogicEnable = true;
                    IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    IsLampGreenOutLogicEnable = false;
                    IsLampGreenOutLogicDisable = true;
                }

                SelectOutOpeModeLampGreen = (DdicOutOpeModeMap[green.GetMuteOutputModeStts().ToString("X")]);
                SelectOutPatternLampGreen = (green.GetMuteOutputPattern());
            }
        }

        /// <summary>
        /// Reports whether the zone arrays differ from the zones stored in the channel's setting.
        /// Only the designated view with the function on is checked; otherwise it returns false.
        /// The stored flags are converted into bottom/top arrays with the same run rule as
        /// IntBeamData and compared zone by zone, stopping at the first difference. For example, if
        /// the stored zone 1 is 2-3 but DstrMutUpperBeam[0] is "4", it returns true.
        /// </summary>
        public bool IsEdit()
        {
            bool ret = false;

            if (IsDesignatedMode == Visibility.Visible)
            {
                int connectSensorIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int diBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(connectSensorIndex).DiBeamsNum;
                CSpecifiedBeamSetting specifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(connectSensorIndex);

                if (specifiedBeamSetting.GetFuncSetting())
                {
                    var targStrings = new string[diBeamsNum];
                    var bottomStrings = new string[diBeamsNum];

                    List<string> beamSpecifieds = specifiedBeamSetting.GetBeamSpecified();
                    bool newRead = true;
                    int outCount = 0;
                    for (int i = 0; i < diBeamsNum; i++)
                    {
                        if (beamSpecifieds[i] == Zero)
                        {

                            if (!newRead)
                            {
                                targStrings[outCount] = i.ToString(Det);

                                newRead = true;
                                outCount++;
                            }
                        }
                        else
                        {
                            if (newRead)
                            {
                                // BLK:受光部
                                bottomStrings[outCount] = (i + 1).ToString(Det);
                                newRead = false;
                            }
                        }
                    }

                    if (!newRead)
                    {
                        targStrings[outCount] = diBeamsNum.ToString(Det);
                        outCount++;
                    }

                    for (int i = outCount; i < diBeamsNum; i++)
                    {
                        targStrings[i] = Zero;
                        bottomStrings[i] = Zero;
                        // outCount also advances through the blanked slots, so the comparison loop
                        // covers every slot up to the beam count, including the unused zones.
                        outCount++;
                    }

                    for (int i = 0; i < outCount; ++i)
                    {
                        if (!DstrMutLowerBeam[i].Equals(bottomStrings[i]))
                        {
                            ret = true;
                            break;
                        }
                        if (!DstrMutUpperBeam[i].Equals(targStrings[i]))
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the aux pattern to the normal or mute slot, chosen by the mute function flag;
        /// every SetXxx helper below branches the same way.
        /// </summary>
        private void SetAuxOutPutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputPattern(DeOutputPattern);
            }
        }
        private void SetLampRedOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        private void SetLampOrangeOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        private void SetLampGreenOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        /// <summary>
        /// Converts the enum back to its numeric code by finding its key in DdicOutOpeModeMap and
        /// parsing it as base 16 ("1C" gives 28). It stores that code and sets the aux function off
        /// for ID_0xFF and on otherwise. A value missing from the map gives a null key, which
        /// Convert.ToInt32 turns into 0.
        /// </summary>
        private void SetAuxOpeMode(EOutOpeMode DeOpeMode)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputModeStts(uOpe);
                if(DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetFuncSetting(false);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetFuncSetting(true);
                }
            }
            else
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteFuncSetting(false);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteFuncSetting(true);
                }
            }
            // The aux zone editor is enabled only for ID_0x20 while the screen is editable; any
            // other mode disables it.
            if(DeOpeMode == EOutOpeMode.ID_0x20 && isEditableMode == true)
            {
                IsEnableAuxZone = true;
            }
            else
            {
                IsEnableAuxZone = false;
            }
        }
        /// <summary>
        /// Same steps as SetAuxOpeMode for the red lamp, except the on/off state is stored as an
        /// EEndCapLampFunc value instead of a bool.
        /// </summary>
        private void SetLampRedOpeMode(EOutOpeMode DeOpeMode)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputModeStts(uOpe);
                if(DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            else
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            if (DeOpeMode == EOutOpeMode.ID_0x20 && isEditableMode == true)
            {
                IsEnableRedLampZone = true;
            }
            else
            {
                IsEnableRedLampZone = false;
            }
        }

        /// <summary>
        /// Orange lamp version of SetLampRedOpeMode; it enables the orange zone editor only for
        /// ID_0x20 in editable state.
        /// </summary>
        private void SetLampOrangeOpeMode(EOutOpeMode DeOpeMode)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            else
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }

            if (DeOpeMode == EOutOpeMode.ID_0x20 && isEditableMode == true)
            {
                IsEnableOrangeLampZone = true;
            }
            else
            {
                IsEnableOrangeLampZone = false;
            }
        }

        /// <summary>
        /// Green lamp version of SetLampRedOpeMode; it enables the green zone editor only for
        /// ID_0x20 in editable state.
        /// </summary>
        private void SetLampGreenOpeMode(EOutOpeMode DeOpeMode)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            else
            {
                var ope = DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode).Key;
                var uOpe = Convert.ToInt32(ope, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputModeStts(uOpe);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            if (DeOpeMode == EOutOpeMode.ID_0x20 && isEditableMode == true)
            {
                IsEnableGreenLampZone = true;
            }
            else
            {
                IsEnableGreenLampZone = false;
            }
        }

        /// <summary>
        /// Lists beam numbers "1" through the channel's beam count; a count of 0 gives an empty
        /// list. A new list is assigned each time, so the setter raises a change notification.
        /// </summary>
        private void makeShowBeamsList()
        {
            int dbSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(dbSelectChannel).DiBeamsNum;
            List<string> listBeams = new List<string>();
            for (int i = 1; i <= DiBeamsNum; i++)
            {
                listBeams.Add(i.ToString());
            }

            ListBeams = listBeams;
        }

        /// <summary>
        /// Stores the reversal setting in the aux output's normal or mute logic slot, chosen by the
        /// mute function flag.
        /// </summary>
        private void SetAuxOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        /// <summary>
        /// Red lamp logic writer; the orange and green versions below choose the normal or mute
        /// slot the same way.
        /// </summary>
        void SetLampRedOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        void SetLampOrangeOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        void SetLampGreenOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        /// <summary>
        /// Maps the interrupt flag to the channel's light-reception state: true stores
        /// ON_INTERRUPTED and false stores ON_LIGHT_RECEPTION. IntBeamData reads the same state
        /// back to set the interrupt/receiving pair.
        /// </summary>
        void SetIncidenceState(bool DbIsInterrupt)
        {
            int DISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CSpecifiedBeamSetting specifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DISelectChannel);
            if (DbIsInterrupt)
            {
                specifiedBeamSetting.SetLightReceptionSttsSetting(ELightReceptionSttsSetting.ON_INTERRUPTED);
            }
            else
            {
                specifiedBeamSetting.SetLightReceptionSttsSetting(ELightReceptionSttsSetting.ON_LIGHT_RECEPTION);
            }
        }
    }
}
