/*
 * Builds the muting-statistics screen state. Timing records come in one at a time through
 * GetOneData, as a full set read from the device, or from a CSV file. Up to 100 of them are shown
 * as rows, with the mean and population standard deviation of the T1 and T4 times and min/max
 * judgment colours, and the whole record set can be written back to CSV. Records are held twice:
 * MutAnalysisDatas holds the displayed rows, and the detail list inside the static
 * CMainWindowViewModel.DclMutStatisticsData is what SaveLog writes. The sensor header fields
 * (form, beams, pitch) and the DclMutFunc muting settings are snapshotted when collection starts,
 * a log is retrieved or a file is loaded, and SaveLog writes them in the fixed row layout that
 * OnOpenLogButton reads back. Most operations end by invoking the UpdateNormalDistributionGraph
 * callback and UpdataView, which recompute enablement, the Start/Stop caption and the statistics
 * from static application state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using SDManager3.View;
using SDManager3.ViewModel.Parameter;

using System.Windows.Controls;
using Microsoft.VisualBasic.FileIO;
using System.IO;
using Microsoft.Win32;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Much of the state this class reads and writes lives in static members of
    /// CMainWindowViewModel (app info, settings parameter, interface object, statistics data), so
    /// its results depend on what other parts of the program have set there.
    /// </summary>
    public class CMutSixSigmaAnalyzeViewModel : CViewModelBase
    {
        public delegate void CallBack();

        /// <summary>
        /// Callback that redraws the normal distribution diagram. Most callers in this class invoke
        /// it without a null check, so it must be assigned before data arrives or a log is cleared,
        /// loaded or retrieved.
        /// </summary>
        public CallBack UpdateNormalDistributionGraph;

        //画面サイズ変更コントロールに必要な変数
        private bool isRibbonMinimalized;
        /// <summary>
        /// Read by Resize, so it must be set before Resize is called; the row height loses an extra
        /// 50 only while this is false.
        /// </summary>
        public bool IsRibbonMinimalized
        {
            get { return this.isRibbonMinimalized; }
            set { this.isRibbonMinimalized = value;
                RaisePropertyChanged("IsRibbonMinimalized");
            }
        }

        private ScrollBarVisibility horizontalScrollBarVisibility;
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return this.horizontalScrollBarVisibility; }
            set { this.horizontalScrollBarVisibility = value;
                RaisePropertyChanged("HorizontalScrollBarVisibility");
            }
        }

        private ScrollBarVisibility verticalScrollBarVisibility;
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return this.verticalScrollBarVisibility; }
            set { this.verticalScrollBarVisibility = value;
                RaisePropertyChanged("VerticalScrollBarVisibility");
            }
        }

        /// <summary>
        /// Receives the font size that Resize computes from the main window height; invoked with no
        /// null check, so it must be assigned before the first Resize call.
        /// </summary>
        public FontUpdate FontSizeUpdate;
        public delegate void FontUpdate(double FontSize);

        private GridLength rd1Height;
        public GridLength RD1Height
        {
            get { return this.rd1Height; }
            set { this.rd1Height = value;
                RaisePropertyChanged("RD1Height");
            }
        }

        private GridLength cd1Width;
        public GridLength CD1Width
        {
            get { return this.cd1Width; }
            set
            {
                this.cd1Width = value;
                RaisePropertyChanged("CD1Width");
            }
        }

        /// <summary>
        /// Fits the tool window to the main window. Each minimum size is a linear function of the
        /// main window size, and a scroll bar is switched to Auto only when the current tool size
        /// is more than one unit below that minimum. The font size is linear in the main window
        /// height, and the row height is derived from the tool height chosen here.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight,
            double ToolWindowWidth, double ToolWindowHeight)
        {
            //ツールウインドウサイズをメインウインドウサイズに合わせて変更する
            //垂直スクロールバーの表示制御
            double MinWindowHeight = 0.864779874 * MainWindowHeight - 141.2075472;

            double NewToolWindowHeight;
            // Example: MainWindowHeight 800 gives a minimum of about 550.6; a ToolWindowHeight of
            // 500 passes 501 < 550.6, so the height becomes 550.6 and the vertical bar is set to
            // Auto. The +1 keeps a height within one unit of the minimum from switching the bar
            // on.
            if (ToolWindowHeight + 1 < MinWindowHeight)
            {
                NewToolWindowHeight = MinWindowHeight;
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                NewToolWindowHeight = ToolWindowHeight;
                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            //水平スクロールバーの表示制御
            double MinWindowWidth = Math.Round(0.817934783 * MainWindowWidth - 24.52173913);
            double NewToolWindowWidth;
            // Width follows the same rule, but its minimum is rounded: MainWindowWidth 1000 gives
            // 817.934783 - 24.52173913 = 793.41, rounded to 793.
            if (ToolWindowWidth + 1 < MinWindowWidth)
            {
                NewToolWindowWidth = MinWindowWidth;
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                NewToolWindowWidth = ToolWindowWidth;
                HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }


            //メインウインドウの大きさに応じて、フォントサイズ、Grid（Column側）、Grid（Row側）の
            //サイズをそれぞれ変更する
            double ret1 = 0.018867925 * MainWindowHeight - 3.924528302;
            // With MainWindowHeight 800 the font size passed out is 0.018867925 * 800 -
            // 3.924528302, about 11.17.
            FontSizeUpdate(ret1);

            // Row height is the chosen tool height less a fixed 357. Continuing the 550.6 example
            // this gives 193.6, and 143.6 once the ribbon adjustment below applies.
            RD1Height = new GridLength(NewToolWindowHeight - 357);
            //Ribbonが最小化されていない場合だけ、さらに-50する
            if (!isRibbonMinimalized)
            {
                // Reads the value just set back through the property, so this raises a second
                // RD1Height change notification.
                RD1Height = new GridLength(RD1Height.Value - 50);
                
            }

            // Column width is fixed at 230 whatever the window sizes.
            CD1Width = new GridLength(230);

        }

        //画面サイズ変更コントロールに必要な変数 ここまで

        //ログ保存用データ
        private CMutFunc                DclMutFunc = new CMutFunc();
        /// <summary>
        /// Together with DclMutFunc above, these arrays hold the header snapshot for a saved log,
        /// one slot per channel for up to three channels. OnStartStop, RetlieveLog and
        /// OnOpenLogButton fill them and SaveLog writes them. Until one of those runs, the slots
        /// are null and concatenate as empty text.
        /// </summary>
        private string[]                DstrForm = new string[3];
        private string[]                DstrBeams = new string[3];
        private string[]                DstrPitch = new string[3];
        private List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();
        /// <summary>
        /// Selects what SaveLog writes after the column header line.
        /// </summary>
        private EOutputTarget           DeOutputTarget = EOutputTarget.ALL;

        /// <summary>
        /// Property setters here have side effects, so their order matters. Assigning
        /// SelectedSigmaValue runs UpdataView, which sets the enable flags from the read state. The
        /// assignments after it then overwrite those flags with the constructor's own rule.
        /// </summary>
        public CMutSixSigmaAnalyzeViewModel()
        {
            StartStop = Resources.SixSigma_Start;

            List<string> dclMulfi = new List<string>();
            // The sigma choices are formatted with one decimal in the current culture, for example
            // "2.6", "3.0" and "6.0". SelectedSigmaValue below uses the same format, so it equals
            // the "3.0" entry.
            dclMulfi.Add((2.6).ToString("F1"));
            dclMulfi.Add((3).ToString("F1"));
            dclMulfi.Add((6).ToString("F1"));
            m_Sigma_List = dclMulfi;

            // Goes through the setter. The graph callback fires only if
            // CMainWindowViewModel.DclVmMutSixSigmaAnalyze is already set, and UpdataView runs
            // during construction.
            SelectedSigmaValue = (3).ToString("F1");
            IsEnableStartStop = false;
            IsEnableGetLog = false;

            // UpdataView enables on any non-default read state. The constructor enables Start/Stop
            // and Get Log only for the two completed read states or after a file read.
            // IsEnableGetLog still stays false offline, because its setter forces that.
            if ((CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.READ_COMP_USER) ||
                (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.READ_COMP_ADMIN) ||
                CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                IsEnableStartStop = true;
                IsEnableGetLog = true;
            }

            IsEnableSaveLog = false;

            MutType = CMutTypeStandardInfo.Create();
            // Setting SelectedMutType already runs ViewChangeControl, which is then called once
            // more at the end of the constructor.
            SelectedMutType = EMutTypeStandard.CLOSS;

            // Both judgment brushes start grey. minJudge is assigned through its field, so no
            // MinJudge change notification is raised here.
            MaxJudge = Brushes.Gray;
            minJudge = Brushes.Gray;
            ViewChangeControl();
        }

        /// <summary>
        /// Rows shown in the grid. GetOneData and OnOpenLogButton keep it to at most
        /// MAX_NUM_OF_LIST_ITEMS rows, while RetlieveLog adds every retrieved record. The setter
        /// replaces the whole collection and notifies, which OnClearLogButton and RetlieveLog rely
        /// on.
        /// </summary>
        private ObservableCollection<MutAnalysisData> mutAnalysisDatas = new ObservableCollection<MutAnalysisData>();
        /// <summary>ミューティング履歴情報</summary>
        public ObservableCollection<MutAnalysisData> MutAnalysisDatas{
            get { return mutAnalysisDatas; }
            set { mutAnalysisDatas = value; RaisePropertyChanged("MutAnalysisDatas"); }
        }


        /// <summary>
        /// Row cap for the grid only. The detail list in CMainWindowViewModel.DclMutStatisticsData
        /// keeps every record, and SaveLog writes them all.
        /// </summary>
        private const int MAX_NUM_OF_LIST_ITEMS = 100;

        /// <summary>
        /// UpdateAnalysis sets the statistic strings below. A value under 100 gets one decimal, 100
        /// and above is shown as a whole number, and all are emptied when there are no rows.
        /// </summary>
        private string t1Average;
        /// <summary>Timing設定 M1平均時間</summary>
        public string T1Average {
            get { return this.t1Average; }
            set { this.t1Average = value; RaisePropertyChanged("T1Average"); }
        }

        private string t4Average;
        /// <summary>Timing設定 M4平均時間</summary>
        public string T4Average {
            get { return this.t4Average; }
            set { this.t4Average = value; RaisePropertyChanged("T4Average"); }
        }

        private string t5Average;
        /// <summary>Timing設定 M5平均時間</summary>
        public string T5Average {
            get { return this.t5Average; }
            set { this.t5Average = value; RaisePropertyChanged("T5Average"); }
        }

        private string t1StdDeviation;
        /// <summary>Timing設定 M1標準偏差</summary>
        public string T1StdDeviation {
            get { return this.t1StdDeviation; }
            set { this.t1StdDeviation = value; RaisePropertyChanged("T1StdDeviation"); }
        }

        private string t4StdDeviation;
        /// <summary>Timing設定 M4標準偏差</summary>
        public string T4StdDeviation {
            get { return this.t4StdDeviation; }
            set { this.t4StdDeviation = value; RaisePropertyChanged("T4StdDeviation"); }
        }

        private string t5StdDeviation;
        /// <summary>Timing設定 M5標準偏差</summary>
        public string T5StdDeviation {
            get { return this.t5StdDeviation; }
            set { this.t5StdDeviation = value; RaisePropertyChanged("T5StdDeviation"); }
        }

        /// <summary>
        /// The caption doubles as the running state. OnStartStop compares it with the localized
        /// Start resource to decide between starting and stopping, so it must hold one of the two
        /// resource strings in the current language.
        /// </summary>
        private string startStop;
        /// <summary>Timing設定 Start/Stop</summary>
        public string StartStop {
            get { return this.startStop; }
            set { this.startStop = value; RaisePropertyChanged("StartStop"); }
        }

        private bool isEnableStartStop;
        /// <summary>Timing設定 Start/Stop利用可能かどうかのフラグ</summary>
        public bool IsEnableStartStop
        {
            get { return this.isEnableStartStop; }
            set { this.isEnableStartStop = value; RaisePropertyChanged("IsEnableStartStop"); }
        }

        /// <summary>
        /// Nothing in this class assigns the SixSigma_* strings. JudgeTiming reads them, and the
        /// judge methods parse most of them with double.Parse, so they must hold numbers before a
        /// judgment runs; T1max may also hold "∞".
        /// </summary>
        private string sixSigma_T1minData;
        /// <summary>Timing設定 T1min値</summary>
        public String SixSigma_T1minData {
            get { return sixSigma_T1minData; }
            set { this.sixSigma_T1minData = value; RaisePropertyChanged("SixSigma_T1minData"); }
        }

        private string sixSigma_T1maxData;
        /// <summary>Timing設定 T1max値</summary>
        public String SixSigma_T1maxData
        {
            get { return sixSigma_T1maxData; }
            set
            {
                // Normalises the upper limit: a value that does not parse, or parses to zero, is
                // stored as "∞". For example, "0" and "abc" both become "∞", while "1500" is kept.
                // JudgeMaxTiming later fails to parse "∞" and uses double.MaxValue, so zero means
                // no upper limit.
                double ret;
                bool retConv = double.TryParse(value, out ret);
                //数値ではない
                if (!retConv)
                {
                    sixSigma_T1maxData = "∞";
                }
                else
                {
                    //設定値が0の場合、制限なしとする
                    if (ret == 0)
                    {
                        sixSigma_T1maxData = "∞";   //制限無し
                    }
                    else
                    {
                        sixSigma_T1maxData = value;
                    }
                }
                this.RaisePropertyChanged("SixSigma_T1maxData");
            }
        }


        private string sixSigma_AssumedminData;
        /// <summary>Timing設定 AssumedMin値</summary>
        public String SixSigma_AssumedminData
        {
            get { return sixSigma_AssumedminData; }
            set { this.sixSigma_AssumedminData = value; RaisePropertyChanged("SixSigma_AssumedminData"); }
        }

        private string sixSigma_AssumedmaxData;
        /// <summary>Timing設定 AssumedMax値</summary>
        public String SixSigma_AssumedmaxData
        {
            get { return sixSigma_AssumedmaxData; }
            set { this.sixSigma_AssumedmaxData = value; RaisePropertyChanged("SixSigma_AssumedmaxData"); }
        }

        private string sixSigma_MeasuredminData;
        /// <summary>Timing設定 Measuredmin値</summary>
        public String SixSigma_MeasuredminData
        {
            get { return sixSigma_MeasuredminData; }
            set { this.sixSigma_MeasuredminData = value; RaisePropertyChanged("SixSigma_MeasuredminData"); }
        }

        private string sixSigma_MeasuredmaxData;
        /// <summary>Timing設定 Measuredmax値</summary>
        public String SixSigma_MeasuredmaxData
        {
            get { return sixSigma_MeasuredmaxData; }
            set { this.sixSigma_MeasuredmaxData = value; RaisePropertyChanged("SixSigma_MeasuredmaxData"); }
        }

        private string sixSigma_T4Data;
        /// <summary>Timing設定 T4</summary>
        public String SixSigma_T4Data
        {
            get { return this.sixSigma_T4Data; }
            set { this.sixSigma_T4Data = value; RaisePropertyChanged("SixSigma_T4Data"); }
        }

        private IEnumerable<CMutTypeStandardInfo> mutType;
        /// <summary>MutType値</summary>
        public IEnumerable<CMutTypeStandardInfo> MutType {
            get { return mutType; }
            set { mutType = value; RaisePropertyChanged("MutType"); }
        }

        private EMutTypeStandard selectedMutType;
        /// <summary>Timing設定 selectedMutType</summary>
        public EMutTypeStandard SelectedMutType
        {
            get { return this.selectedMutType; }
            set
            {
                this.selectedMutType = value;
                // ViewChangeControl reads the operation mode from the settings parameter, not this
                // value. The panels therefore follow the device setting even when the selection
                // differs.
                ViewChangeControl();
                RaisePropertyChanged("SelectedMutType");
            }
        }

        private Visibility isVisibleStandardExit;
        /// <summary>Timing設定 IsVisibleStandardExit</summary>
        public Visibility IsVisibleStandardExit
        {
            get { return this.isVisibleStandardExit; }
            set { this.isVisibleStandardExit = value; RaisePropertyChanged("IsVisibleStandardExit"); }
        }

        private Visibility isVisiblePosition;
        /// <summary>Timing設定 IsVisiblePosition</summary>
        public Visibility IsVisiblePosition
        {
            get { return this.isVisiblePosition; }
            set { this.isVisiblePosition = value; RaisePropertyChanged("IsVisiblePosition"); }
        }

        private List<String> m_Sigma_List;
        /// <summary>Timing設定 Sigma値リスト</summary>
        public List<String> Sigma_List
        {
            get { return m_Sigma_List; }
            set { this.m_Sigma_List = value; RaisePropertyChanged("Sigma_List"); }
        }

        private string selectedSigmaValue;
        /// <summary>Timing設定 Sigma値</summary>
        public String SelectedSigmaValue
        {
            get { return this.selectedSigmaValue; }
            set
            {
                this.selectedSigmaValue = value;
                
                // The graph callback runs only once the static
                // CMainWindowViewModel.DclVmMutSixSigmaAnalyze reference exists. UpdataView runs
                // regardless, so changing sigma also refreshes enablement, statistics and
                // judgments.
                if(CMainWindowViewModel.DclVmMutSixSigmaAnalyze != null){
                    UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新
                }
                UpdataView();
                this.RaisePropertyChanged("SelectedSigmaValue");
            }
        }

        private bool isEnableGetLog;
        /// <summary>Get Logフラグ</summary>
        public bool IsEnableGetLog
        {
            get { return this.isEnableGetLog; }
            set { 
                // Offline mode overrides the requested value, so Get Log stays disabled while
                // DclAppInfo.IsOffline is true, whichever code sets it.
                if (CMainWindowViewModel.DclAppInfo.IsOffline)
                {
                    this.isEnableGetLog = false;
                }
                else
                {
                    this.isEnableGetLog = value;
                }
                RaisePropertyChanged("IsEnableGetLog");
            }
        }

        private bool isEnableSaveLog;
        /// <summary>Save Logフラグ</summary>
        public bool IsEnableSaveLog
        {
            get { return this.isEnableSaveLog; }
            set { this.isEnableSaveLog = value; RaisePropertyChanged("IsEnableSaveLog"); }
        }

        private bool isEnableClearLog;
        /// <summary>Clear Logフラグ</summary>
        public bool IsEnableClearLog
        {
            get { return this.isEnableClearLog; }
            set { this.isEnableClearLog = value; RaisePropertyChanged("IsEnableClearLog"); }
        }

        private Brush minJudge;
        /// <summary>色変え（min値）</summary>
        public Brush MinJudge
        {
            get { return minJudge; }
            set { minJudge = value; RaisePropertyChanged("MinJudge"); }
        }

        private Brush maxJudge;
        /// <summary>色変え（max値）</summary>
        public Brush MaxJudge
        {
            get { return maxJudge; }
            set { maxJudge = value; RaisePropertyChanged("MaxJudge"); }
        }

        private ICommand cmd_SaveLog;
        public ICommand Cmd_SaveLog
        {
            get
            {
                // Created on first read and then reused, so a binding always gets the same command
                // instance.
                if (this.cmd_SaveLog == null)
                {
                    this.cmd_SaveLog = new RelayCommand(this.Cmd_SaveLogExecute);
                }
                return this.cmd_SaveLog;
            }
        }

        private void Cmd_SaveLogExecute()
        {
            SaveLog();
        }

        private ICommand cmd_ClearLog;
        public ICommand Cmd_ClearLog
        {
            get
            {
                if (this.cmd_ClearLog == null)
                {
                    this.cmd_ClearLog = new RelayCommand(this.Cmd_ClearLogExecute);
                }
                return this.cmd_ClearLog;
            }
        }

        /// <summary>
        /// Asks for confirmation, then hands OnClearLogButton to
        /// CMainWindowViewModel.ActionForTeachInModeDelegate instead of calling it directly. Cancel
        /// leaves everything unchanged.
        /// </summary>
        private void Cmd_ClearLogExecute()
        {
            if (MessageBox.Show(Resources.SixSigma_ClearLog_Comfirm,
                "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Action act_logClear = new Action(OnClearLogButton);
                CMainWindowViewModel.ActionForTeachInModeDelegate(act_logClear);
            }
        }

        /// <summary>
        /// Refreshes text that depends on the current language. The Start/Stop caption must be
        /// re-read here because OnStartStop compares it with the resource string. A caption left in
        /// the old language would not equal the new Start text, and OnStartStop would take the stop
        /// branch.
        /// </summary>
        public void UpdateViewLang()
        {
            //StartStop制御
            if (View.CMutSixSigmaAnalyze.IsWorking())
            {
                //動作中
                StartStop = Resources.SixSigma_Stop;
            }
            else
            {
                //停止中
                StartStop = Resources.SixSigma_Start;
            }

            
            // The type list is rebuilt so its display text is regenerated. The previous selection
            // is saved first and reassigned afterwards, which also reruns ViewChangeControl.
            EMutTypeStandard selected = SelectedMutType;
            //mutタイプ用にファンクションの再生成して再設定
            MutType = CMutTypeStandardInfo.Create();
            SelectedMutType = selected;
            
            //正規分布ダイアグラム更新
            if (UpdateNormalDistributionGraph != null){
                // Unlike most callers in this class, this one checks the callback for null before
                // invoking it.
                UpdateNormalDistributionGraph();
            }
        }

        /// <summary>
        /// Clears only the displayed rows and disables Save Log. The detail list in
        /// CMainWindowViewModel.DclMutStatisticsData and the statistic strings are left as they
        /// are.
        /// </summary>
        public void InitData()
        {
            MutAnalysisDatas.Clear();
            IsEnableSaveLog = false;
        }

        /// <summary>
        /// Adds one received record, and the grid is rebuilt newest first. Up to 99 existing rows
        /// are copied into new row objects with DataSeqNum raised by one, and the new record goes
        /// on top as number 1. The record is also appended to the global detail list, which has no
        /// cap. Statistics and the graph are refreshed afterwards; the graph callback is invoked
        /// without a null check.
        /// </summary>
        public void GetOneData(CMutStatisticsDataDtl DclMutStatisticsDataDtl)
        {
            MutAnalysisData dclMulad = new MutAnalysisData();

            //最後から2項目目までを移して最後に一番新しいデータを入れ直す
            List<MutAnalysisData> dclLmulad = new List<MutAnalysisData>(mutAnalysisDatas);
            int iCount = dclLmulad.Count();
            // Example: with 100 rows shown, iCount is cut to 99, so the oldest row (index 99) is
            // dropped and the grid returns to 100 rows once the new one is inserted. With 5 rows,
            // all 5 are kept and renumbered 2 to 6.
            if (MAX_NUM_OF_LIST_ITEMS - 1 < iCount)
            {
                iCount = MAX_NUM_OF_LIST_ITEMS - 1;
            }

            MutAnalysisDatas.Clear();
            for (int i = 0; i < iCount; i++)
            {
                MutAnalysisData dclMnlad2 = new MutAnalysisData();
                dclMnlad2.DataSeqNum = dclLmulad[i].DataSeqNum + 1;
                dclMnlad2.T1Time = dclLmulad[i].T1Time;
                dclMnlad2.T2Time = dclLmulad[i].T2Time;
                dclMnlad2.T3Time = dclLmulad[i].T3Time;
                dclMnlad2.T4Time = dclLmulad[i].T4Time;
                dclMnlad2.T5Time = dclLmulad[i].T5Time;
                dclMnlad2.BlockedChannel = dclLmulad[i].BlockedChannel;
                dclMnlad2.BlockedBottomAxis = dclLmulad[i].BlockedBottomAxis;
                dclMnlad2.BlockedTopAxis = dclLmulad[i].BlockedTopAxis;
                dclMnlad2.SeqFlag = dclLmulad[i].SeqFlag;
                MutAnalysisDatas.Add(dclMnlad2);
            }

            //受信したデータに対しDataSeqを設定
            List<CMutStatisticsDataDtl> listMutStatisticsDataDtl = CMainWindowViewModel.DclMutStatisticsData.GetMutStatisticsDataDtl();
            // The record's DataSeq is the list length before it is added. Records arriving through
            // this path are therefore numbered from 0 in arrival order.
            DclMutStatisticsDataDtl.SetDataSeq((uint)listMutStatisticsDataDtl.Count());
            listMutStatisticsDataDtl.Add(DclMutStatisticsDataDtl);

            dclMulad.DataSeqNum = 1;
            dclMulad.T1Time = DclMutStatisticsDataDtl.GetTime1().ToString();
            dclMulad.T2Time = DclMutStatisticsDataDtl.GetTime2().ToString();
            dclMulad.T3Time = DclMutStatisticsDataDtl.GetTime3().ToString();
            dclMulad.T4Time = DclMutStatisticsDataDtl.GetTime4().ToString();
            dclMulad.T5Time = DclMutStatisticsDataDtl.GetTime5().ToString();
            dclMulad.BlockedChannel = DclMutStatisticsDataDtl.GetBlockedChannel().ToString();
            dclMulad.BlockedBottomAxis = DclMutStatisticsDataDtl.GetBlockedBottomAxisNum().ToString();
            dclMulad.BlockedTopAxis = DclMutStatisticsDataDtl.GetBlockedTopAxisNum().ToString();
            dclMulad.SeqFlag = DclMutStatisticsDataDtl.GetSeqErrorFlag().ToString();

            // Inserted after the copy loop, so it lands at index 0 above the renumbered rows.
            mutAnalysisDatas.Insert(0, dclMulad);

            UpdateAnalysis();
            UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新
        }

        /// <summary>
        /// Computes the mean and population standard deviation (dividing by N, not N - 1) of the T1
        /// and T4 times over the displayed rows, not the full detail list. Example: T1 times 100
        /// and 200 give mean 150, shown as "150", and deviation sqrt((50² + 50²) / 2) = 50, shown
        /// as "50.0".
        /// </summary>
        public void UpdateAnalysis()
        {
            // With no rows every statistic is blanked and JudgeTiming is skipped here, so the
            // judgment brushes keep their previous colours unless a caller judges again.
            if (MutAnalysisDatas.Count == 0)
            {
                T1Average = "";
                T4Average = "";
                T5Average = "";
                T1StdDeviation = "";
                T4StdDeviation = "";
                T5StdDeviation = "";
            }
            else
            {
                double T1SUM = 0;
                double T4SUM = 0;
                double T1StdSUM = 0;
                double T4StdSUM = 0;

                // Row times are strings made by the records' ToString, and Double.Parse reads them
                // back. A row holding non-numeric text would throw out of this method.
                for (int i = 0; i < MutAnalysisDatas.Count; i++)
                {
                    //平均計算
                    T1SUM = T1SUM + Double.Parse(MutAnalysisDatas[i].T1Time);
                    T4SUM = T4SUM + Double.Parse(MutAnalysisDatas[i].T4Time);
                }
                // From here T1SUM and T4SUM hold the means, and the deviation loop reuses them as
                // the centre.
                T1SUM = T1SUM / MutAnalysisDatas.Count;
                T4SUM = T4SUM / MutAnalysisDatas.Count;

                // Display precision switches at 100: 99.4 shows as "99.4", while 150.3 shows as
                // "150".
                if (T1SUM < 100)
                {
                    T1Average = T1SUM.ToString("f1");
                }
                else
                {
                    T1Average = T1SUM.ToString("f0");
                }

                if (T4SUM < 100)
                {
                    T4Average = T4SUM.ToString("f1");
                }
                else
                {
                    T4Average = T4SUM.ToString("f0");
                }

                for (int i = 0; i < MutAnalysisDatas.Count; i++)
                {
                    //標準偏差
                    T1StdSUM = T1StdSUM + (Double.Parse(MutAnalysisDatas[i].T1Time) - T1SUM) * (Double.Parse(MutAnalysisDatas[i].T1Time) - T1SUM);
                    T4StdSUM = T4StdSUM + (Double.Parse(MutAnalysisDatas[i].T4Time) - T4SUM) * (Double.Parse(MutAnalysisDatas[i].T4Time) - T4SUM);
                }

                T1StdSUM = Math.Sqrt(T1StdSUM / MutAnalysisDatas.Count);
                T4StdSUM = Math.Sqrt(T4StdSUM / MutAnalysisDatas.Count);
                
                if (T1StdSUM < 100)
                {
                    T1StdDeviation = T1StdSUM.ToString("f1");
                }
                else
                {
                    T1StdDeviation = T1StdSUM.ToString("f0");
                }

                if (T4StdSUM < 100)
                {
                    T4StdDeviation = T4StdSUM.ToString("f1");
                }
                else
                {
                    T4StdDeviation = T4StdSUM.ToString("f0");
                }
                
                JudgeTiming();
            }
        }

        /// <summary>
        /// Recomputes button enablement, the Start/Stop caption, panel visibility, statistics and
        /// judgments from the static application state. Later checks override earlier ones: offline
        /// turns Start/Stop off after the read-state check, and DclIFU.IsOnlyTAP turns it off again
        /// when online. Any exception ends the update at that point and is swallowed, so the steps
        /// after the failing one keep their old values.
        /// </summary>
        public void UpdataView(){

            try
            {
                // Any read state other than the enum default counts as readable here. This rule is
                // looser than the constructor's check, which accepts only the two completed
                // states.
                if ((CMainWindowViewModel.DclAppInfo.DeReadState != default(ReadState)) ||
                    CMainWindowViewModel.DclAppInfo.IsFileRead)
                {
                    IsEnableStartStop = true;
                    IsEnableGetLog = true;
                }
                else
                {
                    IsEnableStartStop = false;
                    IsEnableGetLog = false;
                }

                if (CMainWindowViewModel.DclAppInfo.IsOffline)
                {
                    IsEnableStartStop = false;
                }

                // Clear Log is offered only in the two setting modes and the teaching-tool mode.
                if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN) ||
                    (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER) ||
                    (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
                {
                    IsEnableClearLog = true;
                }
                else
                {
                    IsEnableClearLog = false;
                }


                //StartStop制御
                if (!View.CMutSixSigmaAnalyze.IsWorking())
                {
                    //停止中
                    StartStop = StartStop = Resources.SixSigma_Start;
                }
                else
                {
                    //動作中
                    StartStop = Resources.SixSigma_Stop;
                }

                // JudgeTiming runs here even with no rows. If the SixSigma_* strings are not
                // numeric yet, its parsing throws and the catch below ends the update.
                ViewChangeControl();
                UpdateAnalysis();
                JudgeTiming();

                if (CMainWindowViewModel.DclAppInfo.IsOffline)
                {
                    //Offline時は制御しない
                }
                else
                {
                    if (CMainWindowViewModel.DclIFU.IsOnlyTAP)
                    {
                        IsEnableStartStop = false;
                    }
                }

            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// Clears the statistics on the device through DclIFU inside a waiting dialog, then
        /// discards the local copy. The global statistics object and the row collection are both
        /// replaced with empty ones before the graph and view are refreshed.
        /// </summary>
        public void OnClearLogButton()
        {

            CDlgWaiting dlgWaiting = new CDlgWaiting(Resources.Msg_Please_Wait,
                () =>
                {
                    EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.ClearMutingStatisticsData();
                });
            dlgWaiting.Show();

            CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();

            // Replacing the collection instead of clearing it raises the MutAnalysisDatas change
            // notification, so bindings pick up the new instance.
            MutAnalysisDatas = new ObservableCollection<MutAnalysisData>();

            UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新

            UpdataView();
        }

        /// <summary>
        /// Toggles collection based on the caption text. Starting resets the global statistics,
        /// brings the sensor to a running mode if needed, snapshots the header fields and switches
        /// the caption to Stop. Stopping only switches the caption back and enables Save Log. The
        /// reset comes before the mode check, so a cancelled start still leaves an empty record
        /// set.
        /// </summary>
        public void OnStartStop()
        {
            if (startStop == Resources.SixSigma_Start)
            {
                CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();

                EErrorCode DeErrorCode = EErrorCode.NORMAL;
                bool DbCanRead = false;
                // Normal, teaching DIP and lockout are the modes where collection starts directly.
                // Any other mode needs the user's consent to switch the sensor to normal.
                if ((CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.NORMAL) &&
                    (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHNG_DIP) &&
                    (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT))
                {
                    if (MessageBox.Show(Resources.Msg_Sensor_Mode_Change_To_Normal,
                        "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        CDlgWaiting dlgWaiting = new CDlgWaiting(Resources.Msg_Please_Wait,
                            () =>
                            {
                                // TTからNormalにするために、一旦Setting User Modeに上げてから、Normalにしています。
                                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                                {

                                    // DeErrorCode starts as NORMAL, so outside teaching-tool mode
                                    // this step is skipped and the check below still passes.
                                    DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                                }
                                // A failed first step ends the sequence and leaves DbCanRead
                                // false.
                                if (DeErrorCode == EErrorCode.NORMAL){

                                    DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.NORMAL, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                                    if (DeErrorCode == EErrorCode.NORMAL)
                                    {
                                        DbCanRead = true;
                                    }
                                }
                            });
                        // DbCanRead and DeErrorCode are locals captured by the lambda, and their
                        // values are checked after ShowDialog returns.
                        dlgWaiting.ShowDialog();
                    }
                }
                else
                {
                    DbCanRead = true;
                }

                if (DbCanRead)
                {

                    // Start Stop前に最新情報をGetしておく
                    DclMutFunc.RefreshData(CIFUData.DstrMutFunc);

                    //形式の読込み
                    for (int i = 0; i < 3; i++)
                    {
                        // Channels at or beyond DiConnection get empty strings. Example: with
                        // DiConnection 2, slots 0 and 1 take the sensor form, beam count and
                        // pitch, and slot 2 is blanked. RetlieveLog holds the same snapshot code.
                        if (i < CMainWindowViewModel.DclAppInfo.DiConnection)
                        {
                            DstrForm[i] = String.Copy(CMainWindowViewModel.DclAppInfo.DlstSensorForm[i]);
                            int iBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                            DstrBeams[i] = iBeamsNum.ToString("D");
                            ESensorPitch DePitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DePitch;
                            // Pitch enums are written as numeric text, and any other value becomes
                            // an empty string. OnOpenLogButton reads these strings back unchanged,
                            // without mapping them to enums.
                            if (DePitch == ESensorPitch.MOS14)
                            {
                                DstrPitch[i] = "14";
                            }
                            else if (DePitch == ESensorPitch.MOS25)
                            {
                                DstrPitch[i] = "25";
                            }
                            else if (DePitch == ESensorPitch.MOS45)
                            {
                                DstrPitch[i] = "45";
                            }
                            else if (DePitch == ESensorPitch.MOS85)
                            {
                                DstrPitch[i] = "85";
                            }
                            else if (DePitch == ESensorPitch.BODY300)
                            {
                                DstrPitch[i] = "300";
                            }
                            else if (DePitch == ESensorPitch.BODY400)
                            {
                                DstrPitch[i] = "400";
                            }
                            else if (DePitch == ESensorPitch.BODY500)
                            {
                                DstrPitch[i] = "500";
                            }
                            else if (DePitch == ESensorPitch.BODY600)
                            {
                                DstrPitch[i] = "600";
                            }
                            else
                            {
                                // An unlisted pitch leaves an empty field in the saved header.
                                DstrPitch[i] = "";
                            }
                        }
                        else
                        {
                            DstrForm[i] = "";
                            DstrBeams[i] = "";
                            DstrPitch[i] = "";
                        }
                    }
                    // The caption changes only when the sensor can be read; after a declined or
                    // failed mode change it stays Start.
                    StartStop = Resources.SixSigma_Stop;
                }
            }
            else
            {
                // Stopping enables Save Log; starting does not disable it again.
                StartStop = Resources.SixSigma_Start;
                IsEnableSaveLog = true;
                
            }
            
        }


        public void OnGetLogButton()
        {
            

            // Retrieval runs through CMainWindowViewModel.ActionForTeachInModeDelegate. The
            // refresh below runs right after that call returns, and RetlieveLog also does its own
            // refresh when it succeeds.
            Action act_retrieveLog = new Action(RetlieveLog);
            CMainWindowViewModel.ActionForTeachInModeDelegate(act_retrieveLog);

            UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新
            UpdataView();
        }

        /// <summary>
        /// Loads a CSV written in the SaveLog layout. The header snapshots and muting settings are
        /// copied first and restored if anything fails. All records go into the global detail list,
        /// while at most 100 are shown.
        /// </summary>
        public void OnOpenLogButton()
        {
            // ダイアログを作成する
            OpenFileDialog dialog = new OpenFileDialog();

            // 指定可能な拡張子を設定する。
            dialog.FilterIndex = 1;
            // The same filter as SaveLog, so files it writes are listed by default.
            dialog.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";

            // ダイアログのタイトルを指定する
            dialog.Title = Resources.Open_Dlg_Title;

            // ダイアログを表示して選択されたか判別する
            if (dialog.ShowDialog() == true)
            {
                // A missing row, missing field or unparsable value throws, and the catch turns it
                // into CSV_File_FORMAT_ERROR. An unknown muting kind sets the same code without
                // throwing.
                EErrorCode DeErrorCode = EErrorCode.NORMAL;

                //CSVフォーマットに合わせて読込み開始
                TextFieldParser parser = new TextFieldParser(dialog.FileName, Encoding.GetEncoding("Shift_JIS"));
                // Clone gives independent arrays, so writing into DstrForm and the others below
                // leaves these saved copies unchanged. savedMutFunc is filled from DclMutFunc
                // through SetMutSetting for the same purpose.
                string[] savedForm = (string[])DstrForm.Clone();
                string[] savedBeams = (string[])DstrBeams.Clone();
                string[] savedPitch = (string[])DstrPitch.Clone();
                CMutFunc savedMutFunc = new CMutFunc();
                savedMutFunc.SetMutSetting(DclMutFunc);
                try
                {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");

                    // Rows 1 to 3 (save date, tap form and tap lot number in SaveLog's layout) are
                    // skipped. Row 4 holds the sensor forms in fields 1 to 3.
                    string[] dclFields = parser.ReadFields();
                    dclFields = parser.ReadFields();
                    dclFields = parser.ReadFields();
                    dclFields = parser.ReadFields();
                    DstrForm[0] = dclFields[1];
                    DstrForm[1] = dclFields[2];
                    DstrForm[2] = dclFields[3];
                    // Rows 5 and 6 hold beam counts and pitches, again in fields 1 to 3; field 0
                    // is the row label.
                    dclFields = parser.ReadFields();
                    DstrBeams[0] = dclFields[1];
                    DstrBeams[1] = dclFields[2];
                    DstrBeams[2] = dclFields[3];
                    dclFields = parser.ReadFields();
                    DstrPitch[0] = dclFields[1];
                    DstrPitch[1] = dclFields[2];
                    DstrPitch[2] = dclFields[3];

                    //ミューティングパラメータの読込み
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // Row 7 is the MutingSettingParameter label. Row 8 carries the muting
                        // kind, which must be one of the three names SaveLog writes.
                        dclFields = parser.ReadFields();
                        dclFields = parser.ReadFields();
                        if (dclFields[1].Equals("StandardMuting"))
                        {
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
                        }
                        else if (dclFields[1].Equals("ExitOnlyMuting"))
                        {
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2;
                        }
                        else if (dclFields[1].Equals("PositionDetectingMuting"))
                        {
                            DclMutFunc.DeMutOpeMode = EMutOpeMode.SIMULTANEOUS_INPUT_MODE;
                        }
                        else
                        {
                            DeErrorCode = EErrorCode.CSV_File_FORMAT_ERROR;
                        }
                    }

                    // Still NORMAL here only when the kind matched. A mismatch skips the settings
                    // and the records, and the restore after the try runs.
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // Rows 9 to 14 give T1min, T1max, T2, T3, T4 and T5, each in field 1, in
                        // the order SaveLog writes them. The final read skips the Measurementtime
                        // label row.
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrMutInputTimeLimMin = dclFields[1];
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrMutInputTimeLimMax = dclFields[1];
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrMutTimeLim = dclFields[1];
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrMutInputWaveDistortionMaxTime = dclFields[1];
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrMutEndWaitTime = dclFields[1];
                        dclFields = parser.ReadFields();
                        DclMutFunc.DstrLShapedMutDelayTime = dclFields[1];
                        dclFields = parser.ReadFields();

                        //CSVフィールド文字取込みパート
                        List<CMutStatisticsDataDtl> ListMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();
                        // Skips the column header row; every row after it is a record.
                        dclFields = parser.ReadFields();
                        uint iCounter = 0;
                        // Each record row needs at least nine unsigned integer fields. A negative
                        // or blank value makes UInt32.Parse throw, which fails the whole load.
                        // Records get DataSeq 0, 1, 2 and so on in file order.
                        while (!parser.EndOfData)
                        {
                            dclFields = parser.ReadFields();
                            CMutStatisticsDataDtl DclMutStatisticsDataDtl = new CMutStatisticsDataDtl();
                            DclMutStatisticsDataDtl.SetDataSeq(iCounter);
                            DclMutStatisticsDataDtl.SetTime1(UInt32.Parse(dclFields[0]));
                            DclMutStatisticsDataDtl.SetTime2(UInt32.Parse(dclFields[1]));
                            DclMutStatisticsDataDtl.SetTime3(UInt32.Parse(dclFields[2]));
                            DclMutStatisticsDataDtl.SetTime4(UInt32.Parse(dclFields[3]));
                            DclMutStatisticsDataDtl.SetTime5(UInt32.Parse(dclFields[4]));
                            DclMutStatisticsDataDtl.SetBlockedChannel(UInt32.Parse(dclFields[5]));
                            DclMutStatisticsDataDtl.SetBlockedBottomAxisNum(UInt32.Parse(dclFields[6]));
                            DclMutStatisticsDataDtl.SetBlockedTopAxisNum(UInt32.Parse(dclFields[7]));
                            DclMutStatisticsDataDtl.SetSeqErrorFlag(UInt32.Parse(dclFields[8]));
                            ListMutStatisticsDataDtl.Add(DclMutStatisticsDataDtl);
                            iCounter++;
                        }

                        // Replaces the global record list, so a later SaveLog writes exactly the
                        // loaded records.
                        CMainWindowViewModel.DclMutStatisticsData.SetMutStatisticsDataDtl(ListMutStatisticsDataDtl);

                        IsEnableSaveLog = true;

                        //リストデータ更新
                        int iCount = ListMutStatisticsDataDtl.Count();
                        // Example: 150 records give iCount 100. At i = 0 the loop takes record 149
                        // and numbers it 100, and each later pick is inserted above it. The top
                        // row ends as record 50 numbered 1 and the bottom row as record 149
                        // numbered 100, so the grid shows the last 100 records in file order.
                        if (MAX_NUM_OF_LIST_ITEMS < iCount)
                        {
                            iCount = MAX_NUM_OF_LIST_ITEMS;
                        }

                        MutAnalysisDatas.Clear();
                        for (int i = 0; i < iCount; i++)
                        {
                            MutAnalysisData dclMnlad2 = new MutAnalysisData();
                            dclMnlad2.DataSeqNum = iCount - i;
                            dclMnlad2.T1Time = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetTime1().ToString();
                            dclMnlad2.T2Time = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetTime2().ToString();
                            dclMnlad2.T3Time = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetTime3().ToString();
                            dclMnlad2.T4Time = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetTime4().ToString();
                            dclMnlad2.T5Time = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetTime5().ToString();
                            dclMnlad2.BlockedChannel = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetBlockedChannel().ToString();
                            dclMnlad2.BlockedBottomAxis = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetBlockedBottomAxisNum().ToString();
                            dclMnlad2.BlockedTopAxis = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetBlockedTopAxisNum().ToString();
                            dclMnlad2.SeqFlag = ListMutStatisticsDataDtl[ListMutStatisticsDataDtl.Count - (i + 1)].GetSeqErrorFlag().ToString();

                            MutAnalysisDatas.Insert(0, dclMnlad2);

                        }

                        UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新
                        UpdataView();
                    }


                }
                catch (System.Exception)
                {
                    DeErrorCode = EErrorCode.CSV_File_FORMAT_ERROR;
                }
                finally
                {
                    // Closing in finally releases the file whether or not parsing succeeded.
                    parser.Close();
                }

                if (DeErrorCode != EErrorCode.NORMAL)
                {
                    // Restores the header arrays and muting settings saved before parsing, so a
                    // failed load does not change the header of the next SaveLog. The failure is
                    // reported through the shared warning view model.
                    DstrForm = savedForm;
                    DstrBeams = savedBeams;
                    DstrPitch = savedPitch;
                    DclMutFunc.SetMutSetting(savedMutFunc);
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Open_File_Error_CRC_new);
                }
            }
        }

        /// <summary>
        /// Shows either the standard/exit-only panel or the position panel, according to the
        /// operation mode in the settings parameter. Any other mode leaves both visibilities as
        /// they were.
        /// </summary>
        private void ViewChangeControl()
        {

            try
            {
                // This local hides the field of the same name, so the mode comes from the current
                // settings, not from the log snapshot.
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                EMutOpeMode DeMutOpeMode = DclMutFunc.DeMutOpeMode;
                switch (DeMutOpeMode)
                {
                    case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:    //Standard
                    case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:    //ExitOnly
                        IsVisiblePosition = System.Windows.Visibility.Hidden;
                        IsVisibleStandardExit = System.Windows.Visibility.Visible;
                        break;
                    case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:       //Position
                        IsVisiblePosition = System.Windows.Visibility.Visible;
                        IsVisibleStandardExit = System.Windows.Visibility.Hidden;
                        break;
                }
            }
            catch(Exception ex)
            {
                // Errors are only written to the console, and the visibilities keep their previous
                // values.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads the full statistics set from the device. The sensor must be in a setting mode;
        /// otherwise the user is asked to raise it to setting-user mode. After a successful read,
        /// every record becomes a row, numbered from 1 in list order with no 100-row cap. The
        /// header snapshot, caption and Save Log state are then refreshed.
        /// </summary>
        private void RetlieveLog()
        {
            bool DbCanRead = false;

            //Setting User Mode / Setting Admin Mode以外の場合は、一旦Setting User Modeに上げます。
            if ((CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER) &&
                (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN))
            {
                if (MessageBox.Show(Resources.Msg_Sensor_Mode_Change_To_Setting,
                    "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    CDlgWaiting dlgWaiting = new CDlgWaiting(Resources.Msg_Please_Wait,
                        () =>
                        {
                            EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                            if (DeErrorCode == EErrorCode.NORMAL){
                                                                
                                // Setting User Modeに設定できたので、ユーザーモードで読込む
                                CMainWindowViewModel.DbWillDataReadUserMode = true;
                                // Set only when the mode change succeeded. If the prompt is
                                // declined or the change fails, the existing data stays untouched.
                                DbCanRead = true;

                            }
                        });
                    dlgWaiting.ShowDialog();
                }
            }
            else{
                DbCanRead = true;
            }

            if (DbCanRead)
            {
                // The previous records and rows are dropped before the device read, so a failed
                // read leaves an empty grid.
                CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();

                MutAnalysisDatas = new ObservableCollection<MutAnalysisData>();

                EErrorCode DeErrorCode = EErrorCode.NORMAL;
                CMutStatisticsDataInfo DclMutStatisticsDataInfo = new CMutStatisticsDataInfo();

                DclMutStatisticsDataInfo = CMainWindowViewModel.DclIFU.GetMutStatisticsData();

                // The statistics object from the reply is stored even when the error code reports
                // failure.
                CMainWindowViewModel.DclMutStatisticsData = DclMutStatisticsDataInfo.GetMutStatisticsData();
                DeErrorCode = DclMutStatisticsDataInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {

                    // In GetOneData row 1 is the newest record. Here row 1 is the first record in
                    // the returned list, and the rows keep list order.
                    int iGetCol = 1;
                    List<CMutStatisticsDataDtl> listMutStatisticsDataDtl = DclMutStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl();
                    foreach (var mutStatisticsDataDtl in listMutStatisticsDataDtl)
                    {
                        MutAnalysisData dclMulad = new MutAnalysisData();
                        dclMulad.DataSeqNum = iGetCol;
                        dclMulad.T1Time = mutStatisticsDataDtl.GetTime1().ToString();
                        dclMulad.T2Time = mutStatisticsDataDtl.GetTime2().ToString();
                        dclMulad.T3Time = mutStatisticsDataDtl.GetTime3().ToString();
                        dclMulad.T4Time = mutStatisticsDataDtl.GetTime4().ToString();
                        dclMulad.T5Time = mutStatisticsDataDtl.GetTime5().ToString();
                        dclMulad.BlockedChannel = mutStatisticsDataDtl.GetBlockedChannel().ToString();
                        dclMulad.BlockedBottomAxis = mutStatisticsDataDtl.GetBlockedBottomAxisNum().ToString();
                        dclMulad.BlockedTopAxis = mutStatisticsDataDtl.GetBlockedTopAxisNum().ToString();
                        dclMulad.SeqFlag = mutStatisticsDataDtl.GetSeqErrorFlag().ToString();

                        iGetCol++;
                        this.MutAnalysisDatas.Add(dclMulad);
                    }

                    //形式の読込み
                    DclMutFunc.RefreshData(CIFUData.DstrMutFunc);
                    // Same channel snapshot and pitch mapping as in OnStartStop; both must change
                    // together so that saved headers agree whatever filled them.
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < CMainWindowViewModel.DclAppInfo.DiConnection)
                        {
                            DstrForm[i] = String.Copy(CMainWindowViewModel.DclAppInfo.DlstSensorForm[i]);
                            int iBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                            DstrBeams[i] = iBeamsNum.ToString("D");
                            ESensorPitch DePitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DePitch;
                            if (DePitch == ESensorPitch.MOS14)
                            {
                                DstrPitch[i] = "14";
                            }
                            else if (DePitch == ESensorPitch.MOS25)
                            {
                                DstrPitch[i] = "25";
                            }
                            else if (DePitch == ESensorPitch.MOS45)
                            {
                                DstrPitch[i] = "45";
                            }
                            else if (DePitch == ESensorPitch.MOS85)
                            {
                                DstrPitch[i] = "85";
                            }
                            else if (DePitch == ESensorPitch.BODY300)
                            {
                                DstrPitch[i] = "300";
                            }
                            else if (DePitch == ESensorPitch.BODY400)
                            {
                                DstrPitch[i] = "400";
                            }
                            else if (DePitch == ESensorPitch.BODY500)
                            {
                                DstrPitch[i] = "500";
                            }
                            else if (DePitch == ESensorPitch.BODY600)
                            {
                                DstrPitch[i] = "600";
                            }
                            else
                            {
                                DstrPitch[i] = "";
                            }
                        }
                        else
                        {
                            DstrForm[i] = "";
                            DstrBeams[i] = "";
                            DstrPitch[i] = "";
                        }
                    }
                    // A completed retrieval leaves the caption at Start and Save Log enabled. The
                    // graph refresh runs before the statistics are recomputed.
                    StartStop = Resources.SixSigma_Start;
                    IsEnableSaveLog = true;
                    UpdateNormalDistributionGraph(); //正規分布ダイアグラム更新
                    UpdateAnalysis();
                    UpdataView();
                }
            }
        }


        /// <summary>
        /// Colours the maximum judgment. Red is the default, and it stays red when the assumed or
        /// measured maximum is exactly 0. Green means measured ≤ assumed ≤ setting. Yellow covers
        /// measured between assumed and setting, or setting between measured and assumed. A setting
        /// that does not parse, such as "∞", counts as double.MaxValue. measuredmax and sigmamax
        /// must parse, or double.Parse throws.
        /// </summary>
        private SolidColorBrush JudgeMaxTiming(string measuredmax , string settingmax, string sigmamax)
        {
            double measuredMaxValue = double.Parse(measuredmax);
            double sigmaMaxValue = double.Parse(sigmamax);

            SolidColorBrush ret = System.Windows.Media.Brushes.Red;

            //Set T1Max
            double settingMaxValue;
            bool bl_convertMax = double.TryParse(settingmax, out settingMaxValue);
            if (!bl_convertMax){
                //数値ではない
                settingMaxValue = double.MaxValue;   //制限無し
            }
            else
            {
                settingMaxValue = double.Parse(settingmax);
            }
                

            if ((sigmaMaxValue != 0.0) && (measuredMaxValue != 0.0))
            {
              
                // Example with setting "∞": measured 800 and assumed 900 is green; measured 950
                // and assumed 900 is yellow through the next branch. With setting 1000, measured
                // 1100 and assumed 900 match no branch and stay red.
                if ((measuredMaxValue <= sigmaMaxValue) && (sigmaMaxValue <= settingMaxValue))
                {
                    ret = System.Windows.Media.Brushes.LightGreen;
                }
                else if ((sigmaMaxValue <= measuredMaxValue) && (measuredMaxValue <= settingMaxValue))
                {
                    ret = System.Windows.Media.Brushes.Yellow;
                }
                else if ((measuredMaxValue <= settingMaxValue) && (settingMaxValue <= sigmaMaxValue))
                {
                    ret = System.Windows.Media.Brushes.Yellow;
                }
            }
     
            return ret;
        } 

            
        /// <summary>
        /// Colours the minimum judgment as the mirror of the maximum. Green means setting ≤ assumed
        /// ≤ measured. Yellow means measured lies between setting and assumed, or setting lies
        /// between assumed and measured; anything else is red. There is no zero exception here, and
        /// all three strings must parse.
        /// </summary>
        private SolidColorBrush JudgeMinTiming(string measuredmin, string settingmin , string simamin)
        {
            double measuredMinValue = double.Parse(measuredmin);
            double settingMinValue = double.Parse(settingmin);
            double sigmaMinValue = double.Parse(simamin);
           


            SolidColorBrush ret = System.Windows.Media.Brushes.Red;

            // Example: setting 100, assumed 150, measured 200 is green; setting 100, measured 120,
            // assumed 150 is yellow. Measured 80, below setting 100, with assumed 150 matches
            // nothing and stays red.
            if((settingMinValue <= sigmaMinValue)  && (sigmaMinValue <= measuredMinValue)){
                ret = System.Windows.Media.Brushes.LightGreen;
            }
            else if (( settingMinValue <= measuredMinValue) && (measuredMinValue <= sigmaMinValue))
            {
                ret = System.Windows.Media.Brushes.Yellow;
            }
            else if ((sigmaMinValue <= settingMinValue) && (settingMinValue <= measuredMinValue))
            {
                ret = System.Windows.Media.Brushes.Yellow;
            }
            
            return ret;
        } 


        /// <summary>
        /// Chooses the strings to judge from the operation mode in the settings parameter and sets
        /// both brushes. Each string starts as "-1". In position mode t1min is never replaced, so
        /// the minimum is judged against a setting of -1. In a mode not listed, all six stay "-1",
        /// and both judge methods then return green, since -1 ≤ -1 ≤ -1 holds and the values are
        /// non-zero.
        /// </summary>
        private void JudgeTiming()
        {


            // This local hides the field of the same name, so the mode comes from the current
            // settings, not from a loaded log file.
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            string assumedmax = "-1";
            string assumedmin = "-1";
            string t1min = "-1";
            string t1max = "-1";
            string measuredmin = "-1";
            string measuredmax = "-1";

            EMutOpeMode DeMutOpeMode = DclMutFunc.DeMutOpeMode;
            switch (DeMutOpeMode)
            {
                case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:    //Standard
                case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:    //ExitOnly
                    
                    assumedmax = SixSigma_AssumedmaxData;
                    assumedmin = SixSigma_AssumedminData;
                    t1min = SixSigma_T1minData;
                    t1max = SixSigma_T1maxData;
                    measuredmin = SixSigma_MeasuredminData;
                    measuredmax = SixSigma_MeasuredmaxData;
                    break;
                case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:       //Position
                   
                    assumedmin = SixSigma_AssumedminData;
                    assumedmax = SixSigma_AssumedmaxData;
                    t1max = SixSigma_T1maxData;
                    measuredmin = SixSigma_MeasuredminData;
                    measuredmax = SixSigma_MeasuredmaxData;
                    break;
            }


            // The assumed values are passed as the sigma arguments, and the T1 limits as the
            // setting arguments.
            MaxJudge = JudgeMaxTiming(measuredmax, t1max, assumedmax);
            MinJudge = JudgeMinTiming(measuredmin, t1min, assumedmin);
            
        
        }
        
 
        /// <summary>
        /// Writes the header snapshot, the muting settings and every record of the global detail
        /// list to a Shift_JIS CSV, in the row order OnOpenLogButton reads back. The suggested name
        /// joins GetYearMonthDate, "_", the hour and minute, and "_MutingLog", so at 14:05 its
        /// middle part is "1405". Console output is redirected to the file while writing, and any
        /// exception is shown as a save warning.
        /// </summary>
        private void SaveLog()
        {
            // ダイアログを作成する
            SaveFileDialog dialog = new SaveFileDialog();
            
            // デフォルトのファイル名
            dialog.FileName = CMainWindowViewModel.GetYearMonthDate() + "_"
                + System.DateTime.Now.ToString("HH")
                + System.DateTime.Now.ToString("mm") + "_MutingLog";

            // デフォルトのディレクトリ
            dialog.InitialDirectory = Path.GetDirectoryName("C:\\");

            // 指定可能な拡張子を設定する。
            dialog.FilterIndex = 1;
            dialog.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";

            // ダイアログのタイトルを指定する
            dialog.Title = Resources.Save_Dlg_Title;

            // 前回保存したディレクトリを維持するか
            dialog.RestoreDirectory = true;

            // ダイアログを表示して選択されたか判別する
            if (dialog.ShowDialog() == true)
            {
                // Kept so that finally can put Console back. Without it, later console writes
                // would go to the closed file writer.
                TextWriter originalOut = Console.Out;
                try
                {
                    //Console.OutをCSVファイルに切り替えて、いつものWriteLineを使う
                    using (StreamWriter csv = new StreamWriter(dialog.FileName, false, Encoding.GetEncoding("Shift_JIS")))
                    {
                        // From here every Console.WriteLine goes into the CSV until finally
                        // restores the original writer.
                        Console.SetOut(csv);

                        DateTime Date = DateTime.Now;
                        EMutOpeMode DeOperationMode = DclMutFunc.DeMutOpeMode;
                        string MutingKindString;
                        // Any mode other than the two temporal ones is written as
                        // PositionDetectingMuting. These three names are the only ones
                        // OnOpenLogButton accepts.
                        if (DeOperationMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1)
                        {
                            MutingKindString = "StandardMuting";
                        }
                        else if (DeOperationMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2)
                        {
                            MutingKindString = "ExitOnlyMuting";
                        }
                        else
                        {
                            MutingKindString = "PositionDetectingMuting";
                        }

                        // The muting settings come from the DclMutFunc field, the snapshot taken
                        // at start, retrieval or file load, not from the current settings
                        // parameter.
                        string T1minString = DclMutFunc.DstrMutInputTimeLimMin;
                        string T1maxString = DclMutFunc.DstrMutInputTimeLimMax;
                        string T2String = DclMutFunc.DstrMutTimeLim;
                        string T3String = DclMutFunc.DstrMutInputWaveDistortionMaxTime;
                        string T4String = DclMutFunc.DstrMutEndWaitTime;
                        string T5String = DclMutFunc.DstrLShapedMutDelayTime;
                        // The full detail list is written, not only the rows shown in the grid.
                        List<CMutStatisticsDataDtl> listMutStatisticsDataDtl = CMainWindowViewModel.DclMutStatisticsData.GetMutStatisticsDataDtl();


                        // The date is written day first, as a two-digit day, a two-digit month and
                        // a four-digit year separated by slashes.
                        Console.WriteLine("Save date," + Date.Day.ToString("D2") + "/"
                            + Date.Month.ToString("D2") + "/" + Date.Year.ToString("D4"));
                        Console.WriteLine("IntelligentTap form," + CMainWindowViewModel.DstrIntelligentTapFormString);
                        Console.WriteLine("IntelligentTap LOT No.," + CMainWindowViewModel.DstrIntelligentTapSerialNumber);
                        // Rows 4 to 6 carry the three channel slots as fields 1 to 3; null slots
                        // print as empty fields.
                        Console.WriteLine("SensorFormString(1ch/2ch/3ch)," + DstrForm[0] + ","
                            + DstrForm[1] + "," + DstrForm[2]);
                        Console.WriteLine("SensorBeamNumber(1ch/2ch/3ch)," + DstrBeams[0] + "," + DstrBeams[1] + ","
                            + DstrBeams[2]);
                        Console.WriteLine("SensorPitch(1ch/2ch/3ch)," + DstrPitch[0] + ","
                            + DstrPitch[1] + "," + DstrPitch[2]);

                        // Label rows such as this one and Measurementtime end with a comma.
                        // OnOpenLogButton skips them by position.
                        Console.WriteLine("MutingSettingParameter,");
                        Console.WriteLine("MutingKind," + MutingKindString);
                        Console.WriteLine("T1min," + T1minString);
                        Console.WriteLine("T1max," + T1maxString);
                        Console.WriteLine("T2," + T2String);
                        Console.WriteLine("T3," + T3String);
                        Console.WriteLine("T4," + T4String);
                        Console.WriteLine("T5," + T5String);

                        Console.WriteLine("Measurementtime,");
                        // Column header; each data row below has the same nine fields, without the
                        // trailing comma.
                        Console.WriteLine("M1,M2,M3,M4,M5,Blockedchannel,Blocked bottom axis number,Blocked top axis number,Seq Flag,");
                        // DeOutputTarget is always ALL, so every collected record is written in
                        // collection order; a file read back numbers them in that written
                        // order.
                        switch (DeOutputTarget)
                        {
                            // GRID_DATA and NONE write no records, only the header rows above.
                            case EOutputTarget.GRID_DATA:
                                break;

                            case EOutputTarget.ALL:
                                for (int i = 0; i < listMutStatisticsDataDtl.Count; i++)
                                {
                                    String t1 = listMutStatisticsDataDtl[i].GetTime1().ToString();
                                    String t2 = listMutStatisticsDataDtl[i].GetTime2().ToString();
                                    String t3 = listMutStatisticsDataDtl[i].GetTime3().ToString();
                                    String t4 = listMutStatisticsDataDtl[i].GetTime4().ToString();
                                    String t5 = listMutStatisticsDataDtl[i].GetTime5().ToString();
                                    String blockedChannel = listMutStatisticsDataDtl[i].GetBlockedChannel().ToString();
                                    String blockedBottomAxis = listMutStatisticsDataDtl[i].GetBlockedBottomAxisNum().ToString();
                                    String blockedTopAxis = listMutStatisticsDataDtl[i].GetBlockedTopAxisNum().ToString();
                                    String seqErrorFlag = listMutStatisticsDataDtl[i].GetSeqErrorFlag().ToString();
                                    Console.WriteLine(t1 + "," + t2 + "," + t3 + "," + t4 + "," + t5 + "," + blockedChannel + ","
                                        + blockedBottomAxis + "," + blockedTopAxis + "," + seqErrorFlag);
                                }
                                // Flushed here; disposing the writer at the end of the using block
                                // flushes it as well.
                                csv.Flush();
                                break;

                            case EOutputTarget.NONE:
                            default:
                                break;
                        }


                    }
                }
                catch (Exception)
                {
                    // Covers failures to open or write the file, and reports them through the
                    // shared warning view model.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fail_Save_New);
                }
                finally
                {
                    Console.SetOut(originalOut);
                }
            }

            
        }

        /// <summary>
        /// Output choices for the record section of SaveLog; DeOutputTarget is the only field of
        /// this type.
        /// </summary>
        private enum EOutputTarget
        {
            NONE,
            ALL,
            GRID_DATA
        }
    }
}
