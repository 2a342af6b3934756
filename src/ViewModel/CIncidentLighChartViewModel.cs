/*
 * Holds the display state for a chart view: grid sizes fitted to the window, scrollbar modes, the
 * graph direction and Y-axis choices, and the beam numbers of the selected channel. The owner
 * assigns the public delegate fields. Every command here ends by calling DrawGraphCallBack when it
 * is set, so the drawing itself is done by the owner. The beam list and the default beam come from
 * the shared settings in CMainWindowViewModel, read for the channel selected at the time of each
 * call. UpdateView rebuilds them together with the option lists, and the owner must call Resize
 * with the current window sizes.
 */
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// 入射光エリア情報チャート
    /// </summary>
    public class CIncidentLighChartViewModel : CViewModelBase
    {
        /// <summary>
        /// Read by Resize. When false, a further 50 is taken off the target height.
        /// </summary>
        private Boolean isRibbonMinimalized;
        /// <summary>
        /// Set by Resize: Auto when the content gets the computed target size, Hidden when the
        /// content takes the tool window's own size.
        /// </summary>
        private ScrollBarVisibility horizontalScrollBarVisibility;
        private ScrollBarVisibility verticalScrollBarVisibility;
        private GridLength _RD1Height;
        private GridLength _CD1Width;
        /// <summary>
        /// Copies written only by the SelectGraphViewType and SelectGraphYAxisType setters, so they
        /// hold the same values as the selections. UpdateView reads them back to restore the choice
        /// after it replaces the option lists.
        /// </summary>
        private EGraphViewType DeGraphViewType;
        private EGraphYAxisType DeGraphYAxisType;

        /// <summary>
        /// Redraw hook the owner assigns. The commands and UpdateView call it only when it is not
        /// null.
        /// </summary>
        public delegate void DrawGraph();
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// Resets the peak/bottom hold. Cmd_ChangePeakBottomExe calls it with no null check, so it
        /// must be assigned before that command runs.
        /// </summary>
        public delegate void InitPeakBottomHold();
        public InitPeakBottomHold InitPeakBottomHoldCallBack;

        /// <summary>
        /// Monitoring hooks for the owner to assign. StartMonitoringCallback reuses this delegate
        /// type because both take no arguments and return nothing.
        /// </summary>
        public delegate void StopMonitoring();
        public StopMonitoring StopMonitoringCallback;

        public StopMonitoring StartMonitoringCallback;

        /// <summary>
        /// Option lists for direction and Y axis. The constructor and UpdateView replace them with
        /// new ones from the Create factories.
        /// </summary>
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        private EGraphViewType selectGraphViewType;
        private IEnumerable<CGraphYAxisTypeInfo> _graphYAxisType;
        private EGraphYAxisType selectGraphYAxisType;


        /// <summary>
        /// リボンが最小化されているか
        /// </summary>
        public Boolean IsRibbonMinimalized
        {
            // Storing the flag does not resize anything. The new value takes effect on the next
            // Resize call.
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
        /// <summary>
        /// Row height written by Resize as the chosen height minus 40.
        /// </summary>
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
        /// <summary>
        /// Column width written by Resize as the chosen width minus 470.
        /// </summary>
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
        /// Computes a target size from the main window and compares it with the tool window on each
        /// axis. The target is used only when it exceeds the tool window size by more than 1.
        /// Otherwise the tool window's own size is kept. Example: a main window 1200 wide gives a
        /// target width of 957. A tool window 900 wide then gets width 957, Auto scrolling and
        /// CD1Width 487. A tool window 960 wide keeps 960, with Hidden scrolling and CD1Width 490.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight, double ToolWindowWidth, double ToolWindowHeight)
        {
            double height = 0;
            // Not rounded, unlike the width. A main window 900 high gives about 637.09.
            double ajustHeight = 0.864779874213837d * MainWindowHeight - 141.2075472d;
            // A ribbon that is not minimized takes 50 more, so 637.09 becomes 587.09.
            if (this.isRibbonMinimalized == false)
            {
                ajustHeight -= 50;
            }
            // Because of the +1, a tool window 500 high against 587.09 takes the target and allows
            // scrolling. One 586.5 high keeps its own height.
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
            // Rounded to a whole number. 0.817934783 × 1200 − 24.52173913 gives 957.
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
            // With the examples above, a height of 587.09 gives a row of 547.09, and a width of
            // 957 gives a column of 487.
            this.RD1Height = new GridLength(height - 40);
            this.CD1Width = new GridLength(width - 470);

        }

        /// <summary>
        /// Sets the default direction and Y axis through their setters, so the saved copies hold
        /// them too. It then builds the beam list and selects the highest beam number. For a
        /// channel with 8 beams, the list is "1" to "8" and "8" is selected. The closing UpdateView
        /// repeats the list work, restores the defaults from the copies and redraws if a hook is
        /// set.
        /// </summary>
        public CIncidentLighChartViewModel()
        {
            int selectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int InitialDisplayBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(selectedChannel).DiBeamsNum;

            // Nothing in this class ties the two flags together. Each setter changes only its own
            // field.
            this.IsShowChecked = false;
            this.IsHideChecked = true;
            // These must run before UpdateView, which restores the selection from the copies these
            // setters write.
            this.SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            this.SelectGraphYAxisType = EGraphYAxisType.YAXIS_PERCENT;
            this.ListBeams = new List<string>();

            //表示Beam番号コンボボックスリスト作成
            this.makeShowBeamsList();

            // ToString with no format gives the same digits as the list entries, so this matches
            // the last entry.
            this.SelectedGraphBeam = InitialDisplayBeam.ToString();
            this.GraphViewType = CGraphViewTypeInfo.Create();
            this.GraphYAxisType = CGraphYAxisTypeInfo.Create();
            this.UpdateView();

        }

        // 表示するグラフの表示方向タイプ
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get
            {
                return _graphViewType;
            }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");

            }
        }
        public EGraphViewType SelectGraphViewType
        {
            get
            {
                return selectGraphViewType;
            }
            set
            {
                selectGraphViewType = value;
                // Keeps the copy in step, so UpdateView can restore this selection after the
                // option list is rebuilt.
                this.DeGraphViewType = selectGraphViewType;
                this.RaisePropertyChanged(nameof(this.SelectGraphViewType));
            }
        }

        // 表示するグラフのY軸タイプ
        public IEnumerable<CGraphYAxisTypeInfo> GraphYAxisType
        {
            get
            {
                return _graphYAxisType;
            }
            set
            {
                _graphYAxisType = value;
                RaisePropertyChanged("GraphYAxisType");

            }
        }
        public EGraphYAxisType SelectGraphYAxisType
        {
            get
            {
                return selectGraphYAxisType;
            }
            set
            {
                selectGraphYAxisType = value;
                // Same mirroring as for the direction, read back by UpdateView.
                this.DeGraphYAxisType = selectGraphYAxisType;
                this.RaisePropertyChanged(nameof(this.SelectGraphYAxisType));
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
        public bool IsHideChecked
        {
            set
            {
                this.isHideChecked = value;
                this.RaisePropertyChanged("IsHideChecked");
            }
            get
            {
                return isHideChecked;
            }
        }

        private List<string> m_DclListBeams;
        /// <summary>
        /// A List&lt;string&gt; raises no change events of its own, so a new beam list is passed
        /// through this setter to notify the view.
        /// </summary>
        public List<string> ListBeams
        {
            set
            {
                this.m_DclListBeams = value;
                this.RaisePropertyChanged(nameof(this.ListBeams));
            }
            get
            {
                return m_DclListBeams;
            }
        }
        private string selectedGraphBeam;
        public string SelectedGraphBeam
        {
            set
            {
                this.selectedGraphBeam = value;
                this.RaisePropertyChanged(nameof(this.SelectedGraphBeam));
            }
            get
            {
                return selectedGraphBeam;
            }
        }

        /// <summary>
        /// 選択ビーム数
        /// </summary>
        private System.Windows.Visibility isVisiblePar;
        /// <summary>
        /// Keeps Visible, the zero value of Visibility, until the owner sets it. The same holds for
        /// IsVisibleLevel.
        /// </summary>
        public System.Windows.Visibility IsVisiblePar
        {
            set
            {
                this.isVisiblePar = value;
                this.RaisePropertyChanged(nameof(IsVisiblePar));
            }

            get
            {
                return this.isVisiblePar;
            }

        }

        /// <summary>
        /// 選択レベル数
        /// </summary>
        private System.Windows.Visibility isVisibleLevel;
        public System.Windows.Visibility IsVisibleLevel
        {
            set
            {
                this.isVisibleLevel = value;
                this.RaisePropertyChanged(nameof(IsVisibleLevel));
            }

            get
            {
                return this.isVisibleLevel;
            }

        }

        #region X軸指定範囲変更コマンド------------------------------------------------------------------

        private ICommand cmd_SelectRangeX;

        /// <summary>
        /// X軸指定範囲変更ボタン
        /// </summary>
        public ICommand Cmd_SelectRangeX
        {
            get
            {
                // Created on first read and cached, so every later read returns the same command
                // instance.
                if (this.cmd_SelectRangeX == null)
                {
                    this.cmd_SelectRangeX = new RelayCommand(this.Cmd_SelectRangeXExe);
                }

                return this.cmd_SelectRangeX;
            }
        }

        /// <summary>
        /// X軸指定範囲変更ボタン実行
        /// </summary>
        private void Cmd_SelectRangeXExe()
        {
            // The class holds no axis range values, so the redraw hook is this command's whole
            // effect.
            this.DrawGraphCallBack?.Invoke();
        }
        #endregion

        #region Y軸指定範囲変更コマンド------------------------------------------------------------------

        private ICommand cmd_SelectRangeY;

        /// <summary>
        /// Y軸指定範囲変更ボタン
        /// </summary>
        public ICommand Cmd_SelectRangeY
        {
            get
            {
                if (this.cmd_SelectRangeY == null)
                {
                    this.cmd_SelectRangeY = new RelayCommand(this.Cmd_SelectRangeYExe);
                }

                return this.cmd_SelectRangeY;
            }
        }

        /// <summary>
        /// Y軸指定範囲変更ボタン実行
        /// </summary>
        private void Cmd_SelectRangeYExe()
        {
            // Same as the X range command: only the redraw hook runs.
            this.DrawGraphCallBack?.Invoke();
        }
        #endregion

        #region ピークボトムコマンド-------------------------------------------------------------

        private ICommand cmd_ChangePeakBottom;

        /// <summary>
        /// 変更ボタン
        /// </summary>
        public ICommand Cmd_ChangePeakBottom
        {
            get
            {
                if (this.cmd_ChangePeakBottom == null)
                {
                    this.cmd_ChangePeakBottom = new RelayCommand(this.Cmd_ChangePeakBottomExe);
                }

                return this.cmd_ChangePeakBottom;
            }
        }

        /// <summary>
        /// 変更ボタン実行
        /// </summary>
        private void Cmd_ChangePeakBottomExe()
        {
            // The hold reset runs first and the redraw second.
            this.InitPeakBottomHoldCallBack.Invoke();
            this.DrawGraphCallBack?.Invoke();
        }
        #endregion

        #region 表示ビームナンバーを選択　コマンド--------------------------------------------------------------------------

        private ICommand cmd_SelectGraphBeam;

        /// <summary>
        /// 対象Beam番号選択
        /// </summary>
        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (this.cmd_SelectGraphBeam == null)
                {
                    this.cmd_SelectGraphBeam = new RelayCommand(this.Cmd_SelectGraphBeamExe);
                }

                return this.cmd_SelectGraphBeam;
            }
        }

        /// <summary>
        /// 対象Beam番号選択
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            // SelectedGraphBeam already holds the choice, so this only asks for a redraw.
            this.DrawGraphCallBack?.Invoke();
        }
        #endregion


        /// <summary>
        /// 表示ビーム番号リスト作成
        /// </summary>
        private void makeShowBeamsList()
        {

            // The beam count is read fresh on each call, so a channel change shows up on the next
            // UpdateView. Entries are 1-based strings up to the count. A count of 0 or less gives
            // an empty list.
            int selectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int BeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(selectedChannel).DiBeamsNum;

            List<string> dclList = new List<string>();

            for (int i = 1; i <= BeamNum; i++)
            {
                dclList.Add(i.ToString());
            }

            this.ListBeams = dclList;
        }
        /// <summary>
        /// Rebuilds the state that depends on the selected channel. It creates new option lists,
        /// restores both selections from their copies, builds a new beam list, selects the highest
        /// beam and then redraws if a hook is set. Any beam picked earlier is replaced by the
        /// highest beam number.
        /// </summary>
        public void UpdateView()
        {
            int selectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int InitialDisplayBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(selectedChannel).DiBeamsNum;

            this.GraphViewType = CGraphViewTypeInfo.Create();
            this.GraphYAxisType = CGraphYAxisTypeInfo.Create();
            this.SelectGraphViewType = this.DeGraphViewType;
            this.SelectGraphYAxisType = this.DeGraphYAxisType;
            this.makeShowBeamsList();
            // For a count of 1 or more, "D" gives the same digits as the list entries, so the
            // selection is the last entry.
            this.SelectedGraphBeam = InitialDisplayBeam.ToString("D");

            this.DrawGraphCallBack?.Invoke();

        }

    }
}
