/*
 * Holds the state behind the main window: shared static view-model instances for each screen, the
 * enable and opacity fields for the ribbon items, the icon and window-size properties, and the
 * logic that switches the screen shown in the ESpace area. A screen change starts from
 * MenuSelectedItem, ChangeViewCommand, MenuChangeHandler or ESpaceClosedExe and always goes
 * through ChangeViewCommandExecute. That method first asks NotifyEditedAreaDataDestruction whether
 * pending edits allow leaving. It then hands the target name to ShowCurrentView, whose result
 * arrives through the CurrentViewModel setter. Resizing runs through MainWindowSizeChangedExe,
 * which derives the default chart size from the window size and forwards the sizes to the active
 * screen's view model.
 */
namespace SDManager3.ViewModel
{
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    using SDManager3.Common.Data;

    using ActiproSoftware.Windows.Controls.Ribbon;

    using SDManager3.Common;
    using SDManager3.Properties;
    using System;
    using SDManager3.Common.TreeModel;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Windows.Input;
    using SDManager3.Common.Settings;
    using SDManager3.ViewModel.Parameter;
    using System.Windows.Threading;
    using System.Linq;
    using SDManager3.SensorDefinition;
    using System.Xml.Serialization;

    public partial class CMainWindowViewModel : CViewModelBase
    {
        #region - FIELDS -
        /// <summary>
        /// Set to true by MenuChangeHandler and ESpaceClosedExe just before each of them calls
        /// ChangeViewCommandExecute.
        /// </summary>
        private bool IsTopPageHandler = false;

        /// <summary>
        /// Static screen view models shared by every instance of this class. ResizeInIt and
        /// MainWindowSizeChangedExe dereference several of them directly, so they must be assigned
        /// before either runs.
        /// </summary>
        public static CAreaBeamIndicationsViewModel DclVmAreaBeamInd;
        public static CStableLightThresholdViewModel DclVmStableLightTresh;
        public static CVibrationDetectionViewModel DclVmVibDetect;
        public static CExternalTestFunctionViewModel DclVmExtTestFuction;
        public static CResetSettingsViewModel DclVmResetSettings;
        public static CRangeSelectionViewModel DclVmRangeSelection;
        public static List<SensorDefinitionModel> XMLFileSensorModelList;
        /// <summary>
        /// Static flags, visible to other classes without a reference to this view model.
        /// </summary>
        public static bool Readflag;
        public static bool DIPSwStatus;

        /// <summary>
        /// Delegates the view can assign. Each stays null until it is set.
        /// </summary>
        public ESpaceViewConrol ESpaceClearCallBack = null;

        /// <summary>
        /// MainWindowSizeChangedExe checks this for null and calls it first on every resize.
        /// </summary>
        public AutoHideSize AutoHideCallBack = null;

        public FocusSpaceE FocusCallBack = null;

        /// <summary>
        /// ChangeToMonitorCheck calls this with the current view name when the user cancels the
        /// mode-change prompt.
        /// </summary>
        public ReturnFocusTree ReturnFocusCallBack = null;

        public ResetLayout ResetLayoutCallBack = null;

        private ICommand cmdInitialize;
        private ICommand cmd_Logout;
        private ICommand _iconMenuCommand;
        private ICommand _newFileCommand;
        private ICommand _openFileCommand;
        private ICommand _saveFileCommand;
        private ICommand _cmd_Print;
        private ICommand _changeChannelCommand;
        private ICommand _languageMenuCommand;

