/*
 * Draws a live per-beam light-level chart for the lamp output settings tab and lets the user set a
 * bottom and top beam by dragging two lines on it. The constructor creates the
 * CAuxEndCapLampViewModel, publishes it on CMainWindowViewModel, and gives it delegates to redraw,
 * relocalize, start polling and read the teach area list. Once StartReceivingLight runs, a static
 * BackgroundWorker polls CMainWindowViewModel.DclIFU for incident light levels. Each sample
 * rewrites the shared teach area list under a lock and is drawn through the Dispatcher on the UI
 * thread. Mouse handlers keep the two line positions and beam numbers in fields and write them
 * back to the view model. StopWorkerThred cancels the polling, and the docking layout is saved to
 * and restored from Common.Serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Controls.Grids.PropertyData;
using SDManager3.Common.Data;
using static SDManager3.Common.Serialization;
using SDManager3.Common.Settings;
using SDManager3.Graph;
using SDManager3.Properties;
using SDManager3.ViewModel;
using Application = System.Windows.Application;
using Cursors = System.Windows.Input.Cursors;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace SDManager3.View
{
    /// <summary>
    /// CAuxEndCapLamp.xaml の相互作用ロジック
    /// [ja]
    /// 外部ランプ出力機能出力画面の外部ランプ出力設定、ランプ点滅設定、エンドキャップランプ出力設定のビュークラスです。
    /// 拡張機能出力設定Windowのタブに表示されています。
    /// ExLampPanel.xaml,EndCapLampPanel.xamlに枠を追加してUserCtrlを使って行内で表示する設計に出来なかった原因は
    /// ランプ種別の都合上、Grid行のサイズが＊ではなく固定値のため
    /// [en]
    /// This is the view class of the external lamp output setting, lamp flashing setting,
    /// end cap lamp output setting of the external lamp output function output screen.
    /// It is displayed on the tab of the extended function output setting window.
    /// Frames on ExLampPanel.xaml and EndCapLampPanel.xaml could not be added and displayed in the row using UserCtrl
    /// This is because the size of the Grid row is not * but a fixed value.
    /// </summary>
    public partial class CAuxEndCapLamp : UserControl
    {
        #region ■ 内部変数

        /// <summary>
        /// チャートグラフ
        /// [en]
        /// Chart graph
        /// </summary>
        private ChartGraph DclChartGraph;
        /// <summary>
        /// チャートスケール
        /// [en]
        /// Chart scale
        /// </summary>
        private ChartScale DclChartScale;
        /// <summary>
        /// チャート用のスレッド
        /// [ja]
        /// チャート画面用のバックグラウンドワーカー
        /// [en]
        /// Background worker for chart screen
        /// </summary>
        public static BackgroundWorker m_DclWorker = null;
        /// <summary>
        /// ヒストグラムする時に利用する定数
        /// [en]
        /// Constant used when histogramming
        /// </summary>
        private const int HistValue = 5;
        /// <summary>
        /// 設定画面本体のキャンバスの幅
        /// [ja]
        /// UI.XAMLのCanvasと合わせる
        /// [en]
        /// Match the Canvas of UI.XAML
        /// </summary>
        private double CANVAS_WIDTH = 500;
        /// <summary>
        /// 設定画面本体のキャンバスの高さ
        /// 
        /// UI.XAMLのCanvasと合わせる
        /// </summary>
        private double CANVAS_HEIGHT = 310;
        /// <summary>
        /// 第1線の識別子
        /// [en]
        /// Identifier of the first line
        /// </summary>
        private int LINE1 = 1;
        /// <summary>
        /// 第2線の識別子
        /// [en]
        /// Identifier of the second line
        /// </summary>
        private int LINE2 = 2;
        /// <summary>
        /// １ビームあたりの幅
        /// [en]
        /// 1 beam width
        /// </summary>
        private double m_DdOneWidth = 0;
        /// <summary>
        /// TeachInするエリア
        /// [en]
        /// TeachIn area
        /// </summary>
        private List<string> DlstTeachInArea = new List<string>();
        /// <summary>
        /// 線をドラッグしているか
        /// [en]
        /// Whether the line is dragged</summary>
        private bool m_DbIsDrag = false;
        /// <summary>
        /// グラフ上の第1線の始点
        /// [en]
        /// Start point of the first line on the graph
        /// </summary>
        private double m_DdChartPoint1 = 0;
        /// <summary>
        /// グラフ上の第2の線の終点
        /// [en]
        /// End point of the second line on the graph
        /// </summary>
        private double m_DdChartPoint2 = 0;
        /// <summary>
        /// ドラッグしている線の番号
        /// [en]
        /// Number of the line being dragged
        /// </summary>
        private int m_DiDrawLineNum = 0;
        /// <summary>
        /// ビーム線１
        /// [en]
        /// Beam line 1
        /// </summary>
        private int m_DiLineNum1 = 0;
        /// <summary>
        /// ビーム線２
        /// [en]
        /// Beam line 2
        /// </summary>
        private int m_DiLineNum2 = 0;
        /// <summary>
        /// 前回、最後に選択したビーム
        /// [en]
        /// Last selected beam last time
        /// </summary>
        private int DiPreTarget = 15;

        /// <summary>
        /// ビーム設定表示用ツールチップ
        /// [en]
        /// Tooltip for displaying beam settings
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        #endregion

        #region ■ コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CAuxEndCapLamp()
        {
            // The view model is created and stored in the shared static
            // CMainWindowViewModel.DclVmEndCapLamp before InitializeComponent, but becomes the
            // DataContext only after it. Each construction replaces the static instance, so other
            // code reading that property sees the view model of the most recently built tab.
            CMainWindowViewModel.DclVmEndCapLamp = new CAuxEndCapLampViewModel();
            InitializeComponent();
            DataContext = CMainWindowViewModel.DclVmEndCapLamp;

            // The tab starts with the aux/end cap panel shown and the designated-beam panel
            // hidden; OnClicked swaps these two. IsToolTipView returns false while
            // IsDesignatedMode is not Visible, so the beam tooltip stays off in this starting
            // state.
            CMainWindowViewModel.DclVmEndCapLamp.IsAuxMode = Visibility.Visible;
            CMainWindowViewModel.DclVmEndCapLamp.IsDesignatedMode = Visibility.Hidden;
            // The view model drives this view only through these four delegates: relocalizing the
            // grid categories, redrawing the graph, copying the teach area list and starting the
            // light-level polling. GetContext casts the DataContext assigned just above, so these
            // assignments must come after it.
            GetContext().LocalizeCategory = LocalizeCategoryHandler;
            GetContext().DrawGraphCallBack = DrawGraph;
            GetContext().GetTeachInAreaCallback = GetTeachInArea;
            GetContext().UpdateInitDelegate = StartReceivingLight;

            // TEACHエリアリストの初期化
            // [ja]
            //  外光が遮られたビームを0、遮られていないビームを1にしたリストです。
            //  グラフ上には外光が遮られたビームに赤い線が引かれます。
            //  UpdateにポーリングしてきたUI側で、初期値を設定するためここでは初期化だけを行う
            // [en]
            //  The list has 0 for beams where external light is blocked and 1 for beams where external light is not blocked.
            //  A red line is drawn on the graph for beams in which external light is blocked.
            //  Initialize values only here to set initial values on the polling UI side in Update.
            for (Int32 DiIndex = 0; DiIndex < 256; DiIndex++)
            {
                // The list always gets 256 entries here, whatever the sensor's beam count;
                // GetIncidentLightLv resets it again whenever its length differs from the beam
                // count.
                DlstTeachInArea.Add("0");
            }

            // バックグラウンドワーカーのスレッドの初期化
            // [ja]
            //  チャートグラフ表示スレッドの作成
            //  具体的な処理は、OnDoWorkChart
            //  処理が終わった後の処理は、OnRunWorkerCompletedChart
            // [en]
            //  Initializing Background Worker threads
            //  Create a thread for displaying the chart graph
            //  Specific processing is OnDoWorkChart
            //  For processing after processing, please see OnRunWorkerCompletedChart
            m_DclWorker = new BackgroundWorker();
            // The worker lives in a static field so the static StopWorkerThred can cancel it. A
            // second construction replaces the reference, and the earlier worker can then no
            // longer be reached through it. Cancellation support is required because OnDoWorkChart
            // loops until CancellationPending turns true.
            m_DclWorker.DoWork += OnDoWorkChart;
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
            m_DclWorker.WorkerSupportsCancellation = true;

            // ScrollChanged is also raised when the viewport size changes, and OnScrollChanged
            // rebuilds the graph and scale at the new size each time.
            scrollViewer1.ScrollChanged += OnScrollChanged;
            // The viewport can report sizes below the drawable minimum, including zero before the
            // control has been laid out. Each dimension is raised to the canvas constants, so a
            // reported 0 x 0 viewport gives a graph 490 wide (500 - 10) and 310 high.
            double DdWidth = scrollViewer1.ViewportWidth;
            double DdHeight = scrollViewer1.ViewportHeight;
            // 任意のウインドウの最小幅／高さが描画できないので、描画できる最小を代入する
            if (DdWidth < this.CANVAS_WIDTH)
            {
                DdWidth = this.CANVAS_WIDTH;
            }

            if (DdHeight < this.CANVAS_HEIGHT)
            {
                DdHeight = this.CANVAS_HEIGHT;
            }

            // The scale canvas has a fixed width of 60 and takes the same height as the graph.
            DclChartGraph = new ChartGraph(canvasFix, DdWidth - 10, DdHeight);
            DclChartScale = new ChartScale(cvsChartS, 60, DdHeight);

            // InitGraphSet must run after both chart objects exist. It sets the axis mode, the
            // thresholds and every zone overlay on them, and selects the CbBeams entry for the
            // beam count.
            InitGraphSet();

            //結果表示は（87ビームの場合）1..1..2..3..3.....87ビームの87ビームが並ぶ
            //ビーム数87は２で割り切れないので、前後のどちらかに１ビーム追加
            Int32 DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The first build passes DiBeams - 1 as the shown beam count. Later builds use
            // SelectedGraphBeam (OnDoWorkChart, DrawGraph, onSelectRangeX) or the CbBeams
            // selection (OnScrollChanged).
            Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
            DclChartGraph.CreateGraph(DiBeams, DiBeams - 1);
            DclChartScale.CreateGraph();

            // These hooks let the view model save this tab's docking layout or reset it to the
            // XAML default on demand.
            CMainWindowViewModel.DclVmEndCapLamp.SerializeCallBack += SerializeHandler;
            CMainWindowViewModel.DclVmEndCapLamp.LayoutResetCallBack += LayoutResetHandler;
            // The layout defined in XAML is captured as the default before any saved layout is
            // applied, so LayoutResetHandler can restore it later. When no saved layout exists
            // (null), the XAML layout stays as it is.
            DefaultLayout.AuxOut = new DockSiteLayoutSerializer().SaveToString(this.DockSideInside);
            String DsLayout = CurrentLayout.AuxOut;

            if(DsLayout != null)
            {
                new DockSiteLayoutSerializer().LoadFromString(DsLayout, this.DockSideInside);
            }

            // ウィンドウに合わせて、設定タブのプロパティグリッドのカラム幅を初期化
            this.propGrid.Columns[0].Width = new GridLength(180);
        }

        #endregion

        #region ■ ドッキングウィンドウ用ロジック

        /// <summary>
        /// ウインドウレイアウト初期化
        /// </summary>
        private void LayoutResetHandler()
        {
            // Reloads the default layout that the constructor captured into the inner DockSite.
            new DockSiteLayoutSerializer().LoadFromString(Common.Serialization.DefaultLayout.AuxOut, this.DockSideInside);
        }

        /// <summary>
        /// レイアウトシリアライズ
        /// </summary>
        private void SerializeHandler()
        {
            // The string stored in CurrentLayout.AuxOut is the one the constructor reads back the
            // next time this tab is created.
            DockSiteLayoutSerializer dClDockSerializer = new DockSiteLayoutSerializer();
            dClDockSerializer.SerializationBehavior = DockSiteSerializationBehavior.ToolWindowsOnly;
            CurrentLayout.AuxOut = new DockSiteLayoutSerializer().SaveToString(this.DockSideInside);
        }

        /// <summary>
        /// ドックウィンドウの実体コード
        /// [ja]
        /// ドックウィンドウ切り替え時の各タブ内部のUIのサイズ再調整
        /// [en]
        /// Re-adjusting the UI size inside each tab when switching the dock window
        /// </summary>
        /// <param name="sender">システム引数</param>
        /// <param name="e">システム引数</param>
        private void InsideAutoHideHandler(Object sender, DockingWindowsAutoHidingEventArgs e)
        {
            // Only a window named "Property" is resized. Its auto-hide flyout gets a fixed width
            // of 300 and the DockSite's current height, read when the event arrives.
            Size clUISize = new Size();
            foreach (DockingWindow dock in e.Windows)
            {
                //[en]Focus on the tab corresponding to the received dock window
                //[ja]受信したドックウィンドウに格納された内容に対応するタブを最前面に
                if (dock.Name == "Property")
                {
                    clUISize.Width = 300;
                    // 親のUIのサイズの再取得
                    clUISize.Height = (sender as DockSite).ActualHeight;
                    // Only the first two tool windows of the sender are searched, so the DockSite
                    // is expected to hold at least two. Matching the name again finds the
                    // ToolWindow whose ContainerAutoHideSize must receive the new size.
                    for (Int32 DiIndex = 0; DiIndex < 2; DiIndex++)
                    {
                        //[en]Determine the identifier data assigned by XAML to decide which setting tab to pull out
                        //[ja]どの設定タブを最前面にするかを決定するため、XAMLで割り当てた識別子データを判定
                        if (((sender as DockSite).ToolWindows[DiIndex] as ToolWindow).Name == "Property")
                        {
                            // 親のUIのサイズの再代入
                            (sender as DockSite).ToolWindows[DiIndex].ContainerAutoHideSize = clUISize;
                        }
                    }
                }
            }
        }

        #endregion

        #region ■ カテゴリ、説明パネル用ロジック

        /// <summary>
        /// プロパティグリッドのカテゴリ名を現在の言語で表示しなおす
        /// [ja]
        /// プロパティグリッドは言語切り替え時の追加位置イベントを持っていないため、
        /// 登録済みのモデルデータを一旦クリアして再度追加しなおすことで
        /// カテゴリ名を現在の言語で出力させる。
        /// [en]
        /// Redisplays the category names of the property grid in the current language.
        /// Because the property grid does not have an event for switching languages,
        /// the registered model data is cleared and added again
        /// so that the category names are output in the current language.
        /// </summary>
        private void LocalizeCategoryHandler()
        {
            // このHandlerは、他のタブで言語が変更されていた場合
            // 本タブ（すなわちUserControlが生成された時）時に送信されるので、
            // その時点の言語設定でカテゴリ名を出力するからこのコードでローカル化される

            // プロパティのモデルデータを保存するリスト
            PropertyModelCollection DclAuxEndCapPropList = new PropertyModelCollection();

            // 現在のリストの数分GetCount回
            for (Int32 DiIndex = 0; DiIndex < this.propGrid.Properties.Count; DiIndex++)
            {
                // プロパティのモデルデータをリストにコピする
                DclAuxEndCapPropList.Add(this.propGrid.Properties[DiIndex]);
            }

            // XAMLの初期化コードを削除
            this.propGrid.Properties.Clear();

            // 新たなリストの数分GetCount回
            for (Int32 DiIndex = 0; DiIndex < DclAuxEndCapPropList.Count; DiIndex++)
            {
                // モデルデータをプロパティグリッドに追加する
                // ※プロパティグリッドにモデルデータを追加する事でカテゴリの出力言語が決定する
                this.propGrid.Properties.Add(DclAuxEndCapPropList[DiIndex]);
            }
        }

        #endregion

        #region ■ ViewModelクラスの取得

        /// <summary>
        /// 外部ランプ出力機能出力画面の外部ランプ出力設定のビューモデルクラスのオブジェクトを取得する
        /// [en]
        /// Gets an object of the view model class for the external lamp output setting on the external lamp output function output screen
        /// </summary>
        /// <returns>
        /// 外部ランプ出力機能出力画面の外部ランプ出力設定のビューモデルクラスのオブジェクト
        /// [en]
        /// Object of the view model class for the external lamp output setting on the external lamp output function output screen
        /// </returns>
        private CAuxEndCapLampViewModel GetContext()
        {
            // Hard cast: a null DataContext gives null, but a DataContext of any other type throws
            // InvalidCastException.
            return (CAuxEndCapLampViewModel)DataContext;
        }

        #endregion

        #region ■スレッドに関係する処理

        /// <summary>
        /// 数値の取得
        /// </summary>
        public void StartReceivingLight()
        {
            // Polling starts only in TEACHING_TOOL sensor mode and only when the worker is idle,
            // so repeated calls from the view model never start a second loop.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (!m_DclWorker.IsBusy)
                {
                    //外光をブロック中
                    EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    // The first light-level request must succeed. On any other error code the
                    // worker is not started and nothing else changes.
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {

                        Int32 DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
                        // The teach area list is reset to 256 "0" entries before the first poll,
                        // so values left from an earlier polling run are discarded.
                        InitTeachInAreaList();
                        // RunWorkerAsync throws if the worker is already busy; the IsBusy check
                        // above is what prevents that.
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// バックグラウンド処理開始（受光量の描画）
        /// [ja]
        /// キャンセルされるまで受光量を取得し、グラフに描画するループ処理
        /// [en]
        /// Loop that gets the incident light levels and draws them on the graph until cancelled
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclEvent">システム引数</param>
        private void OnDoWorkChart(Object DclSender, DoWorkEventArgs DclEvent)
        {
            // The loop starts one second after the worker starts. After that it repeats about
            // every 50 ms plus the time spent on the request and on the UI thread.
            Thread.Sleep(1000);
            // インシデント光データを取得するスレッドのループ開始
            while (!m_DclWorker.CancellationPending)
            {
                // Channel and beam count are read again on each pass, so switching the channel
                // while polling takes effect on the next iteration.
                Int32 DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
                // A new request goes out on every pass and its return code is ignored. Only the
                // error code carried by the data read in GetIncidentLightLv decides whether
                // anything is drawn.
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                // This call runs on the worker thread and rewrites the teach area list under its
                // lock before any drawing happens.
                EErrorCode DeErrorCode = GetIncidentLightLv(out DclIncidentLightLv);

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // Dispatcher.Invoke is synchronous, so the worker waits until the UI thread
                    // has drawn this sample before it sleeps and polls again. The chart objects,
                    // the mouse position and the DataContext are touched only inside this
                    // delegate.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                        delegate ()
                        {
                            DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                            // The tooltip shows beam info at the mouse X on canvasFix only when
                            // IsToolTipView passes and ChartGraph finds info at that X. In every
                            // other case it is closed on each pass.
                            if (this.IsToolTipView())
                            {
                                Point SPoint = Mouse.GetPosition(canvasFix);
                                ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();
                                if (DclChartGraph.GetToolTipInfo(SPoint.X, DclToolTipInfo))
                                {
                                    DclTooTip.ViewToolTip(SPoint, DclToolTipInfo);
                                }
                            }
                            else
                            {
                                DclTooTip.IsClose();
                            }

                            // A null or non-numeric SelectedGraphBeam is replaced by the sensor's
                            // beam count. That value is written back to the view model as a plain
                            // decimal string, for example "87".
                            bool result = Int32.TryParse(((CAuxEndCapLampViewModel)DataContext).SelectedGraphBeam, out Int32 DiGrabBeam);
                            if (!result)
                            {
                                DiGrabBeam = DiBeams;
                                ((CAuxEndCapLampViewModel)DataContext).SelectedGraphBeam = DiGrabBeam.ToString("D");
                            }
                            //結果表示は（87ビームの場合）1..1..2..3..3.....87ビームの87ビームが並ぶ
                            //ビーム数87は２で割り切れないので、前後のどちらかに１ビーム追加
                            DclChartGraph.CreateGraph(DiBeams, DiGrabBeam);
                            DclChartScale.CreateGraph();
                            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
                            {
                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
                            }
                        })
                    );
                }

                // This is the pause between passes. Cancellation is only checked at the while
                // condition, so StopWorkerThred takes effect after the current pass finishes.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// [ja]
        /// インシデント光データを取得
        /// [en]
        /// Get data from Incident Light
        /// </summary>
        /// <param name="outDclIncidentLightLv">
        /// [ja]
        /// 取得したインシデント光データ
        /// [en]
        /// The acquired incident light data
        /// </param>
        /// <returns>
        /// [ja]　
        /// 取得結果のエラーコード
        /// [en]
        /// Error code of the acquisition
        /// </returns>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            EErrorCode DeErrorCode;

            Int32 DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
            // The returned data object carries its own error code. The teach area list is updated
            // only when that code is NORMAL.
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiSelectedChannel);
            DeErrorCode = outDclIncidentLightLv.GetErrorCode();
            // The lock covers only the if statement that follows. It is taken by the worker, by
            // DrawGraph on the UI thread and by GetTeachInArea, so the rewrite below never
            // interleaves with another reader or writer of the list.
            lock (DlstTeachInArea)
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // チェック（切り出し）
                COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();
                Int32 DiCnt = 0;
                int[] IlllTmp = outDclIncidentLightLv.GetIncidentLightLv();
                // The list is reset whenever its length differs from the beam count.
                // InitTeachInAreaList always fills 256 entries, so for an 87-beam sensor this
                // check fails on every call: the list is reset to 256 "0" entries and then its
                // first 87 are rewritten. A sensor with 256 beams keeps its list between calls.
                if (!(DlstTeachInArea.Count == DiBeams))
                {
                    InitTeachInAreaList();
                }

                DiCnt = 0;
                // Each of the first DiBeams entries is replaced in place; RemoveAt followed by
                // Insert at the same index keeps the length. A level at or below the OFF threshold
                // writes "1" and a level above it writes "0". With an OFF threshold of 30, levels
                // 12, 30 and 75 give "1", "1", "0". The threshold string is parsed on each
                // comparison, so non-numeric text throws FormatException. The level array must
                // hold at least DiBeams values.
                for (; DiCnt < DiBeams; DiCnt++)
                {
                    if (!(IlllTmp[DiCnt] > Int32.Parse(DclOperatingRange.GetOFFThreshold())))
                    {
                        DlstTeachInArea.RemoveAt(DiCnt);
                        DlstTeachInArea.Insert(DiCnt, "1");
                    }

                    if (IlllTmp[DiCnt] > Int32.Parse(DclOperatingRange.GetOFFThreshold()))
                    {
                        DlstTeachInArea.RemoveAt(DiCnt);
                        DlstTeachInArea.Insert(DiCnt, "0");
                    }
                }
            }

            return DeErrorCode;
        }
        /// <summary>
        /// TEACHエリアリストの初期化
        /// </summary>
        private void InitTeachInAreaList()
        {
            // The list always ends up with exactly 256 "0" entries, whatever the sensor's beam
            // count. Callers that need the length to match the beam count rely on
            // GetIncidentLightLv to rewrite it.
            if (DlstTeachInArea != null)
            {
                DlstTeachInArea.Clear();
            }

            for (Int32 DiIndex = 0; DiIndex < 256; DiIndex++)
            {
                DlstTeachInArea.Add("0");
            }
        }
        /// <summary>
        /// [ja]
        /// バックグラウンド処理の完了
        /// ボタンの有効無効（受光量の描画）
        /// [en]
        /// Completion of background processing
        /// </summary>
        /// <param name="DclSender">
        /// [ja]
        /// システム引数
        /// [en]
        /// System Arguments
        /// </param>
        /// <param name="DclEvent"> 
        /// [ja]
        /// システム引数
        /// [en]
        /// System Arguments
        /// </param>
        private void OnRunWorkerCompletedChart(Object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            // Raised after OnDoWorkChart returns, whether by cancellation or otherwise. It sets
            // the view model's IsSetManual to true and IsSetTeach to false, and closes the beam
            // tooltip so it does not linger after polling ends.
            CAuxEndCapLampViewModel DclContext = (CAuxEndCapLampViewModel)DataContext;
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            DclContext.IsSetManual = true;
            DclContext.IsSetTeach = false;

            DclTooTip.IsClose();
        }

        #endregion

        #region ■ 最新の値に設定画面を変更するためのコールバック

        /// <summary>
        /// 最新の値に設定画面を変更するためのコールバック
        /// [ja]
        /// 最新の値に設定画面を変更する関数
        /// ゾーン、結果表示で利用（リアルタイム反映）
        /// [en]
        /// Callback to change the setting screen to the latest value
        /// A function to change the configuration screen to the latest value
        /// Zone: Used to display results (real-time display)
        /// </summary>
        private void DrawZone()
        {
            // Pushes the selected channel's current overlay settings onto the graph: FixBlank with
            // three entries, FltBlank, ReducedResolution, WarningZone, MutZone and DesignatedBeam.
            // It repeats the overlay part of InitGraphSet without touching the axis or the
            // thresholds. DrawGraph calls it before rebuilding the graph.
            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;

            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectedChannel);
            Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectedChannel);
            Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectedChannel);
            this.DclChartGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2);

            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiSelectedChannel);
            // The FltBlank zone is drawn as enabled when either the channel's DbFltFunc or
            // DbReducedFunc flag is set. The function setting is changed on the object returned
            // for the channel before the graph reads it.
            if (CMainWindowViewModel.DbFltFunc[DiSelectedChannel] || CMainWindowViewModel.DbReducedFunc[DiSelectedChannel])
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }

            this.DclChartGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);

            // The reduced-resolution overlay depends only on the DbReducedFunc flag, unlike the
            // FltBlank setting above, which also takes DbFltFunc into account.
            this.DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiSelectedChannel]);

            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiSelectedChannel);
            this.DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

             CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiSelectedChannel);
            this.DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiSelectedChannel);
            this.DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);

        }

        /// <summary>
        /// グラフ描画をビューモデルクラスのプロパティから制御するためのコールバック
        /// </summary>
        private void DrawGraph()
        {
            // The view model calls this through DrawGraphCallBack. It reapplies the X axis mode
            // and the pitch, redraws every zone and rebuilds the graph for SelectedGraphBeam.
            // While polling runs, it also takes a fresh light-level sample on this thread and
            // rebuilds once more with the CbBeams count.
            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;

            this.SetXAxis();

            // The pitch comes from the sensor's basic settings on every redraw; SetPitch turns it
            // into the graph's millimetre pitch and offset.
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).GetPitch();
            SetPitch(DeSensorPitch);


            CAuxEndCapLampViewModel DclContext = GetContext();
            // 結果表示（ゾーン）をリアルタイム反映
            DrawZone();
            // グラフ領域(一定間隔)
            bool result = int.TryParse(DclContext.SelectedGraphBeam, out int DiGrabBeam);
            // If SelectedGraphBeam does not parse, the rebuild and the extra sample are skipped,
            // but the boundary lines below are still redrawn on the existing graph.
            if (result)
            {
                DclChartGraph.CreateGraph(DiBeams, DiGrabBeam);
                DclChartScale.CreateGraph();
                // This read runs on the UI thread while the worker is polling too, and it takes
                // the same list lock. The second rebuild uses getShowBeamsNum, which returns 0
                // when CbBeams has no selection or its entry does not parse.
                if(m_DclWorker.IsBusy)
                {
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeErrorCode = GetIncidentLightLv(out DclIncidentLightLv);

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                        Int32 DiShowBeams = getShowBeamsNum();
                        DclChartGraph.CreateGraph(DiBeams, DiShowBeams);
                    }                    
                }

            }


            // Lines are drawn only when both the designated chart and IsSetFuncEnable are on. A
            // beam number of 0 is corrected to "1" in the view model, so both lines start at beam
            // 1 or above. Both strings must be numeric, or Int32.Parse throws.
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart
                && DclContext.IsSetFuncEnable)
            {
                m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
                if (m_DiLineNum2 == 0)
                {
                    DclContext.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }
                m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclContext.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);

            }
           
        }

        #endregion

        #region ■ グラフ描画（ビューモデルクラスのプロパティから制御を行うコールバック）

        /// <summary>
        /// グラフの初期化
        /// [en]
        /// Initialize the graph
        /// </summary>
        private void InitGraphSet()
        {
            // One-time setup called from the constructor. It applies the axis mode from the view
            // model and turns on beam and percent display. It then parses the ON/OFF thresholds
            // from the operating range, applies the same overlays as DrawZone and turns
            // peak/bottom display off.
            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;

            SetXAxis();

            DclChartGraph.IsBeams = true;
            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;
            DclChartGraph.IsFromGraph = false;
            // Both thresholds go through Int32.Parse, so a non-numeric threshold string throws
            // while the control is being constructed.
            DclChartGraph.OnThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            // Selects the CbBeams entry at index DiBeams - 1; with 87 beams that is index 86.
            // getShowBeamsNum later maps this index back through ListBeams.
            CbBeams.SelectedIndex = DiBeams - 1;

            this.DclChartGraph.SetFixBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc(),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectedChannel),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectedChannel),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectedChannel));

            // Same enable rule as DrawZone: the FltBlank zone is on when either the DbFltFunc or
            // the DbReducedFunc flag is set for the channel.
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiSelectedChannel);
            if (CMainWindowViewModel.DbFltFunc[DiSelectedChannel] || CMainWindowViewModel.DbReducedFunc[DiSelectedChannel])
            {
                DclFltBlanking.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking.SetFuncSetting(false);
            }

            this.DclChartGraph.SetFltBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc(),
                DclFltBlanking);

            this.DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiSelectedChannel]);

            this.DclChartGraph.SetWarningZone(
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiSelectedChannel),
                DiBeams);

            this.DclChartGraph.SetMutZone(
                CMainWindowViewModel.DclSettingParameter.GetMutFunc(),
                CMainWindowViewModel.DclSettingParameter.GetMutZone(DiSelectedChannel));

            this.DclChartGraph.SetDesignatedBeam(CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiSelectedChannel));

            // Peak/bottom markers start switched off on this chart.
            this.DclChartGraph.SetPeakBottom(false);
        }

        #endregion

        #region ■ エンドキャップ光TeachIn

        /// <summary>
        /// ビューモデルのTeachInボタンを押したときのコールバック（TEACHエリアリストの取得）
        /// </summary>
        /// <returns>
        /// TEACHエリアリストの取得結果
        /// </returns>
        private List<string> GetTeachInArea()
        {
            // A copy taken under the lock, so the caller never sees a half-rewritten list.
            lock (DlstTeachInArea)
            {
                // Entries past the sensor's beam count stay "0", because only the first DiBeams
                // entries are ever rewritten after a reset.
                return new List<string>(DlstTeachInArea);
            }
        }

        #endregion

        #region ■ 設定値レイヤーの描画オン/オフ

        /// <summary>
        /// 広域入力光減衰の設定値レイヤーの描画オン
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclEvent">システム引数</param>
        private void onDesigneChartChecked(Object DclSender, System.EventArgs DclEvent)
        {
            // Runs when the designated chart is switched on. It normalizes the view model's bottom
            // and top beam strings (null becomes "0", then "0" becomes "1") before drawing both
            // lines. For example, top null and bottom "4" become top "1" and bottom "4", with
            // lines drawn for beam 4 and beam 2 (1 + 1).
            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;

            CAuxEndCapLampViewModel DclContext = GetContext();

            // ComboBoxの値が空白になるケースの対応
            if(DclContext.SelectedTopBeam == null)
            {
                DclContext.SelectedTopBeam = "0";
            }

            // Only null is handled above; any other non-numeric text makes Int32.Parse throw.
            m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
            if (m_DiLineNum2 == 0)
            {
                DclContext.SelectedTopBeam = "1";
                m_DiLineNum2 = 1;
            }

            // ComboBoxの値が空白になるケースの対応
            if (DclContext.SelectedBottomBeam == null)
            {
                DclContext.SelectedBottomBeam = "0";
            }

            m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
            if (m_DiLineNum1 == 0)
            {
                DclContext.SelectedBottomBeam = "1";
                m_DiLineNum1 = 1;
            }

            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);

            //SelectedGraphBeamビームは必ず入力があり、無入力はありえない
            if (!(Int32.Parse(DclContext.SelectedGraphBeam) > 0))
            {
                // A SelectedGraphBeam of zero or less becomes "1", so the division below never
                // divides by zero. A null or non-numeric value throws from Int32.Parse instead.
                DclContext.SelectedGraphBeam = "1";
            }
            if (DclChartGraph.IsBeams)
            {
                // Width of one beam on the 500-wide canvas, set in beam mode only. For example, 50
                // beams give 10 per beam and 87 beams about 5.75.
                m_DdOneWidth = this.CANVAS_WIDTH / Int32.Parse(DclContext.SelectedGraphBeam); // ビーム数
            }
        }

        /// <summary>
        /// 狭域入力光減衰の設定値レイヤーの描画オフ
        /// </summary>
        /// <param name="DclObject">システム引数</param>
        /// <param name="DclEvent">システム引数</param>
        private void onDesigneChartUnchecked(Object DclObject, System.EventArgs DclEvent)
        {
            // Removes both boundary lines from the graph. The stored X positions and beam numbers
            // are left unchanged.
            DclChartGraph.RemoveLineForChart(LINE1);
            DclChartGraph.RemoveLineForChart(LINE2);
        }

        #endregion

        #region ■ コールバック(キャンバスのマウスイベント)

        /// <summary>
        /// キャンバスのマウスが押されたとき
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclMouseEvent">システム引数　マウスの引数のビヘイビア</param>
        private void onCanvasMouseDown(Object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
            {
                Canvas DclCanvas = DclSender as Canvas;
                Point SPoint = DclMouseEvent.GetPosition(DclCanvas);

                if (SPoint.X - m_DdChartPoint1 < 5 && SPoint.X - m_DdChartPoint1 > -5)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = SPoint.X;
                    m_DiDrawLineNum = LINE1;
                }
                else if (SPoint.X - m_DdChartPoint2 < 5 && SPoint.X - m_DdChartPoint2 > -5)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint2 = SPoint.X;
                    m_DiDrawLineNum = LINE2;
                }
                else if (m_DdChartPoint1 == m_DdChartPoint2)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = SPoint.X;
                    m_DdChartPoint2 = SPoint.X;
                    m_DiDrawLineNum = LINE1;
                }

                // Dragging and mouse capture start on any click while the designated chart is on,
                // even if no line was hit. In that case m_DiDrawLineNum keeps its value (0 after a
                // finished drag), and the move handler then moves no line. The capture keeps the
                // mouse-up event on this canvas even when the button is released outside it.
                if (DclCanvas != null && ((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
                {
                    m_DbIsDrag = true;
                    DclCanvas.CaptureMouse();
                }
            }
        }

        /// <summary>
        /// キャンバスのマウスが離されたとき
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclMouseEvent">システム引数マウスの引数のビヘイビア</param>
        private void onCanvasMouseUp(Object DclSender, MouseEventArgs DclMouseEvent)
        {
            // On release the dragged line is snapped with CreateLineForChart, and its beam number
            // is read back from the graph and range-checked against the other line.
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
            {
                int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
                CAuxEndCapLampViewModel DclContext = GetContext();

                Canvas DclCanvas = DclSender as Canvas;
                Point SPoint = DclMouseEvent.GetPosition(DclCanvas);

                if (m_DbIsDrag)
                {
                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(SPoint.X, LINE1, DiBeams);
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        m_DiLineNum1 += 1;

                        //　下端側の値は、上端側の値より小さくできない
                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedBottomBeam), LINE1, DiBeams);
                            m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                            m_DiLineNum1 += 1;
                        }

                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(SPoint.X, LINE2, DiBeams);
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);

                        //　下端側の値は、上端側の値より小さくできない
                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedTopBeam) + 1, LINE2, DiBeams);
                            m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        }
                    }

                    // The results, restored or not, are written to the view model as strings, and
                    // then the drag state, cursor and capture are cleared. This also runs when no
                    // line was being dragged, which writes the current numbers back unchanged.
                    DclContext.SelectedTopBeam = m_DiLineNum2.ToString();
                    DclContext.SelectedBottomBeam = m_DiLineNum1.ToString();
                    m_DiDrawLineNum = 0;
                    DclCanvas.Cursor = null;
                    DclCanvas.ReleaseMouseCapture();
                    m_DbIsDrag = false;
                }
            }
        }

        #endregion

        #region ■ プルダウンコンボボックスの表示表示範囲を切り替え（xx）

        /// <summary>
        /// グラフ表示範囲変更の選択肢が変更されたときのコールバック(X方向)
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclEvent">システム引数</param>
        private void onSelectRangeX(Object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // The combo box is bound, so it first selects when the DataContext is set, before the
            // constructor has created the chart; there is nothing to redraw yet.
            if (DclChartGraph == null) return;
            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
            CAuxEndCapLampViewModel DclContext = GetContext();

            // Reapplies the beam/width axis mode and rebuilds the graph and scale for
            // SelectedGraphBeam, which must be numeric for Int32.Parse.
            this.SetXAxis();

            //結果表示は（87ビームの場合）1..1..2..3..3.....87ビームの87ビームが並ぶ
            //ビーム数87は２で割り切れないので、前後のどちらかに１ビーム追加
            DclChartGraph.CreateGraph(DiBeams, Int32.Parse(DclContext.SelectedGraphBeam));
            DclChartScale.CreateGraph();

            // 線を再描画
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
            {
                // The lines and the stored beam numbers are reloaded from the view model's
                // strings, so their X positions are recomputed on the rebuilt graph.
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedBottomBeam), LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedTopBeam) + 1, LINE2, DiBeams);
                m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
                m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
            }
        }

        #endregion

        #region ■ グラフ描画に使うX方向ビーム数、スケール表示の描画設定/ Y方向（%）の変更

        /// <summary>
        /// ビームのセット（グラフ描画に使うX方向ビーム数）
        /// </summary>
        private void SetXAxis()
        {
            // With a null DataContext nothing changes. Otherwise WIDTH_BEAM turns beam mode on and
            // every other view type turns it off, and bIsAreaChanged is set to true in both
            // branches.
            CAuxEndCapLampViewModel DclContext = (CAuxEndCapLampViewModel)DataContext;
            if (DclContext != null)
            {
                if (DclContext.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
                {
                    this.DclChartGraph.IsBeams = true;
                    this.DclChartGraph.bIsAreaChanged = true;
                }
                else
                {
                    this.DclChartGraph.IsBeams = false;
                    this.DclChartGraph.bIsAreaChanged = true;
                }
            }
        }

        /// <summary>
        /// リアルタイム値表示の％表示
        /// [en]
        /// Display of percentage display of real time value
        /// </summary>
        private void SetYAxis()
        {
            // Sets percentage display on the graph and the scale together, the same values
            // InitGraphSet applies.
            this.DclChartGraph.IsParcent = true;
            this.DclChartScale.IsParcent = true;
        }

        #endregion

        #region ■ スクロールビュワー

        /// <summary>
        /// スクロールバーのサイズが変更されたときのコールバック
        /// [en]
        /// Callback when the size of the scrollbar is changed </summary>
        /// <param name="sender">システム引数</param>
        /// <param name="e">システム引数</param>
        private void OnScrollChanged(Object sender, ScrollChangedEventArgs e)
        {
            // Same clamping as the constructor, but the graph width here is the viewport width
            // minus 1 rather than minus 10. A 720 x 260 viewport gives a graph of 719 x 310.
            double DdWidth = scrollViewer1.ViewportWidth;
            double DdHeight = scrollViewer1.ViewportHeight;

            // 任意のウインドウの最小幅／高さが描画できないので、描画できる最小を代入する
            if (DdWidth < this.CANVAS_WIDTH)
            {
                DdWidth = this.CANVAS_WIDTH;
            }

            if (DdHeight < this.CANVAS_HEIGHT)
            {
                DdHeight = this.CANVAS_HEIGHT;
            }

            int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;

            // Rebuilds with the CbBeams count. When CbBeams has no selection, getShowBeamsNum
            // returns 0 and that 0 is passed on.
            Int32 DiShowBeams = getShowBeamsNum();
            DclChartGraph.DdDefaultWidth = DdWidth - 1;
            DclChartGraph.DdDefaultHeight = DdHeight;
            DclChartGraph.CreateGraph(DiBeams, DiShowBeams);
            DclChartScale.DdDefaultHeight = DdHeight;
            DclChartScale.CreateGraph();

            // Same normalization and line drawing as DrawGraph, but without the IsSetFuncEnable
            // check.
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
            {
                CAuxEndCapLampViewModel DclContext = GetContext();
                m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
                if (m_DiLineNum2 == 0)
                {
                    DclContext.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }

                m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclContext.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
            }
        }
        #endregion

        #region ■ チャート設定値情報表示の有無を判定する

        /// <summary>
        /// チャート設定値情報の表示有無を示す判定値を返却
        /// </summary>
        /// <returns>
        /// チャート設定値情報の表示有無
        /// </returns>
        private Boolean IsToolTipView()
        {
            // アクティブなウィンドウがない場合
            if (Application.Current.MainWindow == null || Application.Current.MainWindow.IsActive == false)
            {
                // The tooltip is off whenever there is no main window or it is not the active
                // window.
                return false;
            }

            // マウスポジションの取得
            Point SPoint = Mouse.GetPosition(this.scrollViewer1);

            // DataContextのキャスト結果がNULL　OR 広域入出力光設定画面非表示中
            if (DataContext is CAuxEndCapLampViewModel == false
                || (DataContext as CAuxEndCapLampViewModel).IsDesignatedMode != Visibility.Visible)
            {
                // The type test also returns false for a null DataContext, before the cast in the
                // second condition is used.
                return false;
            }

            // マウス座標が指定された範囲内にない場合
            if ((SPoint.X > 0
                && SPoint.Y > 0
                && SPoint.X < scrollViewer1.ViewportWidth
                && SPoint.Y < scrollViewer1.ViewportHeight) == false)
            {
                // The comparisons are strict, so a pointer exactly on a viewport edge counts as
                // outside. In a 600-wide viewport, X of 0 or 600 gives false and X of 1 gives
                // true.
                return false;
            }

            return true;
        }

        #endregion

        #region ■チャートの設定　引数の機種別ピッチを定義してフィールド変数に代入

        /// <summary>
        /// ビーム位置表示ピッチ判定
        /// </summary>
        /// <param name="DeSensorPitch"> 取得センサーピッチ </param>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Pitch values per type: MOS14 10, MOS25 20, MOS45 40, MOS85 80, BODY300 305, BODY400
            // 405 and BODY500 505. Every named case sets the length offset to 10.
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
            // Any other pitch sets the pitch to 10 and leaves CiLengthOffset_mm at whatever value
            // it held before.
            default:
                DclChartGraph.DiPitch_mm = 10;
                break;
            }
        }

        #endregion

        #region ■ビームの数を取得

        /// <summary>
        /// ビームの数を取得
        /// </summary>
        /// <returns>表示ビーム数</returns>
        private Int32 getShowBeamsNum()
        {
            // Uses the CbBeams selected index to pick the matching ListBeams string and parses it.
            // It returns 0 when nothing is selected (index -1) or the text is not an integer. For
            // example, index 86 holding "87" gives 87.
            CAuxEndCapLampViewModel DclContext = (CAuxEndCapLampViewModel)DataContext;
            int DiDesigne = 0;
            bool blTemp = false;
            int DiGraphNum = 0;
            if (CbBeams.SelectedIndex >= 0)
            {
                blTemp = int.TryParse(DclContext.ListBeams[CbBeams.SelectedIndex], out DiDesigne);
                if (blTemp)
                {
                    DiGraphNum = DiDesigne;
                }
            }

            return DiGraphNum;
        }

        #endregion

        /// <summary>
        /// キャンバスのマウスが動いたとき　
        /// </summary>
        /// <param name="DclSender">システム引数</param>
        /// <param name="DclMouseEvent">システム引数　マウスの引数のビヘイビア</param>
        private void onCanvasMouseMove(Object DclSender, MouseEventArgs DclMouseEvent)
        {
            // When not dragging, the cursor becomes a cross within the same ±5 band used by mouse
            // down, or anywhere once the two lines coincide, and is cleared otherwise.
            if (((CAuxEndCapLampViewModel)DataContext).IsDesignateChart)
            {
                Canvas DclCanvas = DclSender as Canvas;
                Point SPoint = DclMouseEvent.GetPosition(DclCanvas);

                if (!m_DbIsDrag)
                {
                    if (SPoint.X - m_DdChartPoint1 < 5 && SPoint.X - m_DdChartPoint1 > -5)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else if (SPoint.X - m_DdChartPoint2 < 5 && SPoint.X - m_DdChartPoint2 > -5)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else if (m_DdChartPoint1 == m_DdChartPoint2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCanvas.Cursor = null;
                    }
                }
                else
                {
                    // While dragging, the grabbed line follows the mouse and the beam numbers
                    // update live with the same +1 rule as mouse up. The rule that the bottom may
                    // not exceed the top is applied only on release.
                    int DiSelectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectedChannel).DiBeamsNum;
                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(SPoint.X, LINE1, DiBeams);
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        m_DiLineNum1 += 1;
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(SPoint.X, LINE2, DiBeams);
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                    }
                }
            }
        }

        #region ■ウィンドウを閉じたときのイベント 

        /// <summary>
        /// ウィンドウを閉じたとき
        /// [en]
        /// When the window is closed
        /// </summary>
        public static void StopWorkerThred()
        {
            // Static so it can run when the window closes without an instance; it needs a
            // constructed instance first, because the worker field starts null. The stop request's
            // error code is not used. CancelAsync only sets the pending flag, so OnDoWorkChart
            // ends after its current pass and then OnRunWorkerCompletedChart runs.
            EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();

            m_DclWorker.CancelAsync();
        }

        #endregion


        #region ■ AUX拡張機能　暫定対応

        /// <summary>
        /// 広域入出力光設定画面の出力形状ボタンクリック時
        /// </summary>
        /// <param name="sender">システム引数</param>
        /// <param name="e">システム引数</param>
        private void OnClicked(Object sender, RoutedEventArgs e)
        {
            // 広域入出力光設定画面初期化
            CMainWindowViewModel.DclVmEndCapLamp.InitData();

            // 拡張機能、エンドキャップランプ出力設定画面非表示
            CMainWindowViewModel.DclVmEndCapLamp.IsAuxMode = Visibility.Hidden;

            // 広域入出力設定画面表示
            CMainWindowViewModel.DclVmEndCapLamp.IsDesignatedMode = Visibility.Visible;
        }

        #endregion

    }
}
