/*
 * @file  ViewModel\CMainWindowViewModel.cs
 * @brief This is an implementation file of CMainWindowViewModel.
 */

namespace SDManager3.ViewModel
{
    using System;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Globalization;

    using ActiproSoftware.Windows.Controls.Ribbon;

    using SDManager3.Common;
    using SDManager3.Common.TreeModel;
    using SDManager3.Properties;
    using SDManager3.ViewModel.Parameter;
    using SDManager3.Common.Data;
    using SDManager3.Common.Settings;

    /**
     * @class CMainWindowViewModel
     * @brief The class. It is action that is necessary for the control of the main window.
    */
    public partial class CMainWindowViewModel : CViewModelBase
    {
        #region Member variable

        /**
         * @brief This is the member variable. Flag of InIt.
         */
        private bool IsInIt = true;

        /**
         * @brief Flag of InIt.  (For Pattern Check)
         */
        private bool IsInItPattern = true;

        /**
         * @brief This is the member variable. Flag of Backup is empty
         */
        private bool IsBackUpEmpty = false;

        /**
         * @brief This is the member variable. String of SettingRecovery
         */ 
        private string _spaceETitle = "TopPage";

        /**
        * @brief This is the member variable. Flag of Minimalized
        */
        private bool _ribbonIsMinimalized = true;

        #endregion
        #region Variable

        /**
         * @brief This is Monitor button image for off.
         */
        private BitmapImage DclImgMonitorOFF = new BitmapImage();

        /**
         * @brief This is Monitor button image for on.
         */
        private BitmapImage DclImgMonitorON = new BitmapImage();

        /**
         * @brief This is Top button image.
         */
        private BitmapImage DclImgTop = new BitmapImage();

        /**
         * @brief This is the member variable. Screen size of splash
         */
        private string SPLASH_SCREEN_IMAGE = "Images/ToolSplash.png";

        /**
         * @brief This is the member variable. Display time of splash
         */
        private double SPLASH_CLOSE_TIME = 500;
        
        /**
         * @brief This is the member variable. SDManager administor password.
         */
        private String DstrAdminPassword = "";

        #endregion

        /**
        * @brief It sets the left navigation menu of safety function of UI.
        */
        private void SdfetyFunc(TreeNodeModel AplicationNode)
        {
            TreeNodeModel Safety = new TreeNodeModel();
            Safety.cName = Resources.TreeMenu_FunctionSetting;
            Safety.IsExpanded = true;

            // Each child below is added only when IsEnableViewModel reports its view model as
            // enabled, and children appear in the order these checks run. The Tag string set on
            // each child is the only value that tells nodes apart beyond their display names, so a
            // new entry needs a distinct Tag.
            if (IsEnableViewModel(DclVmFixBlanking))
            {
                TreeNodeModel FixBlanking = new TreeNodeModel();
                FixBlanking.cName = Resources.TreeMenu_FixBlank;
                FixBlanking.Tag = "CFixBlanking";
                Safety.Children.Add(FixBlanking);
            }
            if (IsEnableViewModel(DclVmFltBlanking))
            {
                TreeNodeModel FloatingBlanking = new TreeNodeModel();
                FloatingBlanking.cName = Resources.TreeMenu_FltBlank;
                FloatingBlanking.Tag = "CFltBlanking";
                Safety.Children.Add(FloatingBlanking);
            }
            if (IsEnableViewModel(DclVmMutOverride))
            {
                TreeNodeModel MutingOverride = new TreeNodeModel();
                MutingOverride.cName = Resources.TreeMenu_MutOverride;
                MutingOverride.Tag = "CMutOverride";
                Safety.Children.Add(MutingOverride);
            }
            if (IsEnableViewModel(DclVmPreReset))
            {
                TreeNodeModel PreReset = new TreeNodeModel();
                PreReset.cName = Resources.TreeMenu_PreReset;
                PreReset.Tag = "CPreReset";
                Safety.Children.Add(PreReset);
            }
            if (IsEnableViewModel(DclVmReducedResolution))
            {
                TreeNodeModel ReducedResolution = new TreeNodeModel();
                ReducedResolution.cName = Resources.TreeMenu_ReducedResolution;
                ReducedResolution.Tag = "CReducedResolution";
                Safety.Children.Add(ReducedResolution);
            }
            if (IsEnableViewModel(DclVmWarningZone))
            {
                TreeNodeModel WarningZone = new TreeNodeModel();
                WarningZone.cName = Resources.TreeMenu_WarringZone;
                WarningZone.Tag = "CWarningZone";
                Safety.Children.Add(WarningZone);
            }
            // The PSDI entry is gated by the isEnablePSDI flag instead of IsEnableViewModel, and
            // its Tag is "CInterlockEDM" rather than a PSDI-specific name, so anything that looks
            // nodes up by Tag treats it as the interlock/EDM page.
            if (isEnablePSDI)
            {
                TreeNodeModel PSDI = new TreeNodeModel();
                PSDI.cName = Resources.TreeMenu_PSDI;
                PSDI.Tag = "CInterlockEDM";
                Safety.Children.Add(PSDI);
            }

            // The group heading is attached only when it has at least one child. For example, if
            // all six view models are disabled and isEnablePSDI is false, no empty "function
            // setting" group appears under AplicationNode.
            if (Safety.Children.Count != 0)
            {
                AplicationNode.Children.Add(Safety);
            }
        }