        public static CIncidentLighChartViewModel DclVmIncidentLightChart;
        public static CIncidentLighListViewModel DclVmIncidentLightList;
        public static CInterferenceLightChartViewModel DclVmInterferenceLightChart;
        public static CInterferenceLightListViewModel DclVmInterferenceLightList;
        public static CSttsInfoViewModel DclVmSttsInfo;
        public static CLogsHistoryViewModel DclVmLogsHistory;
        public static CLogInfoViewModel DclVmLogInfo;
        public static CSettingRecoveryViewModel DclVmSettingRecovery;
        public static CMutSixSigmaAnalyzeViewModel DclVmMutSixSigmaAnalyze;
        public static CInterlockEDMViewModel DclVmInterlock;
        public static CAuxEndCapLampViewModel DclVmEndCapLamp;
        public static CFixBlankingViewModel DclVmFixBlanking;
        public static CFltBlankingViewModel DclVmFltBlanking;
        public static CMutOverrideViewModel DclVmMutOverride;
        public static CPreResetViewModel DclVmPreReset;
        public static CBackupRestoreViewModel DclVmBackupRestore;
        public static CReducedResolutionViewModel DclVmReducedResolution;
        public static CWarningZoneViewModel DclVmWarningZone;
        public static CSlowResponseViewModel DclVmSlowResponse;
        public static CSettingListViewModel DclVmSettingList;

        private bool DbIsReading;
        private ELangType DeViewLangType;
        /// <summary>
        /// The two opacity levels available to the ribbon items: full (1) and half (0.5).
        /// </summary>
        private const double ENABLE_OPACITY_VALUE = 1d;
        private const double DISABLE_OPACITY_VALUE = 0.5;
        private bool closeWindow;
        private bool isEnableFileNew;
        private double opacityFileNew;
        private bool isEnableFileOpen;
        private double opacityFileOpen;
        private bool isEnableLang;
        private bool isEnableJapanese;
        private bool isEnableEnglish;
        private bool isEnableDeutsch;
        private bool isEnableItaliano;
        private bool isEnableChinese;
        private bool isEnableAbout;
        private bool isEnableSave;
        private double opacitySave;
        private bool isEnableSaveAs;
        /// <summary>
        /// Static counterparts of isEnableSave and isEnableSaveAs, readable without an instance of
        /// this class.
        /// </summary>
        public static bool static_isEnableSave;
        public static bool static_isEnableSaveAs;
        private double opacitySaveAs;
        private Visibility visibilityMutingPrint;
        private bool isEnablePrint;
        private double opacityPrint;
        private bool isEnableMonitor;
        private double opacityMonitor;
        private bool isEnableLogin;
        private double opacityLogin;
        private bool isEnableLogout;
        private double opacityLogout;
        private bool isEnableF3SGWrite;
        private double opacityF3SGWrite;
        private double opacityList;
        private bool isEnableList;
        private bool isEnableF3SGRead;
        private double opacityF3SGRead;
        private bool isEnableChgPass;
        private bool isEnableClrPass;
        private bool isEnableRecvLight;
        private bool isEnableSttsInfo;
        private bool isEnableMutStatics;
        private bool isEnableLogInfo;
        private bool isEnableSetRecovery;
        private bool isEnableInterlockEMD;
        private bool isEnableAuxEndCap;
        private bool isEnableFixBlanking;
        private bool isEnableFltBlanking;
        private bool isEnableMutOverride;
        private bool isEnablePreReset;
        private bool isEnableWarningZone;
        private bool isEnableSlowResTime;
        private bool isEnableReduceResolution;
        private bool isEnableVibDetection;
        private bool isEnableAreaBeamIndicator;
        private bool isEnableStableLightTreshold;
        private bool isEnableExtTestFunc;
        private bool isEnableResetSettings;
        private bool isEnableRangeSelection;
        private bool isEnablePSDI;
        private bool isEnableTeaching;
        private string sensorMode;
        private Brush sensorBrush;
        private Visibility isTopVisibility;
        private Visibility isOtherVisibility;
        private Visibility isABIVisibility;
        private Visibility isAuxEndCapLampVisibility;
        private Visibility isExternalTestFunctionVisibility;
        private Visibility isFixBlankingVisibility;
        private Visibility isFltBlankingVisibility;
        private Visibility isIncidentLightChartVisibility;
        private Visibility isIncidentLightListVisibility;
        private Visibility isInterferenceLightChartVisibility;
        private Visibility isInterferenceLightListVisibility;
        private Visibility isInterlockEDMVisibility;
        private Visibility isLogsHistoryVisibility;
        private Visibility isLogInfoVisibility;
        private Visibility isMutOverrideVisibility;
        private Visibility isMutSixSigmaAnalyzeVisibility;
        private Visibility isPreResetVisibility;
        private Visibility isReducedResolutionVisibility;
        private Visibility isSettingRecoveryVisibility;
        private Visibility isSlowResponseVisibility;
        private Visibility isStableLightThresholdVisibility;
        private Visibility isSttsInfoVisibility;
        private Visibility isResetSettingsVisibility;
        private Visibility isRangeSelectionVisibility;
        private Visibility isVibrationDetectionVisibility;
        private Visibility isWarningZoneVisibility;
        private Visibility iTeachingVisibility;
        private bool isEnableCh1;
        private Visibility isVisibilityCh1;
        private Visibility isVisibilityCh1Selected;
        private bool isEnableCh2;
        private Visibility isVisibilityCh2;
        private Visibility isVisibilityCh2Selected;
        private bool isEnableCh3;
        private Visibility isVisibilityCh3;
        private Visibility isVisibilityCh3Selected;
        private ObservableCollection<TreeNodeModel> systemInfo;
        private string comInfo;
        private ICommand _safetyDistanceCalc;
        private ICommand cmd_TopPage;
        private ICommand cmd_Login;
        private ICommand cmd_About;
        private ICommand cmd_PwChange;
        private ICommand cmd_PwClear;
        private ICommand _newFileCommandKey;
        private ICommand _openFileCommandKey;
        private ICommand _saveFileCommandKey;
        private ICommand _exitCommand;

