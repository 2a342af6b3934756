/*
 * Shows a live per-beam chart of incident light levels for the selected channel and overlays zones
 * taken from the settings. It also lets the user drag two lines that mark a bottom beam and a top
 * beam, kept in step with the view model's SelectedBottomBeam and SelectedTopBeam strings. The
 * constructor creates the view model, publishes it through CMainWindowViewModel.DclVmMutOverride
 * and hands it callbacks for redrawing, reading the teach-in area, starting polling, refreshing
 * property grid categories, and saving or resetting the docking layout. StartReceivingLight starts
 * a static BackgroundWorker that polls the device through DclIFU, rewrites DlstTeachInArea under a
 * lock and marshals each reading to the UI thread to rebuild the chart; StopWorkerThred cancels
 * it. Mouse handlers on the chart canvas hit-test the lines within 5 pixels, move them while
 * dragging and write the final beam numbers back on release.
 */
using System;
using System.Collections.Generic;
using System.Printing;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using System.ComponentModel;
using ActiproSoftware.Windows.Controls.Grids.PropertyData;
using SDManager3.Common;
using SDManager3.Common.Data;
using static SDManager3.Common.Serialization;
using SDManager3.Common.Settings;
using SDManager3.Graph;
using SDManager3.ViewModel;
using SDManager3.Properties;

namespace SDManager3.View
{
    /// <summary>
    /// CMutOverride.xaml の相互作用ロジック
    /// </summary>
    public partial class CMutOverride : UserControl
    {
        #region Fields
        /// <summary>
        /// Chart area and its separate vertical scale, both created in the constructor; any handler
        /// that can fire before they exist must check for null, as onSelectRangeX does.
        /// </summary>
        private ChartGraph DclChartGraph;
        private ChartScale DclChartScale;

        /// <summary>
        /// Canvas width per scanned beam, set only in onDesigneChartChecked as CANVAS_WIDTH divided
        /// by the selected beam count, e.g. 500 / 50 = 10.
        /// </summary>
        private double m_DdOneWidth = 0.0;

        /// <summary>
        /// Minimum chart size the constructor applies when the viewport reports something smaller;
        /// OnScrollChanged does not apply this floor.
        /// </summary>
        private const double CANVAS_WIDTH = 500.0;
        private const double CANVAS_HEIGHT = 310.0;

        /// <summary>
        /// Identifiers passed to ChartGraph for the two designated-beam lines: LINE1 is the bottom
        /// line and LINE2 the top line. m_DiDrawLineNum holds one of them during a drag and 0
        /// otherwise.
        /// </summary>
        private int LINE1 = 1;
        private int LINE2 = 2;

        /// <summary>
        /// One "1" or "0" string per beam: "1" when the last reading was at or below the OFF
        /// threshold, otherwise "0". InitTeachInAreaList sizes it to 256 entries, and only the
        /// first DiBeams entries are overwritten. Code that can overlap the worker thread locks on
        /// the list itself.
        /// </summary>
        private List<string> DlstTeachInArea = new List<string>();

        /// <summary>
        /// Static, so one worker is shared by every instance of the control. The constructor
        /// cancels the previous instance's worker before replacing it, and the static
        /// StopWorkerThred cancels whichever worker is current.
        /// </summary>
        public static BackgroundWorker m_DclWorker;

        private const int HistValue = 5;

        /// <summary>
        /// Drag state. m_DbIsDrag is set by onCanvasMouseDown when a press lands on a line and
        /// cleared in onCanvasMouseUp. m_DdChartPoint1 and m_DdChartPoint2 are the canvas X
        /// positions of LINE1 and LINE2, used for hit-testing.
        /// </summary>
        private bool m_DbIsDrag = false;
        private double m_DdChartPoint1 = 0;
        private double m_DdChartPoint2 = 0;

        private int m_DiDrawLineNum = 0;

        /// <summary>
        /// Beam numbers of the bottom (LINE1) and top (LINE2) lines, mirrored into
        /// SelectedBottomBeam and SelectedTopBeam of the view model.
        /// </summary>
        private int m_DiLineNum1 = 0;
        private int m_DiLineNum2 = 0;

        private int DiPreTarget = 15;

        /// <summary>
        /// Tooltip that the worker's UI update shows while IsToolTipView allows it; it is closed
        /// otherwise and when the worker completes.
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        /// <summary>
        /// Registered as the view model's LayoutResetCallBack; restores the layout captured in the
        /// constructor before any saved layout was applied.
        /// </summary>
        private void LayoutResetHandler()
        {
            // CMainWindow.xamlの<DockSite>につくDockSideInsideで、Mutの画面配置のレイアウトのリセットを行う
            // With DockSideInside in <DockSite> of CMainWindow.xaml, you can reset Mut screen layout.
            DockSiteLayoutSerializer DclSerializer = new DockSiteLayoutSerializer();
            DclSerializer.LoadFromString(DefaultLayout.MutOverride, DockSideInside);
        }
        /// <summary>
        /// Registered as the view model's SerializeCallBack; the string stored in
        /// CurrentLayout.MutOverride is loaded back into DockSideInside by the constructor of the
        /// next instance.
        /// </summary>
        private void SerializeHandler()
        {
            // CMainWindow.xamlの<DockSite>につくDockSideInsideで、Mutの画面配置のレイアウトの保存を行う
            // With DockSideInside in <DockSite> of CMainWindow.xaml, you can save Mut screen layout.
            DockSiteLayoutSerializer DclSerializer = new DockSiteLayoutSerializer();
            DclSerializer.SerializationBehavior = DockSiteSerializationBehavior.ToolWindowsOnly;
            CurrentLayout.MutOverride = new DockSiteLayoutSerializer().SaveToString(DockSideInside);
        }

