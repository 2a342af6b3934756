/*
 * Holds the window-fitted grid sizes and scrollbar modes for a list view, and passes peak/bottom
 * resets and redraws on to delegate hooks that the owner sets. Resize sets the layout from the
 * main and tool window sizes. UpdateView and the peak/bottom command both end with the redraw hook
 * when it is set.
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
    /// 干渉光エリア情報リスト
    /// </summary>
    public class CInterferenceLightListViewModel : CViewModelBase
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
        /// command runs. The redraw hook is called only when set.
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
            // Storing the flag has no effect on the layout until the next Resize call.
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
        /// The target is used only when it exceeds the tool window size by more than 1. Otherwise
        /// the tool window keeps its own size and scrollbars are hidden. With a main window 1200
        /// wide, the target width is 957, so a tool window 956 wide keeps 956.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight, double ToolWindowWidth, double ToolWindowHeight)
        {
            double height = 0;
            // A main window 900 high gives about 602.71, or 552.71 after the ribbon adjustment.
            double ajustHeight = 0.815972222d * MainWindowHeight - 131.6666667d;
            if (this.isRibbonMinimalized == false)
            {
                ajustHeight -= 50;
            }
            // A tool window 500 high against 552.71 takes the target and allows scrolling.
            if (ToolWindowHeight + 1 < ajustHeight)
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
            // Rounded to a whole number. A main window 1200 wide gives 957.
            double ajustWidth = Math.Round(0.817934783d * MainWindowWidth - 24.52173913d);

            if (ToolWindowWidth + 1 < ajustWidth)
            {
                width = ajustWidth;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                width = ToolWindowWidth;
                this.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            // 20 is taken off the row height. A row or column cannot be negative, so a very small
            // window that gives a height under 20 gets a row height of zero.
            this.RD1Height = new GridLength(Math.Max(0d, height - 20));
            // 470 is kept for the fixed part beside this column. The example width of 957 leaves
            // 487, and any width under 470 gives zero.
            this.CD1Width = new GridLength(Math.Max(0d, width - 470));

        }
        public CInterferenceLightListViewModel()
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

        private Boolean isShowChecked;
        public Boolean IsShowChecked
        {
            set
            {
                this.isShowChecked = value;
                this.RaisePropertyChanged("IsShowChecked");
            }
            get
            {
                return this.isShowChecked;
            }
        }

        private Boolean isHideChecked;
        public Boolean IsHideCheced
        {
            set
            {
                this.isHideChecked = value;
                this.RaisePropertyChanged("IsHideChecked");
            }
            get
            {
                return this.isHideChecked;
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
                // Created on the first read and cached, so later reads return the same instance.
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
            // The reset hook runs before the redraw, and only the redraw is guarded against null.
            this.InitPeakBottomHoldCallBack();
            this.DrawGraphCallBack?.Invoke();
        }

        /// <summary>
        /// This view model keeps no state that depends on the channel, so updating the view
        /// consists only of the redraw.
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
