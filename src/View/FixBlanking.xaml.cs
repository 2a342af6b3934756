/*
 * Plots the incident light level of each beam of the selected channel on a chart with a side
 * scale. The chart also overlays the blanking, muting, warning and designated-beam zones from the
 * settings, and lets the user drag two vertical lines to pick a bottom and a top beam. The view
 * model stored in CMainWindowViewModel.DclVmFixBlanking gets callbacks into this view for
 * redrawing, line placement, teach-in snapshots and starting reception, so most redraws are
 * started from there. StartReceivingLight asks the device interface for light levels and starts a
 * static BackgroundWorker, which polls every 50 ms and pushes each result onto the UI thread
 * through the Dispatcher; StopWorkerThred asks the device to stop and cancels that worker. The two
 * line indexes are zero-based and shared by the mouse handlers, the scroll handler and the
 * worker's redraw; by beam number, the bottom line is drawn at index + 1 and the top line at index
 * + 2.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using static SDManager3.Common.Serialization;
using SDManager3.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using SDManager3.Graph;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using ActiproSoftware.Windows.Controls.Grids.PropertyData;
using ActiproSoftware.Windows.Controls.Docking;
using System.Resources;

namespace SDManager3.View
{
    /// <summary>
    /// FixBlanking.xaml の相互作用ロジック
    /// </summary>
    public partial class CFixBlanking : UserControl
    {
        /// <summary>
        /// Draws the beam bars, zones and the two draggable lines on canvasFix. It stays null until
        /// the constructor creates it, and both the UI handlers and the worker's dispatched
        /// callback use it.
        /// </summary>
        private ChartGraph DclChartGraph;
        private ChartScale DclChartScale;
        /// <summary>
        /// Minimum chart size in pixels. The constructor uses it when the scroll viewer's viewport
        /// is smaller, for example a 0 viewport before the first layout pass.
        /// </summary>
        private const double CANVAS_WIDTH = 500.0;
        private const double CANVAS_HEIGHT = 310.0;

        /// <summary>
        /// Static so that the static StopWorkerThred can cancel it. Each constructor call replaces
        /// it with a new worker, so the most recently built view owns it.
        /// </summary>
        public static BackgroundWorker m_DclWorker;

        private const int HistValue = 5;
        /// <summary>
        /// Passed as the shown-beam count to the first CreateGraph call in the constructor.
        /// </summary>
        private int m_DsiShowBeamsNum = 0;

        /// <summary>
        /// Identifiers passed to ChartGraph to tell the two lines apart; m_DiDrawLineNum holds one
        /// of them while a line is being dragged and 0 otherwise.
        /// </summary>
        private int LINE1 = 1;          // ビーム中央検出、ビーム下端検出の線識別
        private int LINE2 = 2;          // ビーム上限検出の線識別
        private double m_DdChartPoint1 = 0.0;      // ビーム中央検出、ビーム下端検出の線を表示位置足す識別
        private double m_DdChartPoint2 = 0.0;      // ビーム上限検出の線を表示位置足す識別
        /// <summary>
        /// m_DiLineNum1 is the zero-based bottom beam (SelectedBottomBeam - 1) and is drawn at beam
        /// index + 1. m_DiLineNum2 is the zero-based top beam (SelectedTopBeam - 1) and is drawn at
        /// index + 2, so the top line sits just past the top beam. For example, a top beam of "5"
        /// gives index 4 and a line at beam 6.
        /// </summary>
        private int m_DiLineNum1 = 0;       // ビーム中央検出、ビーム下端検出の線の位置
        private int m_DiLineNum2 = 0;       // ビーム上限検出の線の位置
        private int m_DiDrawLineNum = 0;    // どの線の移動を表示するか？
        private bool m_DbIsDrag = false;    // ビームライン(縦の線)をドラッグ中かどうかの判定

        /// <summary>
        /// One string per beam: "1" when that beam's light level is at or below the OFF threshold,
        /// "0" otherwise. The polling thread and the UI thread both write it, so every access locks
        /// on the list itself.
        /// </summary>
        private List<string> DlstTeachInArea = new List<string>();

        /// <summary>
        /// エリア内かどうかの配列数リスト
        /// </summary>
        private List<int> m_DclListArea = new List<int>();

        private int DiPreTarget = 15;
        /// <summary>
        /// Creates the view model and publishes it through CMainWindowViewModel before anything
        /// else, then hands it this view's methods as callbacks, so the view model can trigger
        /// redraws and start reception without a reference to the control.
        /// </summary>
        public CFixBlanking()
        {
            // ビューモデルクラス作成
            CMainWindowViewModel.DclVmFixBlanking = new CFixBlankingViewModel();
            InitializeComponent();

            // DataContext must be set before InitGraphSet runs, because SetXAxis and the other
            // helpers read the view model back from DataContext.
            this.DataContext = CMainWindowViewModel.DclVmFixBlanking;
            CMainWindowViewModel.DclVmFixBlanking.LocalizeCategory = LocalizeCategoryHandler;             
            CMainWindowViewModel.DclVmFixBlanking.DrawGraphCallback = DrawGraph;
            CMainWindowViewModel.DclVmFixBlanking.GetTeachInAreaCallback = GetTeachInArea;
            CMainWindowViewModel.DclVmFixBlanking.UpdateInitDelegate = StartReceivingLight;
            CMainWindowViewModel.DclVmFixBlanking.SetLineNumCallback = SetLineNum;

            // The worker only runs the polling loop; WorkerSupportsCancellation is needed for the
            // CancelAsync call in StopWorkerThred.
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += OnDoWorkChart;
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
            m_DclWorker.WorkerSupportsCancellation = true;
            // スクロールイベントの動的登録
            scrollViewer1.ScrollChanged += OnScrollChanged;

            // Both sizes are raised to the 500 x 310 minimum when smaller. The chart gets 10 px
            // less than the width, and the scale is a fixed 60 px wide.
            double DdViewWidth = scrollViewer1.ViewportWidth;
            double DdViewHeight = scrollViewer1.ViewportHeight;
            // 初期指定キャンバスサイズ
            if (DdViewWidth < CANVAS_WIDTH)
            {
                DdViewWidth = CANVAS_WIDTH;
            }
            if(DdViewHeight < CANVAS_HEIGHT)
            {
                DdViewHeight = CANVAS_HEIGHT;
            }

            DclChartGraph = new ChartGraph(canvasFix, DdViewWidth - 10.0, DdViewHeight);
            DclChartScale = new ChartScale(cvsChartS, 60.0, DdViewHeight);
            // InitGraphSet must run before the first CreateGraph so that the thresholds, zones and
            // axis flags are already set on the chart when it first draws.
            InitGraphSet();
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            DclChartGraph.CreateGraph(DiBeams, m_DsiShowBeamsNum);
            DclChartScale.CreateGraph();

            CMainWindowViewModel.DclVmFixBlanking.SerializeCallBack += SerializeHandler;
            CMainWindowViewModel.DclVmFixBlanking.LayoutResetCallBack += LayoutResetHandler;

            // Load the initial layout of the Docking Site
            DefaultLayout.FixBlanking = new DockSiteLayoutSerializer().SaveToString(DockSideInside);
            // The default layout is captured just above, before any saved layout is applied, so
            // LayoutResetHandler can restore it. A saved layout string, if present, then replaces
            // the default.
            string fixblanking = CurrentLayout.FixBlanking;
            if (fixblanking != null)
                new DockSiteLayoutSerializer().LoadFromString(fixblanking, DockSideInside);

            // Fixes the property grid's name column at 180 px.
            propGrid.Columns[0].Width = new GridLength(180.0);
        }
        /// <summary>
        /// カテゴリ日本語化
        /// </summary>
        private void LocalizeCategoryHandler()
        {
            // Copies every property model into a temporary collection, clears the grid, then adds
            // them back in the same order. The grid therefore rebuilds its rows, including
            // category headers, from the same models.
            PropertyModelCollection TempCollection = new PropertyModelCollection();
            for (int i = 0; i < this.propGrid.Properties.Count; i++)
            {
                // 一時領域にプロパティの情報を保持しておく
                TempCollection.Add(this.propGrid.Properties[i]);
            }
            // プロパティをクリアする
            this.propGrid.Properties.Clear();
            for (int j = 0; j < TempCollection.Count; j++)
            {
                this.propGrid.Properties.Add(TempCollection[j]);
            }
        }

        /// <summary>
        /// Restores the layout captured in the constructor before any saved layout was loaded.
        /// </summary>
        private void LayoutResetHandler()
        {
            // Load the initial layout of the Docking Site
            new DockSiteLayoutSerializer().LoadFromString(DefaultLayout.FixBlanking, this.DockSideInside);

        }
        /// <summary>
        /// Writes the current dock layout to CurrentLayout.FixBlanking, the same string the
        /// constructor loads when the view is created.
        /// </summary>
        private void SerializeHandler()
        {
            DockSiteLayoutSerializer ser = new DockSiteLayoutSerializer();
            ser.SerializationBehavior = DockSiteSerializationBehavior.LayoutOnly;
            CurrentLayout.FixBlanking = new DockSiteLayoutSerializer().SaveToString(DockSideInside);
        }

        /// <summary>
        /// 自動非表示時のプロパティウィンドウのサイズ設定
        /// </summary>
        private void InsideAutoHideHandler(object sender, DockingWindowsAutoHidingEventArgs e)
        {
            // When the tool window named "Property" auto-hides, its auto-hide size is set to 300
            // px wide and the dock site's full current height.
            Size DclSize = new Size();
            foreach (DockingWindow DclWindow in e.Windows)
            {
                if (DclWindow.Name == "Property")
                {
                    DclSize.Width = 300.0;
                    DclSize.Height = (sender as DockSite).ActualHeight;
                    // Only the first two tool windows of the dock site are searched for the one
                    // named "Property".
                    for (int i = 0; i < 2; i++)
                    {
                        if ((sender as DockSite).ToolWindows[i].Name == "Property")
                        {
                            (sender as DockSite).ToolWindows[i].ContainerAutoHideSize = DclSize;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sensor Light receiving start
        /// </summary>
        public void StartReceivingLight()
        {

            // センサーの挙動
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                // Reception starts only in TEACHING_TOOL mode and only when the worker is idle, so
                // repeated calls do not start a second loop. If the device request does not return
                // NORMAL, the teach-in list is left as it was and nothing starts.
                if (!m_DclWorker.IsBusy)
                {
                    // AutoReceiveModeをONにする
                    EErrorCode DeRet = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if (DeRet == EErrorCode.NORMAL)
                    {
                        int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
                        // Resets the teach-in flags to all "0" for the current beam count before
                        // the first poll.
                        InitTeachInAreaList(DiBeams);

                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// 描画ループスレッド
        /// </summary>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            //受光量取得周期が50msなのでsleepで待つ
            Thread.Sleep(1000);
            // ループする。キャンセル要求がないかチェック
            while (!m_DclWorker.CancellationPending)
            {
                // Channel and beam count are read again on every pass, so a channel change takes
                // effect on the next poll. Before the first pass the loop waits 1000 ms; each pass
                // then ends with a 50 ms pause.
                int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;

                // 受光量を取得する
                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                EErrorCode DeRet = GetIncidentLightLv(out DclIncidentLightLv);
                if (DeRet == EErrorCode.NORMAL)
                {
                                // Dispatcher.Invoke is synchronous, so the worker waits here until
                                // the UI thread has finished redrawing before it sleeps and polls
                                // again.
                                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                {
                    CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);
                        int DiGraphSelectBeam;

                          
                        // The beam tooltip follows the mouse only while the main window is active
                        // and the pointer is inside the viewport; otherwise it is closed on every
                        // tick.
                        if (IsToolTipView())
                        {
                            Point DclMouseLocate = Mouse.GetPosition(canvasFix);
                            ChartGraph.ToolTipInfo DclInfo = new ChartGraph.ToolTipInfo();
                            if (DclChartGraph.GetToolTipInfo(DclMouseLocate.X, DclInfo))
                            {
                                DclTooTip.ViewToolTip(DclMouseLocate, DclInfo);
                            }
                        }
                        else
                        {
                            DclTooTip.IsClose();
                        }

                        // If SelectedGraphBeam is not a number, the full beam count is used and
                        // written back. For example, "" with 24 beams becomes "24".
                        bool DbRet = int.TryParse(DclViewModel.SelectedGraphBeam, out DiGraphSelectBeam);
                        if (!DbRet)
                        {
                            DiGraphSelectBeam = DiBeams;
                            DclViewModel.SelectedGraphBeam = DiGraphSelectBeam.ToString("D");
                        }



                        // The graph and scale are rebuilt on every tick. When the designated-beam
                        // lines are on, they are drawn again afterwards and their x positions
                        // stored, so the mouse hit tests use the current positions.
                        DclChartGraph.CreateGraph(DiBeams, DiGraphSelectBeam);
                        DclChartScale.CreateGraph();
                        // ビーム上限線とビーム下限線のツールチップの表示位置を更新
                        if ((DataContext as CFixBlankingViewModel).IsDesignateChart)
                        {
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 +2, LINE2, DiBeams);
                        }

                    }));
                }

                // Sets the polling rate: one pass is roughly 50 ms plus the time of the dispatched
                // redraw.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 受光レベル取得
        /// </summary>
        /// <param name="outDclIncidentLightLv">取得した受光レベル</param>
        /// <returns></returns>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            // Called from the polling thread and from DrawGraph on the UI thread. It fetches the
            // selected channel's levels, takes the error code from the result, and updates the
            // teach-in flags only when that code is NORMAL.
            COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            SDManager3.Common.Data.CFixBlanking DclFixBlanking = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChNum);
            SDManager3.Common.Data.CFixBlanking DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChNum);
            SDManager3.Common.Data.CFixBlanking DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChNum);

            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiChNum);
            EErrorCode DeRet = outDclIncidentLightLv.GetErrorCode();
            if (DeRet == EErrorCode.NORMAL)
            {
                int i = 0;
                int[] DiIncidentLightLv = new int[250];
                DiIncidentLightLv = outDclIncidentLightLv.GetIncidentLightLv();

                // ティーチインのエリア表示用
                // ビーム数とリストのオブジェクト数が一致しない場合は、リストに再生成する
                lock (DlstTeachInArea)
                {
                    // If the beam count no longer matches the list, for example after a channel
                    // change, the list is rebuilt with all "0" before being filled.
                    if (!(DlstTeachInArea.Count == DiBeams))
                    {
                        InitTeachInAreaList(DiBeams);
                    }

                    // The level array must have at least DiBeams entries. Each beam is compared
                    // with the parsed OFF threshold; the two tests are complementary, so exactly
                    // one of them writes the flag. For example, with a threshold of "30", a level
                    // of 12 gives "1" and a level of 80 gives "0".
                    for (i = 0; i < DiBeams; i++)
                    {
                        // エリア内　かつ　1.固定機能が無効 または 2.固定機能が有効で設定エリアと一致 した場合　ビームは消える
                        if (DiIncidentLightLv[i] <= int.Parse(DclOperatingRange.GetOFFThreshold()))
                        {
                            // RemoveAt followed by Insert at the same index replaces that beam's
                            // flag and keeps the list length unchanged.
                            DlstTeachInArea.RemoveAt(i);
                            DlstTeachInArea.Insert(i, "1");
                        }

                        // 固定機能エリア外
                        if (DiIncidentLightLv[i] > int.Parse(DclOperatingRange.GetOFFThreshold()))
                        {
                            DlstTeachInArea.RemoveAt(i);
                            DlstTeachInArea.Insert(i, "0");
                        }
                    }
                }

            }

            return DeRet;
        }

        /// <summary>
        /// Leaves exactly DiBeams entries, all "0"; a beam count of 0 gives an empty list.
        /// </summary>
        private void InitTeachInAreaList(int DiBeams)
        {
            if (!(DlstTeachInArea == null))
            {
                DlstTeachInArea.Clear();
            }
            for (int i = 0; i < DiBeams; i++)
            {
                DlstTeachInArea.Add("0");
            }
        }

        /// <summary>
        /// 描画スレッド終了
        /// </summary>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            // 終了
            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
            // Runs once the polling loop has exited after cancellation. It puts the view model
            // back into manual mode with fixed zone "0", teaching off, and closes any open beam
            // tooltip.
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            DclViewModel.FixZoneSelected = "0";
            DclViewModel.IsSetManual = true;
            DclViewModel.IsSetTeach = false;
            DclTooTip.IsClose();
        }

        /// <summary>
        /// 各グラフの初期設定
        /// </summary>
        private void InitGraphSet()
        {
            // Pushes the axis mode, thresholds and every zone setting of the selected channel into
            // the chart before its first draw.
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            SetXAxis();
            // Whatever SetXAxis chose from the view model, the chart starts beam-based because
            // IsBeams is set to true here.
            DclChartGraph.IsBeams = true;

            // グラフの見かたの設定(BEAM%:true)
            SetYAxis();
            // SetYAxis clears the percent flags, and these lines set them back, so both the chart
            // and the scale start in percent.
            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;
            DclChartGraph.IsFromGraph = false;
            // The ON and OFF thresholds are stored as strings in the settings; int.Parse throws if
            // one is not numeric.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());


            // 固定ブランキングの各設定を反映
            DclChartGraph.SetFixBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc(),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChNum),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChNum),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChNum));

            // 浮遊ビーム検出機能、浮遊ビーム低減機能の各設定を反映
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChNum);
            // The floating-blanking function flag on the settings object is set on when either the
            // floating-beam flag or the reduced-resolution flag is on for this channel, and off
            // otherwise, before that object is passed to the chart.
            if (CMainWindowViewModel.DbFltFunc[DiChNum] || CMainWindowViewModel.DbReducedFunc[DiChNum])
            {
                DclFltBlanking.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc(), DclFltBlanking);

            // 浮遊ビーム低減機能の設定を反映
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiChNum]);



            // 警告ブランキングの各設定を反映
            DclChartGraph.SetWarningZone(CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChNum), DiBeams);

            // ミューティングの各設定を反映
            DclChartGraph.SetMutZone(CMainWindowViewModel.DclSettingParameter.GetMutFunc(), CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChNum));

            // 指定ビーム回避機能の各設定を反映
            DclChartGraph.SetDesignatedBeam(CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiChNum));

            // 右下に幅表示
            DclChartGraph.SetPeakBottom(false);
        }

        /// <summary>
        /// グラフの見方変更
        /// </summary>
        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // The combo box is bound, so it first selects when the DataContext is set, before the
            // constructor has created the chart; there is nothing to redraw yet.
            if (DclChartGraph == null) return;
            // Any change of the view-type selection triggers a full redraw, which calls SetXAxis
            // again.
            DrawGraph();
        }
        /// <summary>
        /// グラフの見方の変更
        /// </summary>
        private void SetXAxis()
        {
            // WIDTH_BEAM selects the beam-based axis and every other view type the width-based
            // axis. Nothing changes while DataContext is not yet a view model.
            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
            if (!(DclViewModel == null))
            {
                if (DclViewModel.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
                {
                    //ビームベース
                    DclChartGraph.IsBeams = true;
                }
                else
                {
                    // 幅ベース
                    DclChartGraph.IsBeams = false;
                }
            }
        }
        /// <summary>
        /// In the shown code this is called only from InitGraphSet, which sets both flags back to
        /// true right after it.
        /// </summary>
        private void SetYAxis()
        {
            // 暫定で％のみ対応
            DclChartGraph.IsParcent = false;
            DclChartScale.IsParcent = false;
        }


        /// <summary>
        /// 表示ビーム数のリストを作成する
        /// </summary>
        private void makeShowBeamsList()
        {
            // Fills ListBeams with "1" up to the beam count; for 4 beams it gives "1", "2", "3",
            // "4".
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;

            int i = 0;
            List<string> DlsiBeams = new List<string>();

            DlsiBeams.Clear();

            for (i = 1; i <= DiBeams; i++)
            {
                DlsiBeams.Add(i.ToString());
            }

            DclViewModel.ListBeams = DlsiBeams;
        }

        /// <summary>
        /// 現在表示しているビーム数を返す
        /// </summary>
        /// <returns></returns>
        private int getShowBeamsNum()
        {
            
            // Reads the ListBeams entry at the combo box's selected index and parses it. It
            // returns 0 when nothing is selected or the entry is not a number; with the list built
            // above, index 2 gives 3.
            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
            int DiWidth = 0;
            bool DbRet = false;
            int DiShowBeams = 0;
          

                if (CbBeams.SelectedIndex >= 0)
                {
                DbRet = int.TryParse(DclViewModel.ListBeams[CbBeams.SelectedIndex], out DiWidth);
                    if (DbRet)
                    {
                        DiShowBeams = DiWidth;
                    }
                }
            
            return DiShowBeams;
        }

        /// <summary>
        /// 各種描画エリアの更新
        /// </summary>
        private void DrawZone()
        {

            // Reapplies the same zone settings as InitGraphSet (fixed, floating,
            // reduced-resolution, warning, muting and designated beam) but leaves the axis,
            // threshold and peak settings alone. DrawGraph calls it before every redraw, so
            // settings changes show up on the next draw.
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            // 固定ブランキングの各設定を反映
            CFixBlankingFunc DclFixFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            SDManager3.Common.Data.CFixBlanking DclFixBlanking = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChNum);
            SDManager3.Common.Data.CFixBlanking DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChNum);
            SDManager3.Common.Data.CFixBlanking DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChNum);
            DclChartGraph.SetFixBlankZone(DclFixFunc, DclFixBlanking, DclFixBlanking1, DclFixBlanking2);
            // 浮遊ビーム検出機能、浮遊ビーム低減機能の各設定を反映
            CFltBlankingFunc DclFltFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChNum);
            if (CMainWindowViewModel.DbFltFunc[DiChNum] || CMainWindowViewModel.DbReducedFunc[DiChNum])
            {
                DclFltBlanking.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(DclFltFunc, DclFltBlanking);

            // 浮遊ビーム低減機能の設定を反映
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiChNum]);

            // 警告ブランキングの各設定を反映
            CWarningZoneFunc DclWarningFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChNum);
            DclChartGraph.SetWarningZone(DclWarningFunc, DiBeams);

            // ミューティングの各設定を反映
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChNum);
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            // 指定ビーム回避機能の各設定を反映
            CSpecifiedBeamSetting DclSpecifiedBeam = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiChNum);
            DclChartGraph.SetDesignatedBeam(DclSpecifiedBeam);
        }

        /// <summary>
        /// グラフの描画
        /// </summary>
        private void DrawGraph()
        {
            // Full redraw on request from the view model or the view-type combo box. It sets the
            // axis mode and beam pitch, reapplies the zones, rebuilds the chart, and then redraws
            // the designated-beam lines if they are enabled.
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;

            // グラフの見かた(BEAM:true)
            SetXAxis();

            // ビームの幅(MaxBeamWidth)
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).GetPitch();
            SetPitch(DeSensorPitch);

            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
            DrawZone();

            // グラフの再描画
            bool DbRet = false;
            int DiGraphSelectBeam;
            DbRet = int.TryParse(DclViewModel.SelectedGraphBeam, out DiGraphSelectBeam);
            // The chart is rebuilt only when SelectedGraphBeam parses. While polling is running,
            // live levels are fetched at once and the chart is drawn again with the count from
            // getShowBeamsNum, which is 0 if the combo box has no selection.
            if (DbRet)
            {
                DclChartGraph.CreateGraph(DiBeams, DiGraphSelectBeam);
                DclChartScale.CreateGraph();
                if (m_DclWorker.IsBusy)
                {
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeRet = GetIncidentLightLv(out DclIncidentLightLv);
                    if (DeRet == EErrorCode.NORMAL)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);
                        int DiShowBeamsNum = getShowBeamsNum();
                        DclChartGraph.CreateGraph(DiBeams, DiShowBeamsNum);

                    }
                }

            }
            // 指定ビーム回避線の再描画
            if (CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart && DclViewModel.IsFuncEnable)
            {
                if (DclViewModel.SelectedTopBeam == null || DclViewModel.SelectedBottomBeam == null)
                {
                    DclViewModel.SelectedBottomBeam = "0";
                    DclViewModel.SelectedTopBeam = "0";
                }
                m_DiLineNum2 = int.Parse(DclViewModel.SelectedTopBeam) - 1;
                if (m_DiLineNum2 == -1)
                {
                    DclViewModel.SelectedTopBeam = "1";
                    m_DiLineNum2 = 0;
                }
                m_DiLineNum1 = int.Parse(DclViewModel.SelectedBottomBeam) - 1;
                if (m_DiLineNum1 == -1)
                {
                    DclViewModel.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate over it while the polling
        /// thread keeps rewriting the original.
        /// </summary>
        private List<string> GetTeachInArea()
        {
            lock (DlstTeachInArea)
            {
                return new List<string>(DlstTeachInArea);
            }
        }

        /// <summary>
        /// 指定ビーム回避線チェック時のイベント
        /// </summary>
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            // Turns the top and bottom selections into zero-based indexes and draws both lines. A
            // value that does not parse, or "0", becomes "1" with index 0; for example, top "8"
            // gives index 7 and a line at beam 9. Any exception, such as a non-numeric
            // SelectedGraphBeam, is written to the console and the remaining steps are skipped.
            try
            {
                // 指定ビーム回避線の再描画
                int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
                CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
                bool DbRet = int.TryParse(DclViewModel.SelectedTopBeam, out m_DiLineNum2);
                // NumericEditBoxのはじめのResetで0になってしまう
                if (DbRet)
                {
                    m_DiLineNum2 = int.Parse(DclViewModel.SelectedTopBeam) - 1;
                }
                if (!DbRet || m_DiLineNum2 == -1)
                {
                    DclViewModel.SelectedTopBeam = "1";
                    m_DiLineNum2 = 0;
                }
                DbRet = int.TryParse(DclViewModel.SelectedBottomBeam, out m_DiLineNum1);
                // NumericEditBoxのはじめのResetで0になってしまう
                if (DbRet)
                {
                    m_DiLineNum1 = int.Parse(DclViewModel.SelectedBottomBeam) - 1;
                }
                if (!DbRet || m_DiLineNum1 == -1)
                {
                    DclViewModel.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 +2, LINE2, DiBeams);

                // A graph beam selection of 0 or less is replaced by "1".
                if (!(int.Parse(DclViewModel.SelectedGraphBeam) > 0))
                {
                    DclViewModel.SelectedGraphBeam = "1";
                }
            }
            catch (Exception DclException)
            {
                Console.WriteLine(DclException.Message);
            }



        }
        /// <summary>
        /// 指定ビーム回避線アンチェック時のイベント
        /// </summary>
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            // Only the drawn lines are removed; the stored indexes and x positions keep their last
            // values.
            DclChartGraph.RemoveLineForChart(LINE1);
            DclChartGraph.RemoveLineForChart(LINE2);
        }
        /// <summary>
        /// Cnavasにマウスをクリックしたとき
        /// </summary>
        private void onCanvasMouseDown(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // A click counts as grabbing a line when it is strictly within 5 px of that line's x
            // position; for example, a line at 120 and a click at 123 gives 3 and selects LINE1.
            // If both lines are that close, LINE2 wins because it is tested second.
            if (CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart)
            {
                bool DbDrag = false;
                // シーケンシャル検知回避検知機能もON時かつチャート上にマウスカーソルがある場合
                Canvas DclCvsChart = DclSender as Canvas;
                Point TempPoint = DclMouseEvent.GetPosition(DclCvsChart);
                if (TempPoint.X - m_DdChartPoint1 < 5 && TempPoint.X - m_DdChartPoint1 > -5)
                {
                    DclCvsChart.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = TempPoint.X;
                    m_DiDrawLineNum = LINE1;
                    DbDrag = true;
                }
                if (TempPoint.X - m_DdChartPoint2 < 5 && TempPoint.X - m_DdChartPoint2 > -5)
                {
                    DclCvsChart.Cursor = Cursors.Hand;
                    m_DdChartPoint2 = TempPoint.X;
                    m_DiDrawLineNum = LINE2;
                    DbDrag = true;
                }
                else if (m_DdChartPoint1 == m_DdChartPoint2)
                {
                    DclCvsChart.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = TempPoint.X;
                    m_DdChartPoint2 = TempPoint.X;
                    m_DiDrawLineNum = LINE1;
                }

                if (DclCvsChart != null && CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart && DbDrag)
                {
                    m_DbIsDrag = true;
                    // Capturing the mouse keeps move and up events coming to this canvas even if
                    // the pointer leaves it during the drag.
                    DclCvsChart.CaptureMouse();
                }
            }
        }
        /// <summary>
        /// Cnavasにおいてマウスが移動したとき
        /// </summary>
        private void onCanvasMouseMove(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart)
            {
                Canvas DclCvsChart = DclSender as Canvas;
                Point TempPoint = DclMouseEvent.GetPosition(DclCvsChart);

                // Without a drag the handler only sets the cursor: a cross near either line or
                // when the lines coincide. Elsewhere it clears the cursor and releases any
                // capture.
                if (!m_DbIsDrag)
                {
                    bool DbChartBorder1 = false;
                    bool DbChartBorder2 = false;
                    if (TempPoint.X - m_DdChartPoint1 < 5 && TempPoint.X - m_DdChartPoint1 > -5)
                    {
                        DbChartBorder1 = true;
                    }
                    if (TempPoint.X - m_DdChartPoint2 < 5 && TempPoint.X - m_DdChartPoint2 > -5)
                    {
                        DbChartBorder2 = true;
                    }

                    if (DbChartBorder1 || DbChartBorder2)
                    {
                        DclCvsChart.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCvsChart.Cursor = null;
                        DclCvsChart.ReleaseMouseCapture();
                    }

                    if (m_DdChartPoint1 == m_DdChartPoint2)
                    {
                        DclCvsChart.Cursor = Cursors.Cross;
                    }

                }
                else
                {
                    // During a drag, the selected line is redrawn at the pointer's x. ChartGraph
                    // returns the x it actually drew at and the beam under the line. For LINE2, 1
                    // is subtracted because the top line sits one beam past the top index.
                    int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(TempPoint.X, LINE1, DiBeams);
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(TempPoint.X, LINE2, DiBeams);
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;
                    }
                }
            }
        }
        /// <summary>
        /// Cnavasを離したとき
        /// </summary>
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart)
            {
                int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
                CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
                Canvas DclCvsChart = DclSender as Canvas;
                Point TempPoint = DclMouseEvent.GetPosition(DclCvsChart);

                // On release, the dragged line is placed once more, and bottom must not be above
                // top. If it is, a warning is shown and the moved line goes back to the beam in
                // the view model. For example, with bottom 3 and top 5, dragging the bottom to
                // beam 7 reverts it to 3.
                if (m_DbIsDrag)
                {
                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(TempPoint.X, LINE1, DiBeams);
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);

                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);

                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(int.Parse(DclViewModel.SelectedBottomBeam), LINE1, DiBeams);
                            m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        }
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(TempPoint.X, LINE2, DiBeams);
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;

                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);

                            // SelectedTopBeam + 1 matches the index + 2 position used for the top
                            // line elsewhere, since SelectedTopBeam is already index + 1.
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(int.Parse(DclViewModel.SelectedTopBeam)+1, LINE2, DiBeams);
                            m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;
                        }
                    }

                    // Writes the accepted positions back as one-based strings, which also feeds
                    // the view model's own selection handling.
                    DclViewModel.SelectedTopBeam = (m_DiLineNum2 + 1).ToString();
                    DclViewModel.SelectedBottomBeam = (m_DiLineNum1 + 1).ToString();

                    m_DiDrawLineNum = 0;

                    // Window内でのドラックは抑止
                    DclCvsChart.ReleaseMouseCapture();
                    DclCvsChart.Cursor = null;
                    m_DbIsDrag = false;
                }
            }
        }
        /// <summary>
        /// スクロールバーが値を変更したときのイベント
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclScrollChangedEvent"></param>
        private void OnScrollChanged(object DclSender, ScrollChangedEventArgs DclScrollChangedEvent)
        {
            // 現在設定してるスクロール情報
            double DdViewWidth = scrollViewer1.ViewportWidth;
            // Resizes the chart to the current viewport (width minus 1, full height) and the scale
            // to its height, then redraws with the shown-beam count. Unlike the constructor, there
            // is no 500 x 310 minimum here.
            double DdViewHeight = scrollViewer1.ViewportHeight;
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            int DiShowBeamsNum = getShowBeamsNum();

            DclChartGraph.DdDefaultWidth = DdViewWidth - 1;
            DclChartGraph.DdDefaultHeight = DdViewHeight;
            DclChartGraph.CreateGraph(DiBeams, DiShowBeamsNum);

            DclChartScale.DdDefaultHeight = DdViewHeight;
            DclChartScale.CreateGraph();

            // 指定ビーム回避線の再描画 有効な場合は常時更新する
            if (CMainWindowViewModel.DclVmFixBlanking.IsDesignateChart)
            {
                CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
                // Same conversion as in DrawGraph: int.Parse throws on non-numeric text, and "0"
                // is corrected to "1" with index 0.
                m_DiLineNum2 = int.Parse(DclViewModel.SelectedTopBeam) - 1;
                if (m_DiLineNum2 == -1)
                {
                    DclViewModel.SelectedTopBeam = "1";
                    m_DiLineNum2 = 0;
                }
                m_DiLineNum1 = int.Parse(DclViewModel.SelectedBottomBeam) - 1;
                if (m_DiLineNum1 == -1)
                {
                    DclViewModel.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
            }

        }
        /// <summary>
        /// ビームの幅を設定する
        /// </summary>
        /// <param name="DeSensorPitch"></param>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Sets the chart's beam pitch in millimetres for each listed sensor model, each with a
            // 10 mm length offset. Unlisted values get a 10 mm pitch and leave the offset as it
            // was.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    DclChartGraph.DiPitch_mm = 10;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                    DclChartGraph.DiPitch_mm = 20;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS45:
                    DclChartGraph.DiPitch_mm = 40;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.MOS85:
                    DclChartGraph.DiPitch_mm = 80;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY300:
                    DclChartGraph.DiPitch_mm = 305;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY400:
                    DclChartGraph.DiPitch_mm = 405;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                case ESensorPitch.BODY500:
                    DclChartGraph.DiPitch_mm = 505;
                    DclChartGraph.CiLengthOffset_mm = 10;
                    break;
                default:
                    DclChartGraph.DiPitch_mm = 10;
                    break;
            }
            
        }


        /// <summary>
        /// ビーム情報ツールチップの表示をするか判定
        /// </summary>
        /// <returns></returns>
        private bool IsToolTipView()
        {
            // False when there is no main window or it is not active, and false when the pointer
            // is on or outside any edge of the viewport, since the comparisons are strict.
            if (Application.Current.MainWindow == null || !Application.Current.MainWindow.IsActive)
            {
                return false;
            }

            Point DclMouseLocate = Mouse.GetPosition(scrollViewer1);
            if (DclMouseLocate.X <= 0 ||
                DclMouseLocate.Y <= 0 ||
                DclMouseLocate.X >= scrollViewer1.ViewportWidth ||
                DclMouseLocate.Y >= scrollViewer1.ViewportHeight)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Static so it can be called without a view instance. The result of the device stop
        /// request is not checked before cancelling. The loop notices the cancellation only at its
        /// next check, after its current sleep, and RunWorkerCompleted follows from there.
        /// </summary>
        public static void StopWorkerThred()
        {
            // センサーの挙動
            EErrorCode DeRet = CMainWindowViewModel.DclIFU.RequestOutputaStop();
            m_DclWorker.CancelAsync();
        }

        /// <summary>
        /// Shared by the dispatched poll callback, which shows or closes the tooltip, and the
        /// completion handler, which closes it.
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        /// <summary>
        /// Called by the view model with the raw top and bottom strings. It parses those arguments
        /// rather than the view model's properties but writes any "0" to "1" correction back to the
        /// view model. int.Parse throws on non-numeric text, and nothing here catches it.
        /// </summary>
        private void SetLineNum(string DstrTopBeamSelected, string DstrBottomBeamSelected)
        {
            int DiChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChNum).DiBeamsNum;
            CFixBlankingViewModel DclViewModel = (CFixBlankingViewModel)this.DataContext;
            m_DiLineNum2 = int.Parse(DstrTopBeamSelected) - 1;
            if (m_DiLineNum2 == -1)
            {
                DclViewModel.SelectedTopBeam = "1";
                m_DiLineNum2 = 0;
            }
            m_DiLineNum1 = int.Parse(DstrBottomBeamSelected) - 1;
            if (m_DiLineNum1 == -1)
            {
                DclViewModel.SelectedBottomBeam = "1";
                m_DiLineNum1 = 0;
            }
            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);

            // As in the check handler, a graph beam selection of 0 or less is reset to "1".
            if (!(int.Parse(DclViewModel.SelectedGraphBeam) > 0))
            {
                DclViewModel.SelectedGraphBeam = "1";
            }
        }
    }
}
