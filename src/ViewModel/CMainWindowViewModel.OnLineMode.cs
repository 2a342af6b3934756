/*
 * Sets the main window's enable flags for commands and function views from the sensor mode and
 * read state held in DclAppInfo, for the target that DiTarget selects. An outer switch on the mode
 * turns on a fixed set of commands. An inner switch on the read state decides how many function
 * views are checked through IsEnableFunc, and each call gets the view type, DiTarget, the mode,
 * the read state and that target's entry of DeFunctionListModel. Flags that a path does not assign
 * keep their earlier value, because nothing here clears them first. After the switch, monitoring
 * is stopped for modes other than NORMAL, LOCKOUT and TEACHNG_DIP, and a TAP-only start then
 * overrides several flags set above.
 */
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.ViewModel
{
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        /// オンラインモード操作
        /// </summary>
        private void OnLineMode(int DiTarget)
        {

            // Every named ESensorMode value has a case and there is no default, so a value outside
            // the enum changes no flag in this switch and goes straight to the checks after it.
            switch (DclAppInfo.DeSensorMode)
            {
                // NONE only turns login off and leaves every other flag as it was; the check after
                // the switch still stops monitoring, because NONE is not one of the three modes it
                // spares.
                case ESensorMode.NONE:
                    IsEnableLogin = false;
                    break;
                // NORMAL and LOCKOUT share one body: reading from the sensor and the monitor stay
                // available, clearing the password is turned off, and writing to the sensor is not
                // touched at all.
                case ESensorMode.NORMAL:
                case ESensorMode.LOCKOUT:
                    {
                        IsEnableF3SGRead = true;
                        IsEnableMonitor = true;
                        IsEnableClrPass = false;
                        // These three views (status info, six sigma analysis, log info) are
                        // evaluated before the read-state switch, so they are refreshed in every
                        // read state of these two modes, INIT included.
                        IsEnableSttsInfo = IsEnableFunc(EFuncViewType.STTSINFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableMutStatics = IsEnableFunc(EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        // The read state only widens what is evaluated; it never turns off a view
                        // that the lines above enabled.
                        switch (DclAppInfo.DeReadState)
                        {
                            // Right after start only the received-light view is evaluated, and all
                            // the setting views keep whatever value they held before this call.
                            case ReadState.INIT:
                                //起動直後
                                IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                break;
                            // Unlike the setting-mode switches further down, READ_COMP_MONITOR
                            // joins the completed-read group here, so a monitor-only read in
                            // NORMAL or LOCKOUT also evaluates the full set of setting views.
                            case ReadState.READ_COMP_MONITOR:
                            case ReadState.READ_COMP_USER:  //ユーザ設定モードで読込完了
                            case ReadState.READ_COMP_USER_MONITOR:  //ユーザ設定モードで監視中
                            case ReadState.READ_COMP_ADMIN:  //管理者設定モードで読込完了
                            case ReadState.READ_COMP_ADMIN_MONITOR:  //管理者設定モードで監視中
                                {
                                    // In these modes the received-light flag is checked against
                                    // INCIDENT_CHART, the same as in the INIT case above.
                                    IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                   IsEnableExtTestFunc = IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
									// PSDI goes through IsEnableFuncPSDI, which takes no view
									// type, rather than IsEnableFunc with PSDI_LIST.
									IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);


                                    // Print and list are switched on directly once a read has
                                    // completed, without going through the per-view check.
                                    IsEnablePrint = true;
                                    IsEnableList = true;
                                    break;
                                }
                            // Any read state not listed, for example READ_COMP_MONITOR in a mode
                            // where it has no case, leaves only the three views evaluated before
                            // this switch refreshed.
                            default:
                                break;
                        }
                        break;
                    }
                // User setting mode adds writing to the sensor and clearing the password on top of
                // the NORMAL set, in every read state.
                case ESensorMode.SETTING_USER:  //ユーザ設定モードに切り替えた
                    {
                        //状態モニタ起動可能
                        IsEnableF3SGRead = true;
                        IsEnableF3SGWrite = true;
                        IsEnableMonitor = true;
                        IsEnableClrPass = true;
                        // Evaluated for every read state so that INIT also gets a value. In the
                        // admin read states below it is overwritten at 691, so the later
                        // assignment is the one that counts.
                        IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableSttsInfo = IsEnableFunc(EFuncViewType.STTSINFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableMutStatics = IsEnableFunc(EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        // This switch has no case for READ_COMP_MONITOR and no default, so in that
                        // state only the flags set above this switch change.
                        switch (DclAppInfo.DeReadState)
                        {
                            // INIT stops here, so unlike NORMAL the log info view is not evaluated
                            // in user setting mode until a read completes.
                            case ReadState.INIT:
                                break;
                            case ReadState.READ_COMP_USER:
                            case ReadState.READ_COMP_USER_MONITOR: //ユーザ設定モードで監視中
                                // Save As is enabled as soon as a read completes. Save
                                // additionally needs IsSaveLocate, and once set true nothing in
                                // this method sets it back to false.
                                IsEnableSaveAs = true;
                                if (DclAppInfo.IsSaveLocate)
                                {
                                    //初期動作の都合上「SAVE」ボタンは最初は有効にしない
                                    IsEnableSave = true;
                                }
                                // Recomputed with the same arguments as 645, so within this case
                                // the result matches the earlier one.
                                IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableExtTestFunc = IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
								// Same PSDI check as in the NORMAL path, again with no view type
								// argument.
								IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                                IsEnablePrint = true;
                                IsEnableList = true;
                                break;
                            // Admin read states in user setting mode enable the same commands as
                            // the user read states, but with a different received-light check
                            // below.
                            case ReadState.READ_COMP_ADMIN:  //管理者設定モードで読込完了
                            case ReadState.READ_COMP_ADMIN_MONITOR:  //管理者設定モードで監視中
                                IsEnableSaveAs = true;
                                if (DclAppInfo.IsSaveLocate)
                                {
                                    //初期動作の都合上「SAVE」ボタンは最初は有効にしない
                                    IsEnableSave = true;
                                }
                                // Only on this path is the received-light flag checked against
                                // INCIDENT_LIST instead of INCIDENT_CHART. For example,
                                // SETTING_USER with READ_COMP_ADMIN first gets the chart result at
                                // 645, which this line then replaces with the list result.
                                IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_LIST, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableExtTestFunc = IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
								IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                                // As in the other completed-read cases, print and list do not
                                // depend on the per-view checks.
                                IsEnablePrint = true;
                                IsEnableList = true;
                                break;
                        }
                        break;
                    }
                // The admin, factory, developer and teaching-tool modes share one body;
                // IsCheckedTeachiIn decides between locking the window down and enabling the full
                // admin set.
                case ESensorMode.SETTING_ADMIN:  //管理者設定モードに切り替えた
                case ESensorMode.SETTING_FACTORY:  //ファクトリ設定モードに切り替え
                case ESensorMode.SETTING_DEV:  //開発設定モードに切り替え
                case ESensorMode.TEACHING_TOOL:  //ティーチング接続
                    {
                        // When the teach-in check is true, only these five flags are turned off.
                        // No function view is evaluated and the others keep their earlier values,
                        // though the check after the switch still stops monitoring.
                        if (IsCheckedTeachiIn())
                        {
                            IsEnableLogin = false;
                            IsEnableLogout = false;
                            IsEnableLang = false;
                            IsEnableAbout = false;
                            IsEnableList = false;
                        }
                        else
                        {
                            //状態モニタ起動可能
                            IsEnableFileOpen = true;
                            // Save and Save As here depend only on a file having been read, not on
                            // the read state, so they can be on even in INIT. The admin read-state
                            // case below can also enable them.
                            if (DclAppInfo.IsFileRead)
                            {
                                IsEnableSave = true;
                                IsEnableSaveAs = true;
                            }
                            IsEnableF3SGRead = true;
                            IsEnableF3SGWrite = true;
                            IsEnableMonitor = true;
                            IsEnableChgPass = true;
                            // Recovery setting is enabled here for all four modes, but under a
                            // TAP-only start the block at the end resets it to false unless the
                            // mode is SETTING_ADMIN.
                            IsEnableSetRecovery = true; 
                            IsEnableSttsInfo = IsEnableFunc(EFuncViewType.STTSINFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                            IsEnableMutStatics = IsEnableFunc(EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                            // There is no default and no case for any other read state, so such
                            // states leave only the flags set above unchanged.
                            switch (DclAppInfo.DeReadState)
                            {
                                // INIT and READ_COMP_MONITOR share the narrow path: only received
                                // light is evaluated, and print depends on the three conditions
                                // below.
                                case ReadState.INIT:
                                case ReadState.READ_COMP_MONITOR:
                                    IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    //ミューティングタイマー設定が表示の場合は印刷ボタン
                                    if (DclAppInfo.IsFileRead && DclVmMutOverride.IsDisplayedTimeSetSettingView() && isOtherVisibility == System.Windows.Visibility.Visible)
                                    {
                                        // Print is enabled only when a file has been read, the
                                        // override view reports its timer setting view as
                                        // displayed, and isOtherVisibility is Visible. If any one
                                        // of these fails, print keeps its earlier value.
                                        IsEnablePrint = true;
                                    }
                                    break;
                                // User read states evaluate the full set but do not touch Save or
                                // Save As here; those depend only on IsFileRead at 734.
                                case ReadState.READ_COMP_USER:  //ユーザ設定モードで読込完了
                                case ReadState.READ_COMP_USER_MONITOR:  //ユーザ設定モードで監視中
                                    IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableExtTestFunc = IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
									// Same PSDI check as in the other completed-read paths.
									IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                                    IsEnablePrint = true;
                                    IsEnableList = true;
                                    break;
                                // In admin read states Save As is enabled even without a file
                                // read. Save is enabled when IsSaveLocate is true, or already by
                                // 736 when a file has been read.
                                case ReadState.READ_COMP_ADMIN:  //管理者設定モードで読込完了
                                case ReadState.READ_COMP_ADMIN_MONITOR:  //管理者設定モードで監視中
                                    IsEnableSaveAs = true;
                                    if (DclAppInfo.IsSaveLocate)
                                    {
                                        //初期動作の都合上「SAVE」ボタンは最初は有効にしない
                                        IsEnableSave = true;
                                    }
                                    // In these modes the received-light flag uses INCIDENT_CHART
                                    // even for admin read states, unlike SETTING_USER at 691.
                                    IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableInterlockEMD = IsEnableFunc(EFuncViewType.INTERLOCK_EDM, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAuxEndCap = IsEnableFunc(EFuncViewType.AUX_ENDCAP, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableMutOverride = IsEnableFunc(EFuncViewType.MUT_OVERRIDE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnablePreReset = IsEnableFunc(EFuncViewType.PRE_RESET, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableReduceResolution = IsEnableFunc(EFuncViewType.REDUCED_RESOLUTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableSlowResTime = IsEnableFunc(EFuncViewType.SLOW_RESPONSE, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFixBlanking = IsEnableFunc(EFuncViewType.FIX_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableFltBlanking = IsEnableFunc(EFuncViewType.FLT_BLANKING, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableWarningZone = IsEnableFunc(EFuncViewType.WARNING_AREA, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableVibDetection = IsEnableFunc(EFuncViewType.VIB_DETECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableStableLightTreshold = IsEnableFunc(EFuncViewType.STA_LIGHT_THRESHOLD, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableAreaBeamIndicator = IsEnableFunc(EFuncViewType.ABI, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableExtTestFunc = IsEnableFunc(EFuncViewType.EXTTESTFUNCTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableRangeSelection = IsEnableFunc(EFuncViewType.RANGE_SELECTION, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableResetSettings = IsEnableFunc(EFuncViewType.RESET_SETTINGS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                                    IsEnableTeaching = IsEnableFunc(EFuncViewType.TEACHIN, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
									IsEnablePSDI = IsEnableFuncPSDI(DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                                    // Print and list become available once an admin read has
                                    // completed.
                                    IsEnablePrint = true;
                                    IsEnableList = true;
                                    break;
                            }
                            break;
                        }
                        break;
                    }
                // The DIP connection turns login and logout off and enables the monitor, but
                // reading, writing, saving and the setting views are not touched, so they keep
                // their earlier values.
                case ESensorMode.TEACHNG_DIP:
                    {
                        //ティーチングDIP接続
                        IsEnableLogin = false;
                        IsEnableLogout = false;
                        IsEnableMonitor = true;
                        // Four views are evaluated here regardless of read state, since this case
                        // has no inner switch.
                        IsEnableRecvLight = IsEnableFunc(EFuncViewType.INCIDENT_CHART, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableLogInfo = IsEnableFunc(EFuncViewType.LOG_INFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableSttsInfo = IsEnableFunc(EFuncViewType.STTSINFO, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);
                        IsEnableMutStatics = IsEnableFunc(EFuncViewType.MUT_SIX_SIGMA_ANALAYSIS, DiTarget, DclAppInfo.DeSensorMode, DclAppInfo.DeReadState, DclAppInfo.DeFunctionListModel[DiTarget]);

                        // The list is enabled unconditionally in this mode, while print is left
                        // unchanged.
                        IsEnableList = true;
                        break;
                    }
            }

            // Only NORMAL, LOCKOUT and TEACHNG_DIP keep the current monitoring state. Every other
            // mode, NONE included, stops it here, even though the setting modes set
            // IsEnableMonitor true above, so the monitor button stays enabled while monitoring is
            // off.
            if (DclAppInfo.DeSensorMode != ESensorMode.NORMAL && DclAppInfo.DeSensorMode != ESensorMode.TEACHNG_DIP && DclAppInfo.DeSensorMode != ESensorMode.LOCKOUT)
            {
                // The flag and the icon change together so that the toolbar icon shows the
                // monitoring state that was just cleared.
                DclAppInfo.DbIsMonitoring = false;

                IconMonitor = DclImgMonitorOFF;
            }

            //TAPから起動時
            if (DclIFU.IsOnlyTAP)
            {
                // These overrides come after the switch so that they win over whatever the switch
                // assigned: with a TAP-only start, received light, status info and the monitor are
                // always off, whatever the mode.
                IsEnableRecvLight = false;
                IsEnableSttsInfo = false;
                IsEnableMonitor = false;
                // The recovery view's sensor flag is assigned on every call, false here and true
                // at 859, so it never keeps a value from an earlier call.
                DclVmSettingRecovery.IsEnableSetRecoverySensor = false;
                // Only SETTING_ADMIN keeps recovery setting enabled. For example, SETTING_FACTORY
                // sets it true at 743 and it is set back to false at 854. NORMAL, which never
                // touches it in the switch, also ends with it false.
                if (DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                {
                    IsEnableSetRecovery = true;
                }
                else
                {
                    IsEnableSetRecovery = false;
                }
            }
            else
            {
                // Without a TAP-only start, recovery setting itself is left as the switch set it;
                // only the sensor flag is turned on.
                DclVmSettingRecovery.IsEnableSetRecoverySensor = true;
            }
        }
    }
}
