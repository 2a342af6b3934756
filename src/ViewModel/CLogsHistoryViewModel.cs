/*
 * Prepares everything the log history view shows. Each UpdateView call, including the one in the
 * constructor, rebuilds a table from error codes to text and reads whether CSV saving is enabled.
 * It then picks which of the receiver, emitter and intelligent-tap panels are visible and where
 * the receiver/emitter panels sit in the grid. Finally it refills the matching log collections for
 * the selected channel from the error and warning logs held by CMainWindowViewModel. Each
 * Set...Log method trims its source list, skips code "00", numbers the remaining rows from 1 and
 * adds a description when the code is in the table. Resize works apart from this and turns window
 * sizes into row heights, column widths and scroll bar settings. IsError, IsWarning and
 * IsIntelligentTap must be set before UpdateView is called, because the constructor's call runs
 * with all three false.
 */
using ActiproSoftware.Windows.Controls.Grids;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// CLogsHistoryViewModel Class
    /// 履歴情報ビューのViewモデルクラス
    /// </summary>
    public class CLogsHistoryViewModel : CViewModelBase
    {
        /// <summary>
        /// How many entries each Set...Log method keeps from its source list; trimming only starts
        /// once a list holds more than 50 entries, and it then keeps the last LogNum entries.
        /// </summary>
        private int LogNum = 50;
        /// <summary>
        /// Read directly by Resize; while false, the two row heights are cut by a further 20 and 30
        /// units to leave room for the full ribbon.
        /// </summary>
        private bool isRibbonMinimalized;
        public bool IsRibbonMinimalized
        {
            get { return isRibbonMinimalized; }
            set
            {
                isRibbonMinimalized = value;
                this.RaisePropertyChanged("IsRibbonMinimalized");
            }
        }

        /// <summary>
        /// Set by Resize to Auto when the tool window is narrower than the computed minimum width,
        /// and to Hidden otherwise.
        /// </summary>
        private ScrollBarVisibility horizontalScrollBarVisibility;
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return horizontalScrollBarVisibility; }
            set
            {
                horizontalScrollBarVisibility = value;
                this.RaisePropertyChanged("HorizontalScrollBarVisibility");
            }
        }

        /// <summary>
        /// Set by Resize to Auto when the tool window is shorter than the computed minimum height,
        /// and to Hidden otherwise.
        /// </summary>
        private ScrollBarVisibility verticalScrollBarVisibility;
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return verticalScrollBarVisibility; }
            set
            {
                verticalScrollBarVisibility = value;
                this.RaisePropertyChanged("VerticalScrollBarVisibility");
            }
        }
        /// <summary>
        /// Upper row height, two fifths of the usable height as computed by Resize.
        /// </summary>
        private GridLength rd1Height;
        public GridLength RD1Height
        {
            get { return rd1Height; }
            set
            {
                rd1Height = value;
                this.RaisePropertyChanged("RD1Height");
            }
        }

        /// <summary>
        /// Lower row height, three fifths of the usable height as computed by Resize.
        /// </summary>
        private GridLength rd2Height;

        public GridLength RD2Height
        {
            get { return rd2Height; }
            set
            {
                rd2Height = value;
                this.RaisePropertyChanged("RD2Height");
            }
        }
        /// <summary>
        /// Narrower column width, half of the usable width; CD2Width is always twice this value.
        /// </summary>
        private GridLength cd1Width;

        public GridLength CD1Width
        {
            get { return cd1Width; }
            set
            {
                cd1Width = value;
                this.RaisePropertyChanged("CD1Width");
            }
        }
        private GridLength cd2Width;

        public GridLength CD2Width
        {
            get { return cd2Width; }
            set
            {
                cd2Width = value;
                this.RaisePropertyChanged("CD2Width");
            }
        }

        /// <summary>
        /// Hook that UpdateView calls at its end unless IsLogUpdate is true; because it is invoked
        /// with ?.Invoke, nothing happens while no handler is assigned.
        /// </summary>
        public delegate void ResetHtml();
        public ResetHtml ResetHtmlCallBack;

        public delegate void TranslateLog();
        public TranslateLog TranslateLogCallBack;

        /// <summary>
        /// Works out the log area size from the main window size and the tool window size. For each
        /// axis it computes a minimum from a linear formula of the main window size. If the tool
        /// window is smaller than that minimum, the minimum is used and the scroll bar is set to
        /// Auto so the content can scroll; otherwise the actual size is used and the scroll bar is
        /// hidden. The chosen height minus 120 is split 2:3 between the rows, and the chosen width
        /// minus 160 is split 1:2 between the columns.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight, double ToolWindowWidth, double ToolWindowHeight)
        {
            double ToolWindowHeightVal;
            double viewLogsHeightMin;

            // Example: MainWindowHeight 1000 gives 864.78 - 141.21 = 723.57; a ToolWindowHeight of
            // 700 gives 701 < 723.57, so the height becomes 723.57 with a vertical scroll bar.
            viewLogsHeightMin = 0.864779874213837 * MainWindowHeight - 141.2075472;

            // The +1 tolerance means a tool window within one unit of the minimum still counts as
            // large enough and keeps its own height.
            if (ToolWindowHeight + 1 < viewLogsHeightMin)
            {
                ToolWindowHeightVal = viewLogsHeightMin;
                this.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                ToolWindowHeightVal = ToolWindowHeight;
                this.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            //LogViewWidth
            double ToolWindowWidthVal;
            double viewLogsWidthMin;
            // Example: MainWindowWidth 1200 gives 981.52 - 24.52 = 957.0, rounded to 957; a
            // ToolWindowWidth of 900 is below that, so the width becomes 957 with a horizontal
            // scroll bar.
            viewLogsWidthMin = System.Math.Round((0.817934783 * MainWindowWidth - 24.52173913));

            if (ToolWindowWidth < viewLogsWidthMin)
            {
                ToolWindowWidthVal = viewLogsWidthMin;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                ToolWindowWidthVal = ToolWindowWidth;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            // With a height of 723.57, the usable height is 603.57, so RD1 = 241.43 and RD2 =
            // 362.14. GridLength rejects negative values, so a chosen height below 120 would throw
            // here.
            this.RD1Height = new GridLength(2 * (ToolWindowHeightVal - 120) / 5);
            this.RD2Height = new GridLength(3 * (ToolWindowHeightVal - 120) / 5);

            // Reads the backing field, which holds the same value as IsRibbonMinimalized. With the
            // numbers above and the ribbon shown, the rows become 221.43 and 332.14, 50 units less
            // in total.
            if (!this.isRibbonMinimalized)
            {
                this.RD1Height = new GridLength(this.RD1Height.Value - 20);
                this.RD2Height = new GridLength(this.RD2Height.Value - 30);
            }
            // With a width of 957: (957 - 160) / 2 = 398.5 for CD1 and 797 for CD2; a width below
            // 160 would give a negative GridLength and throw.
            this.CD1Width = new GridLength((ToolWindowWidthVal - 160) / 2);
            this.CD2Width = new GridLength(2 * this.CD1Width.Value);

        }

        /// <summary>
        /// At construction all three flags are false and no callback is assigned yet, so this call
        /// only builds the code table, reads the CSV flag and resets the layout and panel
        /// visibility to their defaults.
        /// </summary>
        public CLogsHistoryViewModel()
        {
            UpdateView();
        }

        /// <summary>
        /// Chooses which logs UpdateView loads; IsError is checked before IsWarning, so when both
        /// are true only error logs are shown.
        /// </summary>
        public bool IsError;
        public bool IsWarning;
        public bool IsIntelligentTap;
        /// <summary>
        /// Maps two-character uppercase code strings to display text; it is rebuilt on each
        /// UpdateView and must exist before any Set...Log method runs.
        /// </summary>
        Dictionary<string, string> ErrorDescriptList;
        /// <summary>
        /// Rebuilds the code table first because the Set...Log methods read it. It then resets the
        /// layout to Column 4, ColumnSpan 1 with every panel hidden, and leaves the branches below
        /// to switch on only the panels that apply.
        /// </summary>
        public void UpdateView(bool IsLogUpdate = false)
        {
            CreateErrorDescriptList();
            this.IsSaveCsv = CMaintenanceLogCSV.IsEnableSaveCSV();
            this.ColumnSpan = 1;
            this.Column = 4;
            IntelligentTapVisibility = Visibility.Hidden;
            ReceiverVisibility = Visibility.Hidden;
            EmitterVisibility = Visibility.Hidden;
            // In this branch the selected channel's hardware decides the receiver/emitter panels,
            // and the intelligent-tap panel is only considered when neither errors nor warnings
            // are requested. The branch is skipped when the sensor mode is NONE or the device is
            // tap-only.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode != Common.Settings.ESensorMode.NONE && CMainWindowViewModel.DclIFU.IsOnlyTAP == false)
            {
                if (IsError || IsWarning)
                {
                    // Receiver only: the receiver panel spans four columns and keeps Column 4 from
                    // the defaults.
                    if (CMainWindowViewModel.DclIFU.IsReceiver[CMainWindowViewModel.DclAppInfo.DISelectChannel] && !CMainWindowViewModel.DclIFU.IsEmitter[CMainWindowViewModel.DclAppInfo.DISelectChannel])
                    {
                        ReceiverVisibility = Visibility.Visible;
                        this.ColumnSpan = 4;
                    }
                    // Emitter only: the emitter panel spans four columns starting at Column 1.
                    if (CMainWindowViewModel.DclIFU.IsEmitter[CMainWindowViewModel.DclAppInfo.DISelectChannel] && !CMainWindowViewModel.DclIFU.IsReceiver[CMainWindowViewModel.DclAppInfo.DISelectChannel])
                    {

                        EmitterVisibility = Visibility.Visible;
                        this.ColumnSpan = 4;
                        this.Column = 1;
                    }
                    // Receiver and emitter both present: both panels are shown side by side with
                    // the default placement.
                    if (CMainWindowViewModel.DclIFU.IsEmitter[CMainWindowViewModel.DclAppInfo.DISelectChannel] && CMainWindowViewModel.DclIFU.IsReceiver[CMainWindowViewModel.DclAppInfo.DISelectChannel])
                    {
                        ReceiverVisibility = Visibility.Visible;
                        EmitterVisibility = Visibility.Visible;
                        this.ColumnSpan = 1;
                        this.Column = 4;
                    }


                    // Both receiver and emitter lists are refilled whatever the visibility checks
                    // above decided; if the channel reports neither unit, the lists are filled but
                    // both panels stay hidden.
                    if (IsError)
                    {
                        SetRecevierErrorLog();
                        SetEmitterErrorLog();
                        RecDescription = Properties.Resources.LogHistory_ErrorDescription;
                        EmtDescription = Properties.Resources.LogHistory_ErrorDescription;
                    }
                    else if (IsWarning)
                    {
                        SetRecevierWarningLog();
                        SetEmitterWarningLog();
                        RecDescription = Properties.Resources.LogHistory_WarningDescription;
                        EmtDescription = Properties.Resources.LogHistory_WarningDescription;
                    }
                }
                else if (IsIntelligentTap)
                {
                    IntelligentTapVisibility = Visibility.Visible;
                    SetIntelligentTapErrorLog();
                }
            }
            else
            {
                // Without a usable sensor mode, or for a tap-only device, both receiver and
                // emitter panels are shown for errors or warnings with the default placement.
                if (IsError || IsWarning)
                {
                    ReceiverVisibility = Visibility.Visible;
                    EmitterVisibility = Visibility.Visible;
                    this.ColumnSpan = 1;
                    this.Column = 4;
                }
                if (IsError)
                {
                    SetRecevierErrorLog();
                    SetEmitterErrorLog();
                    RecDescription = Properties.Resources.LogHistory_ErrorDescription;
                    EmtDescription = Properties.Resources.LogHistory_ErrorDescription;
                }
                else if (IsWarning)
                {
                    SetRecevierWarningLog();
                    SetEmitterWarningLog();
                    RecDescription = Properties.Resources.LogHistory_WarningDescription;
                    EmtDescription = Properties.Resources.LogHistory_WarningDescription;
                }
                // This is a separate if, not an else-if, so in this branch the intelligent-tap
                // panel can appear together with the error or warning panels.
                if (IsIntelligentTap)
                {
                    IntelligentTapVisibility = Visibility.Visible;
                    SetIntelligentTapErrorLog();
                }
            }
            // Callers that only refresh the data pass true, so the HTML reset callback is skipped.
            if (!IsLogUpdate)
            {
                ResetHtmlCallBack?.Invoke();
            }
        }

        /// <summary>
        /// Builds the table as a collection initializer, which calls Add for each entry, so a
        /// repeated key would throw ArgumentException at run time. Keys are matched with the
        /// default case-sensitive comparer, so a code in lowercase gets no description. Codes "00"
        /// and "C9" map to an empty string, and many codes share one text.
        /// </summary>
        private void CreateErrorDescriptList()
        {
            this.ErrorDescriptList = new Dictionary<string, string>()
            {
                {"11", Properties.Resources.LogHistory_ErrName_MutualInterferenceError},
                {"12", Properties.Resources.LogHistory_ErrName_ReceivingLightsLevelDeclineInfo},
                {"19", Properties.Resources.LogHistory_ErrName_PowerSupplyCapacityError},
                {"1C", Properties.Resources.LogHistory_ErrName_RecNoiseDetect},
                {"1D", Properties.Resources.LogHistory_ErrName_CommunicationError},
                {"1E", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"1F", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"30", Properties.Resources.LogHistory_ErrName_CommunicationError},
                {"31", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"32", Properties.Resources.LogHistory_ErrName_CommunicationError},
                {"34", Properties.Resources.LogHistory_ErrName_ModelError},
                {"37", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"38", Properties.Resources.LogHistory_ErrName_OtherSensorError},
                {"39", Properties.Resources.LogHistory_ErrName_ConnectionErrorEffectOfNoise},
                {"40", Properties.Resources.LogHistory_ErrName_SettingValueError},
                {"52", Properties.Resources.LogHistory_ErrName_ExternalDeviceMonitoringError},
                {"60", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"90", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"91", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"92", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"93", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"94", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"95", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"96", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"97", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"98", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"99", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"00", ""},
                {"1A", Properties.Resources.LogHistory_ErrName_NoiseRemovalInfo},
                {"2C", Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtStandardMuting},
                {"2D", Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtExitOnlyMuting},
                {"2F", Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtPositionDetectionMuting},
                {"3A", Properties.Resources.LogHistory_ErrName_ExcessiveOfBeams},
                {"3B", Properties.Resources.LogHistory_ErrName_ExcessiveOfConnectedSensors},
                {"3C", Properties.Resources.LogHistory_ErrName_ModelErrorBetweenSeriesConnection},
                {"3E", Properties.Resources.LogHistory_ErrName_ErrorBetweenEmitterReceiverSetsError_NoEmitter},
                {"3F", Properties.Resources.LogHistory_ErrName_ErrorBetweenEmitterReceiverSetsError_NoReceiver},
                {"4F", Properties.Resources.LogHistory_ErrName_CapError},
                {"6B", Properties.Resources.LogHistory_ErrName_OSSDseriesConnectionCableError},
                {"6C", Properties.Resources.LogHistory_ErrName_OSSDseriesConnectionCableError},
                {"6D", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"8E", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"9A", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"9B", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"9C", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"9E", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"9F", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A0", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A1", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A2", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A3", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A4", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"A5", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"AA", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"AB", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B2", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B3", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B4", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B5", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B6", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B7", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B8", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"B9", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"BA", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"BB", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"BC", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"BF", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"CA", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"CB", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"CC", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"CD", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"CE", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"C3", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"C4", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"C9", ""},
                {"DC", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"DD", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"DE", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"DF", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E0", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E1", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E2", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E3", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E4", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E6", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"E7", Properties.Resources.LogHistory_ErrName_DIPSWchangedInNormalOperationEffectOfNoise},
                {"E8", Properties.Resources.LogHistory_ErrName_DIPSWsettingIsDifferenceEffectOfNoise},
                {"EA", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"EB", Properties.Resources.LogHistory_ErrName_RangeSelectionSettingError},
                {"EC", Properties.Resources.LogHistory_ErrName_BlankingMonitorError},
                {"ED", Properties.Resources.LogHistory_ErrName_TeachingError},
                {"F0", Properties.Resources.LogHistory_ErrName_CommunicationQualityError},
                {"F1", Properties.Resources.LogHistory_ErrName_ParVerUnmatch},
                {"BD", Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure},
                {"2A", Properties.Resources.LogHistory_ErrName_PSDISequenceErrorSingleBreak },
                {"2B", Properties.Resources.LogHistory_ErrName_PSDISequenceErrorDoubleBreak },
                {"56", Properties.Resources.LogHistory_ErrName_OSSDWiringError },

            };
        }

        private Visibility receiverVisibility;
        public Visibility ReceiverVisibility
        {
            get { return this.receiverVisibility; }
            set
            {
                this.receiverVisibility = value;
                this.RaisePropertyChanged("ReceiverVisibility");
            }
        }

        private Visibility emitterVisibility;
        public Visibility EmitterVisibility
        {
            get { return this.emitterVisibility; }
            set
            {
                this.emitterVisibility = value;
                this.RaisePropertyChanged("EmitterVisibility");
            }
        }
        private Visibility intelligentTapVisibility;
        public Visibility IntelligentTapVisibility
        {
            get { return this.intelligentTapVisibility; }
            set
            {
                this.intelligentTapVisibility = value;
                this.RaisePropertyChanged("IntelligentTapVisibility");
            }
        }

        /// <summary>
        /// The Set...Log methods replace this collection with a new instance instead of clearing
        /// it, so the setter raises a change notification and bindings switch to the new list.
        /// </summary>
        private ObservableCollection<ErrorLog> _receiverLogs = new ObservableCollection<ErrorLog>();
        public ObservableCollection<ErrorLog> ReceiverLogs
        {
            set
            {
                this._receiverLogs = value;
                this.RaisePropertyChanged("ReceiverLogs");
            }
            get { return this._receiverLogs; }
        }

        private ObservableCollection<ErrorLog> _emitterLogs = new ObservableCollection<ErrorLog>();
        public ObservableCollection<ErrorLog> EmitterLogs
        {
            set
            {
                this._emitterLogs = value;
                this.RaisePropertyChanged("EmitterLogs");
            }
            get { return this._emitterLogs; }
        }
        private ObservableCollection<ErrorLog> _intelligentTapLogs = new ObservableCollection<ErrorLog>();
        public ObservableCollection<ErrorLog> IntelligentTapLogs
        {
            set
            {
                this._intelligentTapLogs = value;
                this.RaisePropertyChanged("IntelligentTapLogs");
            }
            get { return this._intelligentTapLogs; }
        }

        /// <summary>
        /// Grid column of the panel placement chosen by UpdateView: 4 by default and when both
        /// units are present or only the receiver, and 1 when only the emitter is present.
        /// </summary>
        private int column;
        public int Column
        {
            get { return column; }
            set
            {
                this.column = value;
                this.RaisePropertyChanged("Column");
            }
        }
        /// <summary>
        /// 1 when receiver and emitter panels sit side by side, 4 when a single panel takes the
        /// full width.
        /// </summary>
        private int columnSpan;
        public int ColumnSpan
        {
            get { return columnSpan; }
            set
            {
                this.columnSpan = value;
                this.RaisePropertyChanged("ColumnSpan");
            }
        }
        /// <summary>
        /// Refreshed from CMaintenanceLogCSV.IsEnableSaveCSV on each UpdateView call.
        /// </summary>
        private bool isSaveCsv;
        public bool IsSaveCsv
        {
            get { return this.isSaveCsv; }
            set
            {
                this.isSaveCsv = value;
                this.RaisePropertyChanged("IsSaveCsv");
            }
        }
        private string recDescription;
        public string RecDescription
        {
            get { return this.recDescription; }
            set
            {
                this.recDescription = value;
                this.RaisePropertyChanged("RecDescription");
            }
        }
        private string emtDescription;
        public string EmtDescription
        {
            get { return this.emtDescription; }
            set
            {
                this.emtDescription = value;
                this.RaisePropertyChanged("EmtDescription");
            }
        }
        /// <summary>
        /// Created on first access and then reused for the life of the view model.
        /// </summary>
        private ICommand cmd_SaveCSV;
        public ICommand Cmd_SaveCSV
        {
            get
            {
                if (this.cmd_SaveCSV == null)
                    this.cmd_SaveCSV = new RelayCommand(Cmd_SaveCSVExecute);
                return this.cmd_SaveCSV;
            }
        }
        /// <summary>
        /// Makes a new CMaintenanceLogCSV on each run and leaves the whole save to its SaveCSV
        /// method; nothing is returned or caught here.
        /// </summary>
        private void Cmd_SaveCSVExecute()
        {
            CMaintenanceLogCSV CsvWriter = new CMaintenanceLogCSV();
            CsvWriter.SaveCSV();
        }



        /// <summary>
        /// Builds the receiver error list for the selected channel from two lists, CPU A and CPU B.
        /// For each index, a CPU A entry whose code is "C9" is replaced by the CPU B entry at the
        /// same index. This needs the CPU B list to hold at least as many entries as the CPU A list
        /// after trimming; otherwise ElementAt throws for any "C9" past its end.
        /// </summary>
        private void SetRecevierErrorLog()
        {
            int DispCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int ItemSeqNum = 1;
            this.ReceiverLogs = new ObservableCollection<ErrorLog>();

            List<CErrorLogDtl> LDstCPUAListCh1 = CMainWindowViewModel.DclErrorLog[DispCh].GetAllErrorLogDtl_CPUA();
            List<CErrorLogDtl> LDstCPUBListCh1 = CMainWindowViewModel.DclErrorLog[DispCh].GetAllErrorLogDtl_CPUB();
            List<CErrorLogDtl> LList = new List<CErrorLogDtl>();
            // Example: 73 entries gives RemoveRange(0, 23), which leaves the last 50; each list is
            // trimmed on its own, so both end aligned at their last entries.
            if (LDstCPUAListCh1.Count > 50)
            { LDstCPUAListCh1.RemoveRange(0, LDstCPUAListCh1.Count - LogNum); }
            if (LDstCPUBListCh1.Count > 50)
            { LDstCPUBListCh1.RemoveRange(0, LDstCPUBListCh1.Count - LogNum); }
            for (int i = 0; i < LDstCPUAListCh1.Count; i++)
            {
                CErrorLogDtl LDstBListTemp = LDstCPUAListCh1.ElementAt(i);
                if (LDstBListTemp.GetErrorCode().Equals("C9"))
                {
                    LList.Add(LDstCPUBListCh1.ElementAt(i));
                }
                else
                {
                    LList.Add(LDstCPUAListCh1.ElementAt(i));
                }
            }
            // Works from the merged list, so an entry that came from CPU B is numbered and
            // described the same way as a CPU A entry.
            foreach (CErrorLogDtl item in LList)
            {
                ErrorLog logData = new ErrorLog();
                logData.ErrCode = item.GetErrorCode();
                // Rows with code "00" are dropped and use no sequence number, so ErrSeq runs
                // without gaps: codes 11, 00, 1C get ErrSeq 1 and 2.
                if (!logData.ErrCode.Equals("00"))
                {
                    logData.ErrSeq = ItemSeqNum;
                    ItemSeqNum++;
                    string value;
                    // A code not in the table leaves Description at whatever ErrorLog defaults to.
                    var IsDescriptionExists = this.ErrorDescriptList.TryGetValue(logData.ErrCode, out value);
                    if (IsDescriptionExists)
                    {
                        logData.Description = value;
                    }
                    logData.PowerOnTime = item.GetIntgPowerOnTime();
                    logData.SubErrCode = item.GetSubErrorCode();
                    this.ReceiverLogs.Add(logData);
                }
            }
        }

        /// <summary>
        /// Builds the receiver warning list from the CPU A warning log only, with no "C9"
        /// substitution. Warning codes are looked up in the same table as error codes.
        /// </summary>
        private void SetRecevierWarningLog()
        {
            int DispCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int ItemSeqNum = 1;
            this.ReceiverLogs = new ObservableCollection<ErrorLog>();

            List<CWarningLogDtl> LDstCPUAListCh1 = CMainWindowViewModel.DclWarningLog[DispCh].GetAllWarningLogDtl_CPUA();
            if (LDstCPUAListCh1.Count > 50)
            { LDstCPUAListCh1.RemoveRange(0, LDstCPUAListCh1.Count - LogNum); }

            foreach (CWarningLogDtl item in LDstCPUAListCh1)
            {
                ErrorLog logData = new ErrorLog();
                logData.ErrCode = item.GetWarningCode();
                if (!logData.ErrCode.Equals("00"))
                {
                    logData.ErrSeq = ItemSeqNum;
                    ItemSeqNum++;
                    string value;
                    var IsDescriptionExists = this.ErrorDescriptList.TryGetValue(logData.ErrCode, out value);
                    if (IsDescriptionExists)
                    {
                        logData.Description = value;
                    }
                    logData.PowerOnTime = item.GetIntgPowerOnTime();
                    logData.SubErrCode = item.GetSubWarningCode();
                    this.ReceiverLogs.Add(logData);
                }
            }
        }

        /// <summary>
        /// Builds the emitter error list from the channel's emitter error log, with the same
        /// trimming, "00" filtering and numbering as the receiver list.
        /// </summary>
        private void SetEmitterErrorLog()
        {
            int DispCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int ItemSeqNum = 1;
            this.EmitterLogs = new ObservableCollection<ErrorLog>();

            List<CErrorLogDtl> LDstCPUAListCh1 = CMainWindowViewModel.DclErrorLog[DispCh].GetAllErrorLogDtl_EMT();
            if (LDstCPUAListCh1.Count > 50)
            { LDstCPUAListCh1.RemoveRange(0, LDstCPUAListCh1.Count - LogNum); }
            foreach (CErrorLogDtl item in LDstCPUAListCh1)
            {
                ErrorLog logData = new ErrorLog();
                logData.ErrCode = item.GetErrorCode();
                if (!logData.ErrCode.Equals("00"))
                {
                    logData.ErrSeq = ItemSeqNum;
                    ItemSeqNum++;
                    string value;
                    var IsDescriptionExists = this.ErrorDescriptList.TryGetValue(logData.ErrCode, out value);
                    if (IsDescriptionExists)
                    {
                        logData.Description = value;
                    }
                    logData.PowerOnTime = item.GetIntgPowerOnTime();
                    logData.SubErrCode = item.GetSubErrorCode();
                    this.EmitterLogs.Add(logData);
                }
            }
        }
        /// <summary>
        /// Builds the intelligent-tap error list from the channel's tap error log, with the same
        /// trimming, filtering and numbering, and fills IntelligentTapLogs.
        /// </summary>
        private void SetIntelligentTapErrorLog()
        {
            int DispCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int ItemSeqNum = 1;
            this.IntelligentTapLogs = new ObservableCollection<ErrorLog>();

            List<CErrorLogDtl> LDstCPUAListCh1 = CMainWindowViewModel.DclErrorLog[DispCh].GetAllErrorLogDtl_ITP();
            if (LDstCPUAListCh1.Count > 50)
            { LDstCPUAListCh1.RemoveRange(0, LDstCPUAListCh1.Count - LogNum); }
            foreach (CErrorLogDtl item in LDstCPUAListCh1)
            {
                ErrorLog logData = new ErrorLog();
                logData.ErrCode = item.GetErrorCode();
                if (!logData.ErrCode.Equals("00"))
                {
                    logData.ErrSeq = ItemSeqNum;
                    ItemSeqNum++;
                    string value;
                    var IsDescriptionExists = this.ErrorDescriptList.TryGetValue(logData.ErrCode, out value);
                    if (IsDescriptionExists)
                    {
                        logData.Description = value;
                    }
                    logData.PowerOnTime = item.GetIntgPowerOnTime();
                    logData.SubErrCode = item.GetSubErrorCode();
                    this.IntelligentTapLogs.Add(logData);
                }
            }
        }

        /// <summary>
        /// Builds the emitter warning list from the channel's emitter warning log. It replaces
        /// EmitterLogs in the same way as SetEmitterErrorLog, so whichever of the two runs last
        /// decides the emitter panel's content.
        /// </summary>
        private void SetEmitterWarningLog()
        {
            int DispCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int ItemSeqNum = 1;
            this.EmitterLogs = new ObservableCollection<ErrorLog>();

            List<CWarningLogDtl> LDstCPUAListCh1 = CMainWindowViewModel.DclWarningLog[DispCh].GetAllWarningLogDtl_EMT();
            if (LDstCPUAListCh1.Count > 50)
            { LDstCPUAListCh1.RemoveRange(0, LDstCPUAListCh1.Count - LogNum); }
            foreach (CWarningLogDtl item in LDstCPUAListCh1)
            {
                ErrorLog logData = new ErrorLog();
                logData.ErrCode = item.GetWarningCode();
                if (!logData.ErrCode.Equals("00"))
                {
                    logData.ErrSeq = ItemSeqNum;
                    ItemSeqNum++;
                    string value;
                    var IsDescriptionExists = this.ErrorDescriptList.TryGetValue(logData.ErrCode, out value);
                    if (IsDescriptionExists)
                    {
                        logData.Description = value;
                    }
                    logData.PowerOnTime = item.GetIntgPowerOnTime();
                    logData.SubErrCode = item.GetSubWarningCode();
                    this.EmitterLogs.Add(logData);
                }
            }
        }
    }
}