        #endregion

        #region - PROPERTIES -

        /// <summary>
        /// This and MonitorONVisiblity are always set as a pair by the IconMonitor setter, so
        /// exactly one of them is Visible after each assignment.
        /// </summary>
        private Visibility monitorOFFVisiblity;
        public Visibility MonitorOFFVisiblity
        {
            get
            {
                return monitorOFFVisiblity;
            }
            set
            {
                monitorOFFVisiblity = value;
                RaisePropertyChanged(nameof(MonitorOFFVisiblity));
            }                
        }

        private Visibility monitorONVisiblity;
        public Visibility MonitorONVisiblity
        {
            get
            {
                return monitorONVisiblity;
            }
            set
            {
                monitorONVisiblity = value;
                RaisePropertyChanged(nameof(MonitorONVisiblity));
            }
        }

        private BitmapImage iconMonitor;
        public BitmapImage IconMonitor
        {
            get
            {
                return iconMonitor;
            }
            set
            {
                iconMonitor = value;

                // Picks the pair by looking for "OFF" in the image's string form, which for a
                // BitmapImage loaded from a URI is its source path. With DclImgMonitorOFF
                // ("Icon/MonitorOFF_32_32.png") the OFF image becomes visible and the ON image
                // collapses. Any other image, including DclImgMonitorON, takes the else branch.
                if(value.ToString().Contains("OFF"))
                {
                    MonitorONVisiblity = Visibility.Collapsed;
                    MonitorOFFVisiblity = Visibility.Visible;
                }
                else
                {
                    MonitorONVisiblity = Visibility.Visible;
                    MonitorOFFVisiblity = Visibility.Collapsed;
                }
                // Raised after the two visibilities, so a listener to IconMonitor already sees the
                // matching ON/OFF state.
                RaisePropertyChanged(nameof(IconMonitor));
            }
        }

        private ImageSource iconFileNew;
        public ImageSource IconFileNew
        {
            get
            {
                return iconFileNew;
            }
            set
            {
                iconFileNew = value;
                RaisePropertyChanged(nameof(IconFileNew));
            }
        }

        private ImageSource iconFileOpen;
        public ImageSource IconFileOpen
        {
            get
            {
                return iconFileOpen;
            }
            set
            {
                iconFileOpen = value;
                RaisePropertyChanged(nameof(IconFileOpen));
            }
        }

        private ImageSource iconFileSave;
        public ImageSource IconFileSave
        {
            get
            {
                return iconFileSave;
            }
            set
            {
                iconFileSave = value;
                RaisePropertyChanged(nameof(IconFileSave));
            }
        }

        private ImageSource iconFileSaveAs;
        public ImageSource IconFileSaveAs
        {
            get
            {
                return iconFileSaveAs;
            }
            set
            {
                iconFileSaveAs = value;
                RaisePropertyChanged(nameof(IconFileSaveAs));
            }
        }

