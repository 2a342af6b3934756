/*
 * Checks that configurable functions of a multi-channel sensor setup do not conflict with each
 * other, such as pre-reset, interlock, PSDI, muting, ABI output, teach-in, fixed and floating
 * blanking, reduced resolution and warning zones. Every rule reads the current configuration from
 * static state on CMainWindowViewModel at call time. CheckFunctionLimitation is the screen-level
 * entry point: it runs each pairwise rule that involves the named view, posts a warning message
 * for each conflict and returns false if any rule fails. The public IsIllegal* methods answer
 * per-function questions, where true means a conflict, by combining the same private Check* rules,
 * where true means no conflict, with small get* helpers. The field DbIsAllCh is the only instance
 * state, and it carries the channel scope of the last CheckFunctionLimitation call into
 * IsIllegalABI and IsIllegalTeaching.
 */
using System.Windows;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// Holds no configuration of its own. Each result depends on what the UI has written into the
    /// CMainWindowViewModel statics before the call, so checks must run after those values are
    /// updated.
    /// </summary>
    public class CFunctionLimitation
    {
        #region Variables
        /// <summary>
        /// Channel scope for the channel-based checks. True scans every connected channel (0 to
        /// DiConnection-1); false checks only the selected channel. It is set on each
        /// CheckFunctionLimitation call and is false until the first call.
        /// </summary>
        private bool DbIsAllCh;
        #endregion

        #region CFunctionLimitation
        public CFunctionLimitation()
        {

        }
        #endregion

        #region CheckFunctionLimitation
        /// <summary>
        /// Returns true only if every rule tied to DstrCurrentViewModel passes. Each pairwise block
        /// runs when the view name is one of the two screens the rule involves, or
        /// "CSettingListViewModel", which matches every block. An empty string matches only the
        /// float/reduced block and also triggers UpdateFltSave. DstrCurrentViewModel must not be
        /// null, because Equals is called on it.
        /// </summary>
        public bool CheckFunctionLimitation(string DstrCurrentViewModel)
        {
            bool DbResult = true;

            // Only the settings list view checks all channels. Every other view, including "",
            // limits the channel-based checks to DISelectChannel. For example, with 3 connected
            // channels and channel 1 selected, the settings list checks 0, 1 and 2, while other
            // views check only 1.
            if (DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                DbIsAllCh = true;
            }
            else
            {
                DbIsAllCh = false;
            }

            // Intelock & PSDI
            if (DstrCurrentViewModel.Equals("CInterlockEDMViewModel") || DstrCurrentViewModel.Equals("PSDIViewModel") ||
                DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Runs for the muting view as well, because the muting setting decides which
                // interlock flags CheckInterlockPSDI reads.
                if (CheckInterlockPSDI() == false)
                {
                    // Interlock & PSDI Function Limitation Check

                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Intelock_PSDI); // Warning Message

                    // A failure does not stop the method. Later blocks still run and post their
                    // own messages, and DbResult is only ever cleared here, so one failure makes
                    // the final result false.
                    DbResult = false;
                }
            }

            // Preset
            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CFixBlankingViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Pre-reset is a single global setting. Only the fixed-blanking side is per
                // channel, so the scope flag controls which channels' zones are inspected.
                if (CheckPreresetFix(DbIsAllCh) == false)
                {
                    // Preset & Fixed check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Fix); // Warning Message

                    DbResult = false;
                }
            }

            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CFltBlankingViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Uses the per-channel float flags in CMainWindowViewModel.DbFltFunc, not the
                // saved float blanking objects.
                if (CheckPreresetFlt(DbIsAllCh) == false)
                {
                    // Preset & Float Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Float); // Warning Message

                    DbResult = false;
                }
            }

            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CMutOverrideViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Both sides of this rule are global, so it takes no channel scope.
                if (CheckPreresetMut() == false)
                {
                    // Preset & Mut Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Muting); // Warning Message

                    DbResult = false;
                }

            }

            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CAreaBeamIndicationsViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when pre-reset is on and the ABI output mode is INPUT_LINKAGE.
                if (CheckPreresetABIInputlinkage() == false)
                {
                    // Preset & ABI Input Linkage Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_ABIInput); // Warning Message

                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("PSDIViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Only DOUBLE_BREAK and SINGLE_BREAK count as PSDI being active for this rule.
                if (CheckPreresetPSDI() == false)
                {
                    // Preset & PSDI Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_PSDI);

                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CTeachingMethodViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                if (CheckPreresetTeachin() == false)
                {
                    // Preset & Teach-in method Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Teachin);

                    DbResult = false;
                }
            }

            if (DstrCurrentViewModel.Equals("CPreResetViewModel") || DstrCurrentViewModel.Equals("CInterlockEDMViewModel") ||
                DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Listed under the muting view too, because muting switches the interlock check
                // between the start/restart mute interlock flags and the plain start/restart
                // flags.
                if (CheckInterlockPrereset() == false)
                {
                    // Preset & Interlock Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Intelock_Prereset);
                    DbResult = false;
                }
            }



            // Floting 
            if (DstrCurrentViewModel.Equals("CFltBlankingViewModel") || DstrCurrentViewModel.Equals("CAreaBeamIndicationsViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Reads the global float blanking function object and its
                // lockout-disabled-by-writing flag, not the per-channel float arrays.
                if (CheckABIFlt(DbIsAllCh) == false)
                {
                    // Flt & ABI LockOutDisable Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Flt_ABI);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CFltBlankingViewModel") || DstrCurrentViewModel.Equals("CTeachingMethodViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when float blanking with lockout disabled by writing is combined with the
                // TEACH_IN_SW_AND_WIRED teach-in method.
                if (CheckTeachingFlt(DbIsAllCh) == false)
                {
                    // Flt & Teaching LockOutDisable Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Flt_Teaching);
                    DbResult = false;
                }
            }

            // Muting
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CAreaBeamIndicationsViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when muting is set and the ABI output mode is INPUT_LINKAGE.
                if (CheckABIInputlinkageMut() == false)
                {
                    // ABI & Muting Input Linkage
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_ABIInput_Muting);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("PSDIViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when muting is set and PSDI is DOUBLE_BREAK or SINGLE_BREAK.
                if (CheckMutPSDI() == false)
                {
                    // Muting & PSDI
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_PSDI);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CTeachingMethodViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when muting is set and the teach-in method is TEACH_IN_SW_AND_WIRED.
                if (CheckTeachingMut() == false)
                {
                    // Muting & Teaching
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_Teaching);
                    DbResult = false;
                }
            }

            // PSDI
            if (DstrCurrentViewModel.Equals("PSDIViewModel") || DstrCurrentViewModel.Equals("CAreaBeamIndicationsViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when PSDI is DOUBLE_BREAK or SINGLE_BREAK and the ABI output mode is
                // INPUT_LINKAGE.
                if (CheckABIInputlinkagePSDI() == false)
                {
                    // PSDI & ABI
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_ABIInput_PSDI);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("PSDIViewModel") || DstrCurrentViewModel.Equals("CTeachingMethodViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when PSDI is DOUBLE_BREAK or SINGLE_BREAK and the teach-in method is
                // TEACH_IN_SW_AND_WIRED.
                if (CheckPSDITeaching() == false)
                {
                    // PSDI & Teaching
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_PSDI_Teaching);
                    DbResult = false;
                }
            }

            // Teaching
            if (DstrCurrentViewModel.Equals("CTeachingMethodViewModel") || DstrCurrentViewModel.Equals("CAreaBeamIndicationsViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when the teach-in method is TEACH_IN_SW_AND_WIRED and the ABI output mode
                // is INPUT_LINKAGE.
                if (CheckABIInputlinkageTeaching() == false)
                {
                    // ABI & Teaching
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_ABI_Teaching);
                    DbResult = false;
                }
            }

            // Reduced
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CReducedResolutionViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Muting is global and reduced resolution is per channel. Any scanned channel with
                // reduced resolution on fails while muting is set.
                if (CheckMutReducedResolution(DbIsAllCh) == false)
                {
                    // Muting & Reduced Resolution
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_Reduced);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CFltBlankingViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // The rule only bites for V100 sensors, decided by the selected channel's sensor
                // version. A channel counts when either float or reduced resolution is on.
                if (CheckMutingFltMonitorLockoutDisable(DbIsAllCh) == false)
                {
                    // Muting & Flt Muting
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_Flt_Lockout_Disable);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CFltBlankingViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when muting and dynamic muting are both on and any scanned channel has
                // float or reduced resolution on.
                if (CheckDynamicMutFlt(DbIsAllCh) == false)
                {
                    // Dynamic Muting & Flt Check
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Mut_Dynamic_Float);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CMutOverrideViewModel") || DstrCurrentViewModel.Equals("CWarningZoneViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // The warning zone is per channel, so a warning zone on any scanned channel
                // conflicts with dynamic muting.
                if (CheckDynamicMutWarning(DbIsAllCh) == false)
                {
                    // Dynamic Muting & Warning
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Mut_Dynamic_Warning);
                    DbResult = false;
                }
            }

            // Reduced
            if (DstrCurrentViewModel.Equals("CFixBlankingViewModel") || DstrCurrentViewModel.Equals("CReducedResolutionViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails for a channel that has both fixed blanking in any zone and reduced
                // resolution.
                if (CheckFixReducedResolution(DbIsAllCh) == false)
                {
                    // Fixed & Reduced
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Fix_Redeced);
                    DbResult = false;
                }
            }
            // This is the only block that also matches "". Before UpdateFltSave writes the
            // selected channel, this block confirms that the channel does not have both float and
            // reduced resolution flagged.
            if (DstrCurrentViewModel.Equals("CFltBlankingViewModel") || DstrCurrentViewModel.Equals("CReducedResolutionViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel") || DstrCurrentViewModel.Equals(""))
            {
                if (CheckFltReducedResolution(DbIsAllCh) == false)
                {
                    // Float & Reduced
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Float_Redeced);
                    DbResult = false;
                }
            }
            if (DstrCurrentViewModel.Equals("CWarningZoneViewModel") || DstrCurrentViewModel.Equals("CReducedResolutionViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Fails when a channel has reduced resolution and a warning zone type other than
                // DISABLED.
                if (CheckReducedResolutionWarning(DbIsAllCh) == false)
                {
                    // Warning Zone & Reduced
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Reduced_Warning);
                    DbResult = false;
                }
            }

            if (DstrCurrentViewModel.Equals("CFltBlankingViewModel") || DstrCurrentViewModel.Equals("PSDIViewModel") ||
                DstrCurrentViewModel.Equals("CSettingListViewModel"))
            {
                // Unlike most PSDI rules, any PSDI value other than DISABLE counts as active here.
                if (CheckTempDisMonPSDI() == false)
                {
                    // TemporaryDisableMonitoring & PSDI (PSDI + Lockout Disable)

                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_TempDisMon_PSDI); // Warning Message

                    DbResult = false;
                }
            }

            // The beam count check runs only for the settings list and only when every pairwise
            // rule passed. It writes float and reduced settings into every channel's float
            // blanking object as a side effect.
            if ((DbResult == true) && (DbIsAllCh == true))
            {
                DbResult = CheckFlt();
            }
            // For "", the selected channel's float blanking object is updated only when all rules
            // passed, so a conflicting combination is never written.
            if ((DbResult == true) && DstrCurrentViewModel.Equals(""))
            {
                UpdateFltSave();
            }

            // T1min must stay below T1max, unless T1max is unlimited (∞).
            if ((CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax != CMutFunc.CstrExInfiMutInputTimeLimMax) &&
                (System.Convert.ToDouble(CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin) >= System.Convert.ToDouble(CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax)))
            {
                DbResult = false;
            }

            // True means the configuration tied to this view has no known conflict and may be
            // accepted.
            return DbResult;
        }
        #endregion

        #region CheckFlt
        /// <summary>
        /// For each connected channel, copies the UI flags into that channel's float blanking
        /// object, then validates its beam count. Both flags on, or both off, disable the function.
        /// A failing channel sets a warning and clears the result.
        /// </summary>
        private bool CheckFlt()
        {
            bool DbResult = true;

            for (int i = 0; i < CMainWindowViewModel.DclAppInfo.DiConnection; i++)
            {
                CFltBlanking dclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(i);
                // Float alone selects SEQ_BEAM with the float beam count. Reduced alone selects
                // REDUCED_RESOLUTION with the reduced beam count. The counts are strings that are
                // parsed later.
                if (CMainWindowViewModel.DbFltFunc[i] == true && CMainWindowViewModel.DbReducedFunc[i] == false)
                {
                    dclFltBlanking.SetFuncSetting(true);
                    dclFltBlanking.SetFuncMode(EFuncMode.SEQ_BEAM);
                    dclFltBlanking.SetBeamsNum(CMainWindowViewModel.DstrFltBeams[i]);
                }
                else if (CMainWindowViewModel.DbFltFunc[i] == false && CMainWindowViewModel.DbReducedFunc[i] == true)
                {
                    dclFltBlanking.SetFuncSetting(true);
                    dclFltBlanking.SetFuncMode(EFuncMode.REDUCED_RESOLUTION);
                    dclFltBlanking.SetBeamsNum(CMainWindowViewModel.DstrReducedBeams[i]);
                }
                else
                {
                    // The beam count is left untouched when the function is switched off, so the
                    // beam checks below are skipped for this channel.
                    dclFltBlanking.SetFuncSetting(false);
                }
                if (dclFltBlanking.GetFuncSetting())
                {
                    // Passes only when the beam count is strictly greater than the allowed count.
                    // For example, with allowed 2, a beam count of 2 fails and 3 continues.
                    // int.Parse throws on non-numeric strings.
                    if (!(int.Parse(dclFltBlanking.GetBeamsNum()) > int.Parse(dclFltBlanking.GetAllowBeamsNum())))
                    {
                        DbResult = false;
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                        // Stops the scan, so channels after this one keep their previous float
                        // blanking settings.
                        break;
                    }
                    else
                    {
                        // Area span is the highest beam level minus the lowest. For example,
                        // highest 40 and lowest 10 give 30, so a beam count of 31 fails and 30
                        // passes.
                        int num = int.Parse(dclFltBlanking.GetHighestLvBeam()) - int.Parse(dclFltBlanking.GetLowestLvBeam());
                        if (int.Parse(dclFltBlanking.GetBeamsNum()) > num)
                        {
                            DbResult = false;
                            // No break here. Later channels are still written and checked, and the
                            // result stays false.
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                        }
                    }
                }
            }

            return DbResult;
        }
        #endregion

        #region UpdateFltSave
        /// <summary>
        /// Same mapping as in CheckFlt, but only for the selected channel and without any beam
        /// count validation.
        /// </summary>
        private void UpdateFltSave()
        {
            int istSelectedChIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CFltBlanking dclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(istSelectedChIndex);

            // Both float and reduced on is treated like both off and falls through to disabling
            // the function.
            if (CMainWindowViewModel.DbFltFunc[istSelectedChIndex] == true && CMainWindowViewModel.DbReducedFunc[istSelectedChIndex] == false)
            {
                dclFltBlanking.SetFuncSetting(true);
                dclFltBlanking.SetFuncMode(EFuncMode.SEQ_BEAM);
                dclFltBlanking.SetBeamsNum(CMainWindowViewModel.DstrFltBeams[istSelectedChIndex]);
            }
            else if (CMainWindowViewModel.DbFltFunc[istSelectedChIndex] == false && CMainWindowViewModel.DbReducedFunc[istSelectedChIndex] == true)
            {
                dclFltBlanking.SetFuncSetting(true);
                dclFltBlanking.SetFuncMode(EFuncMode.REDUCED_RESOLUTION);
                dclFltBlanking.SetBeamsNum(CMainWindowViewModel.DstrReducedBeams[istSelectedChIndex]);
            }
            else
            {
                dclFltBlanking.SetFuncSetting(false);
            }
        }
        #endregion

        #region CheckPreresetFix
        /// <summary>
        /// Returns false if pre-reset is on and any scanned channel has any of its three fixed
        /// blanking zones enabled. The global pre-reset value is read inside the loop but is the
        /// same for every channel.
        /// </summary>
        private bool CheckPreresetFix(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            // Gives an end-exclusive channel range. With DiConnection 0 and all channels
            // requested, the loop is empty and the check passes.
            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
                CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                bool DbPreReset = dclPreReset.GetPreResetFunc();
                bool DbFixFunc;

                // Any one of the three fixed blanking zones being enabled counts as fixed blanking
                // for the channel.
                if (dclFixBlanking0.GetFuncSetting() || dclFixBlanking1.GetFuncSetting() || dclFixBlanking2.GetFuncSetting())
                {
                    DbFixFunc = true;
                }
                else
                {
                    DbFixFunc = false;
                }

                if (DbPreReset && DbFixFunc)
                {
                    DbResult = false;
                    // The first conflicting channel ends the scan, because one conflict is enough
                    // for the result.
                    break;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckPreresetFlt
        /// <summary>
        /// Returns false if pre-reset is on and any scanned channel has its DbFltFunc flag set.
        /// </summary>
        private bool CheckPreresetFlt(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
                bool DbPreReset = dclPreReset.GetPreResetFunc();
                bool DbFltFunc = CMainWindowViewModel.DbFltFunc[i];

                if (DbPreReset && DbFltFunc)
                {
                    DbResult = false;
                    break;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckPreresetMut
        /// <summary>
        /// Global rule: pre-reset together with the muting setting is a conflict.
        /// </summary>
        private bool CheckPreresetMut()
        {
            bool DbResult = true;
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbPreReset = dclPreReset.GetPreResetFunc();
            bool DbMutSetting = dclMutFunc.DbMutSetting;

            if (DbPreReset && DbMutSetting)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckPreresetABIInputlinkage
        /// <summary>
        /// Global rule: pre-reset together with the ABI INPUT_LINKAGE output mode is a conflict.
        /// </summary>
        private bool CheckPreresetABIInputlinkage()
        {
            bool DbResult = true;
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
            bool DbPreReset = dclPreReset.GetPreResetFunc();
            EABIOutputOpeMode DeABIOutputOpeMode = dclABIFunc.GetABIOutputOpeMode();

            if (DbPreReset && DeABIOutputOpeMode == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckPreresetPSDI
        /// <summary>
        /// Other PSDI values pass this rule, even when pre-reset is on.
        /// </summary>
        private bool CheckPreresetPSDI()
        {
            bool DbResult = true;
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CPsdiFunc dclPsdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc();
            bool DbPreReset = dclPreReset.GetPreResetFunc();
            EPsdiFuncSetting DePsdiFunc = dclPsdiFunc.GetPsdiFunc();

            if (DbPreReset && DePsdiFunc == EPsdiFuncSetting.DOUBLE_BREAK)
            {
                DbResult = false;
            }
            if (DbPreReset && DePsdiFunc == EPsdiFuncSetting.SINGLE_BREAK)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckPreresetTeachin
        /// <summary>
        /// Global rule: pre-reset together with the TEACH_IN_SW_AND_WIRED teach-in method is a
        /// conflict.
        /// </summary>
        private bool CheckPreresetTeachin()
        {
            bool DbResult = true;
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            bool DbPreReset = dclPreReset.GetPreResetFunc();
            ETeachInMethodSetting DeTeachIn = dclTeachIn.GetTeachInMethodSetting();

            if (DbPreReset && DeTeachIn == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckInterlockPrereset
        /// <summary>
        /// Which interlock flags count depends on muting. With muting set, only the mute
        /// start/restart interlock flags are read; otherwise only the plain start/restart flags are
        /// read. Either flag of the chosen pair together with pre-reset fails.
        /// </summary>
        private bool CheckInterlockPrereset()
        {
            bool DbResult = true;
            CInterlockSetting dclInterlock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbInterlock = false;

            if (dclMutFunc.DbMutSetting)
            {
                if (dclInterlock.DbStartMuteInterlock || dclInterlock.DbRestartMuteInterlock)
                {
                    DbInterlock = true;
                }
            }
            else
            {
                if (dclInterlock.DbStartInterlock || dclInterlock.DbRestartInterlock)
                {
                    DbInterlock = true;
                }
            }

            bool DbPreReset = dclPreReset.GetPreResetFunc();
            if (DbInterlock && DbPreReset)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckMutPSDI
        /// <summary>
        /// Reads muting through GetMutSetting. Fails for DOUBLE_BREAK or SINGLE_BREAK PSDI combined
        /// with muting.
        /// </summary>
        private bool CheckMutPSDI()
        {
            bool DbResult = true;
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CPsdiFunc dclPsdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc();
            bool DbMutSetting = dclMutFunc.GetMutSetting();
            EPsdiFuncSetting DePsdiFunc = dclPsdiFunc.GetPsdiFunc();

            if (DbMutSetting && DePsdiFunc == EPsdiFuncSetting.DOUBLE_BREAK)
            {
                DbResult = false;
            }
            if (DbMutSetting && DePsdiFunc == EPsdiFuncSetting.SINGLE_BREAK)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckABIFix
        /// <summary>
        /// Scans every connected channel. A channel conflicts when a zone is enabled with
        /// monitoring set to BLANKING_FUNC_DISABLED and the global ABI mode is INPUT_LINKAGE. No
        /// break, so the result stays false once any channel matches. Called only from
        /// IsIllegalABI.
        /// </summary>
        private bool CheckABIFix(bool DbIsAllCh)
        {
            bool DbResult = true;

            for (int i = 0; i < CMainWindowViewModel.DclAppInfo.DiConnection; i++)
            {
                CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
                bool DbABIInputLinkage = false;
                bool DbFixMon = false;

                // A zone counts only if it is enabled as well as having its monitoring setting
                // disabled.
                if (dclFixBlanking0.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking0.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclFixBlanking1.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking1.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclFixBlanking2.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking2.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
                {
                    DbABIInputLinkage = true;
                }

                // The ABI mode is global, so if it is INPUT_LINKAGE the outcome depends only on
                // whether any channel has such a zone.
                if (DbFixMon && DbABIInputLinkage)
                {
                    DbResult = false;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckTeachingFix
        /// <summary>
        /// Same zone test as CheckABIFix, paired instead with the TEACH_IN_SW_AND_WIRED teach-in
        /// method. Scans every connected channel and is called only from IsIllegalTeaching.
        /// </summary>
        private bool CheckTeachingFix(bool DbIsAllCh)
        {
            bool DbResult = true;

            for (int i = 0; i < CMainWindowViewModel.DclAppInfo.DiConnection; i++)
            {
                CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
                bool DbTeachIn = false;
                bool DbFixMon = false;

                if (dclFixBlanking0.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking0.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclFixBlanking1.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking1.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclFixBlanking2.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED && dclFixBlanking2.GetFuncSetting())
                {
                    DbFixMon = true;
                }
                if (dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
                {
                    DbTeachIn = true;
                }

                if (DbFixMon && DbTeachIn)
                {
                    DbResult = false;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckABIFlt
        /// <summary>
        /// Global rule: float blanking enabled with lockout disabled by writing, together with ABI
        /// INPUT_LINKAGE, is a conflict.
        /// </summary>
        private bool CheckABIFlt(bool DbIsAllCh)
        {
            bool DbResult = true;
            bool DbABIInputLinkage = false;
            bool DbFltLockout = false;
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
            CFltBlankingFunc dclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();

            if (dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbABIInputLinkage = true;
            }

            // Lockout disabled by writing only counts when the float blanking function itself is
            // on.
            bool DbLockoutDisabled = dclFltBlankingFunc.GetLockoutDisabledByWriting();
            bool DbFltFunc = dclFltBlankingFunc.GetFltBlankingFunc();
            if (DbFltFunc && DbLockoutDisabled)
            {
                DbFltLockout = true;
            }

            if (DbFltLockout && DbABIInputLinkage)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckTeachingFlt
        /// <summary>
        /// Global rule: float blanking enabled with lockout disabled by writing, together with the
        /// TEACH_IN_SW_AND_WIRED teach-in method, is a conflict.
        /// </summary>
        private bool CheckTeachingFlt(bool DbIsAllCh)
        {
            bool DbResult = true;
            bool DbTeachIn = false;
            bool DbFltLockout = false;
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();

            if (dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbTeachIn = true;
            }

            CFltBlankingFunc dclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            bool DbLockoutDisabled = dclFltBlankingFunc.GetLockoutDisabledByWriting();
            bool DbFltFunc = dclFltBlankingFunc.GetFltBlankingFunc();
            if (DbFltFunc && DbLockoutDisabled)
            {
                DbFltLockout = true;
            }

            if (DbFltLockout && DbTeachIn)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckABIInputlinkageMut
        /// <summary>
        /// Global rule: the muting setting combined with the ABI INPUT_LINKAGE output mode fails.
        /// </summary>
        private bool CheckABIInputlinkageMut()
        {
            bool DbResult = true;
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
            bool DbMutSetting = dclMutFunc.GetMutSetting();
            EABIOutputOpeMode DeABIOutputOpeMode = dclABIFunc.GetABIOutputOpeMode();

            if (DbMutSetting && DeABIOutputOpeMode == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckTeachingMut
        /// <summary>
        /// Global rule: the muting setting combined with the TEACH_IN_SW_AND_WIRED teach-in method
        /// fails.
        /// </summary>
        private bool CheckTeachingMut()
        {
            bool DbResult = true;
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            bool DbMutSetting = dclMutFunc.GetMutSetting();
            ETeachInMethodSetting DeTeachIn = dclTeachIn.GetTeachInMethodSetting();

            if (DbMutSetting && DeTeachIn == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckABIInputlinkagePSDI
        /// <summary>
        /// Both break modes are tested separately. Any other PSDI value passes even with ABI
        /// INPUT_LINKAGE.
        /// </summary>
        private bool CheckABIInputlinkagePSDI()
        {
            bool DbResult = true;
            CPsdiFunc dclPsdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
            EPsdiFuncSetting DePsdiFunc = dclPsdiFunc.GetPsdiFunc();
            EABIOutputOpeMode DeABIOutputOpeMode = dclABIFunc.GetABIOutputOpeMode();

            if (DePsdiFunc == EPsdiFuncSetting.DOUBLE_BREAK && DeABIOutputOpeMode == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbResult = false;
            }
            if (DePsdiFunc == EPsdiFuncSetting.SINGLE_BREAK && DeABIOutputOpeMode == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckPSDITeaching
        /// <summary>
        /// Both break modes are tested separately. Any other PSDI value passes even with
        /// TEACH_IN_SW_AND_WIRED.
        /// </summary>
        private bool CheckPSDITeaching()
        {
            bool DbResult = true;
            CPsdiFunc dclPsdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc();
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            EPsdiFuncSetting DePsdiFunc = dclPsdiFunc.GetPsdiFunc();
            ETeachInMethodSetting DeTeachIn = dclTeachIn.GetTeachInMethodSetting();

            if (DePsdiFunc == EPsdiFuncSetting.DOUBLE_BREAK && DeTeachIn == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbResult = false;
            }
            if (DePsdiFunc == EPsdiFuncSetting.SINGLE_BREAK && DeTeachIn == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckInterlockPSDI
        /// <summary>
        /// Combines the muting-dependent interlock selection used by CheckInterlockPrereset with a
        /// PSDI test. Fails when the selected start or restart interlock is on and PSDI is anything
        /// but DISABLE.
        /// </summary>
        private bool CheckInterlockPSDI()
        {
            bool DbResult = true;
            CInterlockSetting dclInterlock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();
            CPsdiFunc dclPsdiFunc = CMainWindowViewModel.DclSettingParameter.GetPsdiFunc();
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbInterlock = false;

            if (dclMutFunc.DbMutSetting)
            {
                if (dclInterlock.DbStartMuteInterlock || dclInterlock.DbRestartMuteInterlock)
                {
                    DbInterlock = true;
                }
            }
            else
            {
                if (dclInterlock.DbStartInterlock || dclInterlock.DbRestartInterlock)
                {
                    DbInterlock = true;
                }
            }

            bool DbPsdi = false;
            // Wider than the break-mode tests elsewhere: every PSDI value other than DISABLE
            // counts as active.
            if (dclPsdiFunc.GetPsdiFunc() != EPsdiFuncSetting.DISABLE)
            {
                DbPsdi = true;
            }

            if (DbInterlock && DbPsdi)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckABIInputlinkageTeaching
        /// <summary>
        /// Global rule: the TEACH_IN_SW_AND_WIRED teach-in method together with ABI INPUT_LINKAGE
        /// fails.
        /// </summary>
        private bool CheckABIInputlinkageTeaching()
        {
            bool DbResult = true;
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();
            ETeachInMethodSetting DeTeachIn = dclTeachIn.GetTeachInMethodSetting();
            EABIOutputOpeMode DeABIOutputOpeMode = dclABIFunc.GetABIOutputOpeMode();

            if (DeTeachIn == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED && DeABIOutputOpeMode == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region CheckMutReducedResolution
        /// <summary>
        /// Muting is global and read each iteration. The first scanned channel with reduced
        /// resolution fails the check while muting is set.
        /// </summary>
        private bool CheckMutReducedResolution(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                bool DbMutSetting = dclMutFunc.DbMutSetting;
                bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[i];

                if (DbMutSetting && DbReducedFunc)
                {
                    DbResult = false;
                    break;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckMutingFltMonitorLockoutDisable
        /// <summary>
        /// Fails only when muting is set, the sensor version is V100, lockout is disabled by
        /// writing, and a scanned channel has float or reduced resolution on. With any other sensor
        /// version the check always passes.
        /// </summary>
        private bool CheckMutingFltMonitorLockoutDisable(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Indexed by the selected channel even when scanning all channels, so that one
            // channel's version decides the rule for every channel.
            ESensorVer DeSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[DiSelectCh];
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutSetting = dclMutFunc.DbMutSetting;
            bool DbFltFunc;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                // Reduced resolution counts as floating here, so either per-channel flag makes the
                // channel relevant.
                if (CMainWindowViewModel.DbFltFunc[i] || CMainWindowViewModel.DbReducedFunc[i])
                {
                    DbFltFunc = true;
                }
                else
                {
                    DbFltFunc = false;
                }

                if (DbMutSetting && DbFltFunc)
                {
                    if (DeSensorVer == ESensorVer.V100)
                    {
                        CFltBlankingFunc dclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
                        bool DbLockoutDisabled = dclFltBlankingFunc.GetLockoutDisabledByWriting();
                        if (DbLockoutDisabled)
                        {
                            DbResult = false;
                            break;
                        }
                    }
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckDynamicMutFlt
        /// <summary>
        /// Fails on the first scanned channel with float or reduced resolution while both muting
        /// and dynamic muting are on. Dynamic muting is global, so one such channel is enough.
        /// </summary>
        private bool CheckDynamicMutFlt(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutSetting = dclMutFunc.DbMutSetting;
            bool DbFltFunc;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                if (CMainWindowViewModel.DbFltFunc[i] || CMainWindowViewModel.DbReducedFunc[i])
                {
                    DbFltFunc = true;
                }
                else
                {
                    DbFltFunc = false;
                }

                if (DbMutSetting && DbFltFunc)
                {
                    bool DbDynamicMut = dclMutFunc.DbDynamicMutFunc;
                    if (DbDynamicMut)
                    {
                        DbResult = false;
                        break;
                    }
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckDynamicMutWarning
        /// <summary>
        /// Fails when muting and dynamic muting are both on and any scanned channel's warning zone
        /// type is not DISABLED. It keeps looping after a failure, but the result stays false.
        /// </summary>
        private bool CheckDynamicMutWarning(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                CWarningZoneFunc dclWarningZone = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(i);
                bool DbMutSetting = dclMutFunc.DbMutSetting;
                bool DbWarningZone = false;

                if (dclWarningZone.GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbWarningZone = true;
                }

                if (DbMutSetting && DbWarningZone)
                {
                    bool DbDynamicMut = dclMutFunc.DbDynamicMutFunc;
                    if (DbDynamicMut)
                    {
                        DbResult = false;
                    }
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckFixReducedResolution
        /// <summary>
        /// Fails for a channel with any fixed zone enabled and reduced resolution on. A channel
        /// with float only passes the outer test but not the inner one.
        /// </summary>
        private bool CheckFixReducedResolution(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            bool DbFixFunc;
            bool DbFltFunc;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);

                if (dclFixBlanking0.GetFuncSetting() || dclFixBlanking1.GetFuncSetting() || dclFixBlanking2.GetFuncSetting())
                {
                    DbFixFunc = true;
                }
                else
                {
                    DbFixFunc = false;
                }

                // A channel with reduced resolution already satisfies this test, so reduced
                // resolution is what the inner test finally decides.
                if (CMainWindowViewModel.DbFltFunc[i] || CMainWindowViewModel.DbReducedFunc[i])
                {
                    DbFltFunc = true;
                }
                else
                {
                    DbFltFunc = false;
                }

                if (DbFixFunc && DbFltFunc)
                {
                    bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[i];
                    if (DbReducedFunc)
                    {
                        DbResult = false;
                        break;
                    }
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckFltReducedResolution
        /// <summary>
        /// Fails on the first scanned channel that has both float and reduced resolution flagged.
        /// CheckFlt and UpdateFltSave would disable the function for such a channel.
        /// </summary>
        private bool CheckFltReducedResolution(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                bool DbFltFunc = CMainWindowViewModel.DbFltFunc[i];
                bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[i];

                if (DbFltFunc && DbReducedFunc)
                {
                    DbResult = false;
                    break;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckReducedResolutionWarning
        /// <summary>
        /// Fails on the first scanned channel whose warning zone type is not DISABLED while its
        /// reduced resolution flag is set.
        /// </summary>
        private bool CheckReducedResolutionWarning(bool DbIsAllCh)
        {
            bool DbResult = true;
            int DiSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DbIsAllCh == true)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiSelectCh;
                DiEndCh = DiSelectCh + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                bool DbWarningZone;
                if (CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(i).GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbWarningZone = true;
                }
                else
                {
                    DbWarningZone = false;
                }

                bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[i];
                if (DbWarningZone && DbReducedFunc)
                {
                    DbResult = false;
                    break;
                }
            }

            return DbResult;
        }
        #endregion

        #region CheckTempDisMonPSDI
        /// <summary>
        /// Global rule with no channel scope. Any PSDI value other than DISABLE conflicts with
        /// lockout disabled by writing.
        /// </summary>
        private bool CheckTempDisMonPSDI()
        {
            bool DbResult = true;
            bool DbPsdi = false;

            if (CMainWindowViewModel.DclSettingParameter.GetPsdiFunc().GetPsdiFunc() != EPsdiFuncSetting.DISABLE)
            {
                DbPsdi = true;
            }

            bool DbLockoutDisabled = false;
            if (CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting())
            {
                DbLockoutDisabled = true;
            }

            if (DbLockoutDisabled && DbPsdi)
            {
                DbResult = false;
            }

            return DbResult;
        }
        #endregion

        #region getPrereset
        /// <summary>
        /// Reads the global pre-reset flag and is shared by the IsIllegal* methods.
        /// </summary>
        private bool getPrereset()
        {
            CPreReset dclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            bool DbPreReset = dclPreReset.GetPreResetFunc();
            return DbPreReset;
        }
        #endregion

        #region getInterlock
        /// <summary>
        /// Returns one interlock flag. The muting setting picks the mute or plain pair, and
        /// eStartRestart picks start or restart within it. Any value other than eStartInterlock
        /// reads the restart flag.
        /// </summary>
        private bool getInterlock(EStartRestart eStartRestart)
        {
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CInterlockSetting dclInterlock = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();
            bool DbInterlock = false;

            if (dclMutFunc.DbMutSetting)
            {
                if (eStartRestart == EStartRestart.eStartInterlock)
                {
                    DbInterlock = dclInterlock.DbStartMuteInterlock;
                }
                else
                {
                    DbInterlock = dclInterlock.DbRestartMuteInterlock;
                }
            }
            else
            {
                if (eStartRestart == EStartRestart.eStartInterlock)
                {
                    DbInterlock = dclInterlock.DbStartInterlock;
                }
                else
                {
                    DbInterlock = dclInterlock.DbRestartInterlock;
                }
            }

            return DbInterlock;
        }
        #endregion

        #region IsIllegalInterlock
        /// <summary>
        /// True when the requested interlock is on together with pre-reset. Also true when
        /// CheckInterlockPSDI fails, which looks at both start and restart flags, not only the
        /// requested one.
        /// </summary>
        public bool IsIllegalInterlock(EStartRestart eStartRestart)
        {
            bool DbIllegal = false;
            bool DbInterlock = getInterlock(eStartRestart);
            bool DbPreReset = getPrereset();

            if (DbInterlock && DbPreReset)
            {
                DbIllegal = true;
            }
            if (CheckInterlockPSDI() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region getFixedBlankingFunction
        /// <summary>
        /// A DiChannel of -1 scans all connected channels; any other value checks only that
        /// channel. Returns true if any enabled fixed blanking zone is found.
        /// </summary>
        private bool getFixedBlankingFunction(int DiChannel = -1)
        {
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DiChannel == -1)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiChannel;
                DiEndCh = DiChannel + 1;
            }

            bool DbFixFunc = false;
            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                // Results are ORed, so once one zone is found enabled the result stays true for
                // the rest of the loop.
                DbFixFunc |= dclFixBlanking0.GetFuncSetting();
                DbFixFunc |= dclFixBlanking1.GetFuncSetting();
                DbFixFunc |= dclFixBlanking2.GetFuncSetting();
            }

            return DbFixFunc;
        }
        #endregion

        #region getFloatingBlankingFunction
        /// <summary>
        /// OR of the DbFltFunc flags over the chosen channel range, with -1 meaning all connected
        /// channels.
        /// </summary>
        private bool getFloatingBlankingFunction(int DiChannel = -1)
        {
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DiChannel == -1)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiChannel;
                DiEndCh = DiChannel + 1;
            }

            bool DbFltFunc = false;
            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                DbFltFunc |= CMainWindowViewModel.DbFltFunc[i];
            }

            return DbFltFunc;
        }
        #endregion

        #region getMutingOverrideFunction
        /// <summary>
        /// Reads the global muting setting through the DbMutSetting field.
        /// </summary>
        private bool getMutingOverrideFunction()
        {
            CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutSetting = dclMutFunc.DbMutSetting;
            return DbMutSetting;
        }
        #endregion

        #region getWarningFunction
        /// <summary>
        /// True if any channel in range has a warning zone type other than DISABLED, with -1
        /// meaning all connected channels.
        /// </summary>
        private bool getWarningFunction(int DiChannel = -1)
        {
            bool DbWarningZone = false;
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DiChannel == -1)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiChannel;
                DiEndCh = DiChannel + 1;
            }

            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                if (CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(i).GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbWarningZone = true;
                }
            }

            return DbWarningZone;
        }
        #endregion

        #region IsIllegalPrereset
        /// <summary>
        /// True when pre-reset conflicts with anything it excludes. The last three checks each need
        /// pre-reset on to fail, so when pre-reset is off the result is always false.
        /// </summary>
        public bool IsIllegalPrereset()
        {
            bool DbIllegal = false;
            bool DbPreReset = getPrereset();

            if (DbPreReset == false)
            {
                DbIllegal = false;
            }
            else
            {
                // Both start and restart interlocks are tested, using the mute pair when muting is
                // set.
                DbIllegal |= getInterlock(EStartRestart.eStartInterlock);
                DbIllegal |= getInterlock(EStartRestart.eRestartInterlock);
                // Fixed and float blanking on any connected channel make pre-reset illegal.
                DbIllegal |= getFixedBlankingFunction(-1);
                DbIllegal |= getFloatingBlankingFunction(-1);
                DbIllegal |= getMutingOverrideFunction();
            }

            if (CheckPreresetPSDI() == false || CheckPreresetABIInputlinkage() == false || CheckPreresetTeachin() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalReducedResolution
        /// <summary>
        /// False unless the given channel has reduced resolution. Then muting, or fixed blanking,
        /// float, or a warning zone on that same channel, makes it illegal.
        /// </summary>
        public bool IsIllegalReducedResolution(int DiChannel)
        {
            bool DbIllegal = false;
            bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[DiChannel];

            if (DbReducedFunc)
            {
                DbIllegal |= getMutingOverrideFunction();
                DbIllegal |= getFixedBlankingFunction(DiChannel);
                DbIllegal |= getFloatingBlankingFunction(DiChannel);
                DbIllegal |= getWarningFunction(DiChannel);
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalMutingFunction
        /// <summary>
        /// False when muting is off. The three trailing checks each need muting on to fail, so they
        /// add nothing when muting is off.
        /// </summary>
        public bool IsIllegalMutingFunction()
        {
            bool DbIllegal = false;
            bool DbMutSetting = getMutingOverrideFunction();

            if (DbMutSetting)
            {
                DbIllegal |= getPrereset();
                int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
                for (int i = 0; i < DiConnection; i++)
                {
                    // Reduced resolution on any connected channel conflicts with muting.
                    DbIllegal |= CMainWindowViewModel.DbReducedFunc[i];
                }
                if (CheckMutingFltMonitorLockoutDisable(true) == false)
                {
                    DbIllegal = true;
                }
            }

            // Fails when muting is combined with ABI INPUT_LINKAGE, an active PSDI break mode, or
            // the TEACH_IN_SW_AND_WIRED teach-in method.
            if (CheckABIInputlinkageMut() == false || CheckMutPSDI() == false || CheckTeachingMut() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalDynamicMutingFunction
        /// <summary>
        /// Checks across all connected channels, independent of the stored DbIsAllCh scope.
        /// </summary>
        public bool IsIllegalDynamicMutingFunction()
        {
            bool DbIllegal = false;

            if (CheckDynamicMutFlt(true) == false)
            {
                DbIllegal = true;
            }
            if (CheckDynamicMutWarning(true) == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalWarningZone
        /// <summary>
        /// Checks across all connected channels. A warning zone is illegal alongside dynamic muting
        /// or alongside reduced resolution on the same channel.
        /// </summary>
        public bool IsIllegalWarningZone()
        {
            bool DbIllegal = false;

            if (CheckDynamicMutWarning(true) == false)
            {
                DbIllegal = true;
            }
            if (CheckReducedResolutionWarning(true) == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region getFixedBlankingFunctionwithArea
        /// <summary>
        /// DiArea -1 checks all three zones. Values 0, 1 and 2 check only GetFixBlanking_0, _1 or
        /// _2. Any other area value contributes nothing and yields false. DiChannel -1 scans all
        /// connected channels.
        /// </summary>
        private bool getFixedBlankingFunctionwithArea(int DiChannel = -1, int DiArea = -1)
        {
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            int DiStartCh;
            int DiEndCh;

            if (DiChannel == -1)
            {
                DiStartCh = 0;
                DiEndCh = DiConnection;
            }
            else
            {
                DiStartCh = DiChannel;
                DiEndCh = DiChannel + 1;
            }

            bool DbFixFunc = false;
            for (int i = DiStartCh; i < DiEndCh; i++)
            {
                if (DiArea == -1)
                {
                    CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                    CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                    CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                    DbFixFunc |= dclFixBlanking0.GetFuncSetting();
                    DbFixFunc |= dclFixBlanking1.GetFuncSetting();
                    DbFixFunc |= dclFixBlanking2.GetFuncSetting();
                }
                else if (DiArea == 0)
                {
                    CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i);
                    DbFixFunc |= dclFixBlanking0.GetFuncSetting();
                }
                else if (DiArea == 1)
                {
                    CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i);
                    DbFixFunc |= dclFixBlanking1.GetFuncSetting();
                }
                else if (DiArea == 2)
                {
                    CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i);
                    DbFixFunc |= dclFixBlanking2.GetFuncSetting();
                }
            }

            return DbFixFunc;
        }
        #endregion

        #region IsIllegalFixBlanking
        /// <summary>
        /// Only evaluated if some channel has fixed blanking. Then the given channel and area
        /// conflict when that area is enabled together with pre-reset, or with reduced resolution
        /// on the same channel. DiArea uses the 0-based numbering of
        /// getFixedBlankingFunctionwithArea.
        /// </summary>
        public bool IsIllegalFixBlanking(int DiChannel, int DiArea)
        {
            bool DbIllegal = false;
            bool DbFixFunc = getFixedBlankingFunction(-1);

            if (DbFixFunc == false)
            {
                DbIllegal = false;
            }
            else
            {
                bool DbAreaFixFunc = getFixedBlankingFunctionwithArea(DiChannel, DiArea);
                bool DbPreReset = getPrereset();
                if (DbAreaFixFunc && DbPreReset)
                {
                    DbIllegal = true;
                }

                // DiChannel must be a valid index here, because it indexes DbReducedFunc directly.
                bool DbReducedFunc = CMainWindowViewModel.DbReducedFunc[DiChannel];
                if (DbAreaFixFunc && DbReducedFunc)
                {
                    DbIllegal = true;
                }
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalFloatingBlanking
        /// <summary>
        /// Only evaluated when the channel's DbFltFunc flag is set. Reduced resolution on the same
        /// channel, pre-reset, or dynamic muting makes it illegal. Dynamic muting is read here
        /// without checking the muting setting.
        /// </summary>
        public bool IsIllegalFloatingBlanking(int DiChannel)
        {
            bool DbIllegal = false;
            bool DbFltFunc = getFloatingBlankingFunction(DiChannel);

            if (DbFltFunc)
            {
                DbIllegal |= CMainWindowViewModel.DbReducedFunc[DiChannel];
                DbIllegal |= getPrereset();
                CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                DbIllegal |= dclMutFunc.DbDynamicMutFunc;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalFloatingBlankingLockout
        /// <summary>
        /// Groups the two rules involving lockout disabled by writing, with the muting rule checked
        /// across all channels.
        /// </summary>
        public bool IsIllegalFloatingBlankingLockout()
        {
            bool DbIllegal = false;

            if (CheckMutingFltMonitorLockoutDisable(true) == false)
            {
                DbIllegal = true;
            }
            if (CheckTempDisMonPSDI() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalFloatingMonitoring
        /// <summary>
        /// Reads the channel's saved float blanking object rather than the UI flag. It is illegal
        /// when enabled with monitoring FIX_BLANKING_ZONE_DISABLED alongside TEACH_IN_SW_AND_WIRED
        /// or ABI INPUT_LINKAGE.
        /// </summary>
        public bool IsIllegalFloatingMonitoring(int DiChannel)
        {
            bool DbIllegal = false;
            CFltBlanking dclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChannel);
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();

            if (dclFltBlanking.GetFuncSetting() && dclFltBlanking.GetFltMonFuncSetting() == EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED &&
                dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
            {
                DbIllegal = true;
            }
            if (dclFltBlanking.GetFuncSetting() && dclFltBlanking.GetFltMonFuncSetting() == EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED &&
                dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalFixMonitoring
        /// <summary>
        /// Same rule as IsIllegalFloatingMonitoring, applied to one fixed blanking zone of the
        /// channel using the zone's BLANKING_FUNC_DISABLED monitoring value.
        /// </summary>
        public bool IsIllegalFixMonitoring(int DiChannel, int zone)
        {
            bool DbIllegal = false;
            CFixBlanking dclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChannel);
            CFixBlanking dclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChannel);
            CFixBlanking dclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChannel);
            CTeachInMethodSetting dclTeachIn = CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting();
            CABIFunc dclABIFunc = CMainWindowViewModel.DclSettingParameter.GetABIFunc();

            // zone is 1-based here: 1, 2 and 3 select GetFixBlanking_0, _1 and _2. Any other value
            // matches no case and returns false.
            switch (zone)
            {
                case 1:
                    if (dclFixBlanking0.GetFuncSetting() && dclFixBlanking0.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
                    {
                        DbIllegal = true;
                    }
                    if (dclFixBlanking0.GetFuncSetting() && dclFixBlanking0.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
                    {
                        DbIllegal = true;
                    }
                    break;
                case 2:
                    if (dclFixBlanking1.GetFuncSetting() && dclFixBlanking1.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
                    {
                        DbIllegal = true;
                    }
                    if (dclFixBlanking1.GetFuncSetting() && dclFixBlanking1.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
                    {
                        DbIllegal = true;
                    }
                    break;
                case 3:
                    if (dclFixBlanking2.GetFuncSetting() && dclFixBlanking2.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclTeachIn.GetTeachInMethodSetting() == ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED)
                    {
                        DbIllegal = true;
                    }
                    if (dclFixBlanking2.GetFuncSetting() && dclFixBlanking2.GetFixMonFuncSetting() == EFixMonFuncSetting.BLANKING_FUNC_DISABLED &&
                        dclABIFunc.GetABIOutputOpeMode() == EABIOutputOpeMode.INPUT_LINKAGE)
                    {
                        DbIllegal = true;
                    }
                    break;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalABI
        /// <summary>
        /// Gathers every rule involving the ABI output mode. True if any fails.
        /// </summary>
        public bool IsIllegalABI()
        {
            bool DbIllegal = false;

            if (CheckPreresetABIInputlinkage() == false)
            {
                DbIllegal = true;
            }
            if (CheckABIInputlinkageMut() == false)
            {
                DbIllegal = true;
            }
            if (CheckABIInputlinkagePSDI() == false)
            {
                DbIllegal = true;
            }
            if (CheckABIInputlinkageTeaching() == false)
            {
                DbIllegal = true;
            }
            // Passes the stored scope from the last CheckFunctionLimitation call, so results can
            // depend on which view was checked last.
            if (CheckABIFix(DbIsAllCh) == false)
            {
                DbIllegal = true;
            }
            if (CheckABIFlt(DbIsAllCh) == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalPSDI
        /// <summary>
        /// Gathers every rule involving PSDI. True if any of the six fails.
        /// </summary>
        public bool IsIllegalPSDI()
        {
            bool DbIllegal = false;

            if (CheckPreresetPSDI() == false)
            {
                DbIllegal = true;
            }
            if (CheckMutPSDI() == false)
            {
                DbIllegal = true;
            }
            if (CheckABIInputlinkagePSDI() == false)
            {
                DbIllegal = true;
            }
            if (CheckPSDITeaching() == false)
            {
                DbIllegal = true;
            }
            if (CheckInterlockPSDI() == false)
            {
                DbIllegal = true;
            }
            if (CheckTempDisMonPSDI() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region IsIllegalTeaching
        /// <summary>
        /// Gathers every rule involving the teach-in method. True if any of the six fails, using
        /// the stored channel scope for the fixed and float checks.
        /// </summary>
        public bool IsIllegalTeaching()
        {
            bool DbIllegal = false;

            if (CheckABIInputlinkageTeaching() == false)
            {
                DbIllegal = true;
            }
            if (CheckPSDITeaching() == false)
            {
                DbIllegal = true;
            }
            if (CheckTeachingFix(DbIsAllCh) == false)
            {
                DbIllegal = true;
            }
            if (CheckTeachingFlt(DbIsAllCh) == false)
            {
                DbIllegal = true;
            }
            if (CheckTeachingMut() == false)
            {
                DbIllegal = true;
            }
            if (CheckPreresetTeachin() == false)
            {
                DbIllegal = true;
            }

            return DbIllegal;
        }
        #endregion

        #region EStartRestart
        /// <summary>
        /// Selects which flag of the active interlock pair getInterlock returns.
        /// </summary>
        public enum EStartRestart : int
        {
            /// <summary>
            /// Any value other than eStartInterlock is treated as restart by getInterlock.
            /// </summary>
            eStartInterlock = 0,
            eRestartInterlock = 1,
        }
        #endregion
    }
}
