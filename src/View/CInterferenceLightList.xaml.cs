/*
 * Shows interference light levels for the selected channel as a per-beam list graph drawn on
 * `cvsList`. The constructor registers view-model callbacks, sizes the graph and loads thresholds
 * and zones, then creates a static BackgroundWorker without starting it. `StartStopMonitoring`
 * toggles polling. While running, the worker reads levels every 200 ms and pushes them to the
 * graph through `Dispatcher.Invoke`; when cancelled, it requests an output stop and exits.
 * `SetZone` passes the blanking, warning, muting and specified-beam settings to the graph, and
 * forces those functions off while the app is still in its initial read state with no file read.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SDManager3.ViewModel;
using SDManager3.Graph;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;


namespace SDManager3.View
{
    /// <summary>
    /// InterferenceLightList.xaml の相互作用ロジック
    /// </summary>    
    public partial class CInterferenceLightList : UserControl
    {
        /// <summary>
        /// Every drawing call goes through this graph; the worker thread reaches it only inside
        /// `Dispatcher.Invoke`.
        /// </summary>
        private ListGraph DclListGraph;
        /// <summary>
        /// Minimum canvas size, applied only in the constructor; `OnScrollChanged` passes the raw
        /// viewport size with no floor.
        /// </summary>
        private double CANVAS_WIDTH = 546.0;
        private double CANVAS_HEIGHT = 410.0;
        /// <summary>
        /// Static, so `StopWorker` and `IsWorking` work without an instance; each new control
        /// replaces it.
        /// </summary>
        public static BackgroundWorker m_DclWorker;
        /// <summary>
        /// Last channel seen by the worker loop. The loop starts at 15, so its first pass
        /// re-initialises the graph unless the selected channel is 15.
        /// </summary>
        private int DiPreTarget = 15;

        /**
	    * コンストラクタ
	    **/
        public CInterferenceLightList()
        {
            //ViewModelの初期化
            CMainWindowViewModel.DclVmInterferenceLightList = new CInterferenceLightListViewModel();
            InitializeComponent();
            // These callbacks let the view model reset data, toggle monitoring, redraw and
            // reinitialise peak/bottom hold on this view.
            CMainWindowViewModel.DclVmInterferenceLightList.ResetDataCallBack = ResetData;
            CMainWindowViewModel.DclVmInterferenceLightList.StopMonitoringCallback = StartStopMonitoring;
            CMainWindowViewModel.DclVmInterferenceLightList.DrawGraphCallBack = DrawGraph;
            CMainWindowViewModel.DclVmInterferenceLightList.InitPeakBottomHoldCallBack = InitPeakBottomHold;
            // This must be set before `InitGraphSet`, which casts `DataContext` to read
            // `IsShowChecked`.
            DataContext = CMainWindowViewModel.DclVmInterferenceLightList;

            //サイジング変更に対応
            listBox1.ScrollChanged += OnScrollChanged;

            // Each viewport dimension is raised to its minimum. For example, a width of 0 before
            // layout becomes 546 and a height of 300 becomes 410.
            double ddCanvasWidth = listBox1.ViewportWidth;
            double ddCanvasHeight = listBox1.ViewportHeight;
            if (ddCanvasWidth < CANVAS_WIDTH)
            {
                ddCanvasWidth = CANVAS_WIDTH;
            }
            if (ddCanvasHeight < CANVAS_HEIGHT)
            {
                ddCanvasHeight = CANVAS_HEIGHT;
            }
            //グラフの初期化
            DclListGraph = new ListGraph(cvsList, ddCanvasWidth, ddCanvasHeight);

            // This needs `DclListGraph` and `DataContext`, both assigned above.
            InitGraphSet();

            //選択ゾーンのセット
            SetZone();
            // A still-running worker from an earlier instance is asked to cancel; its loop then
            // sends the output stop on its own thread. The new worker only runs once
            // `StartMonitoring` starts it.
            if (m_DclWorker != null && m_DclWorker.IsBusy)
            {
                m_DclWorker.CancelAsync();
            }
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += OnDoWorkChart;
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
            m_DclWorker.WorkerSupportsCancellation = true;

            
        }



        /**
	    * 取得処理
	    **/
        private void OnDoWorkChart(object DclSender,
                                    DoWorkEventArgs DclEvent)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // Runs on the worker thread and sends the level request again before polling begins.
            CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();//送信要求

            while (true)
            {
                // Channel and beam count are re-read on every pass, so a change of selection is
                // picked up within one cycle.
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                //使用センサーを取得
                CInterferenceLightLv DclInterferenceLightLv = CMainWindowViewModel.DclIFU.GetInterferenceLightLv(DiTarget);//取得

                //選択監視対象が変わった場合
                if (DiTarget != DiPreTarget)
                {
                    // On a channel change, peak/bottom lists are resized to the new beam count and
                    // the graph is rebuilt before the normal refresh below.
                    DiPreTarget = DiTarget;

                    // `Invoke` is synchronous, so the UI-thread update finishes before the loop
                    // goes on to use the same data object.
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        //ピークボトムのリスト初期化
                        DclListGraph.InitPeakBottom(DiBeams);
                        DclListGraph.SetInterferenceLightData(DclInterferenceLightLv);
                        DclListGraph.CreateGraph(DiBeams);
                    }));

                }

                // Data whose error code is not NORMAL is skipped, and the graph keeps showing the
                // last good reading.
                DeErrorCode = DclInterferenceLightLv.GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        DclListGraph.SetInterferenceLightData(DclInterferenceLightLv);
                        DclListGraph.RefreshGraph(DiBeams);
                    }));
                }

                // Cancellation is checked once per pass, so a stop can take up to one 200 ms sleep
                // plus one poll. The output-stop result goes into `DeErrorCode` but is not used.
                if (((BackgroundWorker)DclSender).CancellationPending)
                {
                    DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        private void OnRunWorkerCompletedChart(object DclSender,
                                                RunWorkerCompletedEventArgs DclEvent)
        {
            // Runs after the loop has exited; the worker is disposed only when `IsBusy` still
            // reports true.
            if(m_DclWorker.IsBusy)
                m_DclWorker.Dispose();
        }

        /**
	    * グラフ設定の初期化
	    **/
        private void InitGraphSet()
        {
            CInterferenceLightListViewModel DclVm = DataContext as CInterferenceLightListViewModel;
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            //ONOFFスレッショルドを取得
            DclListGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            //ビーム表示　電源入力ON
            DclListGraph.IsBeams = true;

            //各パラメータの設定
            DclListGraph.IsParcent = true;
            SetZone();

            //ピークボトムホールドスタート
            DclListGraph.SetPeakBottom((DataContext as CInterferenceLightListViewModel).IsShowChecked);
        }

        /**
	    * グラフ表示の描画
	    **/
        private void DrawGraph()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();

            // Peak/bottom hold follows the view model's `IsShowChecked` on every redraw.
            DclListGraph.SetPeakBottom((DataContext as CInterferenceLightListViewModel).IsShowChecked);

            //各パラメータの設定
            SetPitch(DeSensorPitch);
            // Pitch and zones are refreshed before the rebuild so the new layout uses current
            // settings.
            SetZone();

            //計測モード　OR ユーザー設定モード
            if (!(m_DclWorker.IsBusy && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER)
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                // Reached when the worker is idle, or the mode is SETTING_USER or SETTING_ADMIN.
                // While the worker is busy in any other mode, the loop's refresh updates the graph
                // instead of a rebuild.
                DclListGraph.CreateGraph(DiBeams);
            }
        }

        /**
	    * ピークボトムホールド初期設定
	    **/
        private void InitPeakBottomHold()
        {

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Peak/bottom lists are sized by the current channel's beam count.
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            //ピークボトムのリスト初期化
            DclListGraph.InitPeakBottom(DiBeams);
        }
        
        /// <summary>
        /// Zones are read per selected channel, apart from the fixed-blanking, flexible-blanking
        /// and mute function objects, which take no channel.
        /// </summary>
        private void SetZone()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            //固定ブランキング機能情報を取得
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();

            // In INIT read state with no file read, the fixed blanking function is switched off on
            // the returned object before it is drawn.
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }

            Common.Data.CFixBlanking DclFixBlanking2_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking2_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking2_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            DclListGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking2_0, DclFixBlanking2_1, DclFixBlanking2_2);

            //フレキシブルブランキング機能情報を取得
            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            //フレキシブルブランキング情報を取得
            Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            //Fltfunc or ReducedFunc が有効の場合
            if (CMainWindowViewModel.DbFltFunc[DiTarget] || CMainWindowViewModel.DbReducedFunc[DiTarget])
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }

            // This INIT override must follow the flag check above, or the flags would switch the
            // function back on.
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            DclListGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);

            //簡易ミュートリダックスフレックス機能情報を取得
            DclListGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);

            //警告ゾーン情報を取得
            CWarningZoneFunc DclWarnFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Same INIT override: the warning zone type is set to DISABLED before drawing.
                DclWarnFunc.SetWarningZoneType(EWarningZoneType.DISABLED);
            }

            DclListGraph.SetWarningZone(DclWarnFunc, DiBeams);

            //ミュート機能情報を取得
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Same INIT override for muting.
                DclMutFunc.DbMutSetting = false;
            }

            //ミュートゾーン情報を取得
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclListGraph.SetMutZone(DclMutFunc, DclMutZone);

            //特定ビーム機能情報を取得
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Same INIT override for the specified beam function.
                DclSpecifiedBeamSetting.SetFuncSetting(false);
            }
            DclListGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }

        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Each listed pitch sets a beam width and a length offset of 10. The default case sets
            // only `BeamWidth` to 10, leaving `CiLengthOffset_mm` at its previous value.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    DclListGraph.BeamWidth = 10;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                    DclListGraph.BeamWidth = 20;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS45:
                    DclListGraph.BeamWidth = 40;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS85:
                    DclListGraph.BeamWidth = 80;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY300:
                    DclListGraph.BeamWidth = 305;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY400:
                    DclListGraph.BeamWidth = 405;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY500:
                    DclListGraph.BeamWidth = 505;
                    DclListGraph.CiLengthOffset_mm = 10;
                    break;
                default:
                    DclListGraph.BeamWidth = 10;
                    break;
            }

        }

        private void StartMonitoring()
        {
            // Thresholds are reloaded so the monitored graph uses current settings. The worker
            // starts only if the request returns NORMAL.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // ON/OFFスレッショルド取得
            DclListGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            //監視指示
            DeErrorCode = CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                //取得を開始する
                m_DclWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// If the worker is busy, this asks it to stop. Otherwise, when not yet monitoring, it
        /// calls `UpdateMonitorFuncDelegate` and re-checks `DbIsMonitoring`, starting only if that
        /// call set it.
        /// </summary>
        public void StartStopMonitoring()
        {
            //監視中の場合取得を中止する
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.CancelAsync();
            }
            else
            {
                if (!CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    CMainWindowViewModel.UpdateMonitorFuncDelegate();
                }
                if (CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    StartMonitoring();
                }
            }
        }

        /**
	    * スクロール変更
	    **/
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Uses the raw viewport size with no minimum and rebuilds the whole graph on every
            // scroll or size change.
            double ddCanvasWidth = listBox1.ViewportWidth;
            double ddCanvasHeight = listBox1.ViewportHeight;

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;            

            DclListGraph.DdDefaultWidth = ddCanvasWidth;
            DclListGraph.DdDefaultHeight = ddCanvasHeight;

            DclListGraph.CreateGraph(DiBeams);
        }

        /**
	    * ワーカーを停止する
	    **/
        public static void StopWorker()
        {
            // Only requests cancellation and returns at once; the loop stops on its next check.
            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy)
                {
                    m_DclWorker.CancelAsync();
                }
            }
        }

        /**
	    * 画面の状態を見る
	    **/
        public static bool IsWorking()
        {
            // True only while a worker exists and reports busy.
            bool DbRes = false;

            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy)
                {
                    DbRes = true;
                }
            }

            return DbRes;
        }

        /**
	    * データのリセット
	    **/
        public void ResetData()
        {
            // Clears the graph's data; drawing settings such as thresholds and zones are left as
            // they are.
            DclListGraph.ClearData();
        }
    }
}