        private ImageSource iconPrint;
        public ImageSource IconPrint
        {
            get
            {
                return iconPrint;
            }
            set
            {
                iconPrint = value;
                RaisePropertyChanged(nameof(IconPrint));
            }
        }

        private ImageSource iconLogin;
        public ImageSource IconLogin
        {
            get
            {
                return iconLogin;
            }
            set
            {
                iconLogin = value;
                RaisePropertyChanged(nameof(IconLogin));
            }
        }

        private ImageSource iconLogout;
        public ImageSource IconLogout
        {
            get
            {
                return iconLogout;
            }
            set
            {
                iconLogout = value;
                RaisePropertyChanged(nameof(IconLogout));
            }
        }

        private ImageSource iconDataRead;
        public ImageSource IconDataRead
        {
            get
            {
                return iconDataRead;
            }
            set
            {
                iconDataRead = value;
                RaisePropertyChanged(nameof(IconDataRead));
            }
        }

        private ImageSource iconDataWrite;
        public ImageSource IconDataWrite
        {
            get
            {
                return iconDataWrite;
            }
            set
            {
                iconDataWrite = value;
                RaisePropertyChanged(nameof(IconDataWrite));
            }
        }

        private ImageSource iconDataList;
        public ImageSource IconDataList
        {
            get
            {
                return iconDataList;
            }
            set
            {
                iconDataList = value;
                RaisePropertyChanged(nameof(IconDataList));
            }
        }

        private ImageSource iconAbout;
        public ImageSource IconAbout
        {
            get
            {
                return iconAbout;
            }
            set
            {
                iconAbout = value;
                RaisePropertyChanged(nameof(IconAbout));
            }
        }

        private ImageSource iconLayoutReset;
        public ImageSource IconLayoutReset
        {
            get
            {
                return iconLayoutReset;
            }
            set
            {
                iconLayoutReset = value;
                RaisePropertyChanged(nameof(IconLayoutReset));
            }
        }

        private ImageSource iconTop;
        public ImageSource IconTop
        {
            get
            {
                return iconTop;
            }
            set
            {
                iconTop = value;
                RaisePropertyChanged(nameof(IconTop));
            }
        }

        private double mainWindowActualWidth;
        public double MainWindowActualWidth
        {
            get
            {
                return mainWindowActualWidth;
            }
            set
            {
                mainWindowActualWidth = value;
                RaisePropertyChanged(nameof(MainWindowActualWidth));
            }
        }

        private double mainWindowActualHeight;
        public double MainWindowActualHeight
        {
            get
            {
                return mainWindowActualHeight;
            }
            set
            {
                mainWindowActualHeight = value;
                RaisePropertyChanged(nameof(MainWindowActualHeight));
            }
        }

        /// <summary>
        /// Last non-zero height reported for the ESpace area. It is passed to the active screen's
        /// Resize in MainWindowSizeChangedExe.
        /// </summary>
        private double eSpaceActualHeight;
        public double EspaceActualHeight
        {
            get
            {
                return eSpaceActualHeight;
            }
            set
            {
                // Zero is dropped without notification, so the previous size is kept. For example,
                // if 600 is set and then 0, the property still reads 600.
                if(value != 0)
                {
                    eSpaceActualHeight = value;
                    RaisePropertyChanged(nameof(EspaceActualHeight));
                }
            }
        }

        private double eSpaceActualWidth;
        public double EspaceActualWidth
        {
            get
            {
                return eSpaceActualWidth;
            }
            set
            {
                // Same zero rule as EspaceActualHeight: a reported width of 0 leaves the last
                // width and raises nothing.
                if (value != 0)
                {
                    eSpaceActualWidth = value;
                    RaisePropertyChanged(nameof(EspaceActualWidth));
                }
            }
        }

        private ICommand _cmd_MainWindowSizeChanged;
        public ICommand Cmd_MainWindowSizeChanged
        {
            get
            {
                // Created on first access and reused afterwards. Every binding therefore shares
                // one command that runs MainWindowSizeChangedExe.
                if (_cmd_MainWindowSizeChanged == null)
                    _cmd_MainWindowSizeChanged = new RelayCommand(MainWindowSizeChangedExe);
                return _cmd_MainWindowSizeChanged;
            }
        }

