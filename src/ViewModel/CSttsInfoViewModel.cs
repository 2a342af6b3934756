/*
 * Shows a sensor's status on screen: supply voltage text and colour, configuration text, on/off
 * line images for status and I/O signals, which emitter/receiver image is visible, and grid sizes
 * worked out from window sizes. The constructor loads four shared bitmaps, and InitData assigns
 * the two line bitmaps to the image properties by reference. InitData reads static state on
 * CMainWindowViewModel (DclSensorSttsInfo, DclSettingParameter, DclAppInfo, DclIFU, DbFltFunc) and
 * pushes the results through property setters, and each setter raises change notification. Resize
 * works on its own, from the window dimensions passed in, and reads the ribbon flag set earlier.
 */
namespace SDManager3.ViewModel
{
    using System;
    using Common;
    using System.Windows;
    using System.Windows.Media;
    using SDManager3.Properties;
    using SDManager3.Common.Settings;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// CSttsInfoのViewModel
    /// </summary>
    public class CSttsInfoViewModel : CViewModelBase
    {
        #region メンバ変数

        /// <summary>
        /// Resize reads this field directly rather than through the property, so the ribbon state
        /// must be set before Resize is called; while it is false, Resize takes 50 more pixels off
        /// the row height.
        /// </summary>
        private bool isRibbonMinimalized;
        private ScrollBarVisibility horizontalScrollBarVisibility;
        private ScrollBarVisibility verticalScrollBarVisibility;
        /// <summary>
        /// Backing fields for the grid sizes that Resize writes; within one Resize call, cd1Width
        /// and cd2Width are read back through the fields, so each is assigned before it is read.
        /// Resize never writes cd4Width.
        /// </summary>
        private GridLength rd1Height;
        private GridLength cd1Width;
        private GridLength cd2Width;
        private GridLength cd3Width;
        private GridLength cd4Width;
        /// <summary>
        /// Visibility of the four emitter/receiver images; InitData sets all four to Hidden and
        /// then turns on at most one of them.
        /// </summary>
        private Visibility _REVisible;
        private Visibility _EVisible;
        private Visibility _RVisible;
        private Visibility _APVisible;
        /// <summary>
        /// Starts Visible from the constructor; InitData can only switch it to Hidden.
        /// </summary>
        private Visibility visibilityBody;

        /// DIPSW Off画像
        private BitmapImage DclImgDipSWOff = new BitmapImage();
        /// DIPSW On画像
        private BitmapImage DclImgDipSWOn = new BitmapImage();
        /// Line Off画像
        private BitmapImage DclImgLineOff = new BitmapImage();
        /// Line On画像
        private BitmapImage DclImgLineOn = new BitmapImage();

        /// <summary>
        /// Holds text such as "24.0 V", built in InitData from the raw supply reading divided by
        /// 1000.
        /// </summary>
        private string txtPwrSupply;

        /// <summary>
        /// InitData sets this to yellow when the voltage is at or outside the limits it checks, and
        /// to white otherwise.
        /// </summary>
        private Brush foregroundPowerSupply;

        /// <summary>
        /// This field and the image fields below are assigned one of the two shared line bitmaps
        /// made in the constructor; they stay null until InitData runs with sensor status present.
        /// </summary>
        private BitmapImage sImgMutingInfo;

        private BitmapImage sImgOverrideInfo;

        private BitmapImage sImgMutSeqErrorInfo;

        private BitmapImage sImgOssdOutput;

        private BitmapImage sImgBlankingBeamLightIncidence;

        private BitmapImage sImgPushSwInfo;

        private BitmapImage iImgMuteB;

        private BitmapImage iImgMuteA;

        private BitmapImage iImgAux;

        private BitmapImage iImgReset;

        /// <summary>
        /// IImgOssd1, IImgOssd2 and SImgOssdOutput are set together in SetSensorStatusInfo from a
        /// single OSSD flag.
        /// </summary>
        private BitmapImage iImgOssd2;

        private BitmapImage iImgOssd1;

        /// <summary>
        /// The six text fields below are filled together by SetDipSwInputInfo with resource
        /// strings.
        /// </summary>
        private string txtScancode;

        private string txtEdm;

        private string txtInterlockPrereset;

        private string txtFixedFloating;

        private string txtPnpNpn;

        private string txtDipTool;
        #endregion

        #region プロパティ

