/*
 * Drives the fixed area blanking screen for the selected channel, which has three areas, each with
 * an on/off state, a lower and an upper beam, a SelectFixMonFunc choice and two allow-beam
 * choices. The on/off flags and beam numbers are staged in three parallel arrays. These are
 * indexed by the area number that fixZoneSelected holds as the string "0", "1" or "2". The beam
 * setters copy every pick into those arrays, and Cmd_ConfirmZoneExecute writes them to
 * CMainWindowViewModel.DclSettingParameter only after CheckLimitation accepts them. Monitoring and
 * allow-beam choices are stored at once, and allow-beam ones are rolled back if
 * CheckAllowableLimitation rejects them. InitData reloads the staged arrays and every control from
 * the stored settings, while the view supplies callbacks to redraw the graph, read teach-in data
 * and place chart lines.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using SDManager3.ViewModel.Parameter;

#endregion

namespace SDManager3.ViewModel
{
    #region Class CFixBlankingViewModel

    /// <summary>
    ///     Fixed Area Blanking画面のViewModelクラス。
    /// </summary>
    public class CFixBlankingViewModel : CViewModelBase
    {
        #region Enum EFixArias

        /// <summary>
        /// Area indexes 0 to 2. Cast to int, they index the staged arrays, match the strings "0" to
        /// "2" held in fixZoneSelected, and pair with GetFixBlanking_0, GetFixBlanking_1 and
        /// GetFixBlanking_2.
        /// </summary>
        private enum EFixArias
        {
            /// <summary>
            /// 固定エリア1
            /// </summary>
            ARIA_1 = 0, //固定エリア1

            /// <summary>
            /// 固定エリア2
            /// </summary>
            ARIA_2, //固定エリア2

            /// <summary>
            /// 固定エリア3
            /// </summary>
            ARIA_3, //固定エリア3
        } ;

        #endregion

        #region Private Class CBeamArea

        /// <summary>
        /// One run found by ReadTeachInArea in the teach-in list. It starts at a "1" and continues
        /// up to the next "0". DiZone is the run's ordinal in scan order, and DiTopBeam and
        /// DiBottomBeam are the zero-based list positions of its first and last entry, so DiTopBeam
        /// is the smaller index.
        /// </summary>
        private class CBeamArea
        {
            #region Properties

            /// <summary>
            ///     ゾーン
            /// </summary>
            public int DiZone { get; set; }

            /// <summary>
            ///     先頭ビーム
            /// </summary>
            public int DiTopBeam { get; set; }

            /// <summary>
            ///     最終ビーム
            /// </summary>
            public int DiBottomBeam { get; set; }

            #endregion
        }

        #endregion

        #region Delegate

        /// <summary>
        ///     シリアライズラップデリゲート。
        /// </summary>
        public delegate void SerializeContent();

        /// <summary>
        /// ローカリゼーションデリゲート
        /// </summary>
        public delegate void Localization();

        /// <summary>
        ///     表示更新処理
        /// </summary>
        public delegate void UpdateInit();

        #endregion

        #region Member

        /// <summary>
        /// シリアライズラップデリゲート。
        /// </summary>
        public SerializeContent SerializeCallBack;

        /// <summary>
        /// レイアウトリセットデリゲート。
        /// </summary>
        public SerializeContent LayoutResetCallBack;

        /// <summary>
        /// ローカリゼーションデリゲート
        /// </summary>
        public Localization LocalizeCategory;

        /// <summary>
        /// 先頭画面フラグ
        /// </summary>
        public bool IsTopPageHandler;

        /// <summary>
        /// 表示更新処理デリゲート
        /// </summary>
        public UpdateInit UpdateInitDelegate = () => { };

        /// <summary>
        /// Backing fields for the chart grid row height and column width and the two scroll bar
        /// states, all derived in the ChartActualHeight and ChartActualWidth setters.
        /// </summary>
        private GridLength rd1Height;
        private GridLength cd1Width;
        private double chartActualHeight;
        private double chartActualWidth;
        private ScrollBarVisibility CharthorizontalScrollBarVisibility;
        private ScrollBarVisibility ChartverticalScrollBarVisibility;

        #endregion

        #region InitializeComponent

        /// <summary>
        ///     Fixed Area Blanking画面のViewModelクラスの初期化。利用者が定義するコードを初期化メソッドに記述します。
        /// </summary>
        public CFixBlankingViewModel()
        {

            // The selected area starts as disabled; the setter only updates IsFuncEnable and
            // isFuncDisable when the value actually differs from the current one.
            SelectFixFuncState = EFunctionState.DISABLED;
            functionState = CFunctionStateInfo.Create();
            InputMethodType = CInputMethodTypeInfo.Create();
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;

            // Setting manual input also selects EInputMethodType.Manual through the setter, so the
            // input method combo box starts on manual.
            IsSetManual = true;

            FixMonFunc = CFixMonFuncSetInfo.Create();
            AllowBeam = CFixAllowBeamInfo.Create();

            // The graph range starts at the full beam count of the selected channel, written with
            // the "D" format as plain digits, e.g. 24 beams gives "24"; InitData assigns it the
            // same way again.
            SelectedGraphBeam = DiBeamsCnt.ToString("D");
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            DclGraphViewType = selectGraphViewType;

            // InitData loads the staged area arrays and every control value from the stored
            // settings; DrawGraphCallback cannot have been assigned yet at this point, so its
            // redraw step is skipped here.
            InitData();

        }
        #endregion

        #region UI

        /// <summary>
        ///     画面の有効無効フラグのUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }

        /// <summary>
        /// Zone表示非表示処理
        /// </summary>
        public GridLength RD1Height
        {
            get { return rd1Height; }
            set
            {
                rd1Height = value;
                RaisePropertyChanged("RD1Height");
            }
        }

        /// <summary>
        /// Zone表示非表示処理
        /// </summary>
        public GridLength CD1Width
        {
            get { return cd1Width; }
            set
            {
                cd1Width = value;
                RaisePropertyChanged("CD1Width");
            }
        }

        /// <summary>
        /// Graph Height
        /// </summary>
        public double ChartActualHeight
        {
            get { return chartActualHeight; }
            set
            {
                chartActualHeight = value;

                // Above ChartDefaultHeight the grid row follows the chart less 101 and the
                // vertical scroll bar is hidden; at or below it the row stays at the default less
                // 101 and the scroll bar shows when needed. A value of 0 leaves both untouched.
                // For instance, if the default were 500, a height of 600 gives a row of 499 and a
                // height of 400 gives 399.
                if (value > CMainWindowViewModel.ChartDefaultHeight)
                {
                    RD1Height = new GridLength(value - 101);
                    ChartVerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else if (value != 0)
                {
                    RD1Height = new GridLength(CMainWindowViewModel.ChartDefaultHeight - 101);
                    ChartVerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
                RaisePropertyChanged("ChartActualHeight");
            }
        }

        /// <summary>
        /// Graph Width
        /// </summary>
        public double ChartActualWidth
        {
            get { return chartActualWidth; }
            set
            {
                chartActualWidth = value;

                // Same rule as the height setter, with ChartDefaultWidth, an offset of 503 and the
                // horizontal scroll bar. If the default were 1000, a width of 1200 gives a column
                // of 697 and a width of 800 gives 497; 0 changes nothing.
                if (value > CMainWindowViewModel.ChartDefaultWidth)
                {
                    CD1Width = new GridLength(value - 503);
                    ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                else if (value != 0)
                {
                    CD1Width = new GridLength(CMainWindowViewModel.ChartDefaultWidth - 503);
                    ChartHorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
                RaisePropertyChanged("ChartActualWidth");
            }
        }

        /// <summary>
        /// グラフ横スクロールバー表示非表示
        /// </summary>
        public ScrollBarVisibility ChartHorizontalScrollBarVisibility
        {
            get { return CharthorizontalScrollBarVisibility; }
            set
            {
                CharthorizontalScrollBarVisibility = value;
                RaisePropertyChanged("ChartHorizontalScrollBarVisibility");
            }
        }

        /// <summary>
        /// グラフ縦スクロールバー表示非表示
        /// </summary>
        public ScrollBarVisibility ChartVerticalScrollBarVisibility
        {
            get { return ChartverticalScrollBarVisibility; }
            set
            {
                ChartverticalScrollBarVisibility = value;
                RaisePropertyChanged("ChartVerticalScrollBarVisibility");
            }
        }

        /// <summary>
        ///     固定エリア指定選択肢（1～3）を取得もしくは設定します。
        /// </summary>
        public string FixZoneSelected
        {
            get { return fixZoneSelected; }
            set
            {
                fixZoneSelected = value;
                RaisePropertyChanged("FixZoneSelected");
            }
        }

        /// <summary>
        ///     固定エリアの機能有り無しのフラグ（各ゾーンの）を格納する配列を取得もしくは設定します。
        /// </summary>
        private readonly bool[] DbFixAreaFunc = new bool[NUM_OF_FIX_ARIAS];
        /// <summary>
        ///     下側表示ビーム番号をデータベースから読み出した値を格納するするテンポラリの配列を取得もしくは設定します。
        /// </summary>
        private readonly string[] DstrLocalFixLowerBeams = new string[NUM_OF_FIX_ARIAS];
        /// <summary>
        ///     上側表示ビーム番号をデータベースから読み出した値を格納するするテンポラリの配列を取得もしくは設定します。
        /// </summary>
        private readonly string[] DstrLocalFixUpperBeams = new string[NUM_OF_FIX_ARIAS];

        /// <summary>
        ///     固定エリア機能の無効時の表示制御フラグ。
        /// </summary>
        public bool IsEnabledWithoutFixFunc
        {
            get { return isEnabledWithoutFixFunc; }
            set
            {
                isEnabledWithoutFixFunc = value;
                RaisePropertyChanged("IsEnabledWithoutFixFunc");
            }
        }

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（各ゾーンの）のインタフェースを取得もしくは設定します。
        /// </summary>
        public bool IsFuncEnable
        {
            get { return isFuncEnable; }
            set
            {
                isFuncEnable = value;
                // Keeps SelectFixFuncState in step with this flag. The state setter calls back
                // into this property, but it stores the new state before doing so, so the nested
                // call finds the states already equal and the recursion stops after one level.
                if (value == true)
                {
                    if (selectFixFuncState != EFunctionState.ENABLE)
                    {
                        SelectFixFuncState = EFunctionState.ENABLE;
                    }
                }
                else
                {
                    if (selectFixFuncState != EFunctionState.DISABLED)
                    {
                        SelectFixFuncState = EFunctionState.DISABLED;
                    }
                }
                RaisePropertyChanged("IsFuncEnable");
            }
        }

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（各ゾーンの）のインタフェースを取得もしくは設定します。
        /// </summary>
        public bool IsFuncDisable
        {
            get { return isFuncDisable; }
            set
            {
                isFuncDisable = value;
                RaisePropertyChanged("IsFuncDisable");
            }
        }

        /// <summary>
        ///     Manual Input / Teaching Toolの入力切り替え
        /// </summary>
        public bool IsSetManual
        {
            get { return isSetManual; }
            set
            {
                isSetManual = value;
                // Only true switches the selection to manual; assigning false leaves
                // SelectInputMethodType as it was, so ChangeInputMethodTypeExe and
                // Cmd_ConfirmZoneExecute always pair it with an IsSetTeach assignment.
                if (value == true)
                {
                    SelectInputMethodType = EInputMethodType.Manual;
                }
                RaisePropertyChanged("IsSetManual");
            }
        }

        /// <summary>
        ///     Manual Input / Teaching Toolの入力切り替え
        /// </summary>
        public bool IsSetTeach
        {
            get { return isSetTeach; }
            set
            {
                isSetTeach = value;
                // The main window is told of the new teaching state first, and IsTeachIn is then
                // set to its opposite, so teach-in is allowed only while teaching input is off.
                CMainWindowViewModel.UpdateForControlStateDelegate(isSetTeach);
                IsTeachIn = !isSetTeach;
                if (value == true)
                {
                    SelectInputMethodType = EInputMethodType.Teaching;
                }
                RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>
        ///     グラフとデータ入力の切り替え
        /// </summary>
        public bool IsDesignateChart
        {
            get { return isDesignateChart; }
            set
            {
                isDesignateChart = value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        /// <summary>
        ///     DesignateChartがオフの場合のエリアの上下ビーム設定の表示制御
        /// </summary>
        public bool IsEnabledAreaSettingWithoutDesignate
        {
            get { return isEnabledAreaSettingWithoutDesignate; }
            set
            {
                isEnabledAreaSettingWithoutDesignate = value;
                RaisePropertyChanged("IsEnabledAreaSettingWithoutDesignate");
            }
        }

        /// <summary>
        ///     グラフ表示範囲ビームの選択値を取得もしくは設定します。
        /// </summary>
        public string SelectedGraphBeam
        {
            get { return selectedGraphBeam; }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        /// <summary>
        ///     固定エリアビーム指定下側選択値を取得もしくは設定します。
        /// </summary>
        public string BottomBeam
        {
            get { return bottomBeam; }
            set
            {
                bottomBeam = value;
                RaisePropertyChanged("BottomBeam");
            }
        }

        /// <summary>
        ///     固定エリアビーム指定下側選択値を取得もしくは設定します。
        /// </summary>
        public string SelectedBottomBeam
        {
            get { return selectedBottomBeam; }
            set
            {
                // Every assignment of this property, including resets to "0" from SetFunc,
                // ReadTeachInArea and Cmd_SelectFixZoneExecute, also changes the staged lower beam
                // of the selected area through UpdateLocalFixLowerBeams.
                selectedBottomBeam = value;
                RaisePropertyChanged("SelectedBottomBeam");
                // 選択したビーム位置をローカル変数に格納
                // ローカル変数に格納した値はConfirm Zone押下時に反映される
                UpdateLocalFixLowerBeams();
            }
        }

        /// <summary>
        ///     固定エリアビーム指定選択値を取得もしくは設定します。
        /// </summary>
        public string TopBeam
        {
            get { return topBeam; }
            set
            {
                topBeam = value;
                RaisePropertyChanged("TopBeam");
            }
        }

        /// <summary>
        ///     固定エリアビーム指定選択値を取得もしくは設定します。
        /// </summary>
        public string SelectedTopBeam
        {
            get { return selectedTopBeam; }
            set
            {
                // As with the lower beam, every assignment also writes the staged upper beam of
                // the selected area, so resetting the control to "0" clears that staged slot too.
                selectedTopBeam = value;
                RaisePropertyChanged("SelectedTopBeam");
                // 選択したビーム位置をローカル変数に格納
                // ローカル変数に格納した値はConfirm Zone押下時に反映される
                UpdateLocalFixUpperBeams();
            }
        }

        /// <summary>
        ///     検出性能選択肢設定値セットを取得もしくは設定します。
        /// </summary>
        public IEnumerable<CFixMonFuncSetInfo> FixMonFunc
        {
            get { return _fixMonFunc; }
            set
            {
                _fixMonFunc = value;
                RaisePropertyChanged("FixMonFunc");
            }
        }

        /// <summary>
        ///     検出性能選択肢設定値を取得もしくは設定します。
        /// </summary>
        public EFixMonFuncSetting SelectFixMonFunc
        {
            get { return selectFixMonFunc; }
            set
            {
                selectFixMonFunc = value;
                RaisePropertyChanged("SelectFixMonFunc");
            }
        }

        /// <summary>
        ///     投光ビーム遮光容認設定値セットを取得もしくは設定します。
        /// </summary>
        public IEnumerable<CFixAllowBeamInfo> AllowBeam
        {
            get { return _allowBeam; }
            set
            {
                _allowBeam = value;
                RaisePropertyChanged("AllowBeam");
            }
        }

        /// <summary>
        ///     投光ビーム遮光容認選択値を取得もしくは設定します。
        /// </summary>
        public EAllowBeamSetting SelectAllowBeam
        {
            get { return selectAllowBeam; }
            set
            {
                // The outgoing value is saved before the new one is stored, so
                // Cmd_SelectAllowBeamExecute can put it back when CheckAllowableLimitation rejects
                // the change.
                DePreSelectAllowBeam = selectAllowBeam;
                selectAllowBeam = value;
                RaisePropertyChanged("SelectAllowBeam");
            }
        }

        /// <summary>
        ///     受光ビーム遮光容認選択値を取得もしくは設定します。
        /// </summary>
        public EAllowBeamSetting SelectAllowBeamLower
        {
            get { return selectAllowBeamLower; }
            set
            {
                // Saves the outgoing lower value for the rollback in
                // Cmd_SelectAllowBeamExecuteLower; the rollback itself assigns through this
                // setter, so the rejected value then becomes the saved one.
                DePreSelectAllowBeamLower = selectAllowBeamLower;
                selectAllowBeamLower = value;
                RaisePropertyChanged("SelectAllowBeamLower");
            }
        }

        /// <summary>
        /// ビーム番号セットを取得もしくは設定します。
        /// </summary>
        public List<string> ListBeams
        {
            get { return listBeams; }

            set
            {
                listBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        /// <summary>
        ///     グラフ表示切替設定値セットを取得もしくは設定します。
        /// </summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return _graphViewType; }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }

        /// <summary>
        ///     グラフ表示切替設定値を取得もしくは設定します。
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set
            {
                selectGraphViewType = value;
                // Mirrored into DclGraphViewType, which InitData and UpdateLangData assign back to
                // restore the chosen view type after a reload.
                DclGraphViewType = selectGraphViewType;
                RaisePropertyChanged("SelectGraphViewType");
            }
        }

        /// <summary>
        ///     ティーチイン可否のフラグを取得もしくは設定します。
        /// </summary>
        public bool IsTeachIn
        {
            get { return isTeachIn; }
            set
            {
                isTeachIn = value;
                RaisePropertyChanged("IsTeachIn");
            }
        }

        /// <summary>
        ///     オフライン/オンラインのフラグを格納する変数を取得もしくは設定します。
        /// </summary>
        public bool IsOnline
        {
            get { return isOnline; }
            set
            {
                isOnline = value;
                RaisePropertyChanged("IsOnline");
            }
        }

        /// <summary>
        ///     機能状態選択肢セットを取得もしくは設定します。
        /// </summary>
        public IEnumerable<CFunctionStateInfo> FunctionState
        {
            get { return functionState; }
            set
            {
                functionState = value;
                RaisePropertyChanged("FunctionState");
            }
        }

        /// <summary>
        ///     機能状態選択肢設定値を取得もしくは設定します。
        /// </summary>
        public EFunctionState SelectFixFuncState
        {
            get { return selectFixFuncState; }
            set
            {
                // Only a real change updates the flags. IsFuncEnable goes through its setter,
                // while isFuncDisable is written straight to the field without raising its own
                // notification. The SelectFixFuncState notification is raised even when the value
                // is unchanged.
                if (selectFixFuncState != value)
                {
                    selectFixFuncState = value;
                    if (value == EFunctionState.DISABLED)
                    {
                        IsFuncEnable = false;
                        isFuncDisable = true;
                    }
                    else
                    {
                        IsFuncEnable = true;
                        isFuncDisable = false;
                    }
                }
                RaisePropertyChanged("SelectFixFuncState");
            }
        }

        /// <summary>
        /// 入力方法選択肢セットを取得もしくは設定します。
        /// </summary>
        public IEnumerable<CInputMethodTypeInfo> InputMethodType
        {
            get { return inputMethodType; }
            set
            {
                inputMethodType = value;
                RaisePropertyChanged("InputMethodType");
            }
        }

        /// <summary>
        /// 入力方法選択肢設定値を取得もしくは設定します。
        /// </summary>
        public EInputMethodType SelectInputMethodType
        {
            get { return selectInputMethodType; }
            set
            {
                selectInputMethodType = value;
                RaisePropertyChanged("SelectInputMethodType");
            }
        }

        /// <summary>
        ///     固定エリア選択でクリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectFixZone </returns>
        public System.Windows.Input.ICommand Cmd_SelectFixZone
        {
            get
            {
                // Each of these command properties builds its RelayCommand on first read and
                // returns the same instance after that.
                if (cmd_SelectFixZone == null)
                {
                    cmd_SelectFixZone = new RelayCommand(Cmd_SelectFixZoneExecute);
                }
                return cmd_SelectFixZone;
            }
        }

        /// <summary>
        ///     機能状態切り替えチェンジイベントを取得もしくは設定します。
        /// </summary>
        /// <returns> OnChangeFunc </returns>
        public System.Windows.Input.ICommand OnChangeFunc
        {
            get { return onChangeFunc ?? (onChangeFunc = new RelayCommand(OnChangeFuncExe)); }
        }

        /// <summary>
        ///     固定エリアビーム指定下側選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectBottomBeam </returns>
        public System.Windows.Input.ICommand Cmd_SelectBottomBeam
        {
            get
            {
                if (cmd_SelectBottomBeam == null)
                {
                    cmd_SelectBottomBeam = new RelayCommand(Cmd_SelectBottomBeamExe);
                }
                return cmd_SelectBottomBeam;
            }
        }

        /// <summary>
        ///     固定エリアビーム指定選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectTopBeam </returns>
        public System.Windows.Input.ICommand Cmd_SelectTopBeam
        {
            get
            {
                if (cmd_SelectTopBeam == null)
                {
                    cmd_SelectTopBeam = new RelayCommand(Cmd_SelectTopBeamExe);
                }
                return cmd_SelectTopBeam;
            }
        }

        /// <summary>
        ///     検出性能選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectFixMonFunc </returns>
        public System.Windows.Input.ICommand Cmd_SelectFixMonFunc
        {
            get
            {
                if (cmd_SelectFixMonFunc == null)
                {
                    cmd_SelectFixMonFunc = new RelayCommand(Cmd_SelectFixMonFuncExecute);
                }
                return cmd_SelectFixMonFunc;
            }
        }

        /// <summary>
        ///     投光ビーム遮光容認選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectAllowBeam </returns>
        public System.Windows.Input.ICommand Cmd_SelectAllowBeam
        {
            get
            {
                if (cmd_SelectAllowBeam == null)
                {
                    cmd_SelectAllowBeam = new RelayCommand(Cmd_SelectAllowBeamExecute);
                }
                return cmd_SelectAllowBeam;
            }
        }

        /// <summary>
        ///     受光ビーム遮光容認選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectAllowBeamLower </returns>
        public System.Windows.Input.ICommand Cmd_SelectAllowBeamLower
        {
            get
            {
                if (cmd_SelectAllowBeamLower == null)
                {
                    cmd_SelectAllowBeamLower = new RelayCommand(Cmd_SelectAllowBeamExecuteLower);
                }
                return cmd_SelectAllowBeamLower;
            }
        }

        /// <summary>
        ///     状態回復クリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_RecoverStatus </returns>
        public System.Windows.Input.ICommand Cmd_RecoverStatus
        {
            get
            {
                cmd_RecoverStatus = new RelayCommand(Cmd_RecoverStatusExecute);
                return cmd_RecoverStatus;
            }
        }

        /// <summary>
        ///     グラフ固定表示チェックボックスクリック時のコマンドを取得もしくは設定します。
        /// </summary>
        public System.Windows.Input.ICommand Cmd_CheckDesignateChart
        {
            get
            {
                if (cmd_CheckDesignateChart == null)
                {
                    cmd_CheckDesignateChart = new RelayCommand(Cmd_CheckDesignateChartExecute);
                }

                return cmd_CheckDesignateChart;
            }
        }
        
        /// <summary>
        ///     設定決定クリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_ConfirmZone </returns>
        public System.Windows.Input.ICommand Cmd_ConfirmZone
        {
            get
            {
                cmd_ConfirmZone = new RelayCommand(Cmd_ConfirmZoneExecute);
                return cmd_ConfirmZone;
            }
        }

        /// <summary>
        ///     グラフ表示範囲ビームの選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> Cmd_SelectGraphBeam </returns>
        public System.Windows.Input.ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (cmd_SelectGraphBeam == null)
                {
                    cmd_SelectGraphBeam = new RelayCommand(Cmd_SelectGraphBeamExe);
                }
                return cmd_SelectGraphBeam;
            }
        }

        /// <summary>
        /// 入力方法のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_ChangeInputMethodType </returns>
        public System.Windows.Input.ICommand Cmd_ChangeInputMethodType
        {
            get { return _cmd_ChangeInputMethodType ?? (_cmd_ChangeInputMethodType = new RelayCommand(ChangeInputMethodTypeExe)); }
        }

        /// <summary>
        ///     固定エリア選択でクリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectFixZoneExecute()
        {
            // Runs when another area is picked and also at the start of CheckLimitation. It fills
            // the controls for the area in fixZoneSelected from the staged arrays and from that
            // area's stored monitoring and allow-beam settings, then refreshes the beam choices
            // and applies the on/off state.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            //ch
            var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;
            var DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel);
            var DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel);
            var DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel);

            // 表示用ローカル変数に格納
            if (fixZoneSelected == "0")
            {
                // The on/off flag comes from the staged array, not from the stored settings, so an
                // unconfirmed change survives switching between areas.
                IsFuncEnable = DbFixAreaFunc[(int)EFixArias.ARIA_1];
                IsFuncDisable = !IsFuncEnable;

                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (DbFixAreaFunc[(int)EFixArias.ARIA_1])
                {
                    // The backing fields are cleared first; the two setter calls then write the
                    // same staged values back into the staged slot, leaving the arrays unchanged.
                    setInitialDataToUITopAndBottom();
                    SelectedBottomBeam = DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1];
                    SelectedTopBeam = DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1];
                }
                else
                {
                    // 機能無効の場合は、画面起動直後期待値(0)を上書きする
                    // 上書きする為にViewModeの値を初期化している
                    SelectedBottomBeam = "0";
                    SelectedTopBeam = "0";
                }

                // Monitoring and allow-beam values are read from the stored settings, because
                // their commands write there immediately. Each allow-beam assignment also moves
                // the old value into DePreSelectAllowBeam or DePreSelectAllowBeamLower.
                SelectFixMonFunc = DclFixBlanking0.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking0.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking0.GetLowerLvAllowBeamSetting();
            }
            else if (fixZoneSelected == "1")
            {
                IsFuncEnable = DbFixAreaFunc[(int)EFixArias.ARIA_2];
                IsFuncDisable = !IsFuncEnable;

                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (DbFixAreaFunc[(int)EFixArias.ARIA_2])
                {
                    setInitialDataToUITopAndBottom();
                    SelectedBottomBeam = DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2];
                    SelectedTopBeam = DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2];
                }
                else
                {
                    // 機能無効の場合は、画面起動直後期待値(0)を上書きする
                    // 上書きする為にViewModeの値を初期化している
                    SelectedBottomBeam = "0";
                    SelectedTopBeam = "0";
                }

                SelectFixMonFunc = DclFixBlanking1.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking1.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking1.GetLowerLvAllowBeamSetting();
            }
            else
            {
                // Any fixZoneSelected value other than "0" and "1" ends up here and is handled as
                // the third area.
                IsFuncEnable = DbFixAreaFunc[(int)EFixArias.ARIA_3];
                IsFuncDisable = !IsFuncEnable;

                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (DbFixAreaFunc[(int)EFixArias.ARIA_3])
                {
                    setInitialDataToUITopAndBottom();
                    SelectedBottomBeam = DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3];
                    SelectedTopBeam = DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3];
                }
                else
                {
                    // 機能無効の場合は、画面起動直後期待値(0)を上書きする
                    // 上書きする為にViewModeの値を初期化している
                    SelectedBottomBeam = "0";
                    SelectedTopBeam = "0";
                }

                SelectFixMonFunc = DclFixBlanking2.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking2.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking2.GetLowerLvAllowBeamSetting();
            }

            // UpdateBeamComboBox reassigns both beam selections from the staged slots of the
            // selected area. SetFunc then applies the on/off flag, zeroing the beams and the
            // stored flag when it is off.
            UpdateBeamComboBox();

            SetFunc(isFuncEnable);

            // Chart lines are moved to the chosen beams only in designate-chart mode and only when
            // the view has supplied SetLineNumCallback.
            if (isDesignateChart)
            {
                if (SetLineNumCallback != null)
                {
                    SetLineNumCallback(selectedTopBeam, selectedBottomBeam);
                }
            }
        }

        /// <summary>
        ///     機能状態切り替えチェンジイベントを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void OnChangeFuncExe()
        {
            // Applies the state chosen in the function combo box to both flags and to the staged
            // data through SetFunc; choosing DISABLED clears the area's beams and stores the area
            // as off at once.
            if (selectFixFuncState == EFunctionState.ENABLE)
            {
                IsFuncEnable = true;
                IsFuncDisable = false;
                SetFunc(true);
            }
            else
            {
                IsFuncEnable = false;
                IsFuncDisable = true;
                SetFunc(false);
            }
        }

        /// <summary>
        ///     固定エリアビーム指定下側選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectBottomBeamExe()
        {
            // Clamps the lower beam to the upper one when they cross; see CheckBottomBeam for the
            // conditions.
            CheckBottomBeam();
        }

        /// <summary>
        ///     固定エリアビーム指定選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectTopBeamExe()
        {
            CheckTopBeam();
        }

        /// <summary>
        ///     検出性能選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectFixMonFuncExecute()
        {
            // The monitoring choice is written to the stored settings of the selected area
            // immediately rather than at Confirm Zone; a value other than "0" and "1" writes to
            // the third area.
            if (fixZoneSelected == "0")
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(CMainWindowViewModel.DclAppInfo.DISelectChannel).SetFixMonFuncSetting(selectFixMonFunc);
            }
            else if (fixZoneSelected == "1")
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(CMainWindowViewModel.DclAppInfo.DISelectChannel).SetFixMonFuncSetting(selectFixMonFunc);
            }
            else
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(CMainWindowViewModel.DclAppInfo.DISelectChannel).SetFixMonFuncSetting(selectFixMonFunc);
            }

            // 言語切替中ではない場合に実行
            if (!CMainWindowViewModel.IsLangUpadate)
            {
                // スレーブ台数制限チェック
                string DstrViewName = GetType().Name;
                // The function limitation check runs with this view's type name after the stored
                // value has changed; it is skipped while CMainWindowViewModel.IsLangUpadate is
                // set.
                var DclCheckFunctionLimitation = new CFunctionLimitation();
                DclCheckFunctionLimitation.CheckFunctionLimitation(DstrViewName);
            }
        }

        /// <summary>
        ///     受光ビーム遮光容認選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectAllowBeamExecuteLower()
        {
            // The new lower allow-beam choice is stored before the check because
            // CheckAllowableLimitation reads the stored settings of all three areas, not the
            // fields of this view.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            if (fixZoneSelected == "0")
            {
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel)
                    .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
            }
            else if (fixZoneSelected == "1")
            {
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel)
                    .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel)
                    .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
            }

            // False when any allowance check fails, after it has shown its warning, or when that
            // method catches an exception; either way the rollback below runs.
            var DbResult = CheckAllowableLimitation();

            if (!DbResult)
            {
                // This reassignment goes through the setter, so the rejected value becomes the new
                // previous value. The stored setting is then set back to the restored value.
                SelectAllowBeamLower = DePreSelectAllowBeamLower;
                if (fixZoneSelected == "0")
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel)
                        .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
                }
                else if (fixZoneSelected == "1")
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel)
                        .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel)
                        .SetLowerLvAllowBeamSetting(selectAllowBeamLower);
                }
            }

            // The graph is redrawn whether the new value was kept or rolled back.
            if (DrawGraphCallback != null)
            {
                DrawGraphCallback();
            }
        }

        /// <summary>
        ///     投光ビーム遮光容認選択のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_SelectAllowBeamExecute()
        {
            // Same sequence as the lower side: store the upper choice for the selected area,
            // check, and restore the previous value when the check fails.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            if (fixZoneSelected == "0")
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel).SetUpperLvAllowBeamSetting(
                    selectAllowBeam);
            }
            else if (fixZoneSelected == "1")
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel).SetUpperLvAllowBeamSetting(
                    selectAllowBeam);
            }
            else
            {
                //ch
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel).SetUpperLvAllowBeamSetting(
                    selectAllowBeam);
            }
            var DbResult = CheckAllowableLimitation();
            if (!DbResult)
            {
                // Same rollback as the lower side: the displayed selection and the stored setting
                // return to the value held before this change.
                SelectAllowBeam = DePreSelectAllowBeam;
                if (fixZoneSelected == "0")
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel)
                        .SetUpperLvAllowBeamSetting(selectAllowBeam);
                }
                else if (fixZoneSelected == "1")
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel)
                        .SetUpperLvAllowBeamSetting(selectAllowBeam);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel)
                        .SetUpperLvAllowBeamSetting(selectAllowBeam);
                }
            }

            if (DrawGraphCallback != null)
            {
                DrawGraphCallback();
            }
        }

        /// <summary>
        ///     状態回復クリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_RecoverStatusExecute()
        {
            // Restores the three areas from the strings CIFUData holds for the selected channel.
            // Temporary CFixBlanking objects parse those strings, so the staged arrays can be
            // filled before anything in the stored settings is touched.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            //ch
            var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;
            var _tmpFixBlanking0 = new CFixBlanking(DiSelectChannel);
            var _tmpFixBlanking1 = new CFixBlanking(DiSelectChannel);
            var _tmpFixBlanking2 = new CFixBlanking(DiSelectChannel);

            _tmpFixBlanking0.RefreshData(CIFUData.DstrFixBlanking0[DiSelectChannel]);
            _tmpFixBlanking1.RefreshData(CIFUData.DstrFixBlanking1[DiSelectChannel]);
            _tmpFixBlanking2.RefreshData(CIFUData.DstrFixBlanking2[DiSelectChannel]);

            DbFixAreaFunc[(int)EFixArias.ARIA_1] = _tmpFixBlanking0.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_2] = _tmpFixBlanking1.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_3] = _tmpFixBlanking2.GetFuncSetting();

            // Unlike InitData, beams are copied here even for areas that are off, so a later
            // Confirm Zone normalizes them only if one of them is "0".
            DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = _tmpFixBlanking0.GetLowestLvBeam();
            DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = _tmpFixBlanking1.GetLowestLvBeam();
            DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = _tmpFixBlanking2.GetLowestLvBeam();

            DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = _tmpFixBlanking0.GetHighestLvBeam();
            DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = _tmpFixBlanking1.GetHighestLvBeam();
            DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = _tmpFixBlanking2.GetHighestLvBeam();

            // スレーブ台数制限制御チェック
            if (CheckLimitation(false))
            {
                // The stored settings, including GetFixBlankingFunc, are refreshed from the same
                // strings only if CheckLimitation(false) accepts the recovered staged values. With
                // false it skips the overlap, all-beams, allowance and both-ends checks but still
                // runs the warning zone and floating checks.
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc().RefreshData(CIFUData.DstrFixBlankingFunc);
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel).RefreshData(
                    CIFUData.DstrFixBlanking0[DiSelectChannel]);
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel).RefreshData(
                    CIFUData.DstrFixBlanking1[DiSelectChannel]);
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel).RefreshData(
                    CIFUData.DstrFixBlanking2[DiSelectChannel]);

                // スレーブ台数制限チェック
                var DstrViewName = GetType().Name;
                var DclCheckFunctionLimitation = new CFunctionLimitation();
                DclCheckFunctionLimitation.CheckFunctionLimitation(DstrViewName);
            }

            // InitData reloads the staged arrays and controls from the stored settings. When the
            // check failed, the recovered values are therefore dropped and the previous settings
            // reappear.
            InitData();
        }

        /// <summary>
        ///     グラフ固定表示チェックボックスクリック時のコマンドを取得もしくは設定します。
        /// </summary>
        private void Cmd_CheckDesignateChartExecute()
        {
            // Area beam settings are enabled exactly when designate-chart mode is off.
            if (IsDesignateChart)
            {
                IsEnabledAreaSettingWithoutDesignate = false;
            }
            else
            {
                IsEnabledAreaSettingWithoutDesignate = true;
            }
        }
        
        /// <summary>
        ///     設定決定クリック時のコマンドを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void Cmd_ConfirmZoneExecute()
        {
            // In teaching mode, the staged arrays are first replaced from the teach-in data; a
            // false result, which means more than three areas were found, ends the command with
            // nothing stored.
            if (isSetTeach)
            {
                if (!ReadTeachInArea())
                {
                    return;
                }
            }

            // 選択した状態を正規の変数に格納
            for (int DiCnt = 0; DiCnt < NUM_OF_FIX_ARIAS; DiCnt++)
            {
                // An area with either beam at "0" is turned off and both beams are zeroed. For
                // example, lower "3" with upper "0" becomes off with "0" and "0", so an area
                // without two chosen beams never reaches the stored settings as on.
                if (DstrLocalFixLowerBeams[DiCnt] == "0" || DstrLocalFixUpperBeams[DiCnt] == "0")
                {
                    DbFixAreaFunc[DiCnt] = false;
                    DstrLocalFixLowerBeams[DiCnt] = "0";
                    DstrLocalFixUpperBeams[DiCnt] = "0";
                }
            }

            // CheckLimitation(true) runs every check, including the area-only ones. It first calls
            // Cmd_SelectFixZoneExecute, which refreshes the controls from the normalized staged
            // data.
            if (CheckLimitation(true))
            {
                var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                var DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(CMainWindowViewModel.DclAppInfo.DISelectChannel);
                var DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(CMainWindowViewModel.DclAppInfo.DISelectChannel);
                var DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(CMainWindowViewModel.DclAppInfo.DISelectChannel);

                // All three on/off flags are stored and the function limitation check runs before
                // any beam value is written.
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel).SetFuncSetting(DbFixAreaFunc[0]);
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel).SetFuncSetting(DbFixAreaFunc[1]);
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel).SetFuncSetting(DbFixAreaFunc[2]);

                // スレーブ台数制限チェック
                string DstrViewName = GetType().Name;
                var DclCheckFunctionLimitation = new CFunctionLimitation();
                DclCheckFunctionLimitation.CheckFunctionLimitation(DstrViewName);

                // Beams are written only for areas that are on; an area that is off keeps whatever
                // beams the stored settings already held.
                if (DbFixAreaFunc[(int)EFixArias.ARIA_1])
                {
                    DclFixBlanking0.SetLowestLvBeam(DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1]);
                    DclFixBlanking0.SetHighestLvBeam(DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1]);
                }

                if (DbFixAreaFunc[(int)EFixArias.ARIA_2])
                {
                    DclFixBlanking1.SetLowestLvBeam(DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2]);
                    DclFixBlanking1.SetHighestLvBeam(DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2]);
                }

                if (DbFixAreaFunc[(int)EFixArias.ARIA_3])
                {
                    DclFixBlanking2.SetLowestLvBeam(DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3]);
                    DclFixBlanking2.SetHighestLvBeam(DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3]);
                }

                // fixZoneSelected is parsed as an array index here, so it must be "0" to "2". If
                // the selected area ended up off, its controls switch to the disabled state and
                // input returns to manual.
                if (!DbFixAreaFunc[int.Parse(fixZoneSelected)])
                {
                    IsFuncEnable = false;
                    IsFuncDisable = !isFuncEnable;

                    // SetFunc内でUpdateBeamComboBoxを呼んでいるのでその前に変更
                    // IsSetManualがTrueになる前にEntryTeachingの処理が動くためIsTeachingの判定が取れない対応
                    IsSetTeach = false;
                    IsSetManual = !isSetTeach;
                }

                // Controls are refreshed from the staged data after the write, and SetFunc
                // reapplies the selected area's state before the graph is redrawn.
                UpdateBeamComboBox();
                SetFunc(isFuncEnable);
                
                DrawGraphCallback();
            }
        }

        /// <summary>
        ///     グラフ表示範囲ビームの選択変更時のコマンドを取得もしくは設定します。
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            // A change of the graph beam range only asks the view to redraw.
            if (DrawGraphCallback != null)
            {
                DrawGraphCallback();
            }
        }

        /// <summary>
        /// 入力方法切替時に実行するコマンドを取得もしくは設定します。
        /// </summary>
        private void ChangeInputMethodTypeExe()
        {
            // Applies the input method combo box choice. Manual is set before teaching is cleared,
            // and choosing teaching also turns designate-chart mode off. Each IsSetTeach
            // assignment notifies the main window and flips IsTeachIn.
            if (selectInputMethodType == EInputMethodType.Manual)
            {
                IsSetManual = true;
                IsSetTeach = false;
            }
            else
            {
                IsSetManual = false;
                IsSetTeach = true;
                IsDesignateChart = false;
            }
        }

        /// <summary>
        ///  エリア下側のビーム位置をローカル変数に格納
        /// </summary>
        private void UpdateLocalFixLowerBeams()
        {
            // Copies the lower selection into the staged slot whose index is fixZoneSelected
            // parsed as an integer. A null or non-numeric value leaves the arrays alone, and an
            // index outside 0 to 2, such as "3", throws an IndexOutOfRangeException that the catch
            // swallows, so nothing is stored.
            try
            {
                int DiTargetFixArea;
                if (int.TryParse(fixZoneSelected, out DiTargetFixArea))
                {
                    DstrLocalFixLowerBeams[DiTargetFixArea] = selectedBottomBeam;
                }
                else
                {
                    return;
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        ///     固定エリアビーム指定下側選択の設定値をビーム指定選択（上）で設定した値と比較します。
        /// </summary>
        /// <returns> void </returns>
        private void CheckBottomBeam()
        {
            // Acts only while DclAppInfo.IsBeamCheckOK is set and both beams are chosen, meaning
            // neither is null or "0". When the lower beam is numerically above the upper, e.g.
            // lower "8" with upper "5", the lower becomes "5" through its setter, which also
            // stages it, and a warning is shown.
            if (CMainWindowViewModel.DclAppInfo.IsBeamCheckOK)
            {
                if (selectedTopBeam != "0" && selectedBottomBeam != "0" && selectedTopBeam != null &&
                    selectedBottomBeam != null)
                {
                    if (int.Parse(selectedBottomBeam) > int.Parse(selectedTopBeam))
                    {
                        SelectedBottomBeam = selectedTopBeam;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                    }
                }
            }
        }

        /// <summary>
        /// エリア上側のビーム位置をローカル変数に格納
        /// </summary>
        private void UpdateLocalFixUpperBeams()
        {
            // Same as UpdateLocalFixLowerBeams for the upper selection and the staged upper array,
            // with the same handling of non-numeric and out-of-range area values.
            try
            {
                int DiTargetFixArea;
                if (int.TryParse(fixZoneSelected, out DiTargetFixArea))
                {
                    DstrLocalFixUpperBeams[DiTargetFixArea] = selectedTopBeam;
                }
                else
                {
                    return;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        ///     固定エリアビーム指定選択の設定値をビーム指定選択（下）で設定した値と比較します。
        /// </summary>
        /// <returns> void </returns>
        private void CheckTopBeam()
        {
            // Mirror of CheckBottomBeam: when the beams cross, the upper beam is raised to the
            // lower one, e.g. upper "5" with lower "8" becomes "8", and the same warning is shown.
            if (CMainWindowViewModel.DclAppInfo.IsBeamCheckOK)
            {
                if (selectedTopBeam != "0" && selectedBottomBeam != "0" && selectedTopBeam != null &&
                    selectedBottomBeam != null)
                {
                    if (int.Parse(selectedBottomBeam) > int.Parse(selectedTopBeam))
                    {
                        SelectedTopBeam = selectedBottomBeam;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                    }
                }
            }
        }

        /// <summary>
        /// 切替先の設定画面を開いた時点でのUI表示データをひっくり返しておく
        /// </summary>
        private void setInitialDataToUITopAndBottom()
        {
            // Writes the backing fields directly, so no change notification is raised and the
            // staged arrays are not touched; in most calls, setter assignments with the real
            // values follow.
            selectedTopBeam = "0";
            selectedBottomBeam = "0";
        }

        /// <summary>
        ///     Fixed Area Blankingの初期化を行います。
        /// </summary>
        public void InitData()
        {
            // Reloads the whole screen from the stored settings of the selected channel. It
            // selects the first area, derives the enabled and online flags from the connection and
            // sensor mode, and rebuilds the beam list. Then it fills the staged arrays, loads the
            // first area into the controls, applies its state, resets the graph range and redraws.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;
            var DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel);
            var DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel);
            var DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel);

            // Every reload returns to the first area.
            FixZoneSelected = "0";
            // Controls stay enabled when offline, or when online in TEACHING_TOOL or SETTING_ADMIN
            // sensor mode; any other online mode disables them.
            if (!CMainWindowViewModel.DclAppInfo.IsOffline && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL 
                && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
            {
                IsUiEnable = false;
            }
            else
            {
                IsUiEnable = true;
            }

            // Teaching Function Selecton Screen Open.Update to TeachingTool Status.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                // In TEACHING_TOOL mode, UpdateInitDelegate runs only when the main window reports
                // this view as the current one; the delegate defaults to a no-op lambda.
                if (CMainWindowViewModel.IsSetCurrentViewDelegate(GetType().Name))
                {
                    UpdateInitDelegate();
                }

                IsTeachIn = IsSetTeach ? false : true;
            }

            MakeShowBeamsList();

            // グラフ表示選択値を再設定する
            SelectGraphViewType = DclGraphViewType;

            // Staged flags come from the stored settings; an area that is off gets "0" for both
            // beams instead of its stored numbers, matching how Cmd_ConfirmZoneExecute treats
            // zeroed areas.
            DbFixAreaFunc[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetFuncSetting();

            if (DbFixAreaFunc[(int)EFixArias.ARIA_1])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = "0";
            }

            if (DbFixAreaFunc[(int)EFixArias.ARIA_2])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = "0";
            }

            if (DbFixAreaFunc[(int)EFixArias.ARIA_3])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = "0";
            }

            IsEnabledAreaSettingWithoutDesignate = true;
            IsTeachIn = true;

            if (fixZoneSelected == "0")
            {
                // The on/off flag for the controls is read straight from the stored settings here.
                IsFuncEnable = DclFixBlanking0.GetFuncSetting();
                IsFuncDisable = !IsFuncEnable;

                // UI上下段の表示リセット
                setInitialDataToUITopAndBottom();
                    
                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (isFuncEnable)
                {
                        // These setters also write into the first area's staged slots, with the
                        // same stored values already loaded above.
                        SelectedBottomBeam = DclFixBlanking0.GetLowestLvBeam();
                        SelectedTopBeam = DclFixBlanking0.GetHighestLvBeam();
                }
                SelectFixMonFunc = DclFixBlanking0.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking0.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking0.GetLowerLvAllowBeamSetting();
            }
            else if (fixZoneSelected == "1")
            {
                IsFuncEnable = DclFixBlanking1.GetFuncSetting();
                IsFuncDisable = !IsFuncEnable;

                // UI上下段の表示リセット
                setInitialDataToUITopAndBottom();

                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (isFuncEnable)
                {
                        SelectedBottomBeam = DclFixBlanking1.GetLowestLvBeam();
                        SelectedTopBeam = DclFixBlanking1.GetHighestLvBeam();
                }
                SelectFixMonFunc = DclFixBlanking1.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking1.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking1.GetLowerLvAllowBeamSetting();
            }
            else
            {
                IsFuncEnable = DclFixBlanking2.GetFuncSetting();
                IsFuncDisable = !IsFuncEnable;

                // UI上下段の表示リセット
                setInitialDataToUITopAndBottom();

                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                if (isFuncEnable)
                {
                        SelectedBottomBeam = DclFixBlanking2.GetLowestLvBeam();
                        SelectedTopBeam = DclFixBlanking2.GetHighestLvBeam();
                }
                SelectFixMonFunc = DclFixBlanking2.GetFixMonFuncSetting();
                SelectAllowBeam = DclFixBlanking2.GetUpperLvAllowBeamSetting();
                SelectAllowBeamLower = DclFixBlanking2.GetLowerLvAllowBeamSetting();
            }

            // 表示用ローカル変数に格納
            DbFixAreaFunc[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetFuncSetting();
            DbFixAreaFunc[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetFuncSetting();

            if (DbFixAreaFunc[(int)EFixArias.ARIA_1])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = DclFixBlanking0.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = "0";
            }

            if (DbFixAreaFunc[(int)EFixArias.ARIA_2])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = DclFixBlanking1.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = "0";
            }

            if (DbFixAreaFunc[(int)EFixArias.ARIA_3])
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetLowestLvBeam();
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = DclFixBlanking2.GetHighestLvBeam();
            }
            else
            {
                DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = "0";
                DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = "0";
            }

            // Beam choices are taken again from the staged slots, and SetFunc applies the area's
            // flag. Because the staged and stored flags both equal the new value, SetFunc raises
            // no zone adjustment warning here.
            UpdateBeamComboBox();

            SetFunc(isFuncEnable);

            // The graph range goes back to the full beam count, e.g. "24" for 24 beams.
            SelectedGraphBeam = DiBeamsCnt.ToString("D");

            if (DrawGraphCallback != null)
            {
                DrawGraphCallback();
            }

            // IsOnline is the inverse of DclAppInfo.IsOffline.
            if (CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                IsOnline = false;
            }
            else
            {
                IsOnline = true;
            }
        }

        /// <summary>
        /// Update Language
        /// </summary>
        public void UpdateLangData()
        {
            // Common
            FunctionState = CFunctionStateInfo.Create();
            // Rebuilds the option collections and reselects the current values from the stored
            // settings of the selected area, so the combo boxes get new item sets while the
            // settings are only read.
            InputMethodType = CInputMethodTypeInfo.Create();
            // Only the selection is reset to manual; IsSetManual and IsSetTeach keep their values.
            SelectInputMethodType = EInputMethodType.Manual;

            FixMonFunc = CFixMonFuncSetInfo.Create();
            AllowBeam = CFixAllowBeamInfo.Create();

            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel);
            var DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel);
            var DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel);

            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = DclGraphViewType;

            if (fixZoneSelected == "0")
            {
                if (DclFixBlanking0.GetFuncSetting())
                {
                    // The state is set through SelectFixFuncState, which also updates IsFuncEnable
                    // and isFuncDisable when the state changes; SetFunc is not called, so staged
                    // data stays as it is.
                    SelectFixFuncState = EFunctionState.ENABLE;
                }
                else
                {
                    SelectFixFuncState = EFunctionState.DISABLED;
                }

                SelectFixMonFunc = DclFixBlanking0.GetFixMonFuncSetting();
                // Here the lower allow-beam value is assigned before the upper; each setter moves
                // the old value into its DePre field.
                SelectAllowBeamLower = DclFixBlanking0.GetLowerLvAllowBeamSetting();
                SelectAllowBeam = DclFixBlanking0.GetUpperLvAllowBeamSetting();
            }
            else if (fixZoneSelected == "1")
            {
                if (DclFixBlanking1.GetFuncSetting())
                {
                    SelectFixFuncState = EFunctionState.ENABLE;
                }
                else
                {
                    SelectFixFuncState = EFunctionState.DISABLED;
                }

                SelectFixMonFunc = DclFixBlanking1.GetFixMonFuncSetting();
                SelectAllowBeamLower = DclFixBlanking1.GetLowerLvAllowBeamSetting();
                SelectAllowBeam = DclFixBlanking1.GetUpperLvAllowBeamSetting();
            }
            else
            {
                if (DclFixBlanking2.GetFuncSetting())
                {
                    SelectFixFuncState = EFunctionState.ENABLE;
                }
                else
                {
                    SelectFixFuncState = EFunctionState.DISABLED;
                }

                SelectFixMonFunc = DclFixBlanking2.GetFixMonFuncSetting();
                SelectAllowBeamLower = DclFixBlanking2.GetLowerLvAllowBeamSetting();
                SelectAllowBeam = DclFixBlanking2.GetUpperLvAllowBeamSetting();
            }

            if (DrawGraphCallback != null)
            {
                DrawGraphCallback();
            }

            // While View.CFixBlanking.m_DclWorker reports IsBusy, RequestIncidentLightLv is called
            // on CMainWindowViewModel.DclIFU.
            if (View.CFixBlanking.m_DclWorker != null && View.CFixBlanking.m_DclWorker.IsBusy == true)
            {
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            }
        }

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（固定エリアの）のインタフェースを取得もしくは設定します。
        /// </summary>
        /// <returns> void </returns>
        private void SetFunc(bool DbIsFuncActive)
        {
            // Applies an on/off value to the selected area. DbIsSetting becomes true only when
            // both the staged flag and the stored flag differ from the new value, that is, a real
            // switch not yet stored. It has to be computed before the staged flag is overwritten.
            var DbIsSetting = false;

            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Change value of settings based on UI
            if (FixZoneSelected == "0")
            {
                if (DbFixAreaFunc[(int)EFixArias.ARIA_1] != DbIsFuncActive &&
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel).GetFuncSetting() !=
                    DbIsFuncActive)
                {
                    DbIsSetting = true;
                }

                DbFixAreaFunc[(int)EFixArias.ARIA_1] = DbIsFuncActive;

                // Turning an area off takes effect in the stored settings at once, while turning
                // it on waits for Confirm Zone. The beams are zeroed on screen and in the staged
                // arrays, and the graph is redrawn.
                if (!DbFixAreaFunc[(int)EFixArias.ARIA_1])
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel).SetFuncSetting(false);

                    SelectedTopBeam = "0";
                    SelectedBottomBeam = "0";
                    DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1] = "0";
                    DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1] = "0";

                    if (DrawGraphCallback != null)
                    {
                        DrawGraphCallback();
                    }
                }
            }
            else if (FixZoneSelected == "1")
            {
                if (DbFixAreaFunc[(int)EFixArias.ARIA_2] != DbIsFuncActive &&
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel).GetFuncSetting() !=
                    DbIsFuncActive)
                {
                    DbIsSetting = true;
                }

                DbFixAreaFunc[(int)EFixArias.ARIA_2] = DbIsFuncActive;

                if (!DbFixAreaFunc[(int)EFixArias.ARIA_2])
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel).SetFuncSetting(false);

                    SelectedTopBeam = "0";
                    SelectedBottomBeam = "0";
                    DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2] = "0";
                    DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2] = "0";

                    if (DrawGraphCallback != null)
                    {
                        DrawGraphCallback();
                    }
                }
            }
            else if (FixZoneSelected == "2")
            {
                // Only "0", "1" and "2" are handled; any other fixZoneSelected value changes no
                // area, though the rest of the method still runs.
                if (DbFixAreaFunc[(int)EFixArias.ARIA_3] != DbIsFuncActive &&
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel).GetFuncSetting() !=
                    DbIsFuncActive)
                {
                    DbIsSetting = true;
                }

                DbFixAreaFunc[(int)EFixArias.ARIA_3] = DbIsFuncActive;

                if (!DbFixAreaFunc[(int)EFixArias.ARIA_3])
                {
                    CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel).SetFuncSetting(false);

                    SelectedTopBeam = "0";
                    SelectedBottomBeam = "0";
                    DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3] = "0";
                    DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3] = "0";

                    if (DrawGraphCallback != null)
                    {
                        DrawGraphCallback();
                    }
                }
            }

            // Turning an area off while floating or reduced function is active on this channel
            // shows the zone adjustment warning and clears IsFltAdjustment. For example, a
            // stored-on, staged-on area switched off warns; calling again with off finds both
            // flags already false and stays silent.
            if (!DbIsFuncActive && DbIsSetting)
            {
                if (CMainWindowViewModel.DbFltFunc[DiSelectChannel] ||
                    CMainWindowViewModel.DbReducedFunc[DiSelectChannel])
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                        Resources.WarMess_Please_Execute_Zone_Ajustment);
                    CMainWindowViewModel.DclAppInfo.IsFltAdjustment = false;
                }
            }

            IsEnabledWithoutFixFunc = DbIsFuncActive;

            // Designate-chart mode is cleared and area settings are re-enabled when another sub
            // view is current or this area is off.
            if (CMainWindowViewModel.DstrSubViewName != this.GetType().Name || isFuncDisable)
            {
                IsDesignateChart = false;
                IsEnabledAreaSettingWithoutDesignate = true;
            }
        }

        /// <summary>
        ///     ビーム指定選択肢の更新を行います
        /// </summary>
        private void UpdateBeamComboBox()
        {
            // Clears the backing fields, then assigns the staged beams of the selected area
            // through the setters, which raises notifications and writes the same values back into
            // the staged slots. A non-numeric fixZoneSelected leaves the selections unchanged.
            int DiTargetFixArea;
            if (int.TryParse(fixZoneSelected, out DiTargetFixArea))
            {
                // UI上下段の表示リセット
                setInitialDataToUITopAndBottom();
                
                // 機能有効の場合は、固定エリアのビーム設定値を反映する
                // それ以外は画面起動直後期待値(0)
                SelectedBottomBeam = DstrLocalFixLowerBeams[DiTargetFixArea];
                SelectedTopBeam = DstrLocalFixUpperBeams[DiTargetFixArea];
            }
            else
            {
                return;
            }
        }

        /// <summary>
        ///     ビーム番号セットを生成します。
        /// </summary>
        private void MakeShowBeamsList()
        {
            // Builds the choices "1" up to the selected channel's beam count, e.g. 4 beams gives
            // "1", "2", "3", "4", and a count of 0 or less gives an empty list. The whole list is
            // replaced, so one notification refreshes the binding.
            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;
            var DstrBeams = new List<string>();
            for (var DiCntBeam = 1; DiCntBeam <= DiBeamsCnt; DiCntBeam++)
            {
                DstrBeams.Add(DiCntBeam.ToString("D"));
            }
            ListBeams = DstrBeams;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Please return true when the setting is changed.
        /// </summary>
        /// <returns> Return true when the setting is changed </returns>
        public bool IsEdit()
        {
            // Compares the staged state with the stored settings; any on/off flag that differs
            // makes the result true. Otherwise, each area that is on in the store has its staged
            // beams compared by ordinal string equality, so "05" and "5" count as different. Beams
            // of areas that are off are not compared, and the checks stop at the first difference.
            var DbIsEdit = false;

            var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            var DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel);
            var DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel);
            var DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel);

            if (DbFixAreaFunc[(int)EFixArias.ARIA_1] != DclFixBlanking0.GetFuncSetting() ||
                DbFixAreaFunc[(int)EFixArias.ARIA_2] != DclFixBlanking1.GetFuncSetting() ||
                DbFixAreaFunc[(int)EFixArias.ARIA_3] != DclFixBlanking2.GetFuncSetting())
            {
                DbIsEdit = true;
            }

            if (!DbIsEdit)
            {
                if (DclFixBlanking0.GetFuncSetting())
                {
                    if (!DstrLocalFixLowerBeams[(int)EFixArias.ARIA_1].Equals(DclFixBlanking0.GetLowestLvBeam()) ||
                        !DstrLocalFixUpperBeams[(int)EFixArias.ARIA_1].Equals(DclFixBlanking0.GetHighestLvBeam()))
                    {
                        DbIsEdit = true;
                    }
                }
            }

            if (!DbIsEdit)
            {
                if (DclFixBlanking1.GetFuncSetting())
                {
                    if (!DstrLocalFixLowerBeams[(int)EFixArias.ARIA_2].Equals(DclFixBlanking1.GetLowestLvBeam()) ||
                        !DstrLocalFixUpperBeams[(int)EFixArias.ARIA_2].Equals(DclFixBlanking1.GetHighestLvBeam()))
                    {
                        DbIsEdit = true;
                    }
                }
            }

            if (!DbIsEdit)
            {
                if (DclFixBlanking2.GetFuncSetting())
                {
                    if (!DstrLocalFixLowerBeams[(int)EFixArias.ARIA_3].Equals(DclFixBlanking2.GetLowestLvBeam()) ||
                        !DstrLocalFixUpperBeams[(int)EFixArias.ARIA_3].Equals(DclFixBlanking2.GetHighestLvBeam()))
                    {
                        DbIsEdit = true;
                    }
                }
            }

            return DbIsEdit;
        }

        /// <summary>
        ///     固定エリアビーム指定制限チェックを行います
        /// </summary>
        /// <param name="DbCheckOwn">チェック対象をゾーン名で比較するかのフラグ</param>
        /// <returns>チェック結果のフラグ</returns>
        private bool CheckLimitation(bool DbCheckOwn)
        {
            // Validates the staged areas of the selected channel against all connected channels.
            // It first runs Cmd_SelectFixZoneExecute, which refreshes the controls and may store
            // the selected area as off through SetFunc. Each failed check shows one warning and
            // returns false; a caught exception also gives false.
            Cmd_SelectFixZoneExecute();

            var DbResult = false;
            try
            {
                CFixBlanking[,] DclFixBlanking;
                int[] DiLowerBeams, DiUpperBeams;
                List<CFixZoneBeams>[] DclFixZoneBeams;

                var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                var DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
                // Beam counts and area settings are gathered for every connected channel, with the
                // settings array indexed by channel and then area.
                var DiBeamsCnt = new int[DiConnection];
                for (var i = 0; i < DiConnection; i++)
                {
                    DiBeamsCnt[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                }
                DclFixBlanking = new CFixBlanking[DiConnection, NUM_OF_FIX_ARIAS];
                for (var DiCnt = 0; DiCnt < DiConnection; DiCnt++)
                {
                    DclFixBlanking[DiCnt, (int)EFixArias.ARIA_1] =
                        CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiCnt);
                    DclFixBlanking[DiCnt, (int)EFixArias.ARIA_2] =
                        CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiCnt);
                    DclFixBlanking[DiCnt, (int)EFixArias.ARIA_3] =
                        CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiCnt);
                }

                // 有効チェック
                if (!DbFixAreaFunc[(int)EFixArias.ARIA_1] && !DbFixAreaFunc[(int)EFixArias.ARIA_2] &&
                    !DbFixAreaFunc[(int)EFixArias.ARIA_3])
                {
                    // With all three staged areas off, nothing else is checked and the floating
                    // settings are left alone.
                    DbResult = true;
                    return DbResult;
                }

                // Allowance values for the selected channel come from the stored settings, as enum
                // values cast to int.
                DiLowerBeams = new[]
                {
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_1].GetLowerLvAllowBeamSetting(),
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_2].GetLowerLvAllowBeamSetting(),
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_3].GetLowerLvAllowBeamSetting()
                };
                DiUpperBeams = new[]
                {
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_1].GetUpperLvAllowBeamSetting(),
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_2].GetUpperLvAllowBeamSetting(),
                    (int)DclFixBlanking[DiSelectChannel, (int)EFixArias.ARIA_3].GetUpperLvAllowBeamSetting()
                };

                DclFixZoneBeams = new List<CFixZoneBeams>[DiConnection];
                for (var DiCntChannel = 0; DiCntChannel < DiConnection; DiCntChannel++)
                {
                    DclFixZoneBeams[DiCntChannel] = new List<CFixZoneBeams>();
                    for (var DiCntArea = 0; DiCntArea < NUM_OF_FIX_ARIAS; DiCntArea++)
                    {
                        // The selected channel uses the staged beams and its allowance values,
                        // while other channels use their stored beams with zero allowance. Areas
                        // that are off still get an entry (built from "0" beams when staged), so
                        // list positions match area indexes.
                        if (DiCntChannel == DiSelectChannel)
                        {
                            var DclFixZoneBeam = new CFixZoneBeams(
                                int.Parse(DstrLocalFixLowerBeams[DiCntArea]),
                                int.Parse(DstrLocalFixUpperBeams[DiCntArea]),
                                DiBeamsCnt[DiCntChannel],
                                DiLowerBeams[DiCntArea],
                                DiUpperBeams[DiCntArea]);
                            DclFixZoneBeams[DiCntChannel].Add(DclFixZoneBeam);
                        }
                        else
                        {
                            var DclFixZoneBeam = new CFixZoneBeams(
                                int.Parse(DclFixBlanking[DiCntChannel, DiCntArea].GetLowestLvBeam()),
                                int.Parse(DclFixBlanking[DiCntChannel, DiCntArea].GetHighestLvBeam()),
                                DiBeamsCnt[DiCntChannel], 0, 0);
                            DclFixZoneBeams[DiCntChannel].Add(DclFixZoneBeam);
                        }
                    }
                }

                // 下側表示ビーム>上側表示ビームのエラーのチェック
                for (var DiCnt = 0; DiCnt < NUM_OF_FIX_ARIAS; DiCnt++)
                {
                    // A staged area whose lower beam is numerically above its upper, e.g. "9" and
                    // "4", fails; zeroed areas with "0" and "0" pass.
                    if (int.Parse(DstrLocalFixLowerBeams[DiCnt]) > int.Parse(DstrLocalFixUpperBeams[DiCnt]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                        return DbResult;
                    }
                }

                // 端数チェック
                if (DbCheckOwn)
                {
                    // 固定エリア重複チェック
                    if (DbFixAreaFunc[(int)EFixArias.ARIA_1] && DbFixAreaFunc[(int)EFixArias.ARIA_2])
                    {
                        // With DbCheckOwn set, each pair of enabled areas on the selected channel
                        // must not overlap; pairs with an area that is off are skipped.
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_1]
                            .IsOverlapping(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_2]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Zone_Overlapped);
                            return DbResult;
                        }
                    }

                    if (DbFixAreaFunc[(int)EFixArias.ARIA_1] && DbFixAreaFunc[(int)EFixArias.ARIA_3])
                    {
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_1]
                            .IsOverlapping(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_3]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Zone_Overlapped);
                            return DbResult;
                        }
                    }

                    if (DbFixAreaFunc[(int)EFixArias.ARIA_2] && DbFixAreaFunc[(int)EFixArias.ARIA_3])
                    {
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_2]
                            .IsOverlapping(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_3]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Zone_Overlapped);
                            return DbResult;
                        }
                    }

                    // エリアオールチェック
                    var DclFixArea1To3Beams = new CZoneBeams(DiBeamsCnt[DiSelectChannel]);
                    DclFixArea1To3Beams = new CZoneBeams(DiBeamsCnt[DiSelectChannel]);

                    // Enabled areas are merged into one CZoneBeams sized to the channel's beam
                    // count; if together they cover every beam, the setting is rejected.
                    for (var DiCnt = 0; DiCnt < DclFixZoneBeams[DiSelectChannel].Count; DiCnt++)
                    {
                        if (DbFixAreaFunc[DiCnt])
                        {
                            DclFixArea1To3Beams.Merge(DclFixZoneBeams[DiSelectChannel][DiCnt]);
                        }
                    }

                    if (DclFixArea1To3Beams.IsAllBeamsArea())
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.WarMess_Fix_Zone_All_Beams);
                        return DbResult;
                    }

                    // 遮光容認ビーム数制限チェック
                    for (var DiCnt = 0; DiCnt < DclFixZoneBeams[DiSelectChannel].Count; DiCnt++)
                    {
                        // No enabled area may report IsAllAllowanceBeams.
                        if (DbFixAreaFunc[DiCnt])
                        {
                            if (DclFixZoneBeams[DiSelectChannel][DiCnt].IsAllAllowanceBeams())
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                    Resources.WarMess_Fix_Allowable_Beams_All);
                                return DbResult;
                            }
                        }
                    }

                    // 遮光容認ビーム数制限チェック - 隣接細チェック
                    if (DbFixAreaFunc[(int)EFixArias.ARIA_1] && DbFixAreaFunc[(int)EFixArias.ARIA_2])
                    {
                        // Each pair of enabled areas is then checked with
                        // IsAdjacentAllowanceBemas, in the same pairing order as the overlap
                        // checks.
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_1]
                            .IsAdjacentAllowanceBemas(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_2]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                            return DbResult;
                        }
                    }

                    if (DbFixAreaFunc[(int)EFixArias.ARIA_1] && DbFixAreaFunc[(int)EFixArias.ARIA_3])
                    {
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_1]
                            .IsAdjacentAllowanceBemas(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_3]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                            return DbResult;
                        }
                    }

                    if (DbFixAreaFunc[(int)EFixArias.ARIA_2] && DbFixAreaFunc[(int)EFixArias.ARIA_3])
                    {
                        if (DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_2]
                            .IsAdjacentAllowanceBemas(DclFixZoneBeams[DiSelectChannel][(int)EFixArias.ARIA_3]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                            return DbResult;
                        }
                    }

                    //   上下両端チェック
                    var DclFixArea1To3BeamsForChannel1 = new CZoneBeams(DiBeamsCnt[DiSelectChannel]);
                    for (var DiCnt = 0; DiCnt < DclFixZoneBeams[DiSelectChannel].Count; DiCnt++)
                    {
                        if (DbFixAreaFunc[DiCnt])
                        {
                            DclFixArea1To3BeamsForChannel1.Merge(DclFixZoneBeams[DiSelectChannel][DiCnt]);
                        }
                    }

                    // The both-ends check is applied only when the selected channel is 0.
                    if (DiSelectChannel == 0)
                    {
                        // 両端チェック
                        if (DclFixArea1To3BeamsForChannel1.IsSettingAtBothEnds())
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Resources.WarMess_Fix_Zone_Top_Bottom);
                            return DbResult;
                        }
                    }
                }

                // 警告表示を考えに入れても全ビーム固定エリアチェック
                var DclWrnZoneFunc = new CWarningZoneFunc[DiConnection];
                // The steps from here on run whatever DbCheckOwn is: a warning zone is built for
                // every channel from its type, its beam number string and its beam count.
                var DclWrnZoneBeams = new CWarningZoneBeams[DiConnection];
                for (var DiCnt = 0; DiCnt < DiConnection; DiCnt++)
                {
                    DclWrnZoneFunc[DiCnt] = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiCnt);
                    DclWrnZoneBeams[DiCnt] = new CWarningZoneBeams(DclWrnZoneFunc[DiCnt].GetWarningZoneType(),
                        int.Parse(DclWrnZoneFunc[DiCnt].GetWarningZoneBeamNum()), DiBeamsCnt[DiCnt]);
                }

                // 固定エリアA(or 固定エリア指定)エリアと警告エリアの重複チェック
                if (DclWrnZoneFunc[DiSelectChannel].GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    // When the selected channel's warning zone is not DISABLED, no enabled staged
                    // area may overlap it.
                    for (var DiCnt = 0; DiCnt < DclFixZoneBeams[DiSelectChannel].Count; DiCnt++)
                    {
                        if (DbFixAreaFunc[DiCnt])
                        {
                            if (DclFixZoneBeams[DiSelectChannel][DiCnt].IsOverlapping(DclWrnZoneBeams[DiSelectChannel]))
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                    Resources.WarMess_Fix_Warn_Overlapped);
                                return DbResult;
                            }
                        }
                    }
                }

                // Rejected only if every channel is fully covered by its enabled areas plus its
                // warning zone; the first channel with an uncovered beam clears DbAllAreaCheckOK
                // and ends the loop. For example, with two channels, channel 0 fully covered and
                // channel 1 not, the check passes.
                var DbAllAreaCheckOK = true;
                var DclFixAreaBeams = new CZoneBeams[DiConnection];
                for (var DiCntCh = 0; DiCntCh < DiConnection; DiCntCh++)
                {
                    DclFixAreaBeams[DiCntCh] = new CZoneBeams(DiBeamsCnt[DiCntCh]);
                    for (var DiCntArea = 0; DiCntArea < DclFixZoneBeams[DiCntCh].Count; DiCntArea++)
                    {
                        if (DiCntCh == DiSelectChannel)
                        {
                            if (DbFixAreaFunc[DiCntArea])
                            {
                                DclFixAreaBeams[DiCntCh].Merge(DclFixZoneBeams[DiCntCh][DiCntArea]);
                            }
                        }
                        else
                        {
                            if (DclFixBlanking[DiCntCh, DiCntArea].GetFuncSetting())
                            {
                                DclFixAreaBeams[DiCntCh].Merge(DclFixZoneBeams[DiCntCh][DiCntArea]);
                            }
                        }
                    }

                    if (DclWrnZoneFunc[DiCntCh].GetWarningZoneType() != EWarningZoneType.DISABLED)
                    {
                        DclFixAreaBeams[DiCntCh].Merge(DclWrnZoneBeams[DiCntCh]);
                    }

                    if (!DclFixAreaBeams[DiCntCh].IsAllBeamsArea())
                    {
                        DbAllAreaCheckOK = false;
                        break;
                    }
                }

                if (DbAllAreaCheckOK)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Warn_All_Beams);
                    return DbResult;
                }

                var DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
                var DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiSelectChannel);

                // The stored floating blanking flag is set from DbFltFunc or DbReducedFunc for
                // this channel before the remaining tests, so it keeps the new value even when a
                // later test fails.
                if (CMainWindowViewModel.DbFltFunc[DiSelectChannel] || CMainWindowViewModel.DbReducedFunc[DiSelectChannel])
                {
                    DclFltBlanking.SetFuncSetting(true);
                }
                else
                {
                    DclFltBlanking.SetFuncSetting(false);    
                }

                var DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                var DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiSelectChannel);
                var DclMutZoneBeams = new CMutZoneBeams(DclMutZone.DlstSettingBeamMutFunc, DiBeamsCnt[DiSelectChannel]);

                var DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiSelectChannel);
                var DclWarningZoneBeams = new CWarningZoneBeams(DclWarningZoneFunc.GetWarningZoneType(),
                    int.Parse(DclWarningZoneFunc.GetWarningZoneBeamNum()), DiBeamsCnt[DiSelectChannel]);

                // With floating blanking off, the remaining tests are skipped and the result is
                // true.
                if (!DclFltBlanking.GetFuncSetting())
                {
                    DbResult = true;
                    return DbResult;
                }

                // Reduced function on this channel is rejected outright.
                if (CMainWindowViewModel.DbReducedFunc[DiSelectChannel])
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Func_Fix_Redeced);
                    return DbResult;
                }

                // With muting on, a muting zone for which IsNonBeamsArea is false is rejected.
                if (DclMutFunc.DbMutSetting && !DclMutZoneBeams.IsNonBeamsArea())
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                        Resources.WarMess_Floating_Muting_All_Beams);
                    return DbResult;
                }

                // Enabled areas and the warning zone, when not DISABLED, are merged; the beams
                // left over must form one continuous run.
                var DclFixAllBeams = new CZoneBeams(DiBeamsCnt[DiSelectChannel]);
                for (var DiCnt = 0; DiCnt < DclFixZoneBeams[DiSelectChannel].Count; DiCnt++)
                {
                    if (DbFixAreaFunc[DiCnt])
                    {
                        DclFixAllBeams.Merge(DclFixZoneBeams[DiSelectChannel][DiCnt]);
                    }
                }

                // 警告注意のゾーンチェック
                if (DclWarningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DclFixAllBeams.Merge(DclWarningZoneBeams);
                }

                var DiBeamStartNum = 0;
                var DiBeamEndNum = 0;
                // IsOffBeamsSequential reports the bounds of that run through the two ref values,
                // and DiBeamStartNum must be greater than DiBeamEndNum.
                if (!DclFixAllBeams.IsOffBeamsSequential(ref DiBeamStartNum, ref DiBeamEndNum))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                        Resources.WarMess_Floating_Zone_Discontinusly);
                    return DbResult;
                }
                
                if (!(DiBeamStartNum > DiBeamEndNum))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                    return DbResult;
                }

                // The floating beam count must fit in the difference of the bounds: with start 12
                // and end 5 the difference is 7, so a count of 8 fails and 7 passes. On success,
                // the bounds are stored as the floating area's highest and lowest beams.
                if (int.Parse(DclFltBlanking.GetBeamsNum()) > (DiBeamStartNum - DiBeamEndNum))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                        Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                    return DbResult;
                }

                DclFltBlanking.SetHighestLvBeam(DiBeamStartNum.ToString("D"));
                DclFltBlanking.SetLowestLvBeam(DiBeamEndNum.ToString("D"));

                DbResult = true;
            }

            catch (Exception)
            {
            }

            return DbResult;
        }

        /// <summary>
        ///     投光ビーム遮光容認制限チェックを行います
        /// </summary>
        /// <returns>チェック結果のフラグ</returns>
        private bool CheckAllowableLimitation()
        {
            // Validates the allowance settings using only the stored settings of the selected
            // channel, not the staged arrays, which is why both allow-beam commands store the new
            // choice before calling. Any failure shows a warning and returns false; an exception,
            // such as from parsing FixZoneSelected, also returns false.
            var DbResult = false;
            try
            {
                var DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                var DiBeamsCnt = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectChannel).DiBeamsNum;

                var DiSelectZone = int.Parse(FixZoneSelected);

                var DclFixBlanking = new CFixBlanking[NUM_OF_FIX_ARIAS];
                DclFixBlanking[0] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiSelectChannel);
                DclFixBlanking[1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiSelectChannel);
                DclFixBlanking[2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiSelectChannel);

                var DiAllowNumbers = new int[NUM_OF_FIX_ARIAS];
                var DclFixZoneBeams = new List<CFixZoneBeams>();

                for (var DiCnt = 0; DiCnt < NUM_OF_FIX_ARIAS; DiCnt++)
                {
                    DiAllowNumbers[DiCnt] = (int) DclFixBlanking[DiCnt].GetLowerLvAllowBeamSetting() +
                                            (int) DclFixBlanking[DiCnt].GetUpperLvAllowBeamSetting();
                    // Each area's zone is built from its stored lowest and highest beams, the
                    // channel's beam count and its two allowance values, whether the area is on or
                    // off.
                    var DclFixZoneBeam = new CFixZoneBeams(
                        int.Parse(DclFixBlanking[DiCnt].GetLowestLvBeam()),
                        int.Parse(DclFixBlanking[DiCnt].GetHighestLvBeam()),
                        DiBeamsCnt,
                        (int) DclFixBlanking[DiCnt].GetLowerLvAllowBeamSetting(),
                        (int) DclFixBlanking[DiCnt].GetUpperLvAllowBeamSetting());
                    DclFixZoneBeams.Add(DclFixZoneBeam);
                }

                // 遮光容認ビーム数制限チェック
                if (DclFixBlanking[DiSelectZone].GetFuncSetting())
                {
                    if (DclFixZoneBeams[DiSelectZone].IsAllAllowanceBeams())
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.WarMess_Fix_Allowable_Beams_All);
                        return DbResult;
                    }
                }

                // 遮光容認ビーム数制限チェック - 隣接細チェック
                if (DclFixBlanking[0].GetFuncSetting() && DclFixBlanking[1].GetFuncSetting())
                {
                    if (DclFixZoneBeams[0].IsAdjacentAllowanceBemas(DclFixZoneBeams[1]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                        return DbResult;
                    }
                }

                if (DclFixBlanking[0].GetFuncSetting() && DclFixBlanking[2].GetFuncSetting())
                {
                    if (DclFixZoneBeams[0].IsAdjacentAllowanceBemas(DclFixZoneBeams[2]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                        return DbResult;
                    }
                }

                if (DclFixBlanking[1].GetFuncSetting() && DclFixBlanking[2].GetFuncSetting())
                {
                    if (DclFixZoneBeams[1].IsAdjacentAllowanceBemas(DclFixZoneBeams[2]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                            Resources.WarMess_Fix_Allowable_Beam_Adjacent);
                        return DbResult;
                    }
                }

                DbResult = true;
            }

            catch (Exception)
            {
            }

            return DbResult;
        }

        /// <summary>
        /// ティーチイン用エリア読み込み
        /// </summary>
        /// <returns>読み込み結果のフラグ</returns>
        private bool ReadTeachInArea()
        {
            // Turns the list from GetTeachInAreaCallback into at most three staged areas. It scans
            // for runs that start at a "1" and continue until the next "0", each run becoming one
            // CBeamArea in scan order. Returns false only when more than three runs are found.
            var DbResult = true;
            var DclBeamAreas = new List<CBeamArea>();

            // Read Teaching Data
            if (GetTeachInAreaCallback != null)
            {
                // 念のためコピー
                var DstrTeachingBeams = new List<string>(GetTeachInAreaCallback()); 

                // Example: "0","1","1","0","1" gives a run at positions 1 to 2. The search then
                // resumes at position 3, finds "1" at 4 with no later "0", so the second run is 4
                // to 4 and the loop ends.
                int DiCntLeft = 0, DiCntRight;
                var DiZone = 0;
                while (true)
                {
                    // Searching from the previous "0" finds the next run start; -1 means no runs
                    // remain.
                    DiCntLeft = DstrTeachingBeams.FindIndex(DiCntLeft, x => x.Equals("1"));
                    if (DiCntLeft == -1)
                    {
                        break;
                    }

                    // The run ends just before the next "0", or at the last entry when none
                    // follows; entries other than "0" and "1" count as part of the run.
                    var DiCntNext = DstrTeachingBeams.FindIndex(DiCntLeft, x => x.Equals("0"));
                    if (DiCntNext == -1)
                    {
                        DiCntRight = DstrTeachingBeams.Count - 1;
                    }
                    else
                    {
                        DiCntRight = DiCntNext - 1;
                    }

                    DclBeamAreas.Add(new CBeamArea
                    {
                        DiZone = DiZone,
                        DiTopBeam = DiCntLeft,
                        DiBottomBeam = DiCntRight
                    });
                    DiZone++;

                    if (DiCntNext == -1)
                    {
                        break;
                    }
                    DiCntLeft = DiCntNext;
                }
            }

            // Also taken when GetTeachInAreaCallback is null. The setter calls below zero only the
            // selected area's staged beams, and the result stays true.
            if (DclBeamAreas.Count == 0)
            {
                // 取得できるエリアが0の場合
                // → UI上は数値クリア
                //   ローカル変数上は0にしておく
                for (var DiCnt = 0; DiCnt < NUM_OF_FIX_ARIAS; DiCnt++)
                {
                    DbFixAreaFunc[DiCnt] = false;
                }
                SelectedTopBeam = "0";
                SelectedBottomBeam = "0";
            }
            else
            {
                // ビーム本数を超えた場合はエラー
                if (DclBeamAreas.Count > NUM_OF_FIX_ARIAS)
                {
                    // More than three runs shows a warning and returns false before anything is
                    // staged.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                        Resources.Msg_Fix_TeachIn_Zone_Error);
                    DbResult = false;
                }
                else
                {
                    // 固定エリアに格納できる数分（NUM_OF_FIX_ARIAS個分）存在するかチェック
                    // ・存在する場合は格納する
                    // ・存在しない場合は初期値を格納する
                    for (var DiCnt = 0; DiCnt < NUM_OF_FIX_ARIAS; DiCnt++)
                    {
                        // Runs fill areas in order. Positions are zero-based, so one is added, and
                        // the run's end becomes the upper beam and its start the lower; a run at 1
                        // to 2 stages lower "2" and upper "3". Areas without a run are turned off
                        // and zeroed, and so are the controls when that area is selected.
                        var DclBeam = DclBeamAreas.Find(x => x.DiZone == DiCnt);
                        if (DclBeam != null)
                        {
                            DbFixAreaFunc[DiCnt] = true;
                            DstrLocalFixUpperBeams[DiCnt] = (DclBeam.DiBottomBeam + 1).ToString();
                            DstrLocalFixLowerBeams[DiCnt] = (DclBeam.DiTopBeam + 1).ToString();
                        }
                        else
                        {
                            DbFixAreaFunc[DiCnt] = false;
                            DstrLocalFixUpperBeams[DiCnt] = "0";
                            DstrLocalFixLowerBeams[DiCnt] = "0";

                            if (FixZoneSelected == DiCnt.ToString())
                            {
                                SelectedTopBeam = "0";
                                SelectedBottomBeam = "0";
                            }
                        }
                    }
                }
            }
            return DbResult;
        }

        #endregion

        #region Callback

        /// <summary>
        /// グラフ表示更新コールバック
        /// </summary>
        public delegate void CallbackVoid();

        /// <summary>
        /// ティーチイン情報取得コールバック
        /// </summary>
        /// <returns>ティーチイン情報</returns>
        public delegate List<string> CallbackListString();

        /// <summary>
        /// 線番号を設定する
        /// </summary>
        public delegate void CallbackSetLineNum(string DstrTopBeamSelectedIdx, string DstrBottomBeamSelectedIdx);

        #region グラフ

        /// <summary>
        ///     グラフに再描画を指示するコールバック関数
        /// </summary>
        public CallbackVoid DrawGraphCallback;

        /// <summary>
        ///     ティーチイン取得コールバック
        /// </summary>
        public CallbackListString GetTeachInAreaCallback;

        /// <summary>
        /// 線番号を設定するコールバック
        /// </summary>
        public CallbackSetLineNum SetLineNumCallback;

        #endregion

        #endregion

        #region Definition

        /// <summary>
        /// Number of fixed areas; it sizes the staged arrays and bounds every per-area loop and
        /// per-area array.
        /// </summary>
        private const int NUM_OF_FIX_ARIAS = 3; //固定エリアの数

        /// <summary>
        /// Previous allow-beam selections, saved by the SelectAllowBeam and SelectAllowBeamLower
        /// setters so a rejected change can be undone.
        /// </summary>
        private EAllowBeamSetting DePreSelectAllowBeam;
        private EAllowBeamSetting DePreSelectAllowBeamLower;

        private const string strFixedBeamInitialData = "0"; // ビーム設定値の初期値

        #endregion

        #region Members

        /// <summary>
        /// グラフ表示切替選択値を保持する変数。
        /// </summary>
        private EGraphViewType DclGraphViewType = EGraphViewType.WIDTH_BEAM;

        /// <summary>
        /// 画面の有効無効フラグのインタフェースを保持する変数を取得もしくは設定します。
        /// </summary>
        private bool isUiEnable;

        /// <summary>
        ///     固定エリア指定選択肢（1～3）を格納する変数を取得もしくは設定します。
        /// </summary>
        private string fixZoneSelected;

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（各ゾーンの）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isEnabledWithoutFixFunc;

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（各ゾーンの）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isFuncEnable;

        /// <summary>
        ///     固定エリア機能の有り無しのフラグ（各ゾーンの）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isFuncDisable;

        /// <summary>
        ///     Manual Input / Teaching Toolの入力切り替え（手動）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isSetManual;

        /// <summary>
        ///     Manual Input / Teaching Toolの入力切り替え（Teaching）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isSetTeach;

        /// <summary>
        ///     グラフ表示切替（固定表示）のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isDesignateChart;
        /// <summary>
        ///     DesignateChartがオフの場合のエリアの上下ビーム設定のUI側のインタフェースを取得もしくは設定します。
        /// </summary>
        private bool isEnabledAreaSettingWithoutDesignate;

        /// <summary>
        ///     グラフ表示範囲ビームの選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private string selectedGraphBeam;

        /// <summary>
        ///     固定エリアビーム指定下側選択肢を格納する変数を取得もしくは設定します。
        /// </summary>
        private string bottomBeam;

        /// <summary>
        ///     固定エリアビーム指定下側選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private string selectedBottomBeam;

        /// <summary>
        ///     固定エリアビーム指定上側選択肢を格納する変数を取得もしくは設定します。
        /// </summary>
        private string topBeam;

        /// <summary>
        ///     固定エリアビーム指定上側選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private string selectedTopBeam;

        /// <summary>
        ///     検出性能選択肢設定値セットを格納する変数を取得もしくは設定します。
        /// </summary>
        private IEnumerable<CFixMonFuncSetInfo> _fixMonFunc;

        /// <summary>
        ///     検出性能選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EFixMonFuncSetting selectFixMonFunc;

        /// <summary>
        ///     投光ビーム遮光容認選択肢設定値セットを格納する変数を取得もしくは設定します。
        /// </summary>
        private IEnumerable<CFixAllowBeamInfo> _allowBeam;

        /// <summary>
        ///     投光ビーム遮光容認選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EAllowBeamSetting selectAllowBeam;

        /// <summary>
        ///     受光ビーム遮光容認選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EAllowBeamSetting selectAllowBeamLower;

        /// <summary>
        ///     ビーム番号セットを格納する変数を取得もしくは設定します。
        /// </summary>
        private List<string> listBeams = new List<string>();

        /// <summary>
        ///     グラフ表示切替選択肢設定値セットを格納する変数を取得もしくは設定します。
        /// </summary>
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;

        /// <summary>
        ///     グラフ表示切替選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EGraphViewType selectGraphViewType;

        /// <summary>
        /// ティーチイン可否のフラグを格納する変数
        /// </summary>
        private bool isTeachIn;

        /// <summary>
        /// オフライン/オンラインのフラグを格納する変数を取得もしくは設定します。
        /// </summary>
        private bool isOnline;

        /// <summary>
        ///     機能状態キャプションリストを格納する変数。
        /// </summary>
        private IEnumerable<CFunctionStateInfo> functionState;

        /// <summary>
        ///     機能状態選択値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EFunctionState selectFixFuncState;

        /// <summary>
        /// 入力方法選択肢セットを保存する変数
        /// </summary>
        private IEnumerable<CInputMethodTypeInfo> inputMethodType;

        /// <summary>
        /// 入力方法選択肢設定値を格納する変数を取得もしくは設定します。
        /// </summary>
        private EInputMethodType selectInputMethodType;
        #endregion

        #region コマンド
        /// <summary>
        ///     固定エリア選択でクリック時のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectFixZone </returns>
        private System.Windows.Input.ICommand cmd_SelectFixZone;

        /// <summary>
        ///     機能状態切り替えチェンジイベント格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> onChangeFunc </returns>
        private System.Windows.Input.ICommand onChangeFunc;

        /// <summary>
        ///     固定エリアビーム指定下側選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectBottomBeam </returns>
        private System.Windows.Input.ICommand cmd_SelectBottomBeam;

        /// <summary>
        ///     固定エリアビーム指定選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectTopBeam </returns>
        private System.Windows.Input.ICommand cmd_SelectTopBeam;

        /// <summary>
        ///     検出性能選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectFixMonFunc </returns>
        private System.Windows.Input.ICommand cmd_SelectFixMonFunc;

        /// <summary>
        ///     投光ビーム遮光容認選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectAllowBeam </returns>
        private System.Windows.Input.ICommand cmd_SelectAllowBeam;

        /// <summary>
        ///     受光ビーム遮光容認選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectAllowBeamLower </returns>
        private System.Windows.Input.ICommand cmd_SelectAllowBeamLower;

        /// <summary>
        ///     状態回復クリック時のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_RecoverStatus </returns>
        private System.Windows.Input.ICommand cmd_RecoverStatus;

        /// <summary>
        ///     グラフ固定表示チェックボックスクリック時のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_CheckDesignateChart </returns>
        private System.Windows.Input.ICommand cmd_CheckDesignateChart;

        /// <summary>
        ///     設定決定クリック時のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_ConfirmZone </returns>
        private System.Windows.Input.ICommand cmd_ConfirmZone;

        /// <summary>
        ///     グラフ表示範囲ビームの選択のコマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_SelectGraphBeam </returns>
        private System.Windows.Input.ICommand cmd_SelectGraphBeam;

        /// <summary>
        /// 入力方法切替コマンドを格納する変数を取得もしくは設定します。
        /// </summary>
        /// <returns> cmd_ChangeInputMethodType </returns>
        private System.Windows.Input.ICommand _cmd_ChangeInputMethodType;

        #endregion
    }

    #endregion
}