        /// <summary>
        /// Tree of menu nodes. Selecting a node reaches MenuSelectedItem, whose Tag names the
        /// screen to show.
        /// </summary>
        private ObservableCollection<TreeNodeModel> _menuModel;

        public ObservableCollection<TreeNodeModel> MenuModel
        {
            get { return _menuModel; }
            set
            {
                _menuModel = value;
                RaisePropertyChanged(nameof(MenuModel));
            }
        }

        private bool espaceCanClose;

        /// <summary>
        /// HostedDocumentCanCloseProperty 用のプロパティ
        /// </summary>
        public bool EspaceCanClose
        {
            // Recomputed by the CurrentViewModel setter: false while the top page is current, true
            // for any other screen.
            get { return espaceCanClose; }
            set
            {
                espaceCanClose = value;
                RaisePropertyChanged(nameof(EspaceCanClose));
            }
        }

        private ICommand _cmd_ESpaceClosed;
        public ICommand Cmd_ESpaceClosed
        {
            get
            {
                if (_cmd_ESpaceClosed == null)
                    _cmd_ESpaceClosed = new RelayCommand(ESpaceClosedExe);
                return _cmd_ESpaceClosed;
            }
        }

        private TreeNodeModel _menuSelectedItem;
        public TreeNodeModel MenuSelectedItem
        {
            get { return _menuSelectedItem; }
            set
            {
                // A null selection is ignored and the previous item is kept. This setter does not
                // compare against the old value, so selecting the same node again still calls
                // ChangeViewCommandExecute, and that method decides whether anything changes.
                if (value != null)
                {
                    _menuSelectedItem = value;
                    RaisePropertyChanged(nameof(MenuSelectedItem));

                    // Nodes without a Tag only update the selection; only a tagged node triggers a
                    // screen change, with the Tag passed as the target name.
                    if (value.Tag != null)
                        this.ChangeViewCommandExecute(value.Tag);
                }
            }
        }

        private CViewModelBase _currentViewModel;

        public CViewModelBase CurrentViewModel
        {
            get { return _currentViewModel; }
            set
            {
                // The stored screen, the recorded name and the change notification are updated
                // only when a different instance arrives.
                if (_currentViewModel != value)
                {
                    _currentViewModel = value;

                    // 画面名を保持
                    DstrSubViewName = GetCurrentViewName();

                    RaisePropertyChanged(nameof(CurrentViewModel));
                }

                // Evaluated on every assignment, even when the same instance is set again.
                // EspaceCanClose therefore always follows whether the top page is current.
                if (_currentViewModel == DclVmTopPage)
                {
                    EspaceCanClose = false;
                }
                else
                {
                    EspaceCanClose = true;
                }
            }
        }

        private ICommand _changeViewCommand;
        public ICommand ChangeViewCommand
        {
            get
            {
                if (_changeViewCommand == null)
                {
                    // The command takes a string, which reaches ChangeViewCommandExecute as its
                    // object parameter. Menu Tags use the same route without the command.
                    _changeViewCommand = new RelayCommand<string>(ChangeViewCommandExecute);
                }

                return _changeViewCommand;
            }
        }

        public string SpaceETitle
        {
            get { return _spaceETitle; }
            set
            {
                _spaceETitle = value;
                RaisePropertyChanged(nameof(SpaceETitle));
            }
        }

        private ICommand _cmd_LostFocus;
        public ICommand Cmd_LostFocus
        {
            get
            {
                if (_cmd_LostFocus == null)
                {
                    _cmd_LostFocus = new RelayCommand(LostFocusExe);
                }
                return _cmd_LostFocus;
            }
        }

        private ICommand _cmd_RibbonMinimizedChanged;
        public ICommand Cmd_RibbonMinimizedChanged
        {
            get
            {
                if (_cmd_RibbonMinimizedChanged == null)
                {
                    _cmd_RibbonMinimizedChanged = new RelayCommand(RibbonMinimizedChangedExe);
                }
                return _cmd_RibbonMinimizedChanged;
            }
        }