        /// <summary>
        /// When a window named "Property" is being auto-hidden, gives its container an auto-hide
        /// size 300 wide and as tall as the DockSite. Only ToolWindows indexes 0 and 1 are
        /// searched, so the DockSite must hold at least two tool windows and the Property window
        /// must be one of those two.
        /// </summary>
        private void InsideAutoHideHandler(object sender, DockingWindowsAutoHidingEventArgs e)
        {
            Size DclSize = new Size();

            foreach (var WindowItem in e.Windows)
            {
                // Property の名前をもつDockingWindowに対して、自動隠しにされたときにControlのサイズを変更する
                // For DockingWindow that has Property name, change Control size when auto-hiding.
                if (WindowItem.Name == "Property")
                {
                    DclSize.Width = 300;
                    DclSize.Height = (sender as DockSite).ActualHeight;

                    for (int I = 0; 2 > I; I++)
                    {
                        if ((sender as DockSite).ToolWindows[I].Name == "Property")
                        {
                            (sender as DockSite).ToolWindows[I].ContainerAutoHideSize = DclSize;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Called through the view model's LocalizeCategory delegate. Copies every property model
        /// out of propGrid, clears the grid and adds the same models back in the same order, then
        /// repeats this for propGridTS. Each grid therefore rebuilds its rows from unchanged
        /// models.
        /// </summary>
        private void LocalizeCategoryHandler()
        {
            PropertyModelCollection DclTmpPropertyDisplayModel = new PropertyModelCollection();

            for (int I = 0; propGrid.Properties.Count > I; I++)
            {
                DclTmpPropertyDisplayModel.Add(propGrid.Properties[I]);
            }
            propGrid.Properties.Clear();

            for (int I = 0; DclTmpPropertyDisplayModel.Count > I; I++)
            {
                propGrid.Properties.Add(DclTmpPropertyDisplayModel[I]);
            }

            PropertyModelCollection DclTmpPropertyDisplayModelTS = new PropertyModelCollection();

            for (int I = 0; propGridTS.Properties.Count > I; I++)
            {
                DclTmpPropertyDisplayModelTS.Add(propGridTS.Properties[I]);
            }
            propGridTS.Properties.Clear();

            for (int I = 0; DclTmpPropertyDisplayModelTS.Count > I; I++)
            {
                propGridTS.Properties.Add(DclTmpPropertyDisplayModelTS[I]);
            }
        }
        #endregion

        #region コンストラクタ / Constructor
        /// <summary>
        /// コンストラクタ / Constructor
        /// </summary>
        public CMutOverride()
        {
            InitializeComponent();

            // Other code reaches this control's view model through this static; each new instance
            // of the control replaces the previous one there.
            CMainWindowViewModel.DclVmMutOverride = new CMutOverrideViewModel();

            this.DataContext = CMainWindowViewModel.DclVmMutOverride;

            // 印刷対象を指定する / Select printing target
            CMainWindowViewModel.DclVmMutOverride.SetPrintImage(gridTimeSetLStd1, gridTimeSetLStd2, gridTimeSetLPosition, gridTimeSetLExitOnly);

            // 毎回呼び出されるインナー処理のDelegate
            // Delegate of inner process called each time
            CMainWindowViewModel.DclVmMutOverride.LocalizeCategory = LocalizeCategoryHandler;

            // Callbacks the view model invokes: DrawGraph to redraw, GetTeachInArea to get a copy
            // of the area list taken under its lock, and StartReceivingLight to begin polling.
            CMainWindowViewModel.DclVmMutOverride.DrawGraphCallBack = DrawGraph;
            CMainWindowViewModel.DclVmMutOverride.GetTeachInAreaCallback = GetTeachInArea;
            CMainWindowViewModel.DclVmMutOverride.UpdateInitDelegate = StartReceivingLight;

            // Pre-fills the same 256 "0" entries that InitTeachInAreaList produces, so
            // GetTeachInArea has data before any reading arrives.
            for (int I = 0; I < 256; ++I)
            {
                DlstTeachInArea.Add("0");
            }

            // m_DclWorker is static and may still belong to a previous instance; cancelling it
            // lets that loop end before the field is replaced by a worker bound to this instance's
            // handlers.
            if (m_DclWorker != null)
            {
                m_DclWorker.CancelAsync();
            }
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted +=
            new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            // Without WorkerSupportsCancellation, CancelAsync throws InvalidOperationException.
            // The DoWork loop ends only through CancellationPending.
            m_DclWorker.WorkerSupportsCancellation = true;

            this.scrollViewer1.ScrollChanged += OnScrollChanged;


            // Before the first layout pass the viewport can report 0, so the size is clamped to at
            // least 500 x 310. For example, a 0 x 0 viewport gives a graph 490 wide (500 - 10) and
            // a graph and scale 310 high.
            double DdWidth = this.scrollViewer1.ViewportWidth;
            double DdHeight = this.scrollViewer1.ViewportHeight;

            // 500より大きいならそのまま
            // More than 500, keep it
            if (DdWidth < CANVAS_WIDTH) DdWidth = CANVAS_WIDTH;
            if (DdHeight < CANVAS_HEIGHT) DdHeight = CANVAS_HEIGHT;

            DclChartGraph = new ChartGraph(this.canvasFix, DdWidth - 10, DdHeight);
            DclChartScale = new ChartScale(this.cvsChartS, 60, DdHeight);

            // InitGraphSet sets flags on both charts and calls DrawZone, so it must run after both
            // are created.
            InitGraphSet();

            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            // The second argument is DiBeams - 1, the same value InitGraphSet has just put into
            // CbBeams.SelectedIndex.
            DclChartGraph.CreateGraph(DiBeams, DiBeams - 1);
            DclChartScale.CreateGraph();

            CMainWindowViewModel.DclVmMutOverride.SerializeCallBack += SerializeHandler;
            CMainWindowViewModel.DclVmMutOverride.LayoutResetCallBack += LayoutResetHandler;

            // 初期レイアウトを保存する
            // Save Initial Layout
            DefaultLayout.MutOverride = new DockSiteLayoutSerializer().SaveToString(DockSideInside);

            // DefaultLayout is captured first, so LayoutResetHandler returns to the XAML layout
            // rather than to the restored one. A null CurrentLayout leaves the XAML layout in
            // place.
            if (CurrentLayout.MutOverride != null)
            {
                // DockSite Deserialize and load
                DockSiteLayoutSerializer DclSerializer = new DockSiteLayoutSerializer();
                DclSerializer.LoadFromString(CurrentLayout.MutOverride, DockSideInside);
            }


            //PropertyGridで Press LightLv ToolTipPositionに表示するPropertyの表示列を減らす
            //Reduce display Property's column that show Press LightLv ToolTipPosition in PropertyGrid
            this.propGrid.Columns[0].Width = new System.Windows.GridLength(180);
            this.propGridTS.Columns[0].Width = new System.Windows.GridLength(250);
        }
        #endregion

        #region Start Receiving Incident Light
        /// <summary>
        /// Teach Mode中でユーザー操作でMutTabが書き変わるときに入射光レベル受信を開始する
        /// Start receiving incident light level when user operation changes MutTab in Teach mode
        /// </summary>
        /// <returns></returns>
        public void StartReceivingLight()
        {
            // Polling starts only in teaching mode, only when the worker is idle, and only after
            // the device accepts RequestIncidentLightLv. Any other error code leaves the worker
            // stopped without a report.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (m_DclWorker.IsBusy == false)
                {
                    EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

                        // 先にTeachInAreaを初期化しておく
                        // TeachInArea initialized first
                        InitTeachInAreaList();

                        // 入射光レベル受信を開始する
                        // Start receiving incident light level
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }
        #endregion

        #region Stop Worker Thread
        /// <summary>
        /// 出力停止を要求し、入射光レベル受信を終了する
        /// Request output stop and end receiving incident light level
        /// </summary>
        public static void StopWorkerThred()
        {
            // Static so it can be called without an instance. CancelAsync only sets
            // CancellationPending; the DoWork loop exits at its next check, after its current 50
            // ms pause, and OnRunWorkerCompletedChart then runs on the UI side.
            EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();
            m_DclWorker.CancelAsync();
        }
        #endregion

        #region OnDoWork
        /// <summary>
        /// 入射光レベル受信、メモリ取得処理
        /// Incident light level reception, memory acquisition processing
        /// </summary>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            // Waits one second before the first read. A cancellation requested during this wait is
            // noticed only when the loop condition is first checked.
            Thread.Sleep(1000);
            // メインスレッドからの通知がない限りループ
            while (((BackgroundWorker)DclSender).CancellationPending == false)
            {
                // Channel and beam count are read again on every pass, so a change of selected
                // channel takes effect on the next reading.
                int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                // This runs on the worker thread and rewrites DlstTeachInArea there, under a lock
                // on that list. GetTeachInArea hands out a copy taken under the same lock.
                EErrorCode DeErrorCode = GetIncidentLightLv(out DclIncidentLightLv);


                if(DeErrorCode == SDManager3.Common.Settings.EErrorCode.NORMAL)
                {
                    // UI Threadに投げる
                    // Throw to UI Thread
                    this.Dispatcher.Invoke(DispatcherPriority.Normal,
                        (Action)(() =>
                        {
                            DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                            // The tooltip is positioned from the mouse over canvasFix and
                            // refreshed with each new reading while the display conditions hold.
                            if (IsToolTipView())
                            {
                                Point DclPoint = Mouse.GetPosition(canvasFix);
                                ChartGraph.ToolTipInfo DstInfo = new ChartGraph.ToolTipInfo();

                                if (DclChartGraph.GetToolTipInfo(DclPoint.X, DstInfo))
                                {
                                    DclTooTip.ViewToolTip(DclPoint, DstInfo);
                                }
                            }
                            else
                            {
                                DclTooTip.IsClose();
                            }

                            int DiNum;
                            // A non-numeric SelectedGraphBeam falls back to all beams and is
                            // written back; with 40 beams it becomes "40". The DataContext must be
                            // a CMutOverrideViewModel here, or the as casts yield null.
                            bool DbIsParseSucceeded = Int32.TryParse((this.DataContext as CMutOverrideViewModel).SelectedGraphBeam, out DiNum);
                            if (DbIsParseSucceeded == false)
                            {
                                // スキャン対象のデフォルトは最大ビーム数
                                // Default of scan target is max of beam
                                DiNum = DiBeams;

                                (this.DataContext as CMutOverrideViewModel).SelectedGraphBeam = DiBeams.ToString("D");
                            }

                            DclChartGraph.CreateGraph(DiBeams, DiNum);
                            DclChartScale.CreateGraph();

                            // The lines are redrawn after CreateGraph with the top line at
                            // m_DiLineNum2 + 1, the same offset DrawGraph uses.
                            if ((this.DataContext as CMutOverrideViewModel).IsDesignateChart)
                            {
                                DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                                DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
                            }
                        }));
                }

                // With this 50 ms pause, readings are taken at most 20 times a second, and fewer
                // once read and redraw time is added.
                Thread.Sleep(50);
            }


        }
        #endregion

        #region GetIncidentLightLv
        /// <summary>
        /// 入射光レベル取得
        /// Get incident light level
        /// </summary>
        /// <returns></returns>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            // Reads levels for the selected channel through DclIFU and, when the error code is
            // NORMAL, recomputes DlstTeachInArea. It is called both from the worker loop and from
            // DrawGraph on the UI thread, which is why the list update is locked.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            //--------------------------------------------
            // 入射光レベル取得
            // Get incident light level
            //--------------------------------------------
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiChannel);

            DeErrorCode = outDclIncidentLightLv.GetErrorCode();
            //-------------------------------------
            // 入射光レベルを取得出来た場合
            // When incident light level can get
            //-------------------------------------
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();

                // 入射光レベル
                // Incident light Level
                int DiIndex = 0;
                // This array is replaced by the one GetIncidentLightLv returns. That array must
                // hold at least DiBeams values, or the loop below throws IndexOutOfRangeException.
                int[] IncidentLightLv = new int[250];

                IncidentLightLv = outDclIncidentLightLv.GetIncidentLightLv();

                // Monitor locks are re-entrant, so InitTeachInAreaList can be called while this
                // lock is held.
                lock (DlstTeachInArea)
                {
                    //-------------------------------------
                    // 現状保持していた、Teach In Areaをリストから消す
                    // Erase Teach In Area that was remained from list.
                    //-------------------------------------
                    if (DlstTeachInArea.Count != DiBeams)
                    {
                        InitTeachInAreaList();
                    }

                    //-------------------------------------
                    // 最新の、Teach In Areaを保存する
                    // Latest Teach In Area is saved.
                    //-------------------------------------
                    for (DiIndex = 0; DiIndex < DiBeams; DiIndex++)
                    {
                        // 入射光レベルのしきい値(設定値+1)(MUTのOFFのしきい値
                        // Threshold of incident light level (setting value + 1) (OFF threshold of MUT
                        if (IncidentLightLv[DiIndex] > int.Parse(DclOperatingRange.GetOFFThreshold()))     
                        {
                            DlstTeachInArea.RemoveAt(DiIndex);
                            DlstTeachInArea.Insert(DiIndex, "0");
                        }
                        else
                        {
                            DlstTeachInArea.RemoveAt(DiIndex);
                            DlstTeachInArea.Insert(DiIndex, "1");
                        }
                    }
                }
            }

            return DeErrorCode;
        }
        #endregion

        #region InitTeachInAreaList
        /// <summary>
        /// Teach In Areaを初期化する
        /// Initialize Teach In Area
        /// </summary>
        /// <returns>無し</returns>
        private void InitTeachInAreaList()
        {
            // Resets the list to exactly 256 "0" entries whatever the beam count.
            // StartReceivingLight calls it only while the worker is idle; GetIncidentLightLv calls
            // it with the list lock held.
            if (DlstTeachInArea != null)
            {
                DlstTeachInArea.Clear();
            }

            int DiIndex = 0;
            for (DiIndex = 0; DiIndex < 256; DiIndex++)
            {
                DlstTeachInArea.Add("0");
            }
        }
        #endregion

        #region OnRunWorkerCompleted
        /// <summary>
        /// 完了表示
        /// Complete display
        /// </summary>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            // Runs when DoWork returns, normally after a cancellation request; leaves the view
            // model ready for manual setting and closes the tooltip.
            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            //-------------------------------------
            // ページ切り替え時にワーカー開始というイベントが発生するので、
            // SetManualが一回クリックしてから反応できるようにする
            // For every switching of page, event starting worker will happen, 
            // so to be able to react after manual once click
            //-------------------------------------
            DclVmMutOverride.IsSetManual = true;
            DclVmMutOverride.IsSetTeach = false;

            //-------------------------------------
            // 終了時はToolTipを非表示にする
            // hide ToolTipat at termination
            //-------------------------------------
            DclTooTip.IsClose();
        }
        #endregion

        #region Draw Zone
        /// <summary>
        /// グラフにエリアを描画
        /// Draw Area to Graph
        /// </summary>
        private void DrawZone()
        {
            // Passes the selected channel's zone settings to DclChartGraph in a fixed order: fixed
            // blanking, floating blanking, reduced resolution, warning zone, MUT zone and
            // designated beam. Called by InitGraphSet and DrawGraph.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            CFixBlankingFunc DclFixBlankFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            Common.Data.CFixBlanking DclFixBlank_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChannel);
            Common.Data.CFixBlanking DclFixBlank_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChannel);
            Common.Data.CFixBlanking DclFixBlank_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChannel);