        /**
        * @brief It sets the left navigation menu of operation state of UI.
        */
        private void OperationState(TreeNodeModel AplicationNode)
        {
            // Builds the operation group the same way as SdfetyFunc: one child per enabled view
            // model, in the order of the checks below, each identified by its Tag string.
            TreeNodeModel Operation = new TreeNodeModel();
            Operation.cName = Resources.TreeMenu_Operation;
            Operation.IsExpanded = true;
            if (IsEnableViewModel(DclVmSlowResponse))
            {
                TreeNodeModel SlowResponse = new TreeNodeModel();
                SlowResponse.cName = Resources.TreeMenu_SlowResTime;
                SlowResponse.Tag = "CSlowResponse";
                Operation.Children.Add(SlowResponse);
            }
            
            if (IsEnableViewModel(DclVmStableLightTresh))
            {
                TreeNodeModel SettingSta = new TreeNodeModel();
                SettingSta.cName = Resources.TreeMenu_Stable;
                SettingSta.Tag = "CStableLightThreshold";
                Operation.Children.Add(SettingSta);
            }
            
            if (IsEnableViewModel(DclVmRangeSelection))
            {
                TreeNodeModel RangeSelection = new TreeNodeModel();
                RangeSelection.cName = Resources.TreeMenu_RangeSelection;
                RangeSelection.Tag = "CRangeSelection";
                Operation.Children.Add(RangeSelection);
            }

            // As in SdfetyFunc, an operation group with no enabled children is dropped instead of
            // being shown empty.
            if (Operation.Children.Count != 0)
            {
                AplicationNode.Children.Add(Operation);
            }

            // The recovery group needs both the view model to be enabled and IsEnableSetRecovery.
            // Because it is added after the operation group, it appears below it. It always
            // carries exactly one child when added, so it needs no empty check.
            if (IsEnableViewModel(DclVmSettingRecovery)
                && IsEnableSetRecovery)
            {
                TreeNodeModel Recovery = new TreeNodeModel();
                Recovery.cName = Resources.TreeMenu_Recovery;
                Recovery.IsExpanded = true;
                    TreeNodeModel Setting_Recovery = new TreeNodeModel();
                    Setting_Recovery.cName = Resources.TreeMenu_SettingRecovery;
                    Setting_Recovery.Tag = "CSettingRecovery";
                    Recovery.Children.Add(Setting_Recovery);
                
                AplicationNode.Children.Add(Recovery);
            }

        }

