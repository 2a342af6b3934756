/*
 * Draws a live interference-light chart of per-beam levels, plus a separate vertical scale, and
 * runs the loop that keeps it updated. The constructor creates the view model and gives it three
 * callbacks into this control: start/stop monitoring, redraw and peak/bottom-hold reset. It then
 * sizes both drawings from the scroll viewer and replaces the shared static BackgroundWorker. Once
 * monitoring starts, the worker polls the selected channel every 50 ms and hands each draw to the
 * UI thread through the Dispatcher. DrawGraph and InitGraphSet copy axis, pitch, zone and
 * threshold settings from CMainWindowViewModel into the graph before drawing. The static
 * StopWorker and IsWorking let other screens cancel or query whichever worker is currently stored.
 */
using System;
using System.Windows.Controls;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Graph;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using static SDManager3.Graph.ChartGraph;

namespace SDManager3.View
{
    public partial class CInterferenceLightChart : UserControl
    {
        #region メンバ変数
        /// <summary>グラフ計算クラス</summary>
        private ChartGraph DclChartGraph;
        /// <summary>スケール計算クラス</summary>
        private ChartScale DclChartScale;
        /// <summary>グラフ横幅</summary>
        private const double CANVAS_WIDTH = 500;
        /// <summary>グラフ縦幅</summary>
        private const double CANVAS_HEIGHT = 310;
        /// <summary>グラフ描画更新ワーカー</summary>
        public static BackgroundWorker m_DclWorker;
        /// <summary>前画面の機能</summary>
        private int DiPreTarget = 15;
        /// <summary>ツールチップ計算クラス</summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInterferenceLightChart()
        {
            // ビューモデル生成
            CMainWindowViewModel.DclVmInterferenceLightChart = new CInterferenceLightChartViewModel();

            // InitializeComponent creates the named elements used below (scrollViewer1, cvsChart,
            // cvsChartS, CbBeams), so the sizing and drawing code must come after it.
            InitializeComponent();
            // These delegates let the view model start or stop monitoring, request a redraw and
            // reset the hold values on this control without holding a reference to it.
            CMainWindowViewModel.DclVmInterferenceLightChart.StopMonitoringCallback = StartStopMonitoring;
            CMainWindowViewModel.DclVmInterferenceLightChart.DrawGraphCallBack = DrawGraph;
            CMainWindowViewModel.DclVmInterferenceLightChart.InitPeakBottomHoldCallBack = InitPeakBottomHold;
            // DataContext must be set before InitGraphSet runs, because SetXAxis and SetYAxis cast
            // it to the view model and would throw a NullReferenceException on null.
            DataContext =
                CMainWindowViewModel.DclVmInterferenceLightChart;

            // Fires on resize as well as on scrolling, and each time it re-lays out and redraws
            // both drawings.
            scrollViewer1.ScrollChanged += OnScrollChanged;

            // スクロールバー表示部分
            double DdWidth = scrollViewer1.ViewportWidth;
            // Before the first layout pass the viewport can report 0, so the graph falls back to
            // at least 500 x 310; for example, a width of 0 becomes 500 and the graph gets 490.
            double DdHeight = scrollViewer1.ViewportHeight;
            if (DdWidth < CANVAS_WIDTH)
            {
                DdWidth = CANVAS_WIDTH;
            }
            if (DdHeight < CANVAS_HEIGHT)
            {
                DdHeight = CANVAS_HEIGHT;
            }
            // The graph canvas gets 10 px less than the viewport width; the scale canvas is fixed
            // at 60 px wide and shares the same height.
            DclChartGraph = new ChartGraph(cvsChart, DdWidth - 10, DdHeight);
            DclChartScale = new ChartScale(cvsChartS, 60, DdHeight);
            InitGraphSet();

            // The worker is static and shared across instances of this control, so a loop left
            // running by an earlier instance is asked to cancel. That loop checks its own sender,
            // so it still stops after the field is replaced.
            if (m_DclWorker != null && m_DclWorker.IsBusy)
            {
                m_DclWorker.CancelAsync();
            }
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            // Without this flag, BackgroundWorker.CancelAsync throws InvalidOperationException,
            // and StopWorker and StartStopMonitoring both call it.
            m_DclWorker.WorkerSupportsCancellation = true;
        }
        #endregion

