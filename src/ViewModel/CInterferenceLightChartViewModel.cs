/*
 * Holds the display state for a chart view: grid sizes fitted to the window, scrollbar modes, the
 * graph direction and Y-axis choices, and the beam numbers of the selected channel. The owner
 * assigns the delegate fields. The range, beam and peak/bottom commands all finish by calling the
 * redraw hook when it is set. The beam data comes from the shared settings in CMainWindowViewModel
 * for whichever channel is selected when the list is built, and UpdateView rebuilds it with the
 * option lists. The layout changes only when the owner calls Resize.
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
    /// 干渉光エリア情報チャート
    /// </summary>
    public class CInterferenceLightChartViewModel : CViewModelBase
    {
        /// <summary>
        /// Read by Resize. When false, a further 50 is taken off the target height.
        /// </summary>
        private Boolean isRibbonMinimalized;
        private ScrollBarVisibility horizontalScrollBarVisibility;
        private ScrollBarVisibility verticalScrollBarVisibility;
        private GridLength _RD1Height;
        private GridLength _CD1Width;
        /// <summary>
        /// Written only by the selection setters, so they always equal the current selections.
        /// UpdateView reads them back after it recreates the option lists.
        /// </summary>
        private EGraphViewType DeGraphViewType;
        private EGraphYAxisType DeGraphYAxisType;

        /// <summary>
        /// Redraw hook the owner assigns. Every caller in this class checks it for null first.
        /// </summary>
        public delegate void DrawGraph();
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// Called with no null check by Cmd_ChangePeakBottomExe, so it must be assigned before that
        /// command runs.
        /// </summary>
        public delegate void InitPeakBottomHold();
        public InitPeakBottomHold InitPeakBottomHoldCallBack;

        public delegate void StopMonitoring();
        public StopMonitoring StopMonitoringCallback;

        /// <summary>
        /// Option lists replaced with new ones from the Create factories in the constructor and in
        /// UpdateView.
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
            // Storing the flag does not resize anything. The next Resize call uses it.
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
        /// Compares a target size computed from the main window with the tool window on each axis.
        /// The target is used only if it exceeds the tool window by more than 1, and scrolling is
        /// then allowed. Otherwise the tool window's own size is kept and scrollbars are hidden.
        /// Example: a main window 900 high with the ribbon shown gives about 552.71. A tool window
        /// 500 high then gets height 552.71 and a row of 512.71.
        /// </summary>
        public void Resize(double MainWindowWidth, double MainWindowHeight, double ToolWindowWidth, double ToolWindowHeight)
        {
            double height = 0;
            // The height formula here differs from the width formula and is not rounded. A main
            // window 900 high gives about 602.71 before the ribbon adjustment.
            double ajustHeight = 0.815972222d * MainWindowHeight - 131.6666667d;
            if (this.isRibbonMinimalized == false)
            {
                ajustHeight -= 50;
            }
            // Because of the +1, a tool window that is less than 1 short of the target keeps its
            // own height, with Hidden scrolling.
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

            // Against 957, a tool window 900 wide takes 957 with Auto scrolling. One 956 wide
            // keeps 956 with Hidden scrolling.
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
            // Width 957 leaves a column of 487, and height 552.71 leaves a row of 512.71.
            this.RD1Height = new GridLength(height - 40);
            this.CD1Width = new GridLength(width - 470);

        }

        /// <summary>
        /// Reads the selected channel's beam count and sets the defaults through the selection
        /// setters, so the saved copies hold WIDTH_BEAM and YAXIS_PERCENT. It then lists the beams
        /// and selects the highest number. For 4 beams, the list is "1" to "4" with "4" selected.
        /// UpdateView then rebuilds the same state and redraws if a hook is set.
        /// </summary>
        public CInterferenceLightChartViewModel()
        {
            int selectedChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int InitialDisplayBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(selectedChannel).DiBeamsNum;

            // Each setter changes only its own field. This class does not keep the two flags
            // opposite.
            this.IsShowChecked = false;
            this.IsHideChecked = true;
            // Must come before UpdateView, which restores the selections from the copies these
            // setters write.
            this.SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            this.SelectGraphYAxisType = EGraphYAxisType.YAXIS_PERCENT;
            this.ListBeams = new List<string>();

            //表示Beam番号コンボボックスリスト作成
            this.makeShowBeamsList();

            // Plain ToString gives the same digits as the list entries, so this selects the last
            // entry.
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
                // Mirrored so that UpdateView can put this selection back after replacing the
                // option list.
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
                // Mirrored for the same reason as the direction selection.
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

        private List<string> listBeams;
        /// <summary>
        /// A List&lt;string&gt; raises no change events, so a new list is assigned through this
        /// setter whenever the beams change.
        /// </summary>
        public List<string> ListBeams
        {
            set
            {
                this.listBeams = value;
                this.RaisePropertyChanged(nameof(this.ListBeams));
            }
            get
            {
                return listBeams;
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
        /// Stays Visible, the zero value of Visibility, until the owner sets it. The same holds for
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
                // Built on the first read and reused after that.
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
            // No axis range is stored in this class, so the command's effect is the redraw alone.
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
            // The same redraw-only behaviour as the X range command.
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
            // Reset first, then redraw. The reset hook is the one not guarded against null.
            this.InitPeakBottomHoldCallBack();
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
            // The chosen beam is already held in SelectedGraphBeam, so only a redraw is needed.
            this.DrawGraphCallBack?.Invoke();
        }
        #endregion


        /// <summary>
        /// 表示ビーム番号リスト作成
        /// </summary>
        private void makeShowBeamsList()
        {

            // The count is read on every call, so a channel change is picked up on the next
            // rebuild. Entries run from "1" up to the count, and a count of 0 or less leaves the
            // list empty.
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
        /// Recreates the option lists and restores both selections from their copies. It then
        /// rebuilds the beam list for the channel selected now, selects its highest beam and
        /// redraws if the hook is set. A beam picked earlier does not survive this call.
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
            
            // For a count of 1 or more, "D" gives the same digits as the list entries, so the last
            // entry is selected.
            this.SelectedGraphBeam = InitialDisplayBeam.ToString("D");

            this.DrawGraphCallBack?.Invoke();

        }

    }
}