        /// <summary>
        /// MainWindowSizeChangedExe reads this: an expanded ribbon (false) takes a further 50 off
        /// ChartDefaultHeight.
        /// </summary>
        public bool RibbonIsMinimalized
        {
            get { return _ribbonIsMinimalized; }
            set
            {
                _ribbonIsMinimalized = value;
                RaisePropertyChanged(nameof(RibbonIsMinimalized));
            }
        }

        private QuickAccessToolBarLocation _ribbonQALocation;

        public QuickAccessToolBarLocation RibbonQALocation
        {
            get { return _ribbonQALocation; }
            set
            {
                _ribbonQALocation = value;
                RaisePropertyChanged(nameof(RibbonQALocation));
            }
        }

        private ICommand _resetLayoutCommand;
        public ICommand ResetLayoutCommand
        {
            get
            {
                if (_resetLayoutCommand == null)
                {
                    // Lazily created, like the other commands here, so every binding shares one
                    // instance that runs ResetLayoutCommandExecute.
                    _resetLayoutCommand = new RelayCommand(ResetLayoutCommandExecute);
                }

                return _resetLayoutCommand;
            }
        }

        private ObservableCollection<Language> languageItemList;

        public ObservableCollection<Language> LanguageItemList
        {
            get { return languageItemList; }
            set
            {
                languageItemList = value;
                RaisePropertyChanged(nameof(LanguageItemList));
            }
        }

        private int selectedLanguageIndex;

        public int SelectedLanguageIndex
        {
            get { return selectedLanguageIndex; }
            set
            {
                selectedLanguageIndex = value;
                RaisePropertyChanged(nameof(SelectedLanguageIndex));
            }
        }

        private double dropDownHeight;

        public double DropDownHeight
        {
            get { return dropDownHeight; }
            set
            {
                dropDownHeight = value;
                RaisePropertyChanged(nameof(DropDownHeight));
            }
        }

        /// <summary>
        /// アイコンの設定
        /// </summary>
        private void SetIcon()
        {
            // A BitmapImage accepts UriSource only between BeginInit and EndInit; EndInit loads
            // the image. The two monitor images are built before IconMonitor is assigned the OFF
            // image further down. That assignment also sets the OFF/ON visibility pair, so the
            // monitor starts in its OFF state.
            DclImgMonitorOFF.BeginInit();
            DclImgMonitorOFF.UriSource = new Uri("Icon/MonitorOFF_32_32.png", UriKind.Relative);
            DclImgMonitorOFF.EndInit();

            DclImgMonitorON.BeginInit();
            DclImgMonitorON.UriSource = new Uri("Icon/MonitorON_32_32.png", UriKind.Relative);
            DclImgMonitorON.EndInit();

            // The relative URIs here are resolved against the application's resources or folder,
            // so the three PNG files must exist under Icon.
            DclImgTop.BeginInit();
            DclImgTop.UriSource = new Uri("Icon/TopBtn.png", UriKind.Relative);
            DclImgTop.EndInit();

            // モニタアイコン
            IconMonitor = DclImgMonitorOFF;

            // 新規アイコン
            IconFileNew = CIconImage.Extract("imageres.dll", 2, true);

            // フォルダーを開くアイコン
            IconFileOpen = CIconImage.Extract("imageres.dll", 3, true);

            // 保存アイコン
            IconFileSave = CIconImage.Extract("imageres.dll", 27, true);

            // 名前を付けて保存アイコン
            IconFileSaveAs = CIconImage.Extract("imageres.dll", 23, true);

            // 印刷アイコン
            IconPrint = CIconImage.Extract("imageres.dll", 46, true);

            // ログインアイコン
            IconLogin = CIconImage.Extract("imageres.dll", 77, true);

            // ログアウトアイコン
            IconLogout = CIconImage.Extract("imageres.dll", 54, true);

            // データ読出アイコン
            IconDataRead = CIconImage.Extract("imageres.dll", 175, true);

            // データ書込アイコン
            IconDataWrite = CIconImage.Extract("imageres.dll", 176, true);

            // データ一覧アイコン
            IconDataList = CIconImage.Extract("imageres.dll", 156, true);
            
            // バージョン情報アイコン
            IconAbout = CIconImage.Extract("imageres.dll", 76, true);

            // レイアウトリセットアイコン
            IconLayoutReset = CIconImage.Extract("shell32.dll", 240, true);

            // トップへ戻るアイコン
            IconTop = DclImgTop;
        }

