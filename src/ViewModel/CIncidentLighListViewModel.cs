/*
 * Holds the window-fitted grid sizes and scrollbar modes for a list view, and passes peak/bottom
 * resets and redraws to delegate hooks that the owner assigns. Resize sets the layout from the
 * main and tool window sizes. UpdateView and the peak/bottom command end by calling the redraw
 * hook when it is set.
 */
using SDManager3.Common;
using SDManager3.ViewModel.Parameter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// 入射光エリア情報リスト
    /// </summary>
    public class CIncidentLighListViewModel : CViewModelBase
    {
        /// <summary>
        /// Read by Resize. When false, a further 50 is taken off the target height.
        /// </summary>
        private Boolean isRibbonMinimalized;
        private ScrollBarVisibility horizontalScrollBarVisibility;
        private ScrollBarVisibility verticalScrollBarVisibility;
        private GridLength _RD1Height;
        private GridLength _CD1Width;

        public delegate void DrawGraph();
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// Called with no null check by Cmd_ChangePeakBottomExe, so it must be assigned before that
        /// command runs. DrawGraphCallBack is called only when set.
        /// </summary>
        public delegate void InitPeakBottomHold();
        public InitPeakBottomHold InitPeakBottomHoldCallBack;

        public delegate void StopMonitoring();
        public StopMonitoring StopMonitoringCallback;
        public delegate void ResetData();
        public ResetData ResetDataCallBack;

        /// <summary>
        /// リボンが最小化されているか
        /// </summary>
        public Boolean IsRibbonMinimalized
        {
            // Storing the flag does not resize anything. It takes effect on the next Resize call.
            set
            {
                this.isRibbonMinimalized = value;
                this.RaisePropertyChanged("IsRibbonMinimalized");
            }

            get
            {
                return this.isRibbonMinimalized;
            }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            set
            {
                this.horizontalScrollBarVisibility = value;
                this.RaisePropertyChanged(nameof(this.HorizontalScrollBarVisibility));
            }

            get
            {
                return this.horizontalScrollBarVisibility;
            }
        }
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            set
            {
                this.verticalScrollBarVisibility = value;
                this.RaisePropertyChanged(nameof(this.VerticalScrollBarVisibility));
            }

            get
            {
                return this.verticalScrollBarVisibility;
            }
        }
        public GridLength RD1Height
        {
            set
            {
                this._RD1Height = value;
                this.RaisePropertyChanged("RD1Height");
            }
            get
            {
                return _RD1Height;
            }
        }
        public GridLength CD1Width
        {
            set
            {
                this._CD1Width = value;
                this.RaisePropertyChanged("CD1Width");
            }
            get
            {
                return _CD1Width;
            }
        }

        /// <summary>
        /// Uses the target whenever the tool window is smaller, even by a fraction, because there
        /// is no +1 margin here. A main window 1200 wide gives a target width of 957. A tool window
        /// 956 wide then gets 957 with Auto scrolling, while one 957 wide keeps its own width with
        /// Hidden scrolling.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight, double ToolWindowWidth, double ToolWindowHeight)
        {
            double height = 0;
            // A main window 900 high gives about 637.09, or 587.09 once the 50 for a ribbon that
            // is not minimized is taken off.
            double ajustHeight = 0.864779874213837d * MainWindowHeight - 141.2075472d;
            if (this.isRibbonMinimalized == false)
            {
                ajustHeight -= 50;
            }
            if (ToolWindowHeight < ajustHeight)
            {
                height = ajustHeight;
                this.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                height = ToolWindowHeight;
                this.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }

            double width = 0;
            double ajustWidth = Math.Round(0.817934783d * MainWindowWidth - 24.52173913d);

            if (ToolWindowWidth < ajustWidth)
            {
                width = ajustWidth;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                width = ToolWindowWidth;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            // A row or column cannot be negative, so a height under 20 gives 0.
            this.RD1Height = new GridLength(Math.Max(0, height - 20));//タイトルバーの高さを差し引く:マジックナンバー
            // A width under 470 gives 0, and the example width of 957 leaves 487.
            this.CD1Width = new GridLength(Math.Max(0, width - 470));//ダイヤグラムエリアの下限幅

        }

        public CIncidentLighListViewModel()
        {
            // Initial radio state: show is off and hide is on. Each setter changes only its own
            // field.
            this.IsShowChecked = false;
            this.IsHideCheced = true;


            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }


        }

        private bool isShowChecked;
        public bool IsShowChecked
        {
            set
            {
                this.isShowChecked = value;
                this.RaisePropertyChanged("IsShowChecked");
            }
            get
            {
                return isShowChecked;
            }
        }

        private bool isHideChecked;
        /// <summary>
        /// The property and its change notification both use the spelling IsHideCheced, so bindings
        /// must use that name.
        /// </summary>
        public bool IsHideCheced
        {
            set
            {
                this.isHideChecked = value;
                this.RaisePropertyChanged("IsHideCheced");
            }
            get
            {
                return isHideChecked;
            }
        }
        #region ピークボトムホールド初期化コマンド--------------------------------------------------------------------------

        private ICommand cmd_ChangePeakBottom;

        /// <summary>
        /// ピーク/ボトムを変更
        /// </summary>
        public ICommand Cmd_ChangePeakBottom
        {
            get
            {
                // Created on first read and cached, so every later read returns the same instance.
                if (this.cmd_ChangePeakBottom == null)
                {
                    this.cmd_ChangePeakBottom = new RelayCommand(this.Cmd_ChangePeakBottomExe);
                }

                return this.cmd_ChangePeakBottom;
            }
        }

        /// <summary>
        /// ピークボトムホールド初期化コマンド実処理
        /// </summary>
        private void Cmd_ChangePeakBottomExe()
        {
            // The hold reset runs before the redraw, and only the redraw is guarded against null.
            this.InitPeakBottomHoldCallBack.Invoke();
            this.DrawGraphCallBack?.Invoke();
        }

        /// <summary>
        /// This view model holds no channel-dependent state, so updating the view is only the
        /// redraw.
        /// </summary>
        public void UpdateView()
        {
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        #endregion

    }
}
