/*
 * Draws a six-sigma analysis of T1 times and keeps it current. UpdateGraph parses the T1 and T4
 * strings from the view model's MutAnalysisDatas. DrawGraph then reads the operation mode and
 * limits from the setting parameters, feeds the T1 values to a normal-distribution graph and a
 * histogram, and writes the assumed and measured minimum and maximum back to the view model.
 * Redraws follow button clicks, row deletion, resizing, visibility changes and a view model
 * callback, and while measuring a static BackgroundWorker triggers one on the UI thread every 500
 * ms. The start/stop button starts and cancels that worker, and StopWorker and IsWorking give
 * static access to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Graph;
using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// SIX_SIGMA解析画面を管理するクラスです
    /// </summary>
    public partial class CMutSixSigmaAnalyze : UserControl
    {
        /// <summary>
        /// T1分布用正規分布グラフオブジェクト
        /// </summary>
        private NormalDistributionGraph DclGraphT1;

        /// <summary>
        /// T5用ヒストグラムオブジェクト
        /// </summary>
        private Histgram DclHistGraphT1;

        /// <summary>
        /// バックグラウンドワーカークラスオブジェクト
        /// </summary>
        private static BackgroundWorker DclWorkerThred = new BackgroundWorker();

        /// <summary>
        /// ワーカーに登録中のDoWorkハンドラ
        /// </summary>
        private static DoWorkEventHandler DclWorkHandler;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMutSixSigmaAnalyze()
        {
            
            // VMの作成
            CMainWindowViewModel.DclVmMutSixSigmaAnalyze = new CMutSixSigmaAnalyzeViewModel();

            //InitializeComponent()は、メンバ変数の初期化等を行う
            this.InitializeComponent();

            //画面更新時にコールバックされる関数を登録
            CMainWindowViewModel.DclVmMutSixSigmaAnalyze.UpdateNormalDistributionGraph = new CMutSixSigmaAnalyzeViewModel.CallBack(UpdateGraph);

            // DataContextにVMを接続する
            this.DataContext = CMainWindowViewModel.DclVmMutSixSigmaAnalyze;

            // Font size changes from the view model reach only the histogram.
            CMainWindowViewModel.DclVmMutSixSigmaAnalyze.FontSizeUpdate = new CMutSixSigmaAnalyzeViewModel.FontUpdate(FontUpdateHandler);

            // 正規分布用グラフオブジェクトの作成
            DclGraphT1 = new NormalDistributionGraph(canvasT1);
            DclHistGraphT1 = new Histgram(canvasT5);
            
            // Both graphs must exist and be initialized before the first UpdateGraph call, which
            // also depends on DataContext having been set above.
            this.DclGraphT1.Init();
            this.DclHistGraphT1.Init();

            // DrawGraph only calculates while canvasT5 is visible, so the canvas is made visible
            // before the first draw.
            canvasT5.Visibility = Visibility.Visible;

            this.UpdateGraph();
            // The worker is static and shared by all instances, so each construction replaces the
            // DoWork handler registered by the previous instance.
            if (DclWorkHandler != null)
            {
                DclWorkerThred.DoWork -= DclWorkHandler;
            }
            DclWorkHandler = DrawNormalDistributionGraph;
            DclWorkerThred.DoWork += DclWorkHandler;
            // Without this setting CancelAsync throws InvalidOperationException, and the loop in
            // DrawNormalDistributionGraph could never see CancellationPending.
            DclWorkerThred.WorkerSupportsCancellation = true;
        }
        /// <summary>
        /// フォントサイズ更新
        /// </summary>
        /// <param name="FontSize">フォントサイズ</param>
        private void FontUpdateHandler(double FontSize)
        {
            DclHistGraphT1.FontSize = FontSize;
        }
        /// <summary>
        /// スレッド処理
        /// </summary>
        /// <param name="sender">イベント送信先</param>
        /// <param name="e">引数</param>
        private void DrawNormalDistributionGraph(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and polls for cancellation, so a stop request takes effect
            // only after the current sleep and redraw. Dispatcher.Invoke blocks the worker until
            // UpdateGraph has finished on the UI thread, since the graphs draw onto WPF canvases
            // that only that thread may touch.
            while (!DclWorkerThred.CancellationPending)
            {
                System.Threading.Thread.Sleep(500);
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    UpdateGraph();
                }));
            }
        }


        /// <summary>
        /// 解析開始ボタンのイベント処理を実行します
        /// </summary>
        /// <param name="sender"> 解析開始ボタンのオブジェクト </param>
        /// <param name="e"> ルーティングイベント </param>
        public void StartStopBtn_Click(object sender, RoutedEventArgs e)
        {
            // 参照するモデルの取得
            var DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

            // The label is read after OnStartStop has run. If it now shows the start text, the
            // worker is cancelled; otherwise it is started.
            DclViewModel.OnStartStop();

            if (DclViewModel.StartStop == Properties.Resources.SixSigma_Start)
            {
                DclWorkerThred.CancelAsync();
            }
            else
            {
                // RunWorkerAsync throws while the worker is still busy, for example when a
                // cancelled loop has not yet left its sleep, so a second start is skipped.
                if (!DclWorkerThred.IsBusy)
                {
                    DclWorkerThred.RunWorkerAsync();
                }
            }

        }

        /// <summary>
        /// ログ取得ボタンのイベント処理を実行します
        /// </summary>
        /// <param name="sender"> ログ取得ボタンのオブジェクト </param>
        /// <param name="e"> ルーティングイベント </param>
        public void GetLogBtn_Click(object sender, RoutedEventArgs e)
        {
            // 参照するモデルの取得
            var DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

            // The graph is redrawn as soon as the view model has loaded data, without waiting for
            // the worker.
            DclViewModel.OnGetLogButton();
            this.UpdateGraph();

        }

        /// <summary>
        /// ログ取込ボタンのイベント処理を実行します
        /// </summary>
        /// <param name="sender"> ログ取込ボタンのオブジェクト </param>
        /// <param name="e"> ルーティングイベント </param>
        public void OpenLog_Click(object sender, RoutedEventArgs e)
        {
            // 参照するモデルの取得
            var DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

            // Same immediate redraw as after getting a log, here after a log file is opened.
            DclViewModel.OnOpenLogButton();
            this.UpdateGraph();
        }

        /// <summary>
        /// グラフを更新する処理を実行します
        /// </summary>
        private void UpdateGraph()
        {
            // 正規分布グラフ表示用
            List<double> DstrInputListT1 = new List<double>();
            // Fresh lists are built on every call, so each redraw reflects the current contents of
            // MutAnalysisDatas and nothing accumulates between calls.
            List<double> DstrInputListT4 = new List<double>();
            List<double> DstrInputListT5 = new List<double>();

            // グラフ用のリストを解析値から作成
            this.GetGraphDataList(ref DstrInputListT1, ref DstrInputListT4, ref DstrInputListT5);

            // グラフを描画
            this.DrawGraph(DstrInputListT1, DstrInputListT4, DstrInputListT5);

        }

        /// <summary>
        /// グラフ描画用リストを取得する処理を実行します
        /// </summary>
        /// <param name="outDlstT1"> T1データ </param>
        /// <param name="outDlstT4"> T4データ </param>
        /// <param name="outDlstT5"> T5データ </param>
        private void GetGraphDataList(ref List<double> outDlstT1, ref List<double> outDlstT4, ref List<double> outDlstT5)
        {
            // 参照するモデルの取得
            CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

            // 解析データの作成
            var DlstMutAnalysisDatas = DclViewModel.MutAnalysisDatas;
            // Rows whose T1Time or T4Time does not parse as a double are skipped for that list
            // only. The two lists can therefore differ in length and are not aligned row by row.
            // Parsing uses the current culture.
            foreach (var value in DlstMutAnalysisDatas)
            {
                double DblV = 0.0f;

                if (double.TryParse(value.T1Time, out DblV))
                {
                    outDlstT1.Add(DblV);
                }

                double DblV2 = 0.0f;
                if (double.TryParse(value.T4Time, out DblV2))
                {
                    outDlstT4.Add(DblV2);
                }
            }
        }

        /// <summary>
        /// グラフ描画処理を実行します
        /// </summary>
        /// <param name="inDlstT1"> T1データ </param>
        /// <param name="inDlstT4"> T4データ </param>
        /// <param name="inDlstT5"> T5データ </param>
        private void DrawGraph(List<double> inDlstT1, List<double> inDlstT4, List<double> inDlstT5)
        {
            // Any exception here, for example from parsing a limit or the selected sigma value, is
            // swallowed. The update stops where it failed, and the view model values not yet
            // written keep their previous contents.
            try
            {
                // 設定値の取得
                CMutFunc func = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                // 参照するモデルの取得
                CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
                int DiMinValue = 0;
                int DiMaxValue = 0;
                string DstrT1min = "0";
                string DstrT1max = "0";

                /// 解析用に曲線を描画する
                if (canvasT5.Visibility == Visibility.Visible)
                {
                    double DdNormalValue;

                    // Limits are stored as seconds in strings and scaled by 1000 to integers, so
                    // "0.35" gives 350. The cast truncates extra digits, so "0.3505" also gives
                    // 350. decimal.Parse uses the current culture.
                    switch (func.DeMutOpeMode)
                    {
                        // 連続モード
                        case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                        // シングルモード
                        case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                            DstrT1min = func.DstrMutInputTimeLimMin;
                            DstrT1max = func.DstrMutInputTimeLimMax;
                            DclViewModel.SixSigma_T1minData = DstrT1min;
                            DclViewModel.SixSigma_T1maxData = DstrT1max;
                            DclViewModel.SixSigma_T4Data = func.DstrLShapedMutDelayTime;

                            // 最小値
                            DiMinValue = (int)(decimal.Parse(DstrT1min) * 1000);
                            // 最大値
                            DiMaxValue = (int)(decimal.Parse(DstrT1max) * 1000);

                            this.DclGraphT1.SettingMinValueDisplayString = Properties.Resources.SixSigma_T1min;
                            this.DclGraphT1.SettingMaxValueDisplayString = Properties.Resources.SixSigma_T1max;

                            this.DclHistGraphT1.strAssumedMax = "A.D. Max(s)";
                            this.DclHistGraphT1.strAssumedMin = "A.D. Min(s)";
                            this.DclHistGraphT1.strSettingMax = "T1 Max(s)";
                            this.DclHistGraphT1.strSettingMin = "T1 Min(s)";
                            break;

                        // 同時入力モード
                        case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                            DstrT1max = func.DstrMutInputTimeLimMax;
                            DclViewModel.SixSigma_T1maxData = DstrT1max;
                            this.DclGraphT1.SettingMinValueDisplayString = "";
                            this.DclGraphT1.SettingMaxValueDisplayString = Properties.Resources.SixSigma_T1max;

                            // Simultaneous input mode has no lower limit: -1 is passed as the
                            // minimum and the minimum labels are left blank.
                            DiMinValue = -1;
                            // 最大値
                            DiMaxValue = (int)(decimal.Parse(DstrT1max) * 1000);

                            this.DclHistGraphT1.strAssumedMax = "A.D. Max(s)";
                            this.DclHistGraphT1.strAssumedMin = "A.D. Min(s)";
                            this.DclHistGraphT1.strSettingMax = "T1 Max(s)";
                            this.DclHistGraphT1.strSettingMin = "";

                            break;

                        // Any other mode passes 0 for both limits, and the labels keep whatever
                        // was set on the last draw.
                        default:

                            break;
                    }

                    this.DclGraphT1.SettingMinValue = DiMinValue;
                    this.DclGraphT1.SettingMaxValue = DiMaxValue;

                    this.DclHistGraphT1.SettingMinValue = DiMinValue;
                    this.DclHistGraphT1.SettingMaxValue = DiMaxValue;

                    // DclGraphT1 receives the T1 list before its average and standard deviation
                    // are copied to the histogram, so both graphs work from the same data.
                    this.DclGraphT1.SetData(inDlstT1);
                    


                    // 解析/測定時間 平均値及び標準偏差を渡す
                    this.DclHistGraphT1.DdAverage = this.DclGraphT1.DdAverage;
                    this.DclHistGraphT1.DdStandardDeviation = this.DclGraphT1.DdStandardDeviation;
                    this.DclHistGraphT1.CalcSigmaValue = double.Parse(DclViewModel.SelectedSigmaValue);
                    this.DclHistGraphT1.SetData(inDlstT1);


                    // The assumed range is the average minus and plus the standard deviation times
                    // the selected sigma, divided by 1000. With average 400, deviation 20 and
                    // sigma 6 this gives "0.28" and "0.52". A negative lower bound is shown as
                    // "0.00", while the upper bound is not clamped.
                    DdNormalValue = (this.DclHistGraphT1.DdAverage - (this.DclHistGraphT1.DdStandardDeviation * this.DclHistGraphT1.CalcSigmaValue)) / 1000;
                    if (DdNormalValue >= 0)
                    {
                        DclViewModel.SixSigma_AssumedminData = DdNormalValue.ToString("F2");
                    }
                    else
                    {
                        DclViewModel.SixSigma_AssumedminData = 0.0m.ToString("F2");
                    }

                    DdNormalValue = (this.DclHistGraphT1.DdAverage + (this.DclHistGraphT1.DdStandardDeviation * this.DclHistGraphT1.CalcSigmaValue)) / 1000;
                    DclViewModel.SixSigma_AssumedmaxData = DdNormalValue.ToString("F2");
                    // Measured extremes are read from the histogram and divided by 1000, the same
                    // scaling as the assumed range.
                    DclViewModel.SixSigma_MeasuredminData = (this.DclHistGraphT1.DdMinValue / 1000).ToString("F2");
                    DclViewModel.SixSigma_MeasuredmaxData = (this.DclHistGraphT1.DdMaxValue / 1000).ToString("F2");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DataGridのキー押下イベントです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

                DataGrid DclSender = (DataGrid)sender;

                // Selected rows are mapped to their indexes in MutAnalysisDatas and removed from
                // highest to lowest, so each removal leaves the lower indexes valid. Selecting
                // rows 1 and 4 removes 4 first, then 1.
                int[] DiSelectedIndexs = DclSender.SelectedItems
                         .OfType<MutAnalysisData>()
                         .Select(i => DclViewModel.MutAnalysisDatas.IndexOf(i))
                         .ToArray();

                // 復元対応の為、降順にソート
                Array.Sort(DiSelectedIndexs);
                Array.Reverse(DiSelectedIndexs);

                for (int DiLoopCnt = 0; DiLoopCnt < DiSelectedIndexs.Length; DiLoopCnt++)
                {
                    DclViewModel.MutAnalysisDatas.RemoveAt(DiSelectedIndexs[DiLoopCnt]);
                }

                // Saving is disabled once no rows remain. The analysis, graph and view are then
                // refreshed in that order.
                if (DclViewModel.MutAnalysisDatas.Count == 0)
                {
                    DclViewModel.IsEnableSaveLog = false;
                }

                DclViewModel.UpdateAnalysis();
                this.UpdateGraph();

                DclViewModel.UpdataView();

                // Marking the preview event handled keeps the key from reaching the DataGrid, so
                // its own Delete handling does not also run.
                e.Handled = true;
            }
        }
        /// <summary>
        /// バックグラウンドワーカーを停止します
        /// </summary>
        public static void StopWorker()
        {
            // Only requests cancellation. The loop ends at its next check, after its current sleep
            // and redraw, so IsWorking can still return true for a short time afterwards.
            if (DclWorkerThred != null)
            {
                if (DclWorkerThred.IsBusy)
                {
                    DclWorkerThred.CancelAsync();
                }
            }
        }

        /// <summary>
        /// バックグラウンドワーカーの実行状況を確認します
        /// </summary>
        /// <returns></returns>
        public static bool IsWorking()
        {
            // True whenever the worker is busy, including after cancellation has been requested
            // but before the loop has exited.
            bool flag = false;

            if (DclWorkerThred != null)
            {
                if (DclWorkerThred.IsBusy)
                {
                    flag = true;
                }
            }

            return flag;
        }

        /// <summary>
        /// Canvasクリックイベントです
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // A click toggles the histogram canvas. While it is hidden, DrawGraph skips all
            // calculation, so the six-sigma values in the view model stop changing until it is
            // shown again.
            if(this.canvasT5.IsVisible)
            {
                this.canvasT5.Visibility = Visibility.Hidden;
            }
            else
            {
                this.canvasT5.Visibility = Visibility.Visible;
            }
            this.UpdateGraph();
        }

        private void canvasT5_MouseMove(object sender, MouseEventArgs e)
        {
            // The position is taken relative to canvasT5, so ShowToolTips receives coordinates in
            // that canvas's own space.
            Point point = Mouse.GetPosition(canvasT5);
            DclHistGraphT1.ShowToolTips(point);
        }

        private void canvasT5_MouseLeave(object sender, MouseEventArgs e)
        {
            DclHistGraphT1.CloseToolTips();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Height is the new height minus the canvas's top margin and 357, but never less than
            // RD1Height. Width is the new width minus 460, but never less than CD1Width plus 475.
            // With a width of 1200 and CD1Width 300, 740 is below 775, so the canvas gets 775.
            var height = e.NewSize.Height - this.canvasT5.Margin.Top - 357d;

            if (height < CMainWindowViewModel.DclVmMutSixSigmaAnalyze.RD1Height.Value)
            {
                height = CMainWindowViewModel.DclVmMutSixSigmaAnalyze.RD1Height.Value;

            }

            var width = e.NewSize.Width - 460d;

            if (width < CMainWindowViewModel.DclVmMutSixSigmaAnalyze.CD1Width.Value + 475d)
            {
                width = CMainWindowViewModel.DclVmMutSixSigmaAnalyze.CD1Width.Value + 475d;

            }

            this.canvasT5.Height = height;
            this.canvasT5.Width = width;

            // 参照するモデルの取得
            CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
            // Resizing recomputes the analysis, redraws and refreshes the view, the same order
            // used after deleting rows.
            DclViewModel.UpdateAnalysis();
            this.UpdateGraph();

            DclViewModel.UpdataView();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Redraws whenever the control is shown or hidden, so the graph is current when the
            // screen comes back into view.
            UpdateGraph();
        }
    }
}