        /**
         * @brief This method updates the value of SpaceETitle.
         * @retval void
         */
        private void UpdateESpaceTitle()
        {
            // The switch compares the runtime type's simple class name, not its full name, against
            // literal strings. Renaming a view model class therefore drops it silently to the
            // default case, and the title stays at its previous value.
            string namespaceName = CurrentViewModel.GetType().Name;
            switch (CurrentViewModel.GetType().Name)
            {
                case "CTopPageViewModel":
                    SpaceETitle = Resources.TreeMenu_TopPage;
                    break;
                case "CIncidentLighChartViewModel":
                    SpaceETitle = Resources.TreeMenu_RecvChart;
                    break;
                case "CIncidentLighListViewModel":
                    SpaceETitle = Resources.TreeMenu_RecvList;
                    break;
                case "CInterferenceLightChartViewModel":
                    SpaceETitle = Resources.TreeMenu_DistChart;
                    break;
                case "CInterferenceLightListViewModel":
                    SpaceETitle = Resources.TreeMenu_DistList;
                    break;
                case "CInterlockEDMViewModel":
                    SpaceETitle = Resources.TreeMenu_EDM;
                    break;
                // This view model has two titles. The external-lamp title is the default, and it
                // is replaced by the ABI title when DclVmEndCapLamp.IsAux is false. The flag is
                // read from DclVmEndCapLamp, not from CurrentViewModel.
                case "CAuxEndCapLampViewModel":
                    SpaceETitle = Resources.TreeMenu_ExternalLamp;
                    if (false == DclVmEndCapLamp.IsAux)
                    {
                        SpaceETitle = Resources.TreeMenu_ABI;
                    }
                    break;
                case "CMutOverrideViewModel":
                    SpaceETitle = Resources.TreeMenu_MutOverride;
                    break;
                case "CMutSixSigmaAnalyzeViewModel":
                    SpaceETitle = Resources.TreeMenu_MutStatistics;
                    break;
                case "CFixBlankingViewModel":
                    SpaceETitle = Resources.TreeMenu_FixBlank;
                    break;
                case "CFltBlankingViewModel":
                    SpaceETitle = Resources.TreeMenu_FltBlank;
                    break;
                case "CPreResetViewModel":
                    SpaceETitle = Resources.TreeMenu_PreReset;
                    break;
                case "CReducedResolutionViewModel":
                    SpaceETitle = Resources.TreeMenu_ReducedResolution;
                    break;
                case "CWarningZoneViewModel":
                    SpaceETitle = Resources.TreeMenu_WarringZone;
                    break;
                case "CSlowResponseViewModel":
                    SpaceETitle = Resources.TreeMenu_SlowResTime;
                    break;
                case "CResetSettingsViewModel":
                    SpaceETitle = Resources.TreeMenu_Reset;
                    break;
                case "CRangeSelectionViewModel":
                    SpaceETitle = Resources.TreeMenu_RangeSelection;
                    break;
                case "CTeachingMethodViewModel":
                    SpaceETitle = Resources.TreeMenu_Teaching;
                    break;
                case "CSettingRecoveryViewModel":
                    SpaceETitle = Resources.TreeMenu_SettingRecovery;
                    break;
                case "CSttsInfoViewModel":
                    SpaceETitle = Resources.TreeMenu_SttsInfo;
                    break;
                case "CLogInfoViewModel":
                    SpaceETitle = Resources.TreeMenu_LogInfo;
                    break;
                case "CStableLightThresholdViewModel":
                    SpaceETitle = Resources.TreeMenu_Stable;
                    break;
                case "CAreaBeamIndicationsViewModel":
                    SpaceETitle = Resources.TreeMenu_ABI;
                    break;
                case "CVibrationDetectionViewModel":
                    SpaceETitle = Resources.TreeMenu_Vibration;
                    break;
                case "CExternalTestFunctionViewModel":
                    SpaceETitle = Resources.TreeMenu_ExternalTest;
                    break;
                case "CLogsHistoryViewModel":
					// IsWarning is tested before IsError, so when both are true the warning title
					// wins. When neither is true, the intelligent-tap title is used.
					if (true == DclVmLogsHistory.IsWarning)
					{
						SpaceETitle = Resources.TreeMenu_LogHistoryWarning;
					}
					else if (true == DclVmLogsHistory.IsError)
					{
						SpaceETitle = Resources.TreeMenu_LogHistoryError;
					}
					else
					{
						SpaceETitle = Resources.TreeMenu_LogHistoryIntelligentTap;
					}
                    break;
				// An unlisted view model type leaves SpaceETitle unchanged. Until a listed page
				// has been shown, that is the initial "TopPage" value of the backing field.
				default:
					break;
            }
        }

        /**
         * @brief This method to initialize the appearance for the Ribbon.
         * @retval void
         */
        private void RibbonInIt()
        {
            // 初期設定
            if (RibbonIsMinimalized)
            {
                // The quick access toolbar goes below the ribbon when it is minimized and above it
                // otherwise. This is the same mapping RibbonMinimizedChangedExe applies after each
                // toggle. With the initial field value of true, the toolbar starts below.
                RibbonQALocation = QuickAccessToolBarLocation.Below;
            }
            else
            {
                RibbonQALocation = QuickAccessToolBarLocation.Above;
            }

            // 言語情報
            LanguageItemList = new ObservableCollection<Language>();

            // Add English
            Language LangEngItem = new Language();
            // English is added unconditionally and first, so it always sits at index 0, and the
            // list is never empty.
            LangEngItem.Enum = ELangType.EN;
            LangEngItem.Culture = "en-US";
            LangEngItem.Value = "English";
            LanguageItemList.Add(LangEngItem);

            // Check Japanese file exit
            ELangType ElangTType = ELangType.JP;
            // A language is offered only when looking up "Menu_Lang" for its culture, taken from
            // CdicTypeCulturesMap, returns a non-empty string. The Culture string written into
            // each item is set separately from that map. The two must agree, or the selection loop
            // at the end will not match the current culture.
            string LangValue = Resources.ResourceManager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(CdicTypeCulturesMap[ElangTType]));
            if (false == string.IsNullOrEmpty(LangValue))
            {
                // Add Japanese file
                Language LangJpnItem = new Language();
                LangJpnItem.Enum = ELangType.JP;
                LangJpnItem.Culture = "ja-JP";
                LangJpnItem.Value = "日本語";
                LanguageItemList.Add(LangJpnItem);
            }