        /// <summary>
        /// MainWindow最小化フラグを取得し、値を変更した際、通知します。
        /// </summary>
        public bool IsRibbonMinimalized
        {
            get
            {
                return this.isRibbonMinimalized;
            }
            set
            {
                // Each setter in this class stores the value and raises notification on every
                // assignment, even when the value is unchanged, so bound views refresh each time.
                this.isRibbonMinimalized = value;
                // The string passed must match the property name exactly, or bindings to this
                // property will not update.
                this.RaisePropertyChanged("IsRibbonMinimalized");
            }
        }

        /// <summary>
        /// 横スクロールバーの表示状態を示す係数を取得し、値を変更した際、通知します。
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return this.horizontalScrollBarVisibility;
            }

            set
            {
                // Resize sets this to Auto or Hidden, depending on whether the tool window is
                // narrower than the computed width.
                this.horizontalScrollBarVisibility = value;
                this.RaisePropertyChanged("HorizontalScrollBarVisibility");
            }
        }

        /// <summary>
        /// 縦スクロールバーの表示状態を示す係数を取得し、値を変更した際、通知します。
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return this.verticalScrollBarVisibility;
            }

            set
            {
                // Resize sets this to Auto or Hidden, depending on whether the tool window is
                // shorter than the computed height.
                this.verticalScrollBarVisibility = value;
                this.RaisePropertyChanged("VerticalScrollBarVisibility");
            }
        }

        /// <summary>
        /// RD1のサイズを取得し、値を変更した際、通知します。
        /// </summary>
        public GridLength RD1Height
        {
            get
            {
                return this.rd1Height;
            }

            set
            {
                // Resize writes the computed height less 15 pixels here.
                this.rd1Height = value;
                this.RaisePropertyChanged("RD1Height");
            }
        }

        /// <summary>
        /// CD1のサイズを取得し、値を変更した際、通知します。
        /// </summary>
        public GridLength CD1Width
        {
            get
            {
                return this.cd1Width;
            }

            set
            {
                // Within one Resize call, CD1 is written twice: first from the width formula, then
                // reduced by 80 or 60. Listeners therefore see two notifications.
                this.cd1Width = value;
                this.RaisePropertyChanged("CD1Width");
            }
        }

        /// <summary>
        /// CD2のサイズを取得し、値を変更した際、通知します。
        /// </summary>
        public GridLength CD2Width
        {
            get
            {
                return this.cd2Width;
            }

            set
            {
                this.cd2Width = value;
                this.RaisePropertyChanged("CD2Width");
            }
        }

        /// <summary>
        /// CD3のサイズを取得し、値を変更した際、通知します。
        /// </summary>
        public GridLength CD3Width
        {
            get
            {
                return this.cd3Width;
            }

            set
            {
                this.cd3Width = value;
                this.RaisePropertyChanged("CD3Width");
            }
        }

        /// <summary>
        /// CD4のサイズを取得し、値を変更した際、通知します。
        /// </summary>
        public GridLength CD4Width
        {
            get
            {
                return this.cd4Width;
            }

            set
            {
                // Neither Resize nor InitData writes this property; its value comes only from
                // callers outside these methods.
                this.cd4Width = value;
                this.RaisePropertyChanged("CD4Width");
            }
        }

        /// <summary>
        /// REImageの表示可否を取得し、値を変更した際、通知します。
        /// </summary>
        public Visibility REVisible
        {
            get
            {
                return this._REVisible;
            }

            set
            {
                this._REVisible = value;
                this.RaisePropertyChanged("REVisible");
            }
        }

        /// <summary>
        /// EImageの表示可否を取得し、値を変更した際、通知します。
        /// </summary>
        public Visibility EVisible
        {
            get
            {
                return this._EVisible;
            }

            set
            {
                this._EVisible = value;
                this.RaisePropertyChanged("EVisible");
            }
        }

        /// <summary>
        /// RImageの表示可否を取得し、値を変更した際、通知します。
        /// </summary>
        public Visibility RVisible
        {
            get
            {
                return this._RVisible;
            }

            set
            {
                this._RVisible = value;
                this.RaisePropertyChanged("RVisible");
            }
        }

        /// <summary>
        /// APのImageの表示可否を取得し、値を変更した際、通知します。
        /// </summary>
        public Visibility APVisible
        {
            get
            {
                return this._APVisible;
            }

            set
            {
                this._APVisible = value;
                this.RaisePropertyChanged("APVisible");
            }
        }

        /// <summary>
        /// 本体Imageの表示可否を取得し、値を変更した際、通知します。
        /// </summary>
        public Visibility VisibilityBody
        {
            get
            {
                return this.visibilityBody;
            }
            set
            {
                // InitData hides this when the pitch setting's text contains "BODY".
                this.visibilityBody = value;
                this.RaisePropertyChanged("VisibilityBody");
            }
        }

        /// <summary>
        /// パワーサプライ電圧を取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtPwrSupply
        {
            get
            {
                return this.txtPwrSupply;
            }
            set
            {
                this.txtPwrSupply = value;
                this.RaisePropertyChanged("TxtPwrSupply");
            }
        }

        /// <summary>
        /// パワーサプライ電圧の前景色を取得し、値を変更した際、通知します。
        /// </summary>
        public Brush ForegroundPowerSupply
        {
            get
            {
                return this.foregroundPowerSupply;
            }

            set
            {
                this.foregroundPowerSupply = value;
                this.RaisePropertyChanged("ForegroundPowerSupply");
            }
        }


        /// <summary>
        /// ミュートI/Oの状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgMutingInfo
        {
            get
            {
                return this.sImgMutingInfo;
            }

            set
            {
                this.sImgMutingInfo = value;
                this.RaisePropertyChanged("SImgMutingInfo");
            }
        }

        /// <summary>
        /// オーバライドI/O状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgOverrideInfo
        {
            get
            {
                return this.sImgOverrideInfo;
            }

            set
            {
                this.sImgOverrideInfo = value;
                this.RaisePropertyChanged("SImgOverrideInfo");
            }
        }

        /// <summary>
        /// ミューティングシークエンスエラーI/O状態を、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgMutSeqErrorInfo
        {
            get
            {
                return this.sImgMutSeqErrorInfo;
            }

            set
            {
                this.sImgMutSeqErrorInfo = value;
                this.RaisePropertyChanged("SImgMutSeqErrorInfo");
            }
        }

        /// <summary>
        /// OSSD出力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgOssdOutput
        {
            get
            {
                return this.sImgOssdOutput;
            }

            set
            {
                this.sImgOssdOutput = value;
                this.RaisePropertyChanged("SImgOssdOutput");
            }
        }

        /// <summary>
        /// ブランキング光照射状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgBlankingBeamLightIncidence
        {
            get
            {
                return this.sImgBlankingBeamLightIncidence;
            }

            set
            {
                this.sImgBlankingBeamLightIncidence = value;
                this.RaisePropertyChanged("SImgBlankingBeamLightIncidence");
            }
        }

        /// <summary>
        /// プッシュSW入力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage SImgPushSwInfo
        {
            get
            {
                return this.sImgPushSwInfo;
            }

            set
            {
                this.sImgPushSwInfo = value;
                this.RaisePropertyChanged("SImgPushSwInfo");
            }
        }

        /// <summary>
        /// MuteB入力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgMuteB
        {
            get
            {
                return this.iImgMuteB;
            }

            set
            {
                this.iImgMuteB = value;
                this.RaisePropertyChanged("IImgMuteB");
            }
        }

        /// <summary>
        /// MuteA入力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgMuteA
        {
            get
            {
                return this.iImgMuteA;
            }

            set
            {
                this.iImgMuteA = value;
                this.RaisePropertyChanged("IImgMuteA");
            }
        }

        /// <summary>
        /// Aux出力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgAux
        {
            get
            {
                return this.iImgAux;
            }

            set
            {
                this.iImgAux = value;
                this.RaisePropertyChanged("IImgAux");
            }
        }

        /// <summary>
        /// リセット復帰入力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgReset
        {
            get
            {
                return this.iImgReset;
            }

            set
            {
                this.iImgReset = value;
                this.RaisePropertyChanged("IImgReset");
            }
        }

        /// <summary>
        /// OSSD2出力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgOssd2
        {
            get
            {
                return this.iImgOssd2;
            }

            set
            {
                this.iImgOssd2 = value;
                this.RaisePropertyChanged("IImgOssd2");
            }
        }

        /// <summary>
        /// OSSD1出力状態を取得し、値を変更した際、通知します。
        /// </summary>
        public BitmapImage IImgOssd1
        {
            get
            {
                return this.iImgOssd1;
            }

            set
            {
                this.iImgOssd1 = value;
                this.RaisePropertyChanged("IImgOssd1");
            }
        }

        /// <summary>
        /// 同期方式を取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtScancode
        {
            get
            {
                return this.txtScancode;
            }

            set
            {
                this.txtScancode = value;
                this.RaisePropertyChanged("TxtScancode");
            }
        }

        /// <summary>
        /// EDMを取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtEdm
        {
            get
            {
                return this.txtEdm;
            }

            set
            {
                this.txtEdm = value;
                this.RaisePropertyChanged("TxtEdm");
            }
        }

        /// <summary>
        /// 自動/手動リセットプリセットを取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtInterlockPrereset
        {
            get
            {
                return this.txtInterlockPrereset;
            }

            set
            {
                this.txtInterlockPrereset = value;
                this.RaisePropertyChanged("TxtInterlockPrereset");
            }
        }

        /// <summary>
        /// 固定/フローティングを取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtFixedFloating
        {
            get
            {
                return this.txtFixedFloating;
            }

            set
            {
                this.txtFixedFloating = value;
                this.RaisePropertyChanged("TxtFixedFloating");
            }
        }

        /// <summary>
        /// PNP/NPNを取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtPnpNpn
        {
            get
            {
                return this.txtPnpNpn;
            }

            set
            {
                this.txtPnpNpn = value;
                this.RaisePropertyChanged("TxtPnpNpn");
            }
        }

        /// <summary>
        /// DipSW/Toolを取得し、値を変更した際、通知します。
        /// </summary>
        public string TxtDipTool
        {
            get
            {
                return this.txtDipTool;
            }

            set
            {
                this.txtDipTool = value;
                this.RaisePropertyChanged("TxtDipTool");
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// サイズ変更処理
        /// </summary>
        /// <param name="mainWindowWidth">MainWindow幅</param>
        /// <param name="mainWindowHeight">MainWindow高さ</param>
        /// <param name="toolWindowWidth">ToolWindow幅</param>
        /// <param name="toolWindowHeight">ToolWindow高さ</param>
        public void Resize(double mainWindowWidth, double mainWindowHeight, double toolWindowWidth, double toolWindowHeight)
        {
            // Starts as the height worked out from the main window; it can be replaced by the tool
            // window height and is then used for RD1.
            double resizeHeight;

            // These two constants map the main window height linearly to an available height; for
            // example, 800 gives 0.815972222 × 800 − 131.6666667 ≈ 521.11.
            const double GAP_BASE = 0.815972222;
            const double GAP_INTERCEPT = -131.6666667;

            const double GAP_MINIMALIZED = 50; // RD1の高さ調整用（縮小時、通常時だとスクロールバーが発生。MainWindowの縮小フラグで調整）

            // Y_BASE and Y_INTERCEPT map the main window width to an available width;
            // CD2Child_BASE and CD2Child_INTERCEPT map that width to the first column's width.
            const double Y_BASE = 0.817934783;
            const double Y_INTERCEPT = -24.52173913;
            const double CD2_BASE = 1.8;
            const double CD2Child_BASE = 0.315446827;
            const double CD2Child_INTERCEPT = 98.11738649;
            // CD2 is compared against CD2_MAX, and CD3_MAX is the total that CD2 and CD3 share in
            // the normal case. CD4_MAX serves as the value 60 for both the CD1 reduction and the
            // CD3 width in the wide case.
            const double CD2_MAX = 440;
            const double CD3_MAX = 560;
            const double CD4_MAX = 60;

            const int SIZE_CHANGE = 80;

            const double OFFSET = 15;

            resizeHeight = (GAP_BASE * mainWindowHeight) + GAP_INTERCEPT;

            // When the flag is false, 50 more pixels come off; for example, 521.11 becomes 471.11.
            if (this.isRibbonMinimalized == false)
            {
                resizeHeight = resizeHeight - GAP_MINIMALIZED;
            }

            // The tool window must be more than one pixel shorter than the available height to
            // keep the computed height and show an Auto scrollbar. Otherwise the tool height is
            // used and the scrollbar is hidden. For example, a tool height of 400 gives 401 <
            // 471.11, so the result is Auto.
            if (toolWindowHeight + 1 < resizeHeight)
            {
                this.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            }
            else
            {
                resizeHeight = toolWindowHeight;
                this.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            }

            // Rounded to a whole pixel before the comparison; for example, 1200 gives 0.817934783
            // × 1200 − 24.52173913 ≈ 957.0, which rounds to 957.
            double resizeWidth = Math.Round((Y_BASE * mainWindowWidth) + Y_INTERCEPT); // MainWindow＆ToolWindowなし
            // The same one-pixel tolerance as the height check applies; a tool width of 900 gives
            // 901 < 957, so the width stays 957 and the scrollbar is Auto.
            if (toolWindowWidth + 1 < resizeWidth)
            {
                this.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            }
            else
            {
                this.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                resizeWidth = toolWindowWidth;
            }
            // For example, 471.11 − 15 = 456.11. A very small main window can make this or the
            // column widths negative, and the GridLength constructor rejects negative values with
            // an exception.
            this.RD1Height = new GridLength(resizeHeight - OFFSET);
            // For example, a width of 957 gives 0.315446827 × 957 + 98.11738649 ≈ 400.
            this.CD1Width = new GridLength((CD2Child_BASE * resizeWidth) + CD2Child_INTERCEPT);

            // CD2 is derived from CD1 before CD1 is reduced below, so moving that reduction
            // earlier would change CD2; for example, 400 / 1.8 ≈ 222.22.
            this.CD2Width = new GridLength(this.cd1Width.Value / CD2_BASE);
            // True only when CD2 exceeds 440, which means CD1 was above 792 before it was reduced.
            if ((CD2_MAX - this.cd2Width.Value) < 0)
            {
                // In the wide case, CD1 loses 60 and CD3 is fixed at 60.
                this.CD1Width = new GridLength(this.CD1Width.Value - CD4_MAX);
                this.CD3Width = new GridLength(CD4_MAX);
            }
            else
            {
                // In the normal case, for example, CD1 becomes 400 − 80 = 320 and CD3 becomes 560
                // − 222.22 = 337.78. CD3 shrinks as CD2 grows, down to 120 at CD2 = 440; above
                // that, the wide case applies.
                this.CD1Width = new GridLength(this.CD1Width.Value - SIZE_CHANGE);
                this.CD3Width = new GridLength(CD3_MAX - this.cd2Width.Value);
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ処理
        /// </summary>
        public CSttsInfoViewModel()
        {
            // Each bitmap gets its relative UriSource between BeginInit and EndInit, which is how
            // BitmapImage takes its settings; EndInit then loads the image.
            this.DclImgDipSWOn.BeginInit();
            this.DclImgDipSWOn.UriSource = new Uri(@"../Images/DipSW_ON.png", UriKind.Relative);
            this.DclImgDipSWOn.EndInit();

            this.DclImgDipSWOff.BeginInit();
            this.DclImgDipSWOff.UriSource = new Uri(@"../Images/DipSW_OFF.png", UriKind.Relative);
            this.DclImgDipSWOff.EndInit();

            this.DclImgLineOff.BeginInit();
            this.DclImgLineOff.UriSource = new Uri(@"../Images/Line_OFF.png", UriKind.Relative);
            this.DclImgLineOff.EndInit();

            this.DclImgLineOn.BeginInit();
            this.DclImgLineOn.UriSource = new Uri(@"../Images/Line_ON.png", UriKind.Relative);
            this.DclImgLineOn.EndInit();

            // Sets the default here; InitData can only hide it later.
            this.VisibilityBody = Visibility.Visible;
        }

        #endregion

        /// <summary>
        /// 初期化データ
        /// </summary>
        public void InitData()
        {
            // medium_No
            int mediumNo;

            // When sensor status is null, the voltage, configuration text and status images keep
            // their previous values (null on the first call), but the image visibility block below
            // still runs. Convert.ToInt32 throws FormatException on non-numeric text and turns
            // null into 0, which shows as "0.0 V". For example, "24000" gives 24.0 and the text
            // "24.0 V"; "F1" formatting follows the current culture's decimal separator.
            if (CMainWindowViewModel.DclSensorSttsInfo != null)
            {
                // パワーサプライ電圧を取得
                string workVal = CMainWindowViewModel.DclSensorSttsInfo.GetPowerSupplyVoltage();

                // V単位に桁合わせ
                decimal pwr = Convert.ToInt32(workVal) / 1000M;

                // 小数第1位で表示
                this.TxtPwrSupply = pwr.ToString("F1") + " V";
                // Both limits are inclusive: 19.2 and 28.8 show yellow, while 19.3 and 28.7 show
                // white.
                if (pwr <= 19.2M || pwr >= 28.8M)
                {
                    this.ForegroundPowerSupply = Brushes.Yellow;
                }
                else
                {
                    this.ForegroundPowerSupply = Brushes.White;
                }

                // DIPSW入力情報
                this.SetDipSwInputInfo();

                // センサステータス情報
                this.SetSensorStatusInfo();

                // I/Oモニタ
                this.SetIOMonitor();
            }

            // Image初期化
            this.REVisible = Visibility.Hidden;
            // All four are reset before one is chosen, so a repeated call cannot leave an earlier
            // choice visible.
            this.RVisible = Visibility.Hidden;
            this.EVisible = Visibility.Hidden;
            this.APVisible = Visibility.Hidden;

            // The selected channel index is used for the function list, the IsEmitter/IsReceiver
            // arrays and the sensor basic settings, so it must be a valid index for all of them.
            mediumNo = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Sensor forms "60" and "64" show only the AP image, and the emitter/receiver flags
            // are not read for them.
            if (CMainWindowViewModel.DclAppInfo.GetFunctionListModel(mediumNo).SensorForm == "60"
                || CMainWindowViewModel.DclAppInfo.GetFunctionListModel(mediumNo).SensorForm == "64")
            {
                // ハンドガード光線式
                this.APVisible = Visibility.Visible;
            }
            else
            {
                // その他
                if (CMainWindowViewModel.DclIFU.IsEmitter[mediumNo] && CMainWindowViewModel.DclIFU.IsReceiver[mediumNo])
                {
                    // Emitter and receiver both give RE; receiver only gives R; emitter only gives
                    // E; neither leaves all four Hidden.
                    this.REVisible = Visibility.Visible;
                }

                if (CMainWindowViewModel.DclIFU.IsEmitter[mediumNo] == false && CMainWindowViewModel.DclIFU.IsReceiver[mediumNo])
                {
                    this.RVisible = Visibility.Visible;
                }

                if (CMainWindowViewModel.DclIFU.IsEmitter[mediumNo] && CMainWindowViewModel.DclIFU.IsReceiver[mediumNo] == false)
                {
                    this.EVisible = Visibility.Visible;
                }
            }

            // The check is an ordinal, case-sensitive match on the text of DePitch; no branch sets
            // the body image back to Visible.
            if (CMainWindowViewModel.DclSettingParameter.GetSensorBasic(mediumNo).DePitch.ToString().Contains("BODY"))
            {
                this.VisibilityBody = Visibility.Hidden;
            }


        }

        /// <summary>
        /// Interlockステータス取得処理
        /// </summary>
        /// <returns>Interlockステータス</returns>
        private string GetInterlock()
        {
            // Each of the four start/restart flag combinations below assigns this, so the empty
            // initial value is never returned.
            string interlock = "";
            bool restartInterLock;
            bool startInterLock;
            // Both values are read on every call, although they are used only when both interlocks
            // are off.
            bool preResetFunc = CMainWindowViewModel.DclSettingParameter.GetPreReset().GetPreResetFunc();
            EPsdiFuncSetting psdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().GetPsdiFunc();

            // The muting setting decides which pair of interlock flags applies: the muting pair or
            // the normal pair.
            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetMutSetting() == true)
            {
                // ミューティングある場合
                startInterLock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetStartMuteInterlock();
                restartInterLock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartMuteInterlock();
            }
            else
            {
                // ミューティングない場合
                startInterLock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetStartInterlock();
                restartInterLock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartInterlock();
            }

            // Interlock Enable
            if (startInterLock && restartInterLock)
            {
                // Manual reset
                interlock = Resources.SttsInfo_InterlockManualreset;
            }

            // インターロックあり、自動リセットがある場合
            if (startInterLock && !restartInterLock)
            {
                // Tool Start Interlock
                interlock = Resources.SttsInfo_ToolStartInterlockEnabled;
            }

            // インターロックあり、リスタート有の場合
            if (!startInterLock && restartInterLock)
            {
                // Tool Restart Interlock
                interlock = Resources.SttsInfo_ToolRestartInterlockEnabled;
            }

            // 自動リセット
            if (!startInterLock && !restartInterLock)
            {
                // プリセットがある場合
                if (preResetFunc == true)
                {
                    // Preset
                    interlock = Resources.SttsInfo_PreresetEnabled;
                }
                else
                {
                    // プリセットがない場合
                    switch (psdiFunc)
                    {
                        // Only the two break modes get their own text; any other PSDI value falls
                        // to auto reset.
                        case EPsdiFuncSetting.DOUBLE_BREAK: // PSDI（2回切過）あり
                            // PSDI Two Down
                            interlock = Resources.SttsInfo_PSDIDoubleBreak;
                            break;
                        case EPsdiFuncSetting.SINGLE_BREAK: // PSDI（1回切過）あり
                            // PSDI One Down
                            interlock = Resources.SttsInfo_PSDISingleBreak;
                            break;
                        default:
                            // Auto Reset
                            interlock = Resources.SttsInfo_InterlockAutoreset;
                            break;
                    }
                }
            }

            // The four if blocks are mutually exclusive: start and restart give manual reset;
            // start only gives tool start; restart only gives tool restart; neither gives preset
            // when pre-reset is on, otherwise PSDI double, PSDI single or auto reset.
            return interlock;
        }

        /// <summary>
        /// EDMステータス取得処理
        /// </summary>
        /// <returns>EDMステータス</returns>
        private string GetEMDSetting()
        {
            string edm;

            // Muting on reads GetMuteEDM and muting off reads GetEDM; both map to the same two
            // strings.
            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetMutSetting() == false)
            {
                // ミューティングない場合
                if (CMainWindowViewModel.DclSettingParameter.GetEDMSetting().GetEDM() == true)
                {
                    // EDM Enabled
                    edm = Resources.SttsInfo_EdmEnabled;
                }
                else
                {
                    // EDM Disabled
                    edm = Resources.SttsInfo_EdmDisabled;
                }
            }
            else
            {
                // ミューティングある場合
                if (CMainWindowViewModel.DclSettingParameter.GetEDMSetting().GetMuteEDM() == true)
                {
                    // EDM Enabled
                    edm = Resources.SttsInfo_EdmEnabled;
                }
                else
                {
                    // EDM Disabled
                    edm = Resources.SttsInfo_EdmDisabled;
                }
            }

            return edm;
        }

        /// <summary>
        /// ScancodeA/B取得
        /// </summary>
        /// <returns>ScancodeA/B</returns>
        private string GetScancode()
        {
            string syncMethod;

            if (CMainWindowViewModel.DclSettingParameter.GetSynchroMethod().GetSynchronizationMethodFunc() == ESynchronizationMethod.Optical) // 光学同期
            {
                // Within optical sync, a true scan code gives Code B and false gives Code A.
                if (CMainWindowViewModel.DclSettingParameter.GetInterFerenceResistanceFunc().GetScanCode())
                {
                    syncMethod = Resources.SttsInfo_CodeB;
                }
                else
                {
                    syncMethod = Resources.SttsInfo_CodeA;
                }
            }
            else
            {
                // Any synchronization method other than optical gives the wired text, and the scan
                // code is not read.
                syncMethod = Resources.SttsInfo_WiredSync;
            }

            return syncMethod;
        }

        /// <summary>
        /// NPN/PNP取得
        /// </summary>
        /// <returns>NPN/PNP</returns>
        private string GetPnpNpn()
        {
            string pnpNpn;
            // True maps to NPN and false to PNP. This reads sensor status without a null check, so
            // it is reached safely only through the guard in InitData.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetPnpNpn())
            {
                pnpNpn = Resources.SttsInfo_NPNEnabled;
            }
            else
            {
                pnpNpn = Resources.SttsInfo_PNPEnabled;
            }

            return pnpNpn;

        }

        /// <summary>
        /// DipSW/Tool取得
        /// </summary>
        /// <returns>DipSW/Tool</returns>
        private string GetDiporTool()
        {
            string diporTool;

            // True maps to tool configuration and false to DIP switch configuration.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetDipSwitchStatus()) // ツール接続
            {
                diporTool = Resources.SttsInfo_ToolConfEnabled;
            }
            else
            {
                diporTool = Resources.SttsInfo_DipConfEnabled;
            }

            return diporTool;
        }

        /// <summary>
        /// 固定/フローティング取得
        /// </summary>
        /// <returns>固定/フローティング</returns>
        private string GetToolBlanking()
        {
            string fixBlanking;
            int presence;
            bool isFixBlanking = false;
            bool isFloatingBlanking = false;

            // When the connection count is zero or negative, the loop is skipped and the result is
            // BlankingDisabled.
            presence = CMainWindowViewModel.DclAppInfo.DiConnection;
            for (int i = 0; i < presence; i++)
            {
                // Flags are ORed across all connected units, so fixed blanking on unit 0 and
                // floating blanking on unit 1 still give the combined fixed/floating text.
                // DbFltFunc must have at least as many entries as the connection count.
                isFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i).GetFuncSetting();
                isFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i).GetFuncSetting();
                isFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i).GetFuncSetting();
                isFloatingBlanking |= CMainWindowViewModel.DbFltFunc[i];
            }

            // Fixed and floating give combined; fixed only gives fixed; floating only gives
            // floating; neither gives disabled.
            if (isFixBlanking)
            {
                if (isFloatingBlanking)
                {
                    fixBlanking = Resources.SttsInfo_ToolFixFloatingEnabled;
                }
                else
                {
                    fixBlanking = Resources.SttsInfo_FixBlankingEnabled;
                }
            }
            else
            {
                if (isFloatingBlanking)
                {
                    fixBlanking = Resources.SttsInfo_FloatingBlankingEnabled;
                }
                else
                {
                    fixBlanking = Resources.SttsInfo_BlankingDisabled;
                }
            }

            return fixBlanking;
        }

        /// <summary>
        /// DIPSW入力情報
        /// </summary>
        private void SetDipSwInputInfo()
        {
            // Each getter reads the current settings and none writes shared state, so the order of
            // these six assignments does not change the results.
            this.TxtScancode = this.GetScancode();
            this.TxtEdm = this.GetEMDSetting();
            this.TxtInterlockPrereset = this.GetInterlock();
            this.TxtFixedFloating = this.GetToolBlanking();
            this.TxtPnpNpn = this.GetPnpNpn();
            this.TxtDipTool = this.GetDiporTool();
        }

        /// <summary>
        /// センサステータス情報
        /// </summary>
        private void SetSensorStatusInfo()
        {
            // Each status image is set to one of the two shared line bitmaps, on when its flag is
            // true.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetMut())
            {
                /// ミュートI/O状態
                this.SImgMutingInfo = this.DclImgLineOn;
            }
            else
            {
                this.SImgMutingInfo = this.DclImgLineOff;
            }

            if (CMainWindowViewModel.DclSensorSttsInfo.GetOvrd())
            {
                /// オーバライドI/O状態
                this.SImgOverrideInfo = this.DclImgLineOn;
            }
            else
            {
                this.SImgOverrideInfo = this.DclImgLineOff;
            }

            // Any one of the three sequence error flags turns the error image on.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetSeqError0() ||
                CMainWindowViewModel.DclSensorSttsInfo.GetSeqError1() ||
                CMainWindowViewModel.DclSensorSttsInfo.GetSeqError2())
            {
                /// ミューティングシークエンスエラーI/O状態
                this.SImgMutSeqErrorInfo = this.DclImgLineOn;
            }
            else
            {
                this.SImgMutSeqErrorInfo = this.DclImgLineOff;
            }

            if (CMainWindowViewModel.DclSensorSttsInfo.GetBlankingBeamLightReception())
            {
                /// ブランキング光照射状態
                this.SImgBlankingBeamLightIncidence = this.DclImgLineOn;
            }
            else
            {
                this.SImgBlankingBeamLightIncidence = this.DclImgLineOff;
            }
            // The push switch image follows the teach-in input flag.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetTeachInInput())
            {
                /// プッシュＳＷ入力状態
                this.SImgPushSwInfo = this.DclImgLineOn;
            }
            else
            {
                this.SImgPushSwInfo = this.DclImgLineOff;
            }

            // One OSSD flag drives three images: the two output images and the status image.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetOSSD())
            {
                this.IImgOssd1 = this.DclImgLineOn;
                this.IImgOssd2 = this.DclImgLineOn;
                this.SImgOssdOutput = this.DclImgLineOn;
            }
            else
            {
                this.IImgOssd1 = this.DclImgLineOff;
                this.IImgOssd2 = this.DclImgLineOff;
                this.SImgOssdOutput = this.DclImgLineOff;
            }

        }

        /// <summary>
        /// I/Oモニタ
        /// </summary>
        private void SetIOMonitor()
        {
            // Each of the four I/O images follows its own flag, with no combination between them.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetMuteAInput())
            {
                this.IImgMuteA = this.DclImgLineOn;
            }
            else
            {
                this.IImgMuteA = this.DclImgLineOff;
            }

            if (CMainWindowViewModel.DclSensorSttsInfo.GetMuteBInput())
            {
                this.IImgMuteB = this.DclImgLineOn;
            }
            else
            {
                this.IImgMuteB = this.DclImgLineOff;
            }

            if (CMainWindowViewModel.DclSensorSttsInfo.GetAuxOutput())
            {
                this.IImgAux = this.DclImgLineOn;
            }
            else
            {
                this.IImgAux = this.DclImgLineOff;
            }

            if (CMainWindowViewModel.DclSensorSttsInfo.GetResetInput())
            {
                this.IImgReset = this.DclImgLineOn;
            }
            else
            {
                this.IImgReset = this.DclImgLineOff;
            }
        }
    }
}