        /// <summary>
        /// 起動時のサイズ調整
        /// </summary>
        private void ResizeInIt()
        {
            // Sets the starting state of several screens: the end cap lamp and muting override
            // screens get their SVis items hidden and disabled. The chart, list, history, muting
            // and status screens are marked as having a minimised ribbon. Every static view model
            // used here must already be assigned.
            DclVmEndCapLamp.SVisVisible = Visibility.Hidden;
            DclVmEndCapLamp.SVisEnable = false;

            DclVmIncidentLightChart.IsRibbonMinimalized = true;
            DclVmIncidentLightList.IsRibbonMinimalized = true;
            DclVmInterferenceLightChart.IsRibbonMinimalized = true;
            DclVmInterferenceLightList.IsRibbonMinimalized = true;
            DclVmLogsHistory.IsRibbonMinimalized = true;
            DclVmMutOverride.IsRibbonMinimalized = true;
            DclVmMutOverride.SVisVisible = Visibility.Hidden;
            DclVmMutOverride.SVisEnable = false;
            // The muting override screen alone also gets IsBeamSetLView made visible at start-up.
            DclVmMutOverride.IsBeamSetLView = Visibility.Visible;
            DclVmMutSixSigmaAnalyze.IsRibbonMinimalized = true;
            DclVmSttsInfo.IsRibbonMinimalized = true;
        }

        /// <summary>
        /// メインウィンドウのサイズ変更時の処理
        /// </summary>
        private void MainWindowSizeChangedExe()
        {
            // Runs before the size arithmetic, and only when the view has assigned the callback.
            if (this.AutoHideCallBack != null)
            {
                AutoHideCallBack();
            }

            // Height is a linear function of the window height. For a window 800 high: 0.864779874
            // × 800 − 171.2075472 ≈ 520.62. With the ribbon expanded, 50 is subtracted, giving ≈
            // 470.62. Unlike the width, the height is not rounded.
            double a = 0.864779874;
            double b = -171.2075472;

            ChartDefaultHeight = a * this.mainWindowActualHeight + b;
            if (!RibbonIsMinimalized)
            {
                ChartDefaultHeight = ChartDefaultHeight - 50;
            }

            // Width is a linear function of the window width, rounded with Math.Round's default
            // to-even rule. A width of 1280 gives 0.5625 × 1280 − 227 = 493. A width of 1000 gives
            // 335.5, which rounds to 336.
            double c = 0.5625;
            double d = -227;
            ChartDefaultWidth = Math.Round(c * this.mainWindowActualWidth + d);

            // Dispatches on the full type name, which is what ToString yields for a view model
            // that does not override it. Only these eight screens receive Resize; all others get
            // just the new chart defaults. Renaming one of these classes or its namespace would
            // make its case stop matching.
            switch (this.CurrentViewModel.ToString())
            {
                case "SDManager3.ViewModel.CMutOverrideViewModel":
                    // Each Resize gets both the window size and the last non-zero ESpace size, in
                    // that order: width, height, ESpace width, ESpace height.
                    DclVmMutOverride.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CSttsInfoViewModel":
                    DclVmSttsInfo.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CLogsHistoryViewModel":
                    DclVmLogsHistory.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CMutSixSigmaAnalyzeViewModel":
                    DclVmMutSixSigmaAnalyze.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CIncidentLighListViewModel":
                    DclVmIncidentLightList.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CInterferenceLightListViewModel":
                    DclVmInterferenceLightList.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CIncidentLighChartViewModel":
                    DclVmIncidentLightChart.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;

                case "SDManager3.ViewModel.CInterferenceLightChartViewModel":
                    DclVmInterferenceLightChart.Resize(this.mainWindowActualWidth, this.mainWindowActualHeight, this.eSpaceActualWidth, this.eSpaceActualHeight);
                    break;
            }
        }

