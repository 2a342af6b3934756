/*
 * Builds the rows of the settings-list window's ListParam for the blanking, reduced resolution,
 * designated beam output, auxiliary output, response time and warning zone settings of one channel
 * or control target. Each method reads values from the CSettingParameter it is given, or from
 * static arrays on CMainWindowViewModel, and turns them into display text taken from
 * Properties.Resources. It then calls the matching IsChanged... helper to get the edited flag, and
 * for some rows a CFunctionLimitation check to get the limit flag, before appending a
 * CSettingParamListItemInfo under a fixed key. The first row of a group carries the function name;
 * later rows get an empty function column and are mostly added only while the function is enabled.
 * Rows are appended in the order the methods are called, so the caller's call order decides the
 * list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SDManager3.Common.Data;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;
using SDManager3.Common.Settings;
using System.Windows.Controls;
using SDManager3.Properties;

namespace SDManager3.View
{
    /// <summary>
    /// CSettingList.xaml の相互作用ロジック
    /// </summary>
    public partial class CSettingList : Window
    {
        //---------------------
        /// <summary>
        /// 2段固定ブランキングリストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        /// <param name="DiChannel">[IN]チャンネル番号</param>
        private void AddFixBlanking3List(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // 設定一覧追加
            // 2段固定ブランキング
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_FixedBlanking_3;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_FIXB1_FixedBlankingFunction;

            // The enable flag of the GetFixBlanking_2 entry for this channel does two jobs: it
            // picks the text of the first row, and it decides whether any detail rows follow it.
            bool tbSetting = DclSettingParameter.GetFixBlanking_2(DiChannel).GetFuncSetting();
            // Starts empty; both branches below overwrite it, so the row never shows this initial
            // value.
            string tstrContent = "";
            //ブランキング状態
            if (tbSetting)
            {
                tstrContent = Properties.Resources.Fix_Func_Enable;
            }
            else
            {
                tstrContent = Properties.Resources.Fix_Func_Disable;
            }

            // 変更対象チェック
            bool tbEditSetting = IsChangedDFixBlankingFunc(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);

            // A new CFunctionLimitation is created on each call. The same instance is reused for
            // the monitoring check further down, so both illegal-setting checks in this group go
            // through one object.
            CFunctionLimitation tclFunctionLimitation = new CFunctionLimitation();
            // 設定不備コードに含まれているかチェック
            bool tbLimit = tclFunctionLimitation.IsIllegalFixBlanking(DiChannel, 2);
            // The first row of the group, under key "FixBlnk3Func", carries the function name and
            // is the only row here whose function column is not blank. The two flags come from the
            // change check and the limitation check above.
            ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3Func", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));

            // When the fixed blanking function is off, the group is this single row; the five
            // detail rows below are added only when it is on.
            if (tbSetting)
            {
                // 設定表示名
                tstrFunction = "";
                // パラメータ
                // ブランキングゾーン下段
                tstrParameter = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneBottomBeam;
                // ブランキングゾーン下段を表示
                string tstrLowestLvBeam = DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowestLvBeam();

                // 変更対象チェック
                bool tbEditBlkChan = IsChangedDFixBlankingLowerBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);
                // The lowest beam is shown exactly as the string returned by GetLowestLvBeam, with
                // no formatting applied here.
                tstrContent = tstrLowestLvBeam;
                // The beam rows pass false as the last argument, so no illegal-setting check is
                // made for them; only the function row and the monitoring row get one.
                ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3LB", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // パラメータ
                // ブランキングゾーン上段
                tstrParameter = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneTopBeam;
                // ブランキングゾーン上段を表示
                string tstrHighestLvBeam = DclSettingParameter.GetFixBlanking_2(DiChannel).GetHighestLvBeam();

                // 変更対象チェック
                tbEditBlkChan = IsChangedDFixBlankingUpperBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);
                // The top beam is likewise shown as the raw string returned by GetHighestLvBeam.
                tstrContent = tstrHighestLvBeam;
                // This row reuses tbEditBlkChan, which now holds the upper-beam change check
                // instead of the lower-beam one.
                ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3UB", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // 機能設定
                // 2段固定ブランキング
                // パラメータ
                // 固定検出エリアモニタリング
                tstrParameter = Properties.Resources.SetList_Param_FIXB1_FixedBlankingMonitoringFunction;
                //固定検出エリアモニタリング
                switch (DclSettingParameter.GetFixBlanking_2(DiChannel).GetFixMonFuncSetting())
                {
                    // Each of the four EFixMonFuncSetting values listed in this switch maps to its
                    // own resource string.
                    case EFixMonFuncSetting.DISABLED:
                        // DISABLED shows the monitoring-disabled text.
                        tstrContent = Properties.Resources.Fix_FuncMonSet_Disabled;
                        break;
                    case EFixMonFuncSetting.LOCKOUT:
                        // LOCKOUT shows the lockout text.
                        tstrContent = Properties.Resources.Fix_FuncMonSet_Lockout;
                        break;
                    case EFixMonFuncSetting.BLANKING_FUNC_DISABLED:
                        // BLANKING_FUNC_DISABLED shows the text for cancelling the blanking zone.
                        tstrContent = Properties.Resources.Fix_FuncMonSet_BlkZoneCancel;
                        break;
                    case EFixMonFuncSetting.QUICK_BLANKING:
                        // QUICK_BLANKING shows the quick blanking text.
                        tstrContent = Properties.Resources.Fix_FuncMonSet_QuickBlanking;
                        break;
                }

                // 変更対象チェック
                tbEditBlkChan = IsChangedDFixBlankingMonitor(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);

                // 設定不備コードに含まれているかチェック
                tbLimit = tclFunctionLimitation.IsIllegalFixMonitoring(DiChannel, 3);
                // After the function row, the monitoring row is the only row in this group that
                // carries an illegal-setting flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3Mntr", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, tbLimit));

                // パラメータ
                //  許容光軸数（上段検出）
                tstrParameter = Properties.Resources.SetList_Param_FIXB1_AllowableBeam;
                // 設定許容光軸数
                if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetUpperLvAllowBeamSetting().ToString() == EAllowBeamSetting.DISABLED.ToString())
                {
                    // The upper-level allowable beam setting is compared with the
                    // EAllowBeamSetting members through their ToString names, so a match depends
                    // on the name text and not on the numeric value. The getter is called again
                    // for every branch of the chain.
                    tstrContent = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetUpperLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    // ALLOW_BEAM_1 shows the one-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetUpperLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    // ALLOW_BEAM_2 shows the two-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetUpperLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    // ALLOW_BEAM_3 shows the three-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetUpperLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    // ALLOW_BEAM_4 shows the four-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    // Any value whose name matches none of DISABLED and ALLOW_BEAM_1 to
                    // ALLOW_BEAM_4 ends up here and is shown with the five-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_5Beams;
                }

                // 変更対象チェック
                bool tbAllowedSetting = IsChangedDFixBlankingAllowableUpper(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);
                // The upper allowable beam row is added with its own change check and with no
                // limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3AllwUpp", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbAllowedSetting, false));


                // パラメータ
                //  許容光軸数（下段検出）
                tstrParameter = Properties.Resources.SetList_Param_FIXB1_AllowableLowerBeam;
                // 設定許容光軸数
                if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowerLvAllowBeamSetting().ToString() == EAllowBeamSetting.DISABLED.ToString())
                {
                    // The same name-based chain as for the upper level, this time applied to
                    // GetLowerLvAllowBeamSetting; it maps values to the same resource strings.
                    tstrContent = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowerLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    // ALLOW_BEAM_1 for the lower level shows the one-beam text.
                    tstrContent = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowerLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    tstrContent = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowerLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    tstrContent = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_2(DiChannel).GetLowerLvAllowBeamSetting().ToString() == EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    tstrContent = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    // As for the upper level, any unmatched value is shown with the five-beam
                    // text.
                    tstrContent = Properties.Resources.FixAllowBeam_5Beams;
                }

                // 変更対象チェック
                tbAllowedSetting = IsChangedDFixBlankingAllowableLower(DclSettingParameter, DbMuting, DstrChannel, DiChannel, 2);
                // The lower allowable beam row is the last row of this group, and it too carries
                // no limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk3AllwLwr", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbAllowedSetting, false));
            }
        }

        /// <summary>
        /// フローティングブランキングリストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        /// <param name="DiChannel">[IN]チャンネル番号</param>
        private void AddFltBlankingList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // 設定一覧追加
            // フローティングブランキング
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_FloatingBlanking_1;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_FLTB1_FloatingBlankingFunction;

            // The floating blanking enable flag comes from the static
            // CMainWindowViewModel.DbFltFunc array, indexed by channel, and not from
            // DclSettingParameter. DiChannel therefore has to be a valid index of that array.
            bool tbSetting = CMainWindowViewModel.DbFltFunc[DiChannel];
            // Starts empty; the if/else below always replaces it.
            string tstrContent = "";
            //ブランキング状態
            if (tbSetting)
            {
                tstrContent = Properties.Resources.Flt_Func_Enable;
            }
            else
            {
                tstrContent = Properties.Resources.Flt_Func_Disable;
            }

            // 変更対象チェック
            bool tbEditSetting = IsChangedFloatingBlankingFunction(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

            // A new limitation checker is made for this call and is reused for the monitoring
            // check and the lockout check further down.
            CFunctionLimitation tclFunctionLimitation = new CFunctionLimitation();
            // 設定不備コードに含まれているかチェック
            bool tbLimit = tclFunctionLimitation.IsIllegalFloatingBlanking(DiChannel);
            // The first row, under key "FltFunc", carries the function name together with both the
            // changed flag and the illegal flag.
            ListParam.Items.Add(new CSettingParamListItemInfo("FltFunc", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));

            // The function column is cleared once here, so every later row in both branches below
            // shows it empty.
            tstrFunction = "";
            // 表示
            // フローター機能が有りの場合
            if (tbSetting)
            {
                // パラメータ
                // ブランキングゾーン下段
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_BlankingZoneBottomBeam;
                // The beam and monitoring values in this branch come from GetFltBlanking_0 for
                // this channel, while the enable flag came from the view model.
                string tstrLowestLvBeam = DclSettingParameter.GetFltBlanking_0(DiChannel).GetLowestLvBeam();

                // 変更対象チェック
                bool tbEditBlkChan = IsChangedFloatingLowestBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                // The lowest beam is displayed exactly as the string that was returned.
                tstrContent = tstrLowestLvBeam;
                // Beam rows in this group get no illegal-setting check, so false is passed as the
                // limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("FltLwstBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // パラメータ
                // ブランキングゾーン上段
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_BlankingZoneTopBeam;
                string tstrHighestLvBeam = DclSettingParameter.GetFltBlanking_0(DiChannel).GetHighestLvBeam();

                // 変更対象チェック
                tbEditBlkChan = IsChangedFloatingHighestBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                // The highest beam is displayed exactly as the string that was returned.
                tstrContent = tstrHighestLvBeam;
                ListParam.Items.Add(new CSettingParamListItemInfo("FltHghstBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // パラメータ
                // フローティングブランキング設定
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_FloatingBlankingMode;
                // The mode row always shows the same resource string, whatever values are stored.
                tstrContent = Properties.Resources.Flt_FuncMode_SeqBeam;
                // This row is never marked as changed or illegal, because both flags are the
                // constant false.
                ListParam.Items.Add(new CSettingParamListItemInfo("FltSeqBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, false, false));

                // パラメータ
                // フローティングブランキング設定
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_NumberOfFloatingBeams;
                // The number of floating beams comes from the static
                // CMainWindowViewModel.DstrFltBeams array and not from DclSettingParameter.
                tstrContent = CMainWindowViewModel.DstrFltBeams[DiChannel];

                // 変更対象チェック
                tbEditBlkChan = IsChangedFloatingBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                ListParam.Items.Add(new CSettingParamListItemInfo("FltBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // パラメータ
                // 許容光軸数
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_AllowableBeam;
                // The allowable beam count is already a string and is shown as returned.
                tstrContent = DclSettingParameter.GetFltBlanking_0(DiChannel).GetAllowBeamsNum();

                // 変更対象チェック
                tbEditBlkChan = IsChangedFloatingAllowableBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                ListParam.Items.Add(new CSettingParamListItemInfo("FltAllwBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));

                // パラメータ
                // フローティングブランキングモニタリング
                tstrParameter = Properties.Resources.SetList_Param_FLTB1_FloatingBlankingMonitoringFunction;
                switch (DclSettingParameter.GetFltBlanking_0(DiChannel).GetFltMonFuncSetting())
                {
                    // Each listed EFltMonFuncSetting value picks one resource string.
                    case EFltMonFuncSetting.DISABLED:
                        tstrContent = Properties.Resources.Flt_FuncMonSet_Disable;
                        break;
                    case EFltMonFuncSetting.LOCKOUT:
                    // LOCKOUT and LOCKOUT_DISABLED fall through to the same case, so both show the
                    // lockout text.
                    case EFltMonFuncSetting.LOCKOUT_DISABLED:
                        tstrContent = Properties.Resources.Flt_FuncMonSet_Lockout;
                        break;
                    case EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED:
                        // FIX_BLANKING_ZONE_DISABLED shows the text for cancelling the blanking
                        // zone.
                        tstrContent = Properties.Resources.Flt_FuncMonSet_CancelBlkZone;
                        break;
                }

                // 変更対象チェック
                tbEditBlkChan = IsChangedFloatingMonitor(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                // 設定不備コードに含まれているかチェック
                tbLimit = tclFunctionLimitation.IsIllegalFloatingMonitoring(DiChannel);
                // The monitoring row carries the result of IsIllegalFloatingMonitoring for this
                // channel as its limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("FltMtr", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, tbLimit));

                // The temporary-disable row and the time-limit row are only added for channel 0.
                // Because the disabled branch below repeats them, channel 0 gets these two rows
                // whether or not floating blanking is enabled. GetFltBlankingFunc takes no channel
                // argument.
                if (DiChannel == 0)
                {
                    // パラメータ：フローティングブランキング仮解除
                    tstrParameter = Properties.Resources.SetList_Param_FLTB1_TempDisableMonFunc;
                    //フローティングブランキング仮解除
                    if (DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting())
                    {
                        // The flag returned by GetLockoutDisabledByWriting picks between the
                        // enable and disable texts.
                        tstrContent = Properties.Resources.Flt_Func_Enable;
                    }
                    else
                    {
                        tstrContent = Properties.Resources.Flt_Func_Disable;
                    }

                    // 変更対象チェック
                    tbEditSetting = IsChangedFloatingTempdisable(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                    // 設定不備コードに含まれているかチェック
                    tbLimit = tclFunctionLimitation.IsIllegalFloatingBlankingLockout();
                    // The lockout limitation check takes no channel, and it is only made here on
                    // channel 0.
                    ListParam.Items.Add(new CSettingParamListItemInfo("FltTmpDisable", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));

                    // パラメータ：仮解除モニタ時間制限
                    tstrParameter = Properties.Resources.SetList_Param_FLTB1_MaximumTimeOfTemporaryDisablingDuration;
                    //仮解除モニタ時間制限
                    tstrContent = DclSettingParameter.GetFltBlankingFunc().GetDisableBlankingMonLimTime();
                    // A stored time limit equal to CFltBlanking.CstrExMaxDisableBlankingMonLimTime
                    // is shown as "∞". Any other value is shown as the raw string that was
                    // returned.
                    if (tstrContent == Common.Data.CFltBlanking.CstrExMaxDisableBlankingMonLimTime)
                    {
                        tstrContent = "∞";
                    }

                    // 変更対象チェック
                    tbEditBlkChan = IsChangedFloatingMonitorLimittime(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    // The time-limit row gets a change check but no illegal-setting flag.
                    ListParam.Items.Add(new CSettingParamListItemInfo("FltMtrLmtTime", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));
                }

            }

            // 表示
            // フローター機能が無しの場合
            else
            {
                // With floating blanking off, channel 0 still lists the temporary-disable row and
                // the time-limit row, built the same way as in the enabled branch. Other channels
                // get only the function row.
                if (DiChannel == 0)
                {
                    // パラメータ：フローティングブランキング仮解除
                    tstrParameter = Properties.Resources.SetList_Param_FLTB1_TempDisableMonFunc;
                    //フローティングブランキング仮解除
                    if (DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting())
                    {
                        tstrContent = Properties.Resources.Flt_Func_Enable;
                    }
                    else
                    {
                        tstrContent = Properties.Resources.Flt_Func_Disable;
                    }

                    // 変更対象チェック
                    tbEditSetting = IsChangedFloatingTempdisable(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

                    // 設定不備コードに含まれているかチェック
                    tbLimit = tclFunctionLimitation.IsIllegalFloatingBlankingLockout();
                    // The limit flag here again comes from IsIllegalFloatingBlankingLockout.
                    ListParam.Items.Add(new CSettingParamListItemInfo("FltTmpDisable", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));

                    // パラメータ：仮解除モニタ時間制限
                    tstrFunction = "";
                    // tstrFunction was already emptied before the branch, so the clearing just
                    // above leaves the row the same as in the enabled branch.
                    tstrParameter = Properties.Resources.SetList_Param_FLTB1_MaximumTimeOfTemporaryDisablingDuration;
                    //仮解除モニタ時間制限
                    tstrContent = DclSettingParameter.GetFltBlankingFunc().GetDisableBlankingMonLimTime();
                    // The same "∞" substitution is applied as in the enabled branch.
                    if (tstrContent == Common.Data.CFltBlanking.CstrExMaxDisableBlankingMonLimTime)
                    {
                        tstrContent = "∞";
                    }

                    // 変更対象チェック
                    bool tbEditBlkChan = IsChangedFloatingMonitorLimittime(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                    // tbEditBlkChan is declared here because the variable of that name in the
                    // enabled branch is not in scope.
                    ListParam.Items.Add(new CSettingParamListItemInfo("FltMtrLmtTime", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditBlkChan, false));
                }
            }
        }

        /// <summary>
        /// 範囲縮小機能リストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        /// <param name="DiChannel">[IN]チャンネル番号</param>
        private void AddReducedResolutionList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // 設定一覧追加
            // 範囲縮小機能
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_ReducedResolution;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_RR_ReducedResolutionFunction;

            // The reduced resolution enable flag is read from the static
            // CMainWindowViewModel.DbReducedFunc array by channel, not from DclSettingParameter.
            bool tbSetting = CMainWindowViewModel.DbReducedFunc[DiChannel];
            // Starts empty; the if/else below replaces it.
            string tstrContent = "";
            if (tbSetting)
            {
                tstrContent = Properties.Resources.Reduced_Function_Enable;
            }
            else
            {
                tstrContent = Properties.Resources.Reduced_Function_Disable;
            }

            // 変更対象チェック
            bool tbEditSetting = IsChangedReducedResolutionFunction(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

            CFunctionLimitation tclFunctionLimitation = new CFunctionLimitation();
            // 設定不備コードに含まれているかチェック
            bool tbLimit = tclFunctionLimitation.IsIllegalReducedResolution(DiChannel);
            // The function row carries both the change flag and the result of
            // IsIllegalReducedResolution.
            ListParam.Items.Add(new CSettingParamListItemInfo("RRFunc", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));
            
            // 表示
            // 有効の場合
            if (tbSetting)
            {
                // Clearing the function column marks the beam row as part of the same group.
                tstrFunction = "";
                // パラメータ
                //範囲縮小光軸数
                tstrParameter = Properties.Resources.SetList_Param_RR_numberOfBeamReduction;
                // The beam count text comes from the static CMainWindowViewModel.DstrReducedBeams
                // array for this channel.
                tstrContent = CMainWindowViewModel.DstrReducedBeams[DiChannel];

                // 変更対象チェック
                tbEditSetting = IsChangedReducedResolutionBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                // The beam row is only listed while the function is enabled, and it carries no
                // limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("RRBeam", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));

            }
        }

        /// <summary>
        /// 指定光軸出力リストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        /// <param name="DiTarget">[IN]制御パラメータシーケンス番号</param>
        private void AddDesignedBeamOutList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget)
        {
            // The sensor's beam count for DiTarget sets the size of the range arrays and the
            // length of the scan over the per-beam flags below.
            int tiBeamsNum = DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // All later values in this method come from this one CSpecifiedBeamSetting object.
            CSpecifiedBeamSetting tclSpecifiedBeamSetting = DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);

            // 設定一覧追加
            // 指定光軸出力
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_DesignatedBeamOutput;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_DO_DesignatedBeamFunction;

            // The function flag picks the first row's text and decides whether the detail rows are
            // added.
            bool tbSetting = tclSpecifiedBeamSetting.GetFuncSetting();
            string tstrContent = "";
            if (tbSetting)
            {
                tstrContent = Properties.Resources.Designated_beam_function_Enable;
            }
            else
            {
                tstrContent = Properties.Resources.Designated_beam_function_Disable;
            }

            // 変更対象チェック
            bool tbEditSetting = IsChangedDesignatedBeamFunc(DclSettingParameter, DbMuting, DstrChannel, DiTarget);
            // No limitation check is made for this group; every row passes false as the limit
            // flag.
            ListParam.Items.Add(new CSettingParamListItemInfo("DBFunc", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));
            
            // 表示
            // 有効の場合
            if (tbSetting)
            {
                tstrFunction = "";
                // パラメータ
                //指定光軸出力時の遮光・受光設定
                tstrParameter = Properties.Resources.SetList_Param_DO_DesignatedBeamIncidenceState;

                // Only ON_INTERRUPTED shows the interrupted text; every other value shows the
                // receiving text.
                if (tclSpecifiedBeamSetting.GetLightReceptionSttsSetting() == ELightReceptionSttsSetting.ON_INTERRUPTED)
                {
                    tstrContent = Properties.Resources.Designated_beam_OnWhenInterrupted;
                }
                else
                {
                    tstrContent = Properties.Resources.Designated_beam_OnWhenReceiving;
                }

                // 変更対象チェック
                tbEditSetting = IsChangedDesinatedBeamoutput(DclSettingParameter, DbMuting, DstrChannel, DiTarget);
                // The incidence state row is added with its own change check.
                ListParam.Items.Add(new CSettingParamListItemInfo("DBOtpt", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));

                // パラメータ：指定光軸
                tstrParameter = Properties.Resources.SetList_Param_DO_DesignatedBeams;
                // 指定光軸の設定
                tstrContent = "";
                // Start and end strings of each run of designated beams are held in parallel
                // arrays. Runs cannot outnumber beams, so tiBeamsNum slots are always enough.
                string[] tthstrPoint1 = new string[tiBeamsNum];
                string[] tthstrPoint2 = new string[tiBeamsNum];

                // There is one flag string per beam. "0" means the beam is not designated and
                // anything else means it is. The loop reads indexes 0 to tiBeamsNum-1, so the list
                // must hold at least that many entries.
                List<string> tlstrBeamSpecified = tclSpecifiedBeamSetting.GetBeamSpecified();

                //指定光軸設定値
                bool tPoint1flag = true;
                // This counts the completed runs, and it is also the slot the current run is
                // written into.
                int tiPointIncre = 0;


                // 指定設定光軸数
                for (int i = 0; i < tiBeamsNum; i++)
                {
                    // 遮光が0（光軸が無効）
                    if (tlstrBeamSpecified[i] == "0")
                    {

                        // tPoint1flagがFalseの場合
                        if (!tPoint1flag)
                        {
                            // A "0" after an open run closes that run. Its last beam is zero-based
                            // index i-1, which is beam number i in 1-based numbering, so i is
                            // stored as the end.
                            tthstrPoint2[tiPointIncre] = i.ToString("D");
                            tPoint1flag = true;
                            tiPointIncre++;

                        }
                    }
                    // 遮光が0以外(光軸が有効）
                    else
                    {

                        // tPoint1flag is true while no run is open, so a designated beam only
                        // starts a run when none is open yet.
                        if (tPoint1flag)
                        {
                            // A run starts at zero-based i, and this is stored as the 1-based beam
                            // number i+1.
                            tthstrPoint1[tiPointIncre] = (i + 1).ToString("D");
                            tPoint1flag = false;
                        }
                    }
                }

                // A run that is still open after the loop reached the last beam, so it is closed
                // with tiBeamsNum as its end.
                if (!tPoint1flag)
                {
                    // With 6 beams and flags 0,1,1,0,1,1, the first run gets start "2" at i=1 and
                    // end "3" at i=3. The second run starts at "5" at i=4 and is closed here with
                    // "6", leaving tiPointIncre at 2.
                    tthstrPoint2[tiPointIncre] = tiBeamsNum.ToString("D");
                    tiPointIncre++;
                }

                // The unused slots are filled with "0", which serves as the end marker for the
                // loop that builds the text.
                for (int i = tiPointIncre; i < tiBeamsNum; i++)
                {
                    tthstrPoint1[i] = "0";
                    tthstrPoint2[i] = "0";
                }

                // ポイント数はすべて同じなので１しか調査しない
                tiPointIncre = 0;
                // Only the start array is checked, since every recorded range has both a start and
                // an end. If the ranges fill all slots, such as one beam with flag "1", the scan
                // stops at the array end.
                while (tiPointIncre < tiBeamsNum && tthstrPoint1[tiPointIncre] != "0")
                {
                    // Each run is appended as "start-end" followed by two spaces, so the example
                    // gives "2-3  5-6  ", trailing spaces included.
                    tstrContent = tstrContent + tthstrPoint1[tiPointIncre] + "-" + tthstrPoint2[tiPointIncre] + "  ";
                    tiPointIncre++;
                }

                // 「制御対象（出力2）」が「無効」の場合
                if (tstrContent == "" || !tbSetting)
                {
                    // With no designated beams, no run was recorded and the content is still
                    // empty, so "0" is shown in its place.
                    tstrContent = "0";
                }

                // 変更対象チェック
                tbEditSetting = IsChangedDesignatedBeamArea(DclSettingParameter, DbMuting, DstrChannel, DiTarget);
                // The designated beams row, under key "DBArea", is the last row of this group.
                ListParam.Items.Add(new CSettingParamListItemInfo("DBArea", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));              
            }
        }

        /// <summary>
        /// 補助出力リストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        private void AddAuxOutList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // 設定一覧追加
            // 補助出力
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_AuxiliaryOutput;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_AO_OutputOperationMode;
            
            // This holds the mode as hex text first, and is then reused for the display name and
            // later for the reverse-output text.
            string tstrOutOpeModeSetting;

            // DbMuting chooses the muting variant of each auxiliary output value throughout this
            // method.
            if (DbMuting)
            {
                // The mode status is turned into uppercase hexadecimal text with ToString("X") so
                // it can serve as a key in CAuxEndCapLampViewModel.DdicOutOpeModeMap.
                tstrOutOpeModeSetting = DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                tstrOutOpeModeSetting = DclSettingParameter.GetAuxiliaryOutput().GetOutputModeStts().ToString("X");
            }
            // The dictionary indexer throws KeyNotFoundException if the hex text is not a key in
            // the map.
            EOutOpeMode tenmOutOpeModeSetting = CAuxEndCapLampViewModel.DdicOutOpeModeMap[tstrOutOpeModeSetting];

            // First throws InvalidOperationException if no entry of DenumOutOpeMode has this mode.
            // The match supplies the display name for the row.
            tstrOutOpeModeSetting = DenumOutOpeMode.First(x => x.DeOutOpeMode == tenmOutOpeModeSetting).DstrViewName;

            // 各チャンネル毎の共通項目
            // 変更対象チェック
            bool tbEditSetting = IsChangedAuxStatusParameter(DclSettingParameter, DbMuting, DstrChannel);
            string tstrContent = tstrOutOpeModeSetting;
            // The output mode row is listed for every channel, and it carries no limit flag.
            ListParam.Items.Add(new CSettingParamListItemInfo("AuxStsPrm", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));

            // 出力動作モードの設定値が【FF】でない場合は、続けて列挙（Fセンサ接続コードが【FF】の場合は列挙しない）
            if (tenmOutOpeModeSetting != EOutOpeMode.ID_0xFF)
            {
                // The rows below are only added when the mode is not EOutOpeMode.ID_0xFF, and they
                // get an empty function column.
                tstrFunction = "";
                // パラメータ
                //逆転出力
                tstrParameter = Properties.Resources.SetList_Param_AO_ReverseOutputMode;

                // The reverse-output value is read from the muting or the normal setting,
                // following DbMuting.
                if (DbMuting)
                {
                    // Only REVERSAL_DISABLED shows the disable text; any other logic setting shows
                    // the enable text.
                    if (DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        tstrOutOpeModeSetting = Properties.Resources.Aux_ReverseOut_Disable;
                    }
                    else
                    {
                        tstrOutOpeModeSetting = Properties.Resources.Aux_ReverseOut_Enable;
                    }
                }
                else
                {
                    // The same rule is applied to the normal logic setting when not muting.
                    if (DclSettingParameter.GetAuxiliaryOutput().GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_DISABLED)
                    {
                        tstrOutOpeModeSetting = Properties.Resources.Aux_ReverseOut_Disable;
                    }
                    else
                    {
                        tstrOutOpeModeSetting = Properties.Resources.Aux_ReverseOut_Enable;
                    }
                }
                // 変更対象チェック
                tbEditSetting = IsChangedAuxReverseParameter(DclSettingParameter, DbMuting, DstrChannel);
                tstrContent = tstrOutOpeModeSetting;
                // The reverse-output row carries its own change check.
                ListParam.Items.Add(new CSettingParamListItemInfo("AuxRvrsPrmtr", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));

                // パラメータ
                // 出力点灯パターン
                tstrParameter = Properties.Resources.SetList_Param_AO_LightingUpPattern;
                // The lighting pattern is also read from the muting or the normal setting,
                // following DbMuting.
                if (DbMuting)
                {
                    if (DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputPattern() == EOutputPattern.SOLID_ON)
                    {
                        tstrContent = Properties.Resources.OutPattern_On;
                    }
                    else
                    {
                        // Any pattern other than SOLID_ON shows OutPattern_Flash1, both when
                        // muting and when not.
                        tstrContent = Properties.Resources.OutPattern_Flash1;
                    }
                }
                else
                {
                    if (DclSettingParameter.GetAuxiliaryOutput().GetOutputPattern() == EOutputPattern.SOLID_ON)
                    {
                        // When not muting, SOLID_ON takes its text from the Aux_On resource.
                        tstrContent = Properties.Resources.Aux_On;
                    }
                    else
                    {
                        tstrContent = Properties.Resources.OutPattern_Flash1;
                    }
                }

                // 変更対象チェック
                tbEditSetting = IsChangedAuxPatternParameter(DclSettingParameter, DbMuting, DstrChannel);
                // The lighting pattern row is the last row of the auxiliary output group.
                ListParam.Items.Add(new CSettingParamListItemInfo("AuxPttrnPrmtr", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));
            }
        }

        /// <summary>
        /// 応答時間リストアイテム追加
        /// 応答時間は共通の設定
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        private void AddResponceTimeList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // 設定一覧追加
            // 応答時間
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_ResponseTime;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_RT_ResponseTime; ;
            // Starts empty; the if/else chain below always replaces it.
            string tstrContent = "";
            // There is one response-time value for all channels; DstrChannel is only passed on for
            // the row label and the change check. The getter is called again for each branch.
            if (DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime() == EResponseTime.NORMAL)
            {
                tstrContent = Properties.Resources.ResponseTime_Normal;
            }
            else if (DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime() == EResponseTime.TIMES_2)
            {
                tstrContent = Properties.Resources.SlowRes_Time_2times;
            }
            else if (DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime() == EResponseTime.TIMES_4)
            {
                tstrContent = Properties.Resources.SlowRes_Time_4times;
            }
            else
            {
                // Any value other than NORMAL, TIMES_2 and TIMES_4 is shown with the eight-times
                // text.
                tstrContent = Properties.Resources.SlowRes_Time_8times;
            }
            bool tbEditSetting = IsChangedResponseTime(DclSettingParameter, DbMuting, DstrChannel);
            // This group is always a single row with no limit flag.
            ListParam.Items.Add(new CSettingParamListItemInfo("RespTime", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));
        }

        /// <summary>
        /// 警告ゾーンリストアイテム追加
        /// </summary>
        /// <param name="DclSettingParameter">[IN]設定パラメータ</param>
        /// <param name="DbMuting">[IN]ミューティング状態</param>
        /// <param name="DstrChannel">[IN]チャンネル表示</param>
        /// <param name="DiChannel">[IN]チャンネル番号</param>
        private void AddWarningZoneList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // 設定一覧追加
            // 警告ゾーン
            // 機能設定
            string tstrFunction = Properties.Resources.SetList_Func_WarningZone;
            // パラメータ
            string tstrParameter = Properties.Resources.SetList_Param_WZ_WarningZoneFunction;

            // Starts empty; the chain below always replaces it.
            string tstrContent = "";
            // DISABLED and ENABLED_UPPER are tested in turn by calling GetWarningZoneType again
            // each time.
            if (DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneType() == EWarningZoneType.DISABLED)
            {
                tstrContent = Properties.Resources.WarZone_Fucn_Disable;
            }
            else if (DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneType() == EWarningZoneType.ENABLED_UPPER)
            {
                tstrContent = Properties.Resources.WarZone_Fucn_EnableUp;
            }
            else
            {
                // Any other warning zone type is shown with the lower-enabled text.
                tstrContent = Properties.Resources.WarZone_Func_EnableLow;
            }

            // 変更対象チェック
            bool tbEditSetting = IsChangedWarningZoneFunc(DclSettingParameter, DbMuting, DstrChannel, DiChannel);

            // A limitation checker is created just for this group.
            CFunctionLimitation tclFunctionLimitation = new CFunctionLimitation();
            // 設定不備コードに含まれているかチェック
            bool tbLimit = tclFunctionLimitation.IsIllegalWarningZone();
            // IsIllegalWarningZone takes no channel, so every channel gets the same limit flag for
            // this row.
            ListParam.Items.Add(new CSettingParamListItemInfo("WrnZnFunc", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, tbLimit));

            // 表示
            // 警告ゾーンが有の設定の場合
            if (DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneType() != EWarningZoneType.DISABLED)
            {
                // The zone row follows for any type other than DISABLED, that is for the upper and
                // the lower setting alike.
                tstrFunction = "";
                // パラメータ
                //警告ゾーン設定
                tstrParameter = Properties.Resources.SetList_Param_WZ_WarningZoneSetting;
                // The zone beam text is shown as returned by GetWarningZoneBeamNum.
                tstrContent = DclSettingParameter.GetWarningZoneFunc(DiChannel).GetWarningZoneBeamNum();

                // 変更対象チェック
                tbEditSetting = IsChangedWarningZoneArea(DclSettingParameter, DbMuting, DstrChannel, DiChannel);
                // The zone row has its own change check and no limit flag.
                ListParam.Items.Add(new CSettingParamListItemInfo("WrnZnArea", DstrChannel, tstrFunction, tstrParameter, tstrContent, tbEditSetting, false));
            }
        }
    }
}
