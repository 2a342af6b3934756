/*
 * Controls which child screen the main window shows and builds the navigation tree that lists
 * those screens. UpdateTreeView and its group helpers create TreeNodeModel entries whose Tag
 * strings match the names that ShowCurrentView switches on, so a tree entry and a switch case must
 * use the exact same string. ShowCurrentView first stops the background worker of a monitoring
 * screen that is being left. It then collapses every child visibility flag and sets
 * CurrentViewModel, the area title and one visibility flag for the target. IsTopPageHandler is a
 * one-shot flag that the next screen able to handle it consumes. ResetLayoutCommandExecute returns
 * to the top page, resets saved layouts and rebuilds the tree.
 */
using SDManager3.Common;
using SDManager3.View;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// メインウィンドウViewModelクラス
    /// </summary>
    public partial class CMainWindowViewModel : CViewModelBase
    {
        #region メソッド

        /// <summary>
        /// ビュー（ViewModel）切り替え
        /// </summary>
        /// <param name="param">切り替え先の名称</param>
        private void ShowCurrentView(object param)
        {
            // The body runs only when the requested name differs from the current view name. The
            // exception is "CAreaBeamIndications", which is always processed, so selecting it
            // again while it is shown reruns its initialisation. For example, requesting
            // "CTopPage" while the top page is current does nothing at all, not even the refresh
            // at the end.
            if (GetCurrentViewName() != (string)param || param as string == "CAreaBeamIndications")
            {
                // 表示切替前のビューo処理分岐
                MenuSelectedItem = new Common.TreeModel.TreeNodeModel();

                // The old name is read here, before CurrentViewModel changes further down, so this
                // switch sees the screen being left. Only the four monitoring chart and list
                // screens have a worker stopped here; leaving any other screen skips this step.
                // The worker is stopped even when the target is a monitor screen whose
                // ChangeToMonitorCheck later refuses the switch.
                switch (GetCurrentViewName())
                {
                    case "CIncidentLighChart":
                        CIncidentLighChart.StopWorker();
                        break;

                    case "CInterferenceLightChart":
                        CInterferenceLightChart.StopWorker();
                        break;

                    case "CIncidentLighList":
                        CIncidentLighList.StopWorker();
                        break;

                    case "CInterferenceLightList":
                        CInterferenceLightList.StopWorker();
                        break;
                }

                // 表示切替先のビューごとに処理分岐
                switch (param as string)
                {
                    case "CTopPage":
                        CallapseAllView();
                        CurrentViewModel = DclVmTopPage;
                        // The top page clears the one-shot flag without calling FocusCallBack, so
                        // arriving here discards any pending focus request.
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_TopPage;
                        IsTopVisibility = Visibility.Visible;
                        // Only the top page sets IsOtherVisibility to Hidden; every other screen
                        // sets it to Visible, and CallapseAllView never touches it.
                        IsOtherVisibility = Visibility.Hidden;
                        break;

                    case "CIncidentLighChart":
                        // Each of the four monitor screens is entered only when
                        // ChangeToMonitorCheck returns true. When it returns false, none of this
                        // case runs and CurrentViewModel stays the previous screen. The code after
                        // the switch still records and refreshes that previous screen.
                        if (ChangeToMonitorCheck())
                        {
                            // DataMonitorFunc(false) is called before the screen is collapsed,
                            // sized and made current, in all four monitor cases.
                            DataMonitorFunc(false);
                            CallapseAllView();
                            IsOtherVisibility = Visibility.Visible;
                            DclVmIncidentLightChart.UpdateView();
                            CurrentViewModel = DclVmIncidentLightChart;
                            // Among the monitor screens, only this case consumes IsTopPageHandler;
                            // the other three leave the flag as it was.
                            if (IsTopPageHandler)
                            {
                                FocusCallBack();
                            }
                            IsTopPageHandler = false;
                            // Resize hands the stored main window and E space sizes to the newly
                            // current view, so it receives the present sizes as soon as it is
                            // shown.
                            DclVmIncidentLightChart.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                            SpaceETitle = Properties.Resources.TreeMenu_RecvChart;
                            IsIncidentLightChartVisibility = Visibility.Visible;
                            DclVmIncidentLightChart.StopMonitoringCallback();
                        }
                        break;

                    case "CIncidentLighList":
                        if (ChangeToMonitorCheck())
                        {
                            DataMonitorFunc(false);
                            CallapseAllView();
                            IsOtherVisibility = Visibility.Visible;
                            // The list screens reset their data before UpdateView, so the refresh
                            // runs on the reset contents; the two chart cases have no reset step.
                            DclVmIncidentLightList.ResetDataCallBack();
                            DclVmIncidentLightList.UpdateView();
                            CurrentViewModel = DclVmIncidentLightList;
                            DclVmIncidentLightList.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                            SpaceETitle = Properties.Resources.TreeMenu_RecvList;
                            IsIncidentLightListVisibility = Visibility.Visible;
                            DclVmIncidentLightList.StopMonitoringCallback();
                        }
                        break;

                    case "CInterferenceLightChart":
                        if (ChangeToMonitorCheck())
                        {
                            DataMonitorFunc(false);
                            CallapseAllView();
                            IsOtherVisibility = Visibility.Visible;
                            DclVmInterferenceLightChart.UpdateView();
                            CurrentViewModel = DclVmInterferenceLightChart;
                            DclVmInterferenceLightChart.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                            SpaceETitle = Properties.Resources.TreeMenu_DistChart;
                            IsInterferenceLightChartVisibility = Visibility.Visible;
                            DclVmInterferenceLightChart.StopMonitoringCallback();
                        }
                         break;

                    case "CInterferenceLightList":
                        if (ChangeToMonitorCheck())
                        {
                            DataMonitorFunc(false);
                            CallapseAllView();
                            IsOtherVisibility = Visibility.Visible;
                            DclVmInterferenceLightList.ResetDataCallBack();
                            DclVmInterferenceLightList.UpdateView();
                            CurrentViewModel = DclVmInterferenceLightList;
                            DclVmInterferenceLightList.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                            SpaceETitle = Properties.Resources.TreeMenu_DistList;
                            IsInterferenceLightListVisibility = Visibility.Visible;
                            DclVmInterferenceLightList.StopMonitoringCallback();
                        }
                        break;

                    // Apart from the status screen, the cases from here on skip
                    // ChangeToMonitorCheck and DataMonitorFunc and switch unconditionally.
                    case "CInterlockEDM":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmInterlock;
                        // Most settings cases share this pattern: when the one-shot
                        // IsTopPageHandler is set, FocusCallBack is invoked once. The flag is then
                        // cleared so the next switch does not repeat it.
                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_EDM;
                        // InitData runs after CurrentViewModel is assigned and the title set, so
                        // the screen is already current while it loads its data.
                        DclVmInterlock.InitData();
                        IsInterlockEDMVisibility = Visibility.Visible;
                        break;

                    case "CAuxEndCapLamp":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmEndCapLamp;
                        SpaceETitle = Properties.Resources.TreeMenu_ExternalLamp;
                        // Aux mode is the default here. The two mode flags are always set as an
                        // opposite Visible/Hidden pair in this case, so the endcap lamp view never
                        // has both sub-layouts showing from this code.
                        DclVmEndCapLamp.IsDesignatedMode = Visibility.Hidden;
                        DclVmEndCapLamp.IsAuxMode = Visibility.Visible;

                        // When IsAux is false on entry, the area beam indication view model
                        // becomes current instead, with the ABI title and the designated-mode
                        // layout. Trace: IsAux false gives CurrentViewModel = DclVmAreaBeamInd,
                        // IsAuxMode Hidden, IsDesignatedMode Visible; IsAux is then set true. A
                        // later entry with IsAux still true shows the aux layout under
                        // DclVmEndCapLamp.
                        if (!DclVmEndCapLamp.IsAux)
                        {
                            CurrentViewModel = DclVmAreaBeamInd;
                            SpaceETitle = Properties.Resources.TreeMenu_ABI;
                            DclVmEndCapLamp.IsAuxMode = Visibility.Hidden;
                            DclVmEndCapLamp.IsDesignatedMode = Visibility.Visible;
                        }

                        DclVmEndCapLamp.IsAux = true;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        // InitData and IsAuxEndCapLampVisibility run on both branches, even when
                        // the area beam indication view model is the current one.
                        DclVmEndCapLamp.InitData();
                        IsAuxEndCapLampVisibility = Visibility.Visible;
                        // The IsBusy check means that selecting this screen while the worker is
                        // running does not request a second run. This worker is not among those
                        // stopped when a screen is left.
                        if (!CAuxEndCapLamp.m_DclWorker.IsBusy)
                        {
                            CAuxEndCapLamp.m_DclWorker.RunWorkerAsync();
                        }
                        break;

                    case "CMutOverride":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmMutOverride;
                        // For this screen the flag is handed to the child view model instead of
                        // calling FocusCallBack. The child's copy is cleared first and set only
                        // when the main flag is set, so it mirrors the main flag's value at switch
                        // time.
                        DclVmMutOverride.IsTopPageHandler = false;
                        if (IsTopPageHandler)
                        {
                            DclVmMutOverride.IsTopPageHandler = true;
                        }
                        // The main flag is cleared after forwarding, so the child holds the only
                        // copy of the pending request.
                        IsTopPageHandler = false;
                        DclVmMutOverride.InitData();
                        DclVmMutOverride.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                        SpaceETitle = Properties.Resources.TreeMenu_MutOverride;
                        IsMutOverrideVisibility = Visibility.Visible;
                        break;

                    case "CMutSixSigmaAnalyze":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmMutSixSigmaAnalyze;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        DclVmMutSixSigmaAnalyze.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                        SpaceETitle = Properties.Resources.TreeMenu_MutStatistics;
                        // The statistics screen is refreshed on every entry, after it has been
                        // sized and titled.
                        DclVmMutSixSigmaAnalyze.UpdataView();
                        IsMutSixSigmaAnalyzeVisibility = Visibility.Visible;
                        break;

                    case "CFixBlanking":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmFixBlanking;
                        // Same forwarding of IsTopPageHandler to the child as for the override
                        // screen; the flat blanking and warning zone cases below do the same.
                        DclVmFixBlanking.IsTopPageHandler = false;
                        if (IsTopPageHandler)
                        {
                            DclVmFixBlanking.IsTopPageHandler = true;
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_FixBlank;
                        DclVmFixBlanking.InitData();
                        IsFixBlankingVisibility = Visibility.Visible;
                        break;

                    case "CFltBlanking":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmFltBlanking;
                        DclVmFltBlanking.IsTopPageHandler = false;
                        if (IsTopPageHandler)
                        {
                            DclVmFltBlanking.IsTopPageHandler = true;
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_FltBlank;
                        DclVmFltBlanking.InitData();
                        IsFltBlankingVisibility = Visibility.Visible;
                        break;

                    case "CPreReset":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmPreReset;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_PreReset;
                        DclVmPreReset.InitData();
                        IsPreResetVisibility = Visibility.Visible;
                        break;

                    case "CReducedResolution":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmReducedResolution;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_ReducedResolution;
                        DclVmReducedResolution.InitData();
                        IsReducedResolutionVisibility = Visibility.Visible;
                        break;

                    case "CWarningZone":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmWarningZone;
                        DclVmWarningZone.IsTopPageHandler = false;
                        if (IsTopPageHandler)
                        {
                            DclVmWarningZone.IsTopPageHandler = true;
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_WarringZone;
                        DclVmWarningZone.InitData();
                        IsWarningZoneVisibility = Visibility.Visible;
                        break;

                    case "CSlowResponse":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmSlowResponse;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_SlowResTime;
                        DclVmSlowResponse.InitData();
                        IsSlowResponseVisibility = Visibility.Visible;
                        break;

                    case "CResetSettings":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmResetSettings;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_Reset;
                        DclVmResetSettings.InitData();
                        IsResetSettingsVisibility = Visibility.Visible;
                        break;

                    case "CRangeSelection":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmRangeSelection;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_RangeSelection;
                        DclVmRangeSelection.InitData();
                        IsRangeSelectionVisibility = Visibility.Visible;
                        break;

                    case "CTeachingMethod":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmTeachingMethod;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_Teaching;
                        DclVmTeachingMethod.InitData();
                        IsTeachingVisibility = Visibility.Visible;
                        break;

                    case "CSettingRecovery":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmSettingRecovery;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_SettingRecovery;
                        // The recovery screen has no InitData call, unlike the neighbouring
                        // settings cases.
                        IsSettingRecoveryVisibility = Visibility.Visible;
                        break;

                    // The status screen is gated by ChangeToMonitorCheck like the monitor screens.
                    // It is not in the leave switch above, so no worker is stopped when it is
                    // left.
                    case "CSttsInfo":
                        if (ChangeToMonitorCheck())
                        {
                            // DataMonitorFunc(false) is called only when DbIsMonitoring is false,
                            // and the flag is then set true. While the flag stays true,
                            // re-entering the status screen skips both steps.
                            if (!DclAppInfo.DbIsMonitoring)
                            {
                                DataMonitorFunc(false);
                                DclAppInfo.DbIsMonitoring = true;
                            }

                            CallapseAllView();
                            IsOtherVisibility = Visibility.Visible;
                            CurrentViewModel = DclVmSttsInfo;

                            if (IsTopPageHandler)
                            {
                                FocusCallBack();
                            }
                            IsTopPageHandler = false;
                            SpaceETitle = Properties.Resources.OperatingStatusMonitoring;
                            DclVmSttsInfo.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);
                            IsSttsInfoVisibility = Visibility.Visible;
                        }
                        break;

                    // The log info case never reads or clears IsTopPageHandler and never calls
                    // FocusCallBack. A pending flag survives this switch and is consumed by the
                    // next screen that handles it.
                    case "CLogInfo":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmLogInfo;
                        SpaceETitle = Properties.Resources.TreeMenu_LogInfo;
                        DclVmLogInfo.InitData();
                        IsLogInfoVisibility = Visibility.Visible;
                        break;

                    case "CStableLightThreshold":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmStableLightTresh;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_Stable;
                        DclVmStableLightTresh.InitData();
                        IsStableLightThresholdVisibility = Visibility.Visible;
                        break;

                    // This is the one case the entry condition lets through even when it is
                    // already current, so InitData reruns on each selection.
                    case "CAreaBeamIndications":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmAreaBeamInd;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_ABI;
                        DclVmAreaBeamInd.InitData();
                        IsABIVisibility = Visibility.Visible;
                        break;

                    case "CVibrationDetection":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmVibDetect;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_Vibration;
                        DclVmVibDetect.InitData();
                        IsVibrationDetectionVisibility = Visibility.Visible;
                        break;

                    case "CExternalTestFunction":

                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmExtTestFuction;

                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        SpaceETitle = Properties.Resources.TreeMenu_ExternalTest;
                        DclVmExtTestFuction.InitData();
                        IsExternalTestFunctionVisibility = Visibility.Visible;
                        break;

                    // The three log history tags share one view model. The suffix picks the log
                    // kind by setting exactly one of IsError, IsWarning and IsIntelligentTap to
                    // true.
                    case "CLogsHistory_error":
                    case "CLogsHistory_warning":
                    case "CLogsHistory_intelligenttap":
                        CallapseAllView();
                        IsOtherVisibility = Visibility.Visible;
                        CurrentViewModel = DclVmLogsHistory;
                        if (IsTopPageHandler)
                        {
                            FocusCallBack();
                        }
                        IsTopPageHandler = false;
                        // Matching uses Contains on the tag: "CLogsHistory_warning" and
                        // "CLogsHistory_intelligenttap" match their own branches, and
                        // "CLogsHistory_error" contains neither word, so it falls through to the
                        // error branch.
                        if ((param as string).Contains("warning"))
                        {
                            SpaceETitle = Properties.Resources.TreeMenu_LogHistoryWarning;
                            DclVmLogsHistory.IsError = false;
                            DclVmLogsHistory.IsWarning = true;
                            DclVmLogsHistory.IsIntelligentTap = false;
                        }
                        else if ((param as string).Contains("intelligenttap"))
                        {
                            SpaceETitle = Properties.Resources.TreeMenu_LogHistoryIntelligentTap;
                            DclVmLogsHistory.IsError = false;
                            DclVmLogsHistory.IsWarning = false;
                            DclVmLogsHistory.IsIntelligentTap = true;
                        }
                        else
                        {
                            SpaceETitle = Properties.Resources.TreeMenu_LogHistoryError;
                            DclVmLogsHistory.IsError = true;
                            DclVmLogsHistory.IsWarning = false;
                            DclVmLogsHistory.IsIntelligentTap = false;
                        }
                        // Sizing and the three kind flags are set before UpdateView(false), so
                        // they are in place when that refresh runs.
                        DclVmLogsHistory.Resize(mainWindowActualWidth, mainWindowActualHeight, eSpaceActualWidth, eSpaceActualHeight);                        
                        // This line initialises the log info view model, not the logs history one,
                        // on every log history entry.
                        DclVmLogInfo.InitData();
                        DclVmLogsHistory.UpdateView(false);
                        IsLogsHistoryVisibility = Visibility.Visible;
                        break;
                }
                // Records the runtime type name of whichever view model is current after the
                // switch. When a monitor switch was refused or the tag matched no case, that is
                // still the previous screen.
                DstrSubViewName = CurrentViewModel.GetType().Name;

                // UpdateView(true) runs on every request that passed the entry condition,
                // including refused and unmatched ones.
                UpdateView(true);
            }
        }

        /// <summary>
        /// 子ビューの表示可否を非表示に設定する
        /// </summary>
        private void CallapseAllView()
        {
            // Each case that goes on to show a screen calls this first, so afterwards only the
            // target's flag is Visible. All 26 child flags listed here are collapsed;
            // IsOtherVisibility is left alone and each case sets it. A new screen needs its flag
            // added here, or it would stay visible beside the next screen.
            IsTopVisibility = Visibility.Collapsed;
            IsABIVisibility = Visibility.Collapsed;
            IsAuxEndCapLampVisibility = Visibility.Collapsed;
            IsExternalTestFunctionVisibility = Visibility.Collapsed;
            IsFixBlankingVisibility = Visibility.Collapsed;
            IsFltBlankingVisibility = Visibility.Collapsed;
            IsIncidentLightChartVisibility = Visibility.Collapsed;
            IsIncidentLightListVisibility = Visibility.Collapsed;
            IsInterferenceLightChartVisibility = Visibility.Collapsed;
            IsInterferenceLightListVisibility = Visibility.Collapsed;
            IsInterlockEDMVisibility = Visibility.Collapsed;
            IsLogsHistoryVisibility = Visibility.Collapsed;
            IsLogInfoVisibility = Visibility.Collapsed;
            IsMutOverrideVisibility = Visibility.Collapsed;
            IsMutSixSigmaAnalyzeVisibility = Visibility.Collapsed;
            IsPreResetVisibility = Visibility.Collapsed;
            IsReducedResolutionVisibility = Visibility.Collapsed;
            IsSettingRecoveryVisibility = Visibility.Collapsed;
            IsSlowResponseVisibility = Visibility.Collapsed;
            IsStableLightThresholdVisibility = Visibility.Collapsed;
            IsSttsInfoVisibility = Visibility.Collapsed;
            IsVibrationDetectionVisibility = Visibility.Collapsed;
            IsWarningZoneVisibility = Visibility.Collapsed;
            IsRangeSelectionVisibility = Visibility.Collapsed;
            IsResetSettingsVisibility = Visibility.Collapsed;
            IsTeachingVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// メニューのフォーカスを失ったとき呼ばれる（メニューの選択をはずす）
        /// </summary>
        private void LostFocusExe()
        {
            // After UpdateTreeView has run, MenuModel holds a single root node. The two early
            // returns cover an empty collection and a root without children.
            if (MenuModel.Count == 0)
            {
                return;
            }

            if (MenuModel[0].Children.Count == 0)
            {
                return;
            }

            // Only the second and third levels under the first root are cleared: child is a group
            // or the top page entry, and baby is a screen entry under a group. The root node
            // itself keeps its selection.
            foreach (var child in MenuModel[0].Children)
            {
                // メニューの2階層目の場合
                foreach (var baby in child.Children)
                {
                    // 3層目の場合
                    if (baby.IsSelected)
                    {
                        baby.IsSelected = false;
                    }
                }
                if (child.IsSelected)
                {
                    // 2階層目が選択状態の場合
                    child.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// コマンドリセットレイアウト実行時処理を定義する。
        /// </summary>
        private void ResetLayoutCommandExecute()
        {
            // Switches to the top page through the command first. The layouts are reset only if
            // the top page is current afterwards, either because the switch happened or because
            // the top page was already shown.
            ChangeViewCommand.Execute("CTopPage");
            if (CurrentViewModel == DclVmTopPage)
            {
                // The shared saved layout is reset first, then the five child view models that
                // hold their own layout state are told. The null-conditional call then notifies
                // ResetLayoutCallBack and skips it when nothing is subscribed.
                Common.Serialization.ResetCurrentLayout();
                DclVmEndCapLamp.LayoutResetCallBack();
                DclVmFixBlanking.LayoutResetCallBack();
                DclVmFltBlanking.LayoutResetCallBack();
                DclVmMutOverride.LayoutResetCallBack();
                DclVmWarningZone.LayoutResetCallBack();
                ResetLayoutCallBack?.Invoke();
            }

            // The tree is rebuilt whether or not the reset ran.
            UpdateTreeView();
        }

        /// <summary>
        /// メニュービューのツリービューを更新する。
        /// </summary>
        private void UpdateTreeView()
        {
            // A new collection replaces the old one rather than being cleared, so each call
            // rebuilds the whole menu from fresh nodes. Earlier selection and expansion state is
            // not carried over.
            MenuModel = new ObservableCollection<Common.TreeModel.TreeNodeModel>();
            var application = new Common.TreeModel.TreeNodeModel();
            // The root label is a fixed literal rather than a resource. The root is expanded so
            // its groups are visible as soon as the tree is shown.
            application.cName = @"Aplication";
            application.IsExpanded = true;
            var topPage = new Common.TreeModel.TreeNodeModel();
            topPage.cName = Properties.Resources.TopPage;
            // Each selectable node's Tag is the exact name ShowCurrentView switches on; group
            // nodes are never given a Tag.
            topPage.Tag = "CTopPage";
            // The top page entry is always the first child. The groups follow in call order:
            // monitoring, statistics and maintenance, IO settings and lamp settings, then the
            // safety function and operation state groups.
            application.Children.Add(topPage);

            // 監視
            Monitoring(application);

            // メンテナンス
            Maintenance(application);

            // ＩＯ設定
            IOsetteing(application);
            
            // ＳＯ機能
            SdfetyFunc(application);

            // ＯＰＥＲＡＴＩＯＮＳＴＡＴＥ
            OperationState(application);
            
            // The root is added last, after all groups are attached, so the collection ends up
            // holding exactly this one node.
            MenuModel.Add(application);
        }

        /// <summary>
        /// 監視を更新する
        /// </summary>
        /// <param name="AplicationNode">アプリケーションノード</param>
        private void Monitoring(Common.TreeModel.TreeNodeModel AplicationNode)
        {
            // 必要なビューがあるっぽいかチェック
            if (IsEnableViewModel(DclVmIncidentLightChart) || IsEnableViewModel(DclVmSttsInfo))
            {
                // The monitor group appears when either the chart view model or the status view
                // model is enabled. Inside it, the four chart and list entries are added
                // unconditionally, so they appear even when only the status view model is enabled.
                var monitor = new Common.TreeModel.TreeNodeModel();
                monitor.cName = Properties.Resources.TreeMenu_Monitor;
                monitor.IsExpanded = true;

                // 受光レベルグラフ
                var recvChart = new Common.TreeModel.TreeNodeModel();
                recvChart.cName = Properties.Resources.TreeMenu_RecvChart;
                recvChart.Tag = "CIncidentLighChart";
                monitor.Children.Add(recvChart);

                // 受光レベル一覧
                var recvList = new Common.TreeModel.TreeNodeModel();
                recvList.cName = Properties.Resources.TreeMenu_RecvList;
                recvList.Tag = "CIncidentLighList";
                monitor.Children.Add(recvList);

                // 干渉差グラフ
                var distChart = new Common.TreeModel.TreeNodeModel();
                distChart.cName = Properties.Resources.TreeMenu_DistChart;
                distChart.Tag = "CInterferenceLightChart";
                monitor.Children.Add(distChart);

                // 干渉差一覧
                var distList = new Common.TreeModel.TreeNodeModel();
                distList.cName = Properties.Resources.TreeMenu_DistList;
                distList.Tag = "CInterferenceLightList";
                monitor.Children.Add(distList);

                // 動作状態モニタ－
                if (IsEnableViewModel(DclVmSttsInfo))
                {
                    // The status entry needs both an enabled status view model and a true
                    // IsReceiver value for the selected channel. Example: with the status view
                    // model enabled but IsReceiver false for DISelectChannel, the group holds only
                    // the four chart and list entries.
                    if (DclIFU.IsReceiver[DclAppInfo.DISelectChannel])
                    {
                        var stts = new Common.TreeModel.TreeNodeModel();
                        stts.cName = Properties.Resources.OperatingStatusMonitoring;
                        stts.Tag = "CSttsInfo";
                        monitor.Children.Add(stts);
                    }
                }

                AplicationNode.Children.Add(monitor);
            }
        }

        /// <summary>
        /// メンテナンスを更新する
        /// </summary>
        /// <param name="AplicationNode">アプリケーションノード</param>
        private void Maintenance(Common.TreeModel.TreeNodeModel AplicationNode)
        {
            // ＳＩＸ　Ｓｉｇｍａ　解析
            if (IsEnableViewModel(DclVmMutSixSigmaAnalyze))
            {
                // This group is built apart from maintenance and holds a single entry tagged
                // "CMutSixSigmaAnalyze".
                var sixsigma = new Common.TreeModel.TreeNodeModel();
                sixsigma.cName = Properties.Resources.TreeMenu_Statistics;
                sixsigma.IsExpanded = true;
                var sixsigmachild = new Common.TreeModel.TreeNodeModel();
                sixsigmachild.cName = Properties.Resources.TreeMenu_MutStatistics;
                sixsigmachild.Tag = "CMutSixSigmaAnalyze";
                sixsigma.Children.Add(sixsigmachild);
                AplicationNode.Children.Add(sixsigma);
            }

            // メンテナンス
            if (IsEnableViewModel(DclVmLogsHistory) || IsEnableViewModel(DclVmVibDetect))
            {
                // The maintenance group appears when either the logs history or the vibration view
                // model is enabled. The three log history entries and the log info entry are then
                // always added; only the vibration entry is checked again.
                var maintenance = new Common.TreeModel.TreeNodeModel();
                maintenance.cName = Properties.Resources.TreeMenu_Maintenance;
                maintenance.IsExpanded = true;

                // エラー発生履歴
                var errlog = new Common.TreeModel.TreeNodeModel();
                errlog.cName = Properties.Resources.TreeMenu_LogHistoryError;
                // The three "CLogsHistory_" tags all open the same view model; ShowCurrentView
                // tells them apart by their suffix.
                errlog.Tag = "CLogsHistory_error";
                maintenance.Children.Add(errlog);

                // 警報発生履歴
                var alertlog = new Common.TreeModel.TreeNodeModel();
                alertlog.cName = Properties.Resources.TreeMenu_LogHistoryWarning;
                alertlog.Tag = "CLogsHistory_warning";
                maintenance.Children.Add(alertlog);

                var tapLog = new Common.TreeModel.TreeNodeModel();
                tapLog.cName = Properties.Resources.TreeMenu_LogHistoryIntelligentTap;
                tapLog.Tag = "CLogsHistory_intelligenttap";
                maintenance.Children.Add(tapLog);

                // テストログ
                var log = new Common.TreeModel.TreeNodeModel();
                log.cName = Properties.Resources.TreeMenu_LogInfo;
                log.Tag = "CLogInfo";
                maintenance.Children.Add(log);

                // 振動検知動作
                if (IsEnableViewModel(DclVmVibDetect))
                {
                    var vibdetect = new Common.TreeModel.TreeNodeModel();
                    vibdetect.cName = Properties.Resources.Vibration_Title;
                    vibdetect.Tag = "CVibrationDetection";
                    maintenance.Children.Add(vibdetect);
                }
                AplicationNode.Children.Add(maintenance);
            }
        }

        /// <summary>
        /// ＩＯ設定を更新する
        /// </summary>
        /// <param name="AplicationNode">アプリケーションノード</param>
        private void IOsetteing(Common.TreeModel.TreeNodeModel AplicationNode)
        {
            // ＩＯ設定
            var io = new Common.TreeModel.TreeNodeModel();
            io.cName = Properties.Resources.TreeMenu_IOSetting;
            io.IsExpanded = true;
            // Each IO entry is added only when its own view model is enabled.
            if (IsEnableViewModel(DclVmInterlock))
            {
                var interlock = new Common.TreeModel.TreeNodeModel();
                interlock.cName = Properties.Resources.TreeMenu_EDM;
                interlock.Tag = "CInterlockEDM";
                io.Children.Add(interlock);
            }
            if (IsEnableViewModel(DclVmEndCapLamp))
            {
                var extLamp = new Common.TreeModel.TreeNodeModel();
                extLamp.cName = Properties.Resources.TreeMenu_Aux;
                // "CAuxEndCapLamp" appears twice in the tree: here under IO with the TreeMenu_Aux
                // label, and again under lamp settings with TreeMenu_Lamp. Both entries open the
                // same switch case and depend on the same enable check.
                extLamp.Tag = "CAuxEndCapLamp";
                io.Children.Add(extLamp);
            }
            if (IsEnableViewModel(DclVmResetSettings))
            {
                var reset = new Common.TreeModel.TreeNodeModel();
                reset.cName = Properties.Resources.TreeMenu_Reset;
                reset.Tag = "CResetSettings";
                io.Children.Add(reset);
            }
            if (IsEnableViewModel(DclVmTeachingMethod))
            {
                var teaching = new Common.TreeModel.TreeNodeModel();
                teaching.cName = Properties.Resources.TreeMenu_Teaching;
                teaching.Tag = "CTeachingMethod";
                io.Children.Add(teaching);
            }
            if (IsEnableViewModel(DclVmExtTestFuction))
            {
                var exttestfunc = new Common.TreeModel.TreeNodeModel();
                exttestfunc.cName = Properties.Resources.TreeMenu_ExternalTest;
                exttestfunc.Tag = "CExternalTestFunction";
                io.Children.Add(exttestfunc);
            }
            

            // The IO group is attached only when at least one entry was added, so no header
            // without entries shows in the menu.
            if (io.Children.Count != 0)
            {
                AplicationNode.Children.Add(io);
            }

            // ランプ設定
            var lamp = new Common.TreeModel.TreeNodeModel();
            // The lamp group follows the same rule: it is built first and attached only if it ends
            // up non-empty.
            lamp.cName = Properties.Resources.TreeMenu_LampSetting;
            lamp.IsExpanded = true;
            if (IsEnableViewModel(DclVmEndCapLamp))
            {
                var extLamp = new Common.TreeModel.TreeNodeModel();
                extLamp.cName = Properties.Resources.TreeMenu_Lamp;
                extLamp.Tag = "CAuxEndCapLamp";
                lamp.Children.Add(extLamp);
            }
            if (IsEnableViewModel(DclVmAreaBeamInd))
            {
                var abi = new Common.TreeModel.TreeNodeModel();
                abi.cName = Properties.Resources.TreeMenu_ABI;
                abi.Tag = "CAreaBeamIndications";
                lamp.Children.Add(abi);
            }

            if (lamp.Children.Count != 0)
            {
                AplicationNode.Children.Add(lamp);
            }
        }

        #endregion
    }
}