        #region 生成関数
        /// <summary>
        /// 同時干渉光量チャートDoWork
        /// </summary>
        /// <param name="DclSender">sender 呼び出し元のBackgroundWorker</param>
        /// <param name="DclEvent">e 呼び出し元での作業方法を評価するために使用できるイベント データ</param>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            int DiChannel = 0;
            int DiBeams = 0;
            CInterferenceLightLv DclInterferenceLightLv = null;
            CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();
            // Each pass reads the selected channel again, so switching channels while monitoring
            // takes effect on the next poll.
            while (true)
            {
                DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
                DclInterferenceLightLv = CMainWindowViewModel.DclIFU.GetInterferenceLightLv(CMainWindowViewModel.DclAppInfo.DISelectChannel);
                // DiPreTarget starts at 15, so the first pass resets the hold arrays unless
                // channel 15 is already selected; after that they are reset only when the channel
                // changes.
                if (DiChannel != DiPreTarget)
                {
                    // 初期化 (on the UI thread, which draws from the hold arrays)
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() => DclChartGraph.InitPeakBottom(DiBeams)));
                    DiPreTarget = DiChannel;
                }
                // When the error code is not NORMAL, nothing is drawn on this pass, but the loop
                // keeps polling and still checks for cancellation.
                DeErrorCode = DclInterferenceLightLv.GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // Invoke blocks the worker until the UI thread has finished this draw, so
                    // successive passes never overlap.
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
                    {
                        DclChartGraph.SetInterferenceLightData(DclInterferenceLightLv);
                        int DiSelectedGraphBeam;
                        // SelectedGraphBeam is the combo box text; when it is not numeric, all
                        // beams are shown and the count is written back as text, so an empty value
                        // with 8 beams becomes "8".
                        bool DbPars = int.TryParse((DataContext as CInterferenceLightChartViewModel).SelectedGraphBeam, out DiSelectedGraphBeam);
                        if (!DbPars)
                        {
                            DiSelectedGraphBeam = DiBeams;
                            (DataContext as CInterferenceLightChartViewModel).SelectedGraphBeam = DiSelectedGraphBeam.ToString("D");
                        }
                        // The tooltip follows the mouse only while the main window is active and
                        // the pointer is inside the viewport; otherwise any open tooltip is
                        // closed.
                        if (IsToolTipView())
                        {
                            Point DclCurrentPosition = Mouse.GetPosition(cvsChart);
                            ToolTipInfo DclInfo = new ToolTipInfo();
                            // Maps the mouse X position on the chart canvas to tooltip data; it is
                            // shown only when this call returns true.
                            if (DclChartGraph.GetToolTipInfo(
                                    DclCurrentPosition.X, DclInfo))
                            {
                                DclTooTip.ViewToolTip(DclCurrentPosition, DclInfo);
                            }
                        }
                        else
                        {
                            DclTooTip.IsClose();
                        }
                        DclChartGraph.CreateGraph(DiBeams, DiSelectedGraphBeam);
                        DclChartScale.CreateGraph();
                    }));
                }
                // Cancellation is checked only after a full pass, so a stop request takes effect
                // after at most one draw plus one 50 ms sleep. A stop request is sent to the
                // device before the loop exits, and its result is not inspected.
                if (((BackgroundWorker)DclSender).CancellationPending)
                {
                    DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    return;
                }
                // Sets the polling rate to at most about 20 passes per second, minus the time each
                // pass takes.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 同時干渉光量チャート終了
        /// </summary>
        /// <param name="DclSender">sender 呼び出し元のBackgroundWorker</param>
        /// <param name="DclEvent">e 呼び出し元での作業方法を評価するために使用できるイベント データ</param>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }
            // Closes any tooltip left open by the loop so it does not stay on screen after
            // monitoring ends.
            DclTooTip.IsClose();
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        private void DrawGraph()
        {
            // X軸
            SetXAxis();
            // Y軸
            SetYAxis();

            // Pitch
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The beam count comes from the stored sensor settings for the selected channel, not
            // from the combo box.
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            // センサーピッチを取得する
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).GetPitch();
            SetPitch(DeSensorPitch);

            // ゾーン
            SetZone();
            // int.Parse throws FormatException if the stored ON or OFF threshold text is not an
            // integer.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            // ピーク
            DclChartGraph.SetPeakBottom((DataContext as CInterferenceLightChartViewModel).IsShowChecked);
            // This expands to: draw now if the worker is idle, or the mode is SETTING_USER or
            // SETTING_ADMIN. In any other mode while monitoring, the worker's next pass draws
            // instead.
            if (!(m_DclWorker.IsBusy && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER)
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                // Non-numeric text falls back to showing every beam.
                int DiGraphBeam;
                if (!int.TryParse(CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam, out DiGraphBeam))
                {
                    DiGraphBeam = DiBeams;
                }
                // A selection above the beam count is clamped and the combo text is corrected, so
                // "12" with 8 beams becomes 8 and "8".
                if (DiGraphBeam > DiBeams)
                {
                    DiGraphBeam = DiBeams;
                    CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam = DiBeams.ToString("D");
                }
                DclChartGraph.CreateGraph(DiBeams, DiGraphBeam);
                DclChartScale.CreateGraph();
            }
        }

        /// <summary>
        /// ピークボトムホールドの初期化
        /// </summary>
        private void InitPeakBottomHold()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            // Resizes and clears the hold values to the selected channel's beam count, the same
            // reset the worker performs when the channel changes.
            DclChartGraph.InitPeakBottom(DiBeams);
        }

        /// <summary>
        /// ゾーンの設定
        /// </summary>
        private void SetZone()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            // In the INIT read state, the fixed-blanking function is turned off before it is
            // passed to the graph, whether or not a file has been read.
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT)
            {
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }
            Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChannel);
            Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChannel);
            Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChannel);
            // Fixブランキング
            DclChartGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2);

            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChannel);
            // DbFltFunc and DbReducedFunc are indexed by channel; float blanking is drawn as
            // enabled when either flag is set for this channel.
            if (CMainWindowViewModel.DbFltFunc[DiChannel] || CMainWindowViewModel.DbReducedFunc[DiChannel])
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            // In the INIT read state with no file read, float blanking is forced off. The same
            // rule is applied below to the warning zone, muting and the specified beam.
            if(CMainWindowViewModel.DclAppInfo.DeReadState ==ReadState.INIT && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            { 
                DclFltBlanking_0.SetFuncSetting(false);
            }
            // フロートブランキング
            DclChartGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);
            // 低分解能モード
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiChannel]);
            // 警告ゾーン
            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclWarningZoneFunc.SetWarningZoneType(EWarningZoneType.DISABLED);
            }
            // The warning zone needs the beam count so the graph can place it against the beam
            // axis.
            DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            // ミューティング
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclMutFunc.DbMutSetting = false;
            }
            // Muting uses a global on/off setting, but its zone is read per channel.
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel);
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);
            // 指定検出ビーム
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiChannel);
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclSpecifiedBeamSetting.SetFuncSetting(false);
            }
            DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);

            // The scale is redrawn here as well, so a zone change alone refreshes it even when
            // DrawGraph skips drawing.
            DclChartScale.CreateGraph();
        }

        /// <summary>
        /// ピッチを設定する
        /// </summary>
        /// <param name="DeSensorPitch">ESensorPitch ピッチ</param>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Maps the sensor pitch to the graph's pitch in mm: the MOS types give 10, 20, 40 and
            // 80, and the body types give 305, 405 and 505.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    // 14mm
                    DclChartGraph.DiPitch_mm = 10;
                    // Each named case also sets the length offset to 10.
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                    // 25mm
                    DclChartGraph.DiPitch_mm = 20;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS45:
                    // 45mm
                    DclChartGraph.DiPitch_mm = 40;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS85:
                    // 85mm
                    DclChartGraph.DiPitch_mm = 80;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY300:
                    // 300mm Body
                    DclChartGraph.DiPitch_mm = 305;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY400:
                    // 400mm Body
                    DclChartGraph.DiPitch_mm = 405;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY500:
                    // 500mm Body
                    DclChartGraph.DiPitch_mm = 505;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                default:
                    // The default case sets only the pitch, so CiLengthOffset_mm keeps whatever
                    // value it had before.
                    DclChartGraph.DiPitch_mm = 10;
                    break;
            }
        }

        /// <summary>
        /// Y軸を設定する
        /// </summary>
        private void SetYAxis()
        {
            // Percent mode sets the percent flag on both the graph and the scale and shows the
            // percent label. Any other Y-axis type falls back to level display.
            if ((DataContext as CInterferenceLightChartViewModel).SelectGraphYAxisType.Equals(EGraphYAxisType.YAXIS_PERCENT))
            {
                DclChartGraph.IsParcent = true;
                DclChartScale.IsParcent = true;
                (DataContext as CInterferenceLightChartViewModel).IsVisiblePar = System.Windows.Visibility.Visible;
                (DataContext as CInterferenceLightChartViewModel).IsVisibleLevel = System.Windows.Visibility.Hidden;
            }
            else
            {
                DclChartGraph.IsParcent = false;
                DclChartScale.IsParcent = false;
                (DataContext as CInterferenceLightChartViewModel).IsVisiblePar = System.Windows.Visibility.Hidden;
                (DataContext as CInterferenceLightChartViewModel).IsVisibleLevel = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// X軸を設定する
        /// </summary>
        private void SetXAxis()
        {
            // Any view type other than WIDTH_BEAM makes the graph use its non-beam X axis.
            if ((DataContext as CInterferenceLightChartViewModel).SelectGraphViewType.Equals(EGraphViewType.WIDTH_BEAM))
            {
                DclChartGraph.IsBeams = true;
            }
            else
            {
                DclChartGraph.IsBeams = false;
            }
        }

        /// <summary>
        /// グラフ初期設定
        /// </summary>
        private void InitGraphSet()
        {
            // コンボボックスは未更新のためEPRROM値から現在のビーム数を取得する
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            // X軸
            SetXAxis();
            // Overrides the X-axis choice just made, so the first drawing always starts in beam
            // mode regardless of the view model.
            DclChartGraph.IsBeams = true;

            // Y軸
            SetYAxis();
            // Forces percent on the graph only; the scale keeps the flag SetYAxis gave it.
            DclChartGraph.IsParcent = true;

            DclChartGraph.IsFromGraph = false;

            // Thresholds are read here so the first drawing has them; DrawGraph and
            // StartMonitoring read them again later.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // ビーム番号
            CbBeams.SelectedIndex = DiBeams - 1;
            // ゾーン
            SetZone();
            // Applies the current show setting from the view model to the peak/bottom hold before
            // the first drawing.
            DclChartGraph.SetPeakBottom((DataContext as CInterferenceLightChartViewModel).IsShowChecked);
        }

        /// <summary>
        /// 干渉光量モニタリング開始
        /// </summary>
        private void StartMonitoring()
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // The thresholds are refreshed right before the loop starts, so changes made while
            // idle are applied to the live drawing.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            DeErrorCode = CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();
            // The worker starts only if the level request succeeds; on failure monitoring stays
            // idle and no error is raised here.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                m_DclWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 干渉光量モニタリング開始・停止
        /// </summary>
        private void StartStopMonitoring()
        {
            // Acts as a toggle. When the worker is busy, cancellation is only requested, and the
            // loop stops on its next check.
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.CancelAsync();
            }
            else
            {
                // If the app is not yet monitoring, UpdateMonitorFuncDelegate is called first.
                // DbIsMonitoring is then checked again, so the chart starts only if that call
                // switched monitoring on.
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

        /// <summary>
        /// 画面サイズ変更
        /// </summary>
        /// <param name="sender">各項目直下のスクロールバー</param>
        /// <param name="e">スクロール変化時(キャンバスの大きさ変化時)のイベント</param>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Unlike the constructor, no 500 x 310 minimum is applied here: the viewport size is
            // used as is, with 1 px less width rather than 10.
            double DdCanvasWidth = scrollViewer1.ViewportWidth;
            double DdCanvasHeight = scrollViewer1.ViewportHeight;
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            // Non-numeric combo text at the moment of a resize falls back to every beam.
            int DiGraphBeam;
            // The beam count is not clamped here; DrawGraph clamps a selection above the beam
            // count.
            if (!int.TryParse(CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam, out DiGraphBeam))
            {
                DiGraphBeam = DiBeams;
            }
            DclChartGraph.DdDefaultWidth = DdCanvasWidth - 1;
            DclChartGraph.DdDefaultHeight = DdCanvasHeight;
            // The graph redraws with its stored data at the new size, independent of the polling
            // loop.
            DclChartGraph.CreateGraph(DiBeams, DiGraphBeam);
            DclChartScale.DdDefaultHeight = DdCanvasHeight;
            DclChartScale.CreateGraph();
        }
        #endregion

        #region パブリック 関数

        /// <summary>
        /// グラフ描画更新のスレッドを停止する
        /// </summary>
        public static void StopWorker()
        {
            // Returns at once after requesting cancellation; the loop may still run for up to one
            // more pass.
            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy)
                {
                    m_DclWorker.CancelAsync();
                }
            }
        }

        /// <summary>
        /// グラフ描画更新のスレッドが稼働中かを取得する
        /// </summary>
        public static bool IsWorking()
        {
            // Reports only the worker currently stored in the static field, which the most
            // recently constructed control created.
            bool DbIsWorking = false;
            if (m_DclWorker != null)
            {
                if (m_DclWorker.IsBusy)
                {
                    DbIsWorking = true;
                }
            }
            return DbIsWorking;
        }
        #endregion

        #region ツールチップ
        /// <summary>
        /// MainWindowがアクティブ状態かつツールチップ表示領域内ならtrue
        /// </summary>
        private bool IsToolTipView()
        {
            // Returns false when the main window is missing or inactive, so tooltips do not appear
            // over other applications.
            if (Application.Current.MainWindow == null || !Application.Current.MainWindow.IsActive)
            {
                return false;
            }

            Point transform = Mouse.GetPosition(scrollViewer1);
            // Edges count as outside: X or Y equal to 0 or to the viewport size returns false. For
            // example, X = 0 or X = ViewportWidth hides the tooltip.
            if (transform.X <= 0 || transform.Y <= 0 || (transform.X >= scrollViewer1.ViewportWidth || transform.Y >= scrollViewer1.ViewportHeight))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
