/*
 * A WPF user control that draws the per-beam incident light levels of the selected channel on a
 * canvas graph, refreshed by a background worker. The constructor does the setup. It creates the
 * view model and hands it four callbacks (reset, start/stop, redraw, peak/bottom reset). It then
 * builds the graph at no less than a minimum size, applies thresholds and zone settings, and
 * prepares the worker. StartStopMonitoring cancels a busy worker, or else requests data and starts
 * it. The worker polls the interface unit and marshals every graph update onto the UI thread. The
 * worker sits in a static field, so StopWorker and IsWorking act on the most recently constructed
 * control's worker.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace SDManager3.View
{
    public partial class CIncidentLighList : UserControl
    {

        #region メンバー変数を定義
        /// <summary>
        /// Minimum graph size at construction: a viewport reporting, say, 300 by 200 is raised to
        /// 546 by 410. OnScrollChanged later passes the raw viewport size without this floor.
        /// </summary>
        private double CANVAS_WIDTH = 546;
        private double CANVAS_HEIGHT = 410;

        private SDManager3.Graph.ListGraph DclListGraph;

        /// <summary>
        /// Static, so each new control overwrites it; the constructor first asks any busy
        /// predecessor to cancel but does not wait for it to finish.
        /// </summary>
        public static BackgroundWorker m_DclWorker;
        /// <summary>
        /// Channel seen on the previous poll; starting at 15 means the first pass rebuilds the
        /// graph unless the selected channel is 15.
        /// </summary>
        private int DiPreTarget = 15;

        /// <summary>
        /// Written on the worker thread and read inside Dispatcher.Invoke delegates; Invoke is
        /// synchronous, so each delegate sees the reading taken in the same pass.
        /// </summary>
        private Common.Data.CIncidentLightLv DclIncidentLightLv = null;
        #endregion

        #region コンストラクタ
        public CIncidentLighList()
        {
            // Stored in a static property of the main view model, so constructing another control
            // replaces the view model the previous one was bound to.
            ViewModel.CMainWindowViewModel.DclVmIncidentLightList = new ViewModel.CIncidentLighListViewModel();
            InitializeComponent();

            // These delegates let the view model trigger graph actions; they must be set before
            // the view model invokes any of them.
            ViewModel.CMainWindowViewModel.DclVmIncidentLightList.ResetDataCallBack = ResetData;
            ViewModel.CMainWindowViewModel.DclVmIncidentLightList.StopMonitoringCallback = StartStopMonitoring;
            ViewModel.CMainWindowViewModel.DclVmIncidentLightList.DrawGraphCallBack = DrawGraph;
            ViewModel.CMainWindowViewModel.DclVmIncidentLightList.InitPeakBottomHoldCallBack = InitPeakBottomHold;

            DataContext = ViewModel.CMainWindowViewModel.DclVmIncidentLightList;

            // ScrollChanged also fires when the viewport size changes, so resizing rebuilds the
            // graph through OnScrollChanged.
            listBox1.ScrollChanged += OnScrollChanged;
            double ddWidth = listBox1.ViewportWidth;
            double ddHeight = listBox1.ViewportHeight;
            if (ddWidth < CANVAS_WIDTH)
            {
                ddWidth = CANVAS_WIDTH;
            }
            if (ddHeight < CANVAS_HEIGHT)
            {
                ddHeight = CANVAS_HEIGHT;
            }
            DclListGraph = new  SDManager3.Graph.ListGraph(cvsList, ddWidth, ddHeight);

            InitGraphSet();
            SetZone();

            // Cancels a worker left from an earlier instance before the static field is
            // reassigned.
            StopWorker();
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += OnDoWorkChart;
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
            // Required, because CancelAsync throws InvalidOperationException on a worker that does
            // not support cancellation.
            m_DclWorker.WorkerSupportsCancellation = true;
        }
        #endregion

        #region バックグラウンドワーカー処理
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            Common.Settings.EErrorCode DeErrorCode = Common.Settings.EErrorCode.NORMAL;

            int DiTarget = 0;
            int DiBeams = 0;
            // The incident light request is issued here as well as in StartMonitoring before
            // RunWorkerAsync.
            ViewModel.CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            while (true)
            {
                // Channel and beam count are reread each pass, so a channel change in the UI takes
                // effect on the next poll.
                DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
                DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                DclIncidentLightLv = ViewModel.CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiTarget);

                // On a channel change the held peak/bottom values are reset and the layout is
                // rebuilt for the new beam count before the normal refresh below.
                if (DiTarget != DiPreTarget)
                {
                    DiPreTarget = DiTarget;

                    // Invoke blocks this worker thread until the UI thread has run the delegate,
                    // so the graph and canvas are only touched on the UI thread.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
                    {
                        DclListGraph.InitPeakBottom(DiBeams);
                        DclListGraph.SetIncidentLightData(DclIncidentLightLv);
                        DclListGraph.CreateGraph(DiBeams);
                    }));
                }

                // When the reading reports anything other than NORMAL, the graph keeps its
                // previous values for this pass.
                DeErrorCode = DclIncidentLightLv.GetErrorCode();
                if (DeErrorCode == Common.Settings.EErrorCode.NORMAL)
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,new Action(delegate ()
                    {
                        DclListGraph.SetIncidentLightData(DclIncidentLightLv);
                        DclListGraph.RefreshGraph(DiBeams);
                    }));
                }
                // Cancellation is checked once per pass after drawing; before leaving, the output
                // stop is requested and its returned code is not examined.
                if (((BackgroundWorker)DclSender).CancellationPending)
                {
                    DeErrorCode = ViewModel.CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    return;
                }
                // Sets the polling period to about 200 ms plus the time spent reading and drawing.
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Raised after OnDoWorkChart returns, which happens only through the cancellation path.
        /// </summary>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            if (m_DclWorker.IsBusy == true)
            {
                m_DclWorker.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// グラフ更新設定を行います
        /// </summary>
        private void InitGraphSet()
        {
            ViewModel.CIncidentLighListViewModel DclViewModel = DataContext as ViewModel.CIncidentLighListViewModel;

            int DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            ////閾値線と比率表示を更新
            DclListGraph.OnThreshold = int.Parse(ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            // Both threshold strings go through int.Parse, which throws FormatException on
            // non-integer text; "50" gives 50.
            DclListGraph.OffThreshold = int.Parse(ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            DclListGraph.IsBeams = true;
            DclListGraph.IsParcent = true;

            ////无感应区域を更新
            SetZone();

            // Peak/bottom display follows the view model's IsShowChecked flag.
            DclListGraph.SetPeakBottom((DataContext as ViewModel.CIncidentLighListViewModel).IsShowChecked);
        }

        private void DrawGraph()
        {
            int DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            Common.Settings.ESensorPitch DeSensorPitch = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();

            //ピーク、ボトム、Hold更新
            DclListGraph.SetPeakBottom((DataContext as ViewModel.CIncidentLighListViewModel).IsShowChecked);

            ////ビーム幅を更新
            SetPitch(DeSensorPitch);
            ////無感应区域を更新
            SetZone();

            // The graph is rebuilt when the worker is idle, or when the mode is SETTING_USER or
            // SETTING_ADMIN. Example: busy in SETTING_ADMIN gives !(true && true) || true, so it
            // rebuilds. Busy in any other mode skips the rebuild here.
            if (!(m_DclWorker.IsBusy == true && ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode != Common.Settings.ESensorMode.SETTING_USER) || (ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.SETTING_ADMIN))
            {
                ////表示範囲を更新
                DclListGraph.CreateGraph(DiBeams);
            }
        }

        private void InitPeakBottomHold()
        {
            int DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // Clears the held peak and bottom values for the beam count of the currently selected
            // channel.
            DclListGraph.InitPeakBottom(DiBeams);
        }

        /// <summary>
        /// 无感应区域を更新を更新します
        /// </summary>
        private void SetZone()
        {
            // Pushes each zone setting of the selected channel to the graph in turn: fixed
            // blanking, floating blanking, reduced resolution, warning zone, MUT zone and
            // specified beam.
            int DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            //Fix Blanking
            Common.Data.CFixBlankingFunc DclFixBlankingFunc = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            //Edge Sensing功能开关
            if (ViewModel.CMainWindowViewModel.DclAppInfo.DeReadState == Common.Data.ReadState.INIT && ViewModel.CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Runs only while the read state is INIT and no file has been read; the same guard
                // recurs before each later feature, switching it off on the object the getter
                // returned.
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }
            //Beam Range
            Common.Data.CFixBlanking DclFixBlanking_0 = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_1 = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_2 = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            // Fixed blanking is drawn from the shared function switch plus the three per-channel
            // ranges.
            DclListGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2);

            //FLT Blanking
            Common.Data.CFltBlankingFunc DclFltBlankingFunc = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            // The floating blanking function setting is on when either per-channel flag is set;
            // DbFltFunc false with DbReducedFunc true still gives true.
            Common.Data.CFltBlanking DclFltBlanking_0 = ViewModel.CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            //去除残留数据功能已经打开或缩小分辨率功能已经打开时，设定sample number
            if (ViewModel.CMainWindowViewModel.DbFltFunc[DiTarget] || ViewModel.CMainWindowViewModel.DbReducedFunc[DiTarget])
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            //Edge Sensing功能开关
            if (ViewModel.CMainWindowViewModel.DclAppInfo.DeReadState == Common.Data.ReadState.INIT && ViewModel.CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                DclFltBlankingFunc.SetFltBlankingFunc(false);
            }

            DclListGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);

            //Reduced Resolution
            DclListGraph.SetReducedResolutionZone(ViewModel.CMainWindowViewModel.DbReducedFunc[DiTarget]);

            //Warning Zone
            Common.Data.CWarningZoneFunc DclWarningZoneFunc = ViewModel.CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            if (ViewModel.CMainWindowViewModel.DclAppInfo.DeReadState == Common.Data.ReadState.INIT && ViewModel.CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Under the INIT guard the warning zone type is forced to DISABLED rather than
                // just switched off.
                DclWarningZoneFunc.SetWarningZoneType(Common.Settings.EWarningZoneType.DISABLED);
            }
            DclListGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            //MUT Zone
            Common.Data.CMutFunc DclMutFunc = ViewModel.CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            if (ViewModel.CMainWindowViewModel.DclAppInfo.DeReadState == Common.Data.ReadState.INIT && ViewModel.CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                DclMutFunc.DbMutSetting = false;
            }
            Common.Data.CMutZone DclMutZone = ViewModel.CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclListGraph.SetMutZone(DclMutFunc, DclMutZone);

            //Specified Beam
            Common.Data.CSpecifiedBeamSetting DclSpecifiedBeamSetting = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            if (ViewModel.CMainWindowViewModel.DclAppInfo.DeReadState == Common.Data.ReadState.INIT && ViewModel.CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                DclSpecifiedBeamSetting.SetFuncSetting(false);
            }
            DclListGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }

        /// <summary>
        /// 感应器ピッチ変化
        /// </summary>
        /// <param name="DeSensorPitch"></param>
        private void SetPitch(Common.Settings.ESensorPitch DeSensorPitch)
        {
            // Maps the sensor pitch to the graph's BeamWidth; BODY400 gives 405. Each listed pitch
            // also sets CiLengthOffset_mm to 10. The default case sets only BeamWidth, leaving the
            // offset at its previous value.
            switch (DeSensorPitch)
            {
                case Common.Settings.ESensorPitch.MOS14:
                    DclListGraph.BeamWidth = 10;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.MOS25:
                    DclListGraph.BeamWidth = 20;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.MOS45:
                    DclListGraph.BeamWidth = 40;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.MOS85:
                    DclListGraph.BeamWidth = 80;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.BODY300:
                    DclListGraph.BeamWidth = 305;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.BODY400:
                    DclListGraph.BeamWidth = 405;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case Common.Settings.ESensorPitch.BODY500:
                    DclListGraph.BeamWidth = 505;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                default:
                    DclListGraph.BeamWidth = 10;//デフォルト
                    break;
            }
        }

        /// <summary>
        /// モニタリングを開始します
        /// </summary>
        private void StartMonitoring()
        {
            // Thresholds are refreshed before each start so the graph uses the current operating
            // range.
            Common.Settings.EErrorCode DeErrorCode = Common.Settings.EErrorCode.NORMAL;
            DclListGraph.OnThreshold = int.Parse(ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = int.Parse(ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            DeErrorCode = ViewModel.CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            if (DeErrorCode == Common.Settings.EErrorCode.NORMAL)
            {
                // RunWorkerAsync throws on a busy worker; StartStopMonitoring calls this only on
                // its not-busy branch.
                m_DclWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// モニタリングを開始または停止します
        /// </summary>
        public void StartStopMonitoring()
        {
            // Acts as a toggle: a running worker is asked to cancel, otherwise monitoring is
            // started.
            if (m_DclWorker.IsBusy == true)
            {
                m_DclWorker.CancelAsync();
            }
            else
            {
                if (ViewModel.CMainWindowViewModel.DclAppInfo.DbIsMonitoring == false)
                {
                    // When monitoring is off, the main view model is asked to update the monitor
                    // function; the flag is then rechecked, so the worker starts only if it reads
                    // true afterwards.
                    ViewModel.CMainWindowViewModel.UpdateMonitorFuncDelegate();
                }
                if (ViewModel.CMainWindowViewModel.DclAppInfo.DbIsMonitoring == true)
                {
                    StartMonitoring();
                }
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            double ddWidth = listBox1.ViewportWidth;
            double ddHeight = listBox1.ViewportHeight;

            int DiTarget = ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // The graph takes the current viewport size as its default size and is rebuilt on
            // every scroll or viewport change.
            DclListGraph.DdDefaultWidth = ddWidth;
            DclListGraph.DdDefaultHeight = ddHeight;

            DclListGraph.CreateGraph(DiBeams);
        }

        public static void StopWorker()
        {
            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy == true)
                {
                    // Only requests cancellation and returns at once; the loop exits at its next
                    // cancellation check.
                    m_DclWorker.CancelAsync();
                }
            }
        }

        public static bool IsWorking()
        {
            // Reports false when no worker has been created yet.
            bool DblSts = false;
            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy == true)
                {
                    DblSts = true;
                }
            }
            return DblSts;
        }

        /// <summary>
        /// チャートの再描画する
        /// </summary>
        public void ResetData()
        {
            // Called through the view model's ResetDataCallBack to clear the plotted data.
            DclListGraph.ClearData();
        }
    }
}