            //-------------------------------------
            // 固定遮光対象範囲
            // Fixed light blocking target range
            //-------------------------------------
            DclChartGraph.SetFixBlankZone(DclFixBlankFunc, DclFixBlank_0, DclFixBlank_1, DclFixBlank_2);


            CFltBlankingFunc DclFltBlankFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlank = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChannel);

            // The floating blanking function flag is set from the per-channel flags. It is true
            // when either the floating or the reduced-resolution function is on; for example,
            // floating off with reduced on still gives true.
            if (CMainWindowViewModel.DbFltFunc[DiChannel] ||
                CMainWindowViewModel.DbReducedFunc[DiChannel])
            {
                DclFltBlank.SetFuncSetting(true);
            }
            else
            {
                DclFltBlank.SetFuncSetting(false);
            }

            //-------------------------------------
            // 浮遊物遮光機能のグラフ表示
            // Floating blocking function graphical display
            //-------------------------------------
            DclChartGraph.SetFltBlankZone(DclFltBlankFunc, DclFltBlank);

            //-------------------------------------
            // 軽減解像度表示
            // Reduced resolution display
            //-------------------------------------
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiChannel]);

            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);

            //-------------------------------------
            // 警告ゾーンのグラフ表示
            // Warning zone graphical display
            //-------------------------------------
            DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutzone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel);

            //-------------------------------------
            // MUT遮光機能のグラフ表示
            // MUT light blocking function graphical display
            //-------------------------------------
            DclChartGraph.SetMutZone(DclMutFunc, DclMutzone);

            //-------------------------------------
            // 指定ビームのスキャン表示
            // Designated beam lights blocking function display
            //-------------------------------------
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiChannel);
            DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }
        #endregion

        #region Draw Graph
        /// <summary>
        /// Drawing Graph
        /// </summary>
        /// <returns></returns>
        private void DrawGraph()
        {
            // Full redraw, invoked through DrawGraphCallBack and by onSelectRangeX. Axis type and
            // pitch are set before DrawZone and CreateGraph so the rebuilt graph uses them.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            //-------------------------------------
            // 横軸の設定
            // Horizontal Axis
            //-------------------------------------
            SetXAxis();

            //-------------------------------------
            // ピッチの設定
            // Pitch
            //-------------------------------------
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).GetPitch();
            SetPitch(DeSensorPitch);

            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            //-------------------------------
            // Zone灯色の描画
            // Draw Zone Lamp Color
            //-------------------------------
            DrawZone();

            //-------------------------------------
            // スキャン対象ビーム数
            // Beam number for scan target
            //-------------------------------------
            bool DbIsParseSucceeded = false;
            int DiNum;
            // A SelectedGraphBeam of "0" means all beams and is rewritten, e.g. "0" with 40 beams
            // becomes "40". A non-numeric value skips both the rebuild and the live-data block,
            // whereas the worker falls back to all beams.
            DbIsParseSucceeded = Int32.TryParse(DclVmMutOverride.SelectedGraphBeam, out DiNum);
            if (DbIsParseSucceeded)
            {
                if (DiNum == 0)
                {
                    DiNum = DiBeams;
                    DclVmMutOverride.SelectedGraphBeam = DiBeams.ToString("D");
                }


                DclChartGraph.CreateGraph(DiBeams, DiNum);
                DclChartScale.CreateGraph();

                // While polling is active, a reading is also taken here on the UI thread so the
                // redraw shows current levels. The graph is then rebuilt with the count from the
                // CbBeams selection via getShowBeamsNum.
                if (m_DclWorker.IsBusy)
                {
                    //-------------------------------------
                    // 入射光レベル取得
                    // Get incident light level
                    //-------------------------------------
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeErrorCode = GetIncidentLightLv(out DclIncidentLightLv);

                    //-------------------------------------
                    // 値が取得できたことを確認してから表示する
                    // Confirm that value is retrieved, and display
                    //-------------------------------------
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                        int DiCreateGraphTarget = getShowBeamsNum();

                        DclChartGraph.CreateGraph(DiBeams, DiCreateGraphTarget);
                    }
                }
            }

            //-------------------------------
            // 指定ビーム
            // Designated beam
            //-------------------------------
            if (CMainWindowViewModel.DclVmMutOverride.IsDesignateChart && DclVmMutOverride.IsSetFuncEnable)
            {
                m_DiLineNum2 = Int32.Parse(DclVmMutOverride.SelectedTopBeam);
                //Fittingでクラスの中で値が変わっても大丈夫なように
                //Because even if the value changes in the class at Fitting
                if (m_DiLineNum2 == 0)
                {
                    DclVmMutOverride.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }
                m_DiLineNum1 = Int32.Parse(DclVmMutOverride.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclVmMutOverride.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }

                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
            }
        }
        #endregion

        #region Init Graph Set
        /// <summary>
        /// グラフの初期設定
        /// Initial setting of graph
        /// </summary>
        /// <returns></returns>
        private void InitGraphSet()
        {
            // SetXAxis runs first, but IsBeams is then forced to true, so the first display uses
            // the beam axis whatever SelectGraphViewType holds.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            //-------------------------------------
            // 横軸の設定
            // Horizontal Axis
            //-------------------------------------
            SetXAxis();

            //-------------------------------------
            // 縦軸の設定
            // Vertical axis
            //-------------------------------------
            DclChartGraph.IsBeams = true;

            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;

            //-------------------------------------
            // チャートを入射光レベル受信と同じページから呼び出されたかどうかのフラグ
            // Flag if chart is called from same page as receiving incident light level
            //-------------------------------------
            DclChartGraph.IsFromGraph = false;

            // Both thresholds come from the operating range as strings; int.Parse throws
            // FormatException if either is not an integer.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // デフォルトはビーム数
            // Default is beam number
            CbBeams.SelectedIndex = DiBeams - 1;

            //-------------------------------
            // Zone灯色の描画
            // Draw Zone Lamp Color
            //-------------------------------
            DrawZone();

            //-------------------------------------
            // 初期表示のときは、ピークを上にBottomを下にする
            // For initial display, peak as top and bottom as lower
            //-------------------------------------
            DclChartGraph.SetPeakBottom(false);
        }
        #endregion

        /// <summary>
        /// Property HIstを取るためにTeachInAreaを使用する。CMutOverrideViewModelでPropertyを使うので、CMutOverrideから渡す.
        /// Use TeachInArea to take property Hist. and pass from CMutOverride.
        /// </summary>
        /// <returns></returns>
        private List<string> GetTeachInArea()
        {
            // Returns a copy taken under the lock, so the caller never sees a half-rewritten list.
            lock (DlstTeachInArea)
            {
                return new List<string>(DlstTeachInArea);
            }
        }

        #region Events

        //********************************************
        // 指定ビームのチェックボックスがチェックされたとき
        // When checkbox of designated beam is checked
        //********************************************
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            // Normalizes both beam strings (null becomes "0", then 0 becomes 1) so each parses to
            // at least 1. It then draws both lines and stores their X positions for hit-testing.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            // DesignateTopScrollがnullだったら0にする
            // DesignateTopScroll to 0 if null
            if(DclVmMutOverride.SelectedTopBeam == null)
            {
                DclVmMutOverride.SelectedTopBeam = "0";
            }
            m_DiLineNum2 = Int32.Parse(DclVmMutOverride.SelectedTopBeam);
            if (m_DiLineNum2 == 0)
            {
                DclVmMutOverride.SelectedTopBeam = "1";
                m_DiLineNum2 = 1;
            }

            // DesignateBottomScrollがnullだったら0にする
            // DesignateBottomScroll to 0 if null
            if (DclVmMutOverride.SelectedBottomBeam == null)
            {
                DclVmMutOverride.SelectedBottomBeam = "0";
            }
            m_DiLineNum1 = Int32.Parse(DclVmMutOverride.SelectedBottomBeam);
            if (m_DiLineNum1 == 0)
            {
                DclVmMutOverride.SelectedBottomBeam = "1";
                m_DiLineNum1 = 1;
            }


            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);

            // スキャン対象を全ビーム数より小さいに決めなおす
            // Scan target redefine smaller than number of all beams
            if (!(Int32.Parse(DclVmMutOverride.SelectedGraphBeam) > 0))
            {
                DclVmMutOverride.SelectedGraphBeam = "1";
            }
            if (DclChartGraph.IsBeams)
            {
                m_DdOneWidth = CANVAS_WIDTH / Int32.Parse(DclVmMutOverride.SelectedGraphBeam);
            }

        }

        //********************************************
        // 指定ビームのチェックボックスがチェック外されたとき
        // When checkbox of designated beam is unchecked
        //********************************************
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            // Removes both lines from the chart. The stored X positions remain, but the mouse
            // handlers ignore them while IsDesignateChart is false.
            DclChartGraph.RemoveLineForChart(LINE1);
            DclChartGraph.RemoveLineForChart(LINE2);
        }

        //********************************************
        // canvasクリック押したとき
        // When click canvas
        //********************************************
        private void onCanvasMouseDown(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // A press grabs a line when its X is within 5 px, exclusive, of that line's stored
            // position; a line at 120 accepts 116 to 124. If both lines are that close, LINE2 is
            // chosen because it is checked second.
            if (CMainWindowViewModel.DclVmMutOverride.IsDesignateChart)
            {
                bool DbIsDragLine = false;

                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                if ((DclPoint.X - m_DdChartPoint1 < 5) && (DclPoint.X - m_DdChartPoint1 > -5))
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclPoint.X;
                    m_DiDrawLineNum = LINE1; // 下Line LINE1
                    DbIsDragLine = true;
                }

                if ((DclPoint.X - m_DdChartPoint2 < 5) && (DclPoint.X - m_DdChartPoint2 > -5))
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint2 = DclPoint.X;
                    m_DiDrawLineNum = LINE2; // 上Line LINE2
                    DbIsDragLine = true;
                }
                else if (m_DdChartPoint1 == m_DdChartPoint2)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclPoint.X;
                    m_DdChartPoint2 = DclPoint.X;
                    m_DiDrawLineNum = LINE1;
                }

                // ライン選択をしているとき
                // When selecting line
                if (DclCanvas != null &&
                    CMainWindowViewModel.DclVmMutOverride.IsDesignateChart &&
                   DbIsDragLine)
                {
                    m_DbIsDrag = true;
                    // Capturing the mouse keeps move and up events coming to the canvas even if
                    // the pointer leaves it during the drag.
                    DclCanvas.CaptureMouse();
                }
            }
        }

        //********************************************
        // canvasクリック離したとき
        // When canvas click released
        //********************************************
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // Finishes a drag. The dragged line is redrawn by CreateLineForChart at the drop X,
            // its beam number is read back, and bottom <= top is enforced before both numbers are
            // written to the view model.
            if (CMainWindowViewModel.DclVmMutOverride.IsDesignateChart)
            {
                int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

                CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                // ドラッグ中であれば
                // If during dragging
                if (m_DbIsDrag)
                {
                    if (m_DiDrawLineNum == LINE1)
                    {
                        // ここでドロップされたビームを見つける
                        // Find where beam is dropped
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, DiBeams);
                        // LINEとビームの対応は+1する
                        // LINE and correspondence of beam do plus one
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) + 1;
                        // Bottom may equal top but not exceed it. For example, with top 7 and the
                        // bottom dropped on 9, the warning shows, the line returns to
                        // SelectedBottomBeam, and m_DiLineNum1 is read back from that position.
                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);

                            // 位置を元に戻す
                            // Return to original position
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclVmMutOverride.SelectedBottomBeam), LINE1, DiBeams);

                            // LINEとビームの対応は+1する
                            // LINE and correspondence of beam do plus one
                            m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) + 1;
                        }
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, DiBeams);
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        // Mirror of the LINE1 check. The restore places the line at
                        // SelectedTopBeam + 1, the same offset DrawGraph uses for the top line.
                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);

                            // 位置を元に戻す
                            // Return to original position
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclVmMutOverride.SelectedTopBeam) + 1, LINE2, DiBeams);

                            m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        }
                    }

                    // ViewModelの値を更新
                    // Update ViewModel's Values
                    DclVmMutOverride.SelectedTopBeam = m_DiLineNum2.ToString();
                    // Both values are written even when the drop was undone, so after a drag the
                    // view model holds the numbers read back from the chart.
                    DclVmMutOverride.SelectedBottomBeam = m_DiLineNum1.ToString();

                    // Setting m_DiDrawLineNum back to 0 and clearing m_DbIsDrag return
                    // onCanvasMouseMove to hover mode.
                    m_DiDrawLineNum = 0;
                    DclCanvas.ReleaseMouseCapture();
                    DclCanvas.Cursor = null;
                    m_DbIsDrag = false;
                }
            }
        }

        /// <summary>
        /// X軸のコンボボックス
        /// X axis combobox
        /// </summary>
        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // The combo box is bound, so it first selects when the DataContext is set, before the
            // constructor has created the chart; there is nothing to redraw yet.
            if (DclChartGraph == null) return;
            DrawGraph();
        }

        //********************************************
        #region 軸の設定
        // X軸の設定
        private void SetXAxis()
        {
            // IsBeams is true only for WIDTH_BEAM, and any other view type clears it. A null
            // DataContext leaves the flag unchanged.
            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            if (DclVmMutOverride != null)
            {
                if (DclVmMutOverride.SelectGraphViewType ==  EGraphViewType.WIDTH_BEAM)
                {
                    DclChartGraph.IsBeams = true;
                }
                else
                {
                    DclChartGraph.IsBeams = false;
                }
            }
        }

        // Y軸の設定
        private void SetYAxis()
        {
            // Sets the same percent flags on the chart and its scale that InitGraphSet sets.
            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;
        }
        #endregion

        /// <summary>
        /// Runs on every text change. It reformats MeasurementTime to one decimal place ("1.27"
        /// becomes "1.3", "5" becomes "5.0") and copies it into the MUT function settings.
        /// decimal.Parse follows the current culture and throws FormatException on non-numeric
        /// text, including an empty box. An already formatted value stays the same, e.g. "1.3"
        /// stays "1.3".
        /// </summary>
        private void TbxMeasurementTime_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 小数点1桁までに変換する
            // Convert to decimal place up to 1
            CMainWindowViewModel.DclVmMutOverride.MeasurementTime =
                decimal.Parse(CMainWindowViewModel.DclVmMutOverride.MeasurementTime).ToString("F1");

            // C#からコントローラへ通信するため
            // To communicate from C# to controller
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime
                = CMainWindowViewModel.DclVmMutOverride.MeasurementTime;
        }

        #endregion
        #region 更新処理

        //********************************************
        #region Expanding Beams Num
        /// <summary>
        /// プルダウンの値を正とするビーム数
        /// Number of beams where the value of pull-down is positive
        /// </summary>
        /// <returns></returns>
        private int getShowBeamsNum()
        {
            // Returns the ListBeams entry at the CbBeams index, parsed as an integer. It returns 0
            // when nothing is selected (index -1) or the entry is not numeric. ListBeams must have
            // an entry at every index the combo box can select.
            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            int DiTemp = 0;
            bool DbIsParseSucceeded = false;
            int DiCreateGraphTarget = 0;

            if (CbBeams.SelectedIndex >= 0)
            {
                DbIsParseSucceeded = Int32.TryParse(DclVmMutOverride.ListBeams[CbBeams.SelectedIndex], out DiTemp);
                if (DbIsParseSucceeded)
                {
                    DiCreateGraphTarget = DiTemp;
                }
            }

            return DiCreateGraphTarget;
        }
        #endregion

        //********************************************
        #region Window Event
        /// <summary>
        /// Window Event Resize
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {

            // Raised for scrolling and for viewport size changes. The chart is resized to the
            // viewport (width - 1, with no 500 x 310 floor) and rebuilt with the CbBeams count.
            // The line positions are then recomputed for the new size.
            double DdWidth = this.scrollViewer1.ViewportWidth;
            double DdHeight = this.scrollViewer1.ViewportHeight;

            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

            int DiNum = getShowBeamsNum();

            DclChartGraph.DdDefaultWidth = DdWidth - 1;
            DclChartGraph.DdDefaultHeight = DdHeight;
            DclChartGraph.CreateGraph(DiBeams, DiNum);

            DclChartScale.DdDefaultHeight = DdHeight;
            DclChartScale.CreateGraph();

            CMutOverrideViewModel DclVmMutOverride = (CMutOverrideViewModel)this.DataContext;

            // Same normalization as DrawGraph: Int32.Parse throws on a null or non-numeric value,
            // 0 becomes 1, and the top line is placed at beam + 1.
            if (CMainWindowViewModel.DclVmMutOverride.IsDesignateChart)
            {
                m_DiLineNum2 = Int32.Parse(DclVmMutOverride.SelectedTopBeam);
                if (m_DiLineNum2 == 0)
                {
                    DclVmMutOverride.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }
                m_DiLineNum1 = Int32.Parse(DclVmMutOverride.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclVmMutOverride.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }

                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
            }
        }
        #endregion
        #endregion

        #region SetPitch
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Each listed pitch sets DiPitch_mm and a CiLengthOffset_mm of 10. An unlisted value
            // sets only DiPitch_mm to 10 and leaves CiLengthOffset_mm as it was.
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
        #endregion
        #region Tooltip

        /// <summary>
        /// ToolTip表示条件があっているか確認する
        /// Check if ToolTip display conditions are correct
        /// </summary>
        private bool IsToolTipView()
        {
            // True only when all of these hold: the other-page delegate exists and returns true;
            // the DataContext is a CMutOverrideViewModel not showing its time-set view; the main
            // window exists and is active; and the mouse is strictly inside the scroll viewer's
            // viewport. A null MainWindow makes the negated group true, so the || short-circuits
            // before IsActive is read.
            Point DclPoint = Mouse.GetPosition(scrollViewer1);
            if (!(CMainWindowViewModel.IsVisibillityOtherPageDelegate != null &&
                CMainWindowViewModel.IsVisibillityOtherPageDelegate() &&
                this.DataContext is CMutOverrideViewModel &&
                (this.DataContext as CMutOverrideViewModel).IsDisplayedTimeSetSettingView() == false &&
                Application.Current.MainWindow != null) ||
                Application.Current.MainWindow.IsActive == false)
            {
                return false;
            }
            else
            {
                //--------------------------------------------------
                // Graph Canvas領域内にマウスがないのであればだめ
                // Not if mouse is not in Graph Canvas area
                //--------------------------------------------------
                if (DclPoint.X <= 0 || DclPoint.Y <= 0 || DclPoint.X >= scrollViewer1.ViewportWidth || DclPoint.Y >= scrollViewer1.ViewportHeight)
                {
                    // Edges count as outside; with a 600-wide viewport, X = 0 and X = 600 both
                    // return false.
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Works in two modes. Without a drag it only sets the cursor: a cross within 5 px of a
        /// line or whenever both lines coincide, and no cursor with capture released elsewhere.
        /// During a drag the grabbed line follows the pointer and its beam number updates live,
        /// while the view model is written only on mouse up.
        /// </summary>
        private void onCanvasMouseMove(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (CMainWindowViewModel.DclVmMutOverride.IsDesignateChart)
            {
                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                // ドラッグをしていないとき
                // When not dragging
                if (m_DbIsDrag == false)
                {
                    bool DbLine1 = false;
                    bool DbLine2 = false;
                    // カーソルにあてはめ
                    // Apply to the cursor
                    if ((DclPoint.X - m_DdChartPoint1 < 5) && (DclPoint.X - m_DdChartPoint1 > -5))
                    {
                        DbLine1 = true;
                    }
                    if ((DclPoint.X - m_DdChartPoint2 < 5) && (DclPoint.X - m_DdChartPoint2 > -5))
                    {
                        DbLine2 = true;
                    }

                    // リソースにカーソル設定があるのでそれを使用
                    // Use it as resources has cursor settings
                    if (DbLine1 || DbLine2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCanvas.Cursor = null;
                        DclCanvas.ReleaseMouseCapture();
                    }

                    // ライン contains
                    if (m_DdChartPoint1 == m_DdChartPoint2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }

                    return;
                }


                // ドラッグ中のとき
                // When dragging
                else
                {
                    int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;

                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, DiBeams);
                        // LINEとビームの対応は+1する
                        // LINE and correspondence of beam do plus one
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) + 1;

                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, DiBeams);
                        // LINEとビームの対応は+1しない（同じ添字のビームになった時に止めるため
                        // Correspondence of LINE and beam do not plus one(For stopping when
                        //it became beam of same subscript
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                    }

                }

            }

        }
    }
}