            // Check Deutsch file exit
            ElangTType = ELangType.DE;
            // Same probe as for Japanese, for the DE culture. ElangTType is reused as the key for
            // each probe in turn.
            string LangValueDeu = Resources.ResourceManager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(CdicTypeCulturesMap[ElangTType]));
            if (false == string.IsNullOrEmpty(LangValueDeu))
            {
                // Add Item
                Language LangDEU = new Language();
                LangDEU.Enum = ELangType.DE;
                LangDEU.Culture = "de-DE";
                LangDEU.Value = "Deutsch";
                LanguageItemList.Add(LangDEU);
            }

            // Check Italiano file exit
            ElangTType = ELangType.ITA;
            string LangValueIta = Resources.ResourceManager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(CdicTypeCulturesMap[ElangTType]));
            if (false == string.IsNullOrEmpty(LangValueIta))
            {
                // Add Italiano file
                Language LangIta = new Language();
                LangIta.Enum = ELangType.ITA;
                LangIta.Culture = "it-IT";
                LangIta.Value = "Italiano";
                LanguageItemList.Add(LangIta);
            }

            // Check Chinese (ZH-CN) file exit
            ElangTType = ELangType.ZHCN;
            // Same probe for simplified Chinese. Items are appended in probe order, which fixes
            // their index in the list and in the dropdown.
            string LangValueZhCn = Resources.ResourceManager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(CdicTypeCulturesMap[ElangTType]));
            if (false == string.IsNullOrEmpty(LangValueZhCn))
            {
                // Add Chinese (ZH-CN) file
                Language LangZhCn = new Language();
                LangZhCn.Enum = ELangType.ZHCN;
                LangZhCn.Culture = "zh-CN";
                LangZhCn.Value = "中文（简体）";
                LanguageItemList.Add(LangZhCn);
            }

            // Check Chinese (ZH-TW) file exit
            ElangTType = ELangType.ZHTW;
            string LangValueZhTw = Resources.ResourceManager.GetString("Menu_Lang", CultureInfo.GetCultureInfo(CdicTypeCulturesMap[ElangTType]));
            if (false == string.IsNullOrEmpty(LangValueZhTw))
            {
                // Add Chinese (ZH-TW) file
                Language LangZhTw = new Language();
                LangZhTw.Enum = ELangType.ZHTW;
                LangZhTw.Culture = "zh-TW";
                LangZhTw.Value = "中文（繁体）";
                LanguageItemList.Add(LangZhTw);
            }

            // Set DropDownHeight
            DropDownHeight = languageItemList.Count * 20;

            // Raised after the collection is fully built, so bindings pick up the new list
            // instance with all of its entries.
            RaisePropertyChanged("LanguageItemList");

            // 言語情報設定
            int DiTypeCi = 0;
            // DiTypeCi counts every item whether it matches or not, so it equals the item's list
            // position. For example, with [en-US, ja-JP, de-DE] and culture "de-DE", the match
            // happens when DiTypeCi is 2. If no item matches, SelectedLanguageIndex is not
            // assigned here.
            if (null != Resources.Culture.Name)
            {
                foreach (Language langItem in LanguageItemList)
                {
                    if (Resources.Culture.Name == langItem.Culture)
                    {
                        SelectedLanguageIndex = DiTypeCi;
                    }
                    DiTypeCi++;
                }
            }
        }

        /**
         * @brief Change minimized
         */
        private void RibbonMinimizedChangedExe()
        {
            // Toggles the ribbon state. When it is expanded, it becomes minimized with the toolbar
            // below. When it is minimized, it is expanded with the toolbar above. Both branches
            // then push the new state to the same eight page view models, so a page that needs
            // this flag must be added to both lists.
            if (!RibbonIsMinimalized)
            {
                RibbonQALocation = QuickAccessToolBarLocation.Below;
                // Set ribbon status
                RibbonIsMinimalized = true;

                // Set menu status
                DclVmMutSixSigmaAnalyze.IsRibbonMinimalized = true;
                DclVmLogsHistory.IsRibbonMinimalized = true;
                DclVmMutOverride.IsRibbonMinimalized = true;
                DclVmSttsInfo.IsRibbonMinimalized = true;
                DclVmInterferenceLightList.IsRibbonMinimalized = true;
                DclVmIncidentLightList.IsRibbonMinimalized = true;
                DclVmIncidentLightChart.IsRibbonMinimalized = true;
                DclVmInterferenceLightChart.IsRibbonMinimalized = true;

            }
            else
            {
                // This mirrors the branch above, with every flag set to false. The two branches
                // must list the same view models, or a page will keep a stale minimized state.
                RibbonQALocation = QuickAccessToolBarLocation.Above;
                // Set ribbon status
                RibbonIsMinimalized = false;

                // Set menu status
                DclVmMutSixSigmaAnalyze.IsRibbonMinimalized = false;
                DclVmLogsHistory.IsRibbonMinimalized = false;
                DclVmMutOverride.IsRibbonMinimalized = false;
                DclVmSttsInfo.IsRibbonMinimalized = false;
                DclVmInterferenceLightList.IsRibbonMinimalized = false;
                DclVmIncidentLightList.IsRibbonMinimalized = false;
                DclVmIncidentLightChart.IsRibbonMinimalized = false;
                DclVmInterferenceLightChart.IsRibbonMinimalized = false;
            }
        }

        /**
          * @brief It is a delegate that to stop of the thread of CMainThread.
          */
         public MainThreadStop MainThreadStopCallBack = ( ) => { };

         /**
          * @brief It is a delegate that to start of the thread of CMainThread.
          */
         public MainThreadStart MainThreadStartCallBack = ( ) => { };

         /**
          * @brief the constructor of CMainWindowViewModel class.
          */   
        public CMainWindowViewModel()
        {
            // Display launch screen
            SplashScreen splash = new SplashScreen(this.SPLASH_SCREEN_IMAGE);
            // Show(false) turns off automatic closing, so the splash stays up through all of the
            // initialization below until the explicit Close at the end of the constructor.
            splash.Show(false);

            // Event handler registration
            DclVmTopPage.MenuChange += new CTopPageViewModel.TopPageClick(this.MenuChangeHandler);

            // Acquiring language flags
            DclToolSetting.GetLangType();

            // Set App icon
            this.SetIcon();

            // COMポート読出し
            string cOMName = DclToolSetting.GetCOMPort();
            // The COM port name is read from tool settings and its connection is set up before
            // InitApp runs. The language flag and the icon are also handled before this point.
            InitCOMPortConnection(cOMName);

            // Initialized application
            string Dresult = "";
            // On failure, DbIsRaunch is cleared so the window is not shown, and the message text
            // comes from the ref result filled by InitApp. The MessageBox appears while the splash
            // is still up. Shutdown returns to this constructor, so execution continues to
            // splash.Close below.
            if (!this.InitApp(ref Dresult))
            {
                // The window is not shown when the start failed (App checks DbIsRaunch).
                DclAppInfo.DbIsRaunch = false;
                MessageBox.Show(Dresult);
                Application.Current.Shutdown();
            }

            // Close splash
            splash.Close(TimeSpan.FromMilliseconds(SPLASH_CLOSE_TIME));
        }

		/// <summary>
		/// Update Status, Check menu enable/disable.
		/// </summary>
		/// <param name="DbIsEnabledOnly">If true then only enable/disable.</param>
		public void UpdateView(bool DbIsEnabledOnly = false)
        {
            // Refresh com
            if (!DbIsEnabledOnly)
            {
                // COM and channel information are refreshed first, so the channel index read just
                // after reflects the refreshed state. When DbIsEnabledOnly is true, this refresh
                // is skipped and only the enabled states are recomputed.
                SetComInfo();
                SetChannelInfo();
            }

            // Get CH
            int DiChIndex = DclAppInfo.DISelectChannel;

            // DisableUI
            this.DisableUI();

            // Set default enabled
            IsEnableLang = true;
            // These flags are set true after DisableUI, so the language menu, every language item
            // and About are enabled in both online and offline mode, whatever DisableUI did to
            // them.
            IsEnableJapanese = true;
            IsEnableEnglish = true;
            IsEnableDeutsch = true;
            IsEnableItaliano = true;
            IsEnableChinese = true;
            IsEnableAbout = true;

            // IsOffline alone chooses between online and offline handling. Both receive the
            // channel index that was read before DisableUI ran.
            if (!DclAppInfo.IsOffline)
            {
                this.OnLineMode(DiChIndex);
            }
            else
            {
                this.OffLineMode(DiChIndex);
            }
        }
    }
}