        /// <summary>
        /// メニューから画面を切り替える
        /// </summary>
        private void MenuChangeHandler(string param)
        {
            // Menu-driven changes take the same path as every other screen change, including the
            // check for unsaved edits.
            IsTopPageHandler = true;

            ChangeViewCommandExecute(param);
        }

        /// <summary>
        /// ESpace内をクリアする
        /// </summary>
        private void ESpaceClosedExe()
        {
            // Closing the ESpace area is turned into a switch to "CTopPage". The unsaved-edit
            // check still runs and can stop it. If the top page is already current, the name
            // comparison in ChangeViewCommandExecute makes this do nothing.
            IsTopPageHandler = true;

            ChangeViewCommandExecute("CTopPage");
        }

        /// <summary>
        /// センサの動作モードがNormalか、Lockなら真。それ以外はOKCancelでセンサの動作モードをNORMALにしてよいかの確認する
        /// </summary>
        private bool ChangeToMonitorCheck()
        {
            // Returns true at once for NORMAL or LOCKOUT. Any other mode shows an OK/Cancel
            // prompt, and OK also returns true. This method does not change the sensor mode
            // itself. On Cancel it returns false and asks the view, through ReturnFocusCallBack,
            // to move focus back to the current screen's entry.
            bool TypeNormalOrLock = false;

            if (DclAppInfo.DeSensorMode == ESensorMode.NORMAL || DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT)
            {
                TypeNormalOrLock = true;
            }

            // Monitor使用不可の可能性があるセンサならば
            if (!TypeNormalOrLock)
            {
                if (MessageBox.Show(Properties.Resources.Msg_Sensor_Mode_Change_To_Normal, "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    TypeNormalOrLock = true;
                }
                else
                {
                    ReturnFocusCallBack(GetCurrentViewName());
                }
            }

            return TypeNormalOrLock;
        }

        /// <summary>
        /// 画面切り替え
        /// </summary>
        private void ChangeViewCommandExecute(object param)
        {
            // Stays true when no screen is current yet. The first change therefore skips the
            // unsaved-edit check.
            bool DbCanProceed = true;

            // どの画面でも、画面切り替えをしたら、編集途中のがあるかを確認する。そのメソッド内で、現在おいてる画面のデータ削除といざという時に保存するかしないかをする。
            if (CurrentViewModel != null)
            {
                // A false result cancels the change entirely: nothing below runs. The change then
                // goes ahead only when the target differs from the current screen, or the target
                // is "CAreaBeamIndications", which is reloaded even when already shown. For
                // example, current "CSttsInfo" with target "CSttsInfo" does nothing, while a
                // repeated "CAreaBeamIndications" shows the screen again.
                DbCanProceed = this.NotifyEditedAreaDataDestruction();
            }

            // 現在の画面表示が引数の画面表示と異なっていれば、またはエリア・ビーム強度設定画面への遷移なら画面移動する
            if (DbCanProceed == true && (GetCurrentViewName() != param.ToString() || param.ToString() == "CAreaBeamIndications"))
            {
                if (CurrentViewModel != null)
                {
                    // In TEACHING_TOOL mode, leaving for any screen other than the two chart
                    // screens, the two list screens and the status screen stops the child worker
                    // and resets manual teach-in. Moving among those five screens keeps teaching
                    // running.
                    if(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                    {
                        if(param.ToString() != "CInterferenceLightChart" &&
                           param.ToString() != "CIncidentLighChart" &&
                           param.ToString() != "CIncidentLighList" &&
                           param.ToString() != "CInterferenceLightList" &&
                           param.ToString() != "CSttsInfo")
                        {
                            // An empty current view name skips the teaching cleanup, but the new
                            // screen is still shown below.
                            if(GetCurrentViewName() != "")
                            {
                                this.stopChildWorker();
                                this.ResetManualTeachIn();
                            }
                        }
                    }
                }

                // Reached whether or not the teaching cleanup ran. The CurrentViewModel setter
                // then records the new name and updates EspaceCanClose.
                ShowCurrentView(param);
            }
        }
        #endregion
    }
}
