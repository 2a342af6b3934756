/*
 * CSettingList builds its ListParam list with one CSettingParamListItemInfo row per muting or
 * fixed-blanking setting, in the order these methods are called. Each method reads values from the
 * CSettingParameter it is given and turns flags and enums into resource strings. It asks a
 * matching IsChanged... method, passing DbMuting and the channel label, whether each value
 * differs, and sometimes asks a new CFunctionLimitation whether the setting is disallowed. Within
 * a group only the first row carries the menu name; later rows pass an empty one, and sub-rows of
 * a switchable function are added only while it is on. The exit-only muting area is shown as
 * 1-based "start-end" beam ranges; for example, six beams with zone 0,1,1,0,1,1 become "2-3  5-6
 * ".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SDManager3.Common.Data;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.View
{
    /// <summary>
    /// CSettingList.xaml の相互作用ロジック
    /// </summary>
    public partial class CSettingList : Window
    {
        #region Private methods

        /// <summary>
        /// 退光ミューティング-ミューティング領域リストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        /// <param name="DiTarget">対象センサー</param>
        private void AddEOMutingList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget)
        {
            // The target sensor's beam count sizes both range arrays and limits how many entries
            // of the muting zone list are read, so the zone list must hold at least that many
            // entries.
            int iBlockNum = DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;   //CH内のブロック数/ビーム数
            string strMenuName = Properties.Resources.SetList_Func_ExitOnlyMuting;
            string strParameterName = Properties.Resources.SetList_Param_EOM_MutingZoneSetting;
            string strParameterValue = "";
            // The muting on/off flag comes from the main window view model's static
            // DclSettingParameter, not from the DclSettingParameter argument; when it is false,
            // the area row shows "0" whatever the zone holds.
            bool mutSetting = ViewModel.CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
         
            //ミューティング領域を構築
            string[] strBZUStartBeam = new string[iBlockNum];
            // Both arrays have one slot per beam, which is more than the at most (n+1)/2 separate
            // ranges n beams can form, so slots left unused are later filled with "0".
            string[] strBZUEndBeam = new string[iBlockNum];
            // The list holds one entry per beam, in beam order; "0" means the beam is outside the
            // muting zone and any other string means it is inside.
            List<string> strMutZone = DclSettingParameter.GetMutZone(DiTarget).GetSettingBeamMutFunc();

            // While flagMutBeamEnd is true no range is open; currBZU indexes the range currently
            // being built and ends up as the count of ranges found.
            bool flagMutBeamEnd = true;
            int currBZU = 0;
            // Walks the beams once, opening a range at a muted beam that follows an unmuted one
            // and closing it at the next unmuted beam. With six beams and zone 0,1,1,0,1,1, i=1
            // opens start "2", i=3 closes end "3" and i=4 opens start "5".
            for (int i = 0; i < iBlockNum; i++)
            {
                // A muted beam at i=0 also opens a range, because flagMutBeamEnd starts true.
                if (strMutZone[i] == "0")
                {
                    if (!flagMutBeamEnd)
                    {
                        // Beam i is the first unmuted beam after the range, so i read as a 1-based
                        // number is the last muted beam; for zone 0,1,1,0 at i=3 the end is "3".
                        strBZUEndBeam[currBZU] = i.ToString("D");
                        flagMutBeamEnd = true;
                        // Moves to the next slot only after a range is closed, so starts and ends
                        // stay paired by index.
                        currBZU++;
                    }
                    else
                    {
                        //nothing to do
                    }
                }
                else
                {
                    if (flagMutBeamEnd)
                    {
                        // Converts the 0-based index into the 1-based beam number the list shows,
                        // so beam index 1 starts at "2".
                        strBZUStartBeam[currBZU] = (i + 1).ToString("D");
                        flagMutBeamEnd = false;
                    }
                    else
                    {
                        //nothing to do
                    }
                }
            }

            // A range still open after the loop runs to the last beam; in the six-beam example,
            // start "5" gets end "6" and currBZU becomes 2.
            if (!flagMutBeamEnd)
            {
                strBZUEndBeam[currBZU] = iBlockNum.ToString("D");
                currBZU++;
            }
            else
            {
                //nothing to do
            }

            // Every unused slot gets "0". The next loop uses this as its stop marker, since real
            // starts are at least "1".
            for (int i = currBZU; i < iBlockNum; i++)
            {
                strBZUStartBeam[i] = "0";
                strBZUEndBeam[i] = "0";
            }

            currBZU = 0;
            // Joins the ranges as "start-end" followed by two spaces, giving "2-3  5-6  " in the
            // example. The break stops the loop before it indexes past the array when every slot
            // holds a range.
            while (strBZUStartBeam[currBZU] != "0")
            {
                strParameterValue += (strBZUStartBeam[currBZU] + "-" + strBZUEndBeam[currBZU] + "  ");
                currBZU++;
                if (iBlockNum <= currBZU)
                    break;
            }

            // No muted beam and muting switched off both show "0"; otherwise the text keeps its
            // trailing spaces.
            if (strParameterValue == "" || mutSetting == false)
                strParameterValue = "0";

            // IsChangedMutingArea gets the target as well as the channel, since the area is per
            // sensor. The last constructor argument is false, so the area row is never flagged.
            bool diff = IsChangedMutingArea(DclSettingParameter, DbMuting, DstrChannel, DiTarget);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("MutArea", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

            // Add target is only sensor 0
            if (DiTarget == 0)
            {
                // The following rows pass an empty menu name so they group under the area row.
                // Their values come from GetMutFunc without a target, so they are shared timing
                // settings added once, for sensor 0.
                strMenuName = "";
                strParameterName = Properties.Resources.SetList_Param_EOM_T1min;
                strParameterValue = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin;
                diff = IsChangedMutingInputimeLimMin(DclSettingParameter, DbMuting, DstrChannel);
                // isOverLimit is computed once and set on both T1 rows, so the minimum and maximum
                // are flagged together. The maximum counts as unlimited when it is either the
                // literal "∞" or CstrExInfiMutInputTimeLimMax, and then no comparison is made.
                bool isOverLimit = false;
                if (DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax != "∞"
                    && DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax != CMutFunc.CstrExInfiMutInputTimeLimMax)
                {
                    string minTime = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin;
                    string maxTime = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
                    if (Convert.ToDouble(minTime) >= Convert.ToDouble(maxTime))
                    {
                        isOverLimit = true;
                    }
                }
                // The minimum row shows the stored text unchanged, while the maximum row below may
                // be rewritten for display.
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutIntTmLmtMin", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isOverLimit));

                strParameterName = Properties.Resources.SetList_Param_EOM_T1max;
                // The stored maximum is taken after isOverLimit was decided, so replacing it with
                // "∞" for display does not affect the comparison above.
                strParameterValue = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
                //遮光ミューティング入力時間無しの場合は、∞
                if (strParameterValue == CMutFunc.CstrExInfiMutInputTimeLimMax)
                {
                    strParameterValue = "∞";
                }

                // IsChangedMutingInputimeLimMax is called with the channel only, like the other
                // timing checks, because these values are not per target.
                diff = IsChangedMutingInputimeLimMax(DclSettingParameter, DbMuting, DstrChannel);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutIntTmLmtMax", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isOverLimit));

                strParameterName = Properties.Resources.SetList_Param_EOM_T2;
                strParameterValue = DclSettingParameter.GetMutFunc().DstrMutTimeLim;
                //遮光ミューティング制限時間無しの場合は、∞
                if (strParameterValue == CMutFunc.CstrExInfiMutTimeLim)
                {
                    strParameterValue = "∞";
                }

                // The T2 row is never flagged; its unlimited marker is CstrExInfiMutTimeLim, which
                // is separate from the T1 maximum's marker.
                diff = IsChangedMutingTimeLimit(DclSettingParameter, DbMuting, DstrChannel);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutIntTmLmt", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_EOM_T3;
                // T3, T4 and T5 show their stored strings unchanged, each with its own IsChanged
                // check, and none of them is flagged.
                strParameterValue = DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime;
                diff = IsChangedMutingWaveMaxTime(DclSettingParameter, DbMuting, DstrChannel);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutWvMxTm", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_EOM_T4;
                strParameterValue = DclSettingParameter.GetMutFunc().DstrMutEndWaitTime;
                diff = IsChangedMutingEndWaitTime(DclSettingParameter, DbMuting, DstrChannel);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutEdWtTm", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
                strParameterName = Properties.Resources.SetList_Param_EOM_T5;
                strParameterValue = DclSettingParameter.GetMutFunc().DstrLShapedMutDelayTime;
                diff = IsChangedMutingLshapedDelay(DclSettingParameter, DbMuting, DstrChannel);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("MutLShpd", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
            }
        }

        /// <summary>
        /// 動的ミューティング-動作設定リストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        private void AddDMutingOperationList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // Adds the dynamic muting on/off row and, only while the function is on, its
            // measurement time and tolerance beam rows; nothing here depends on a sensor target.
            string strMenuName = Properties.Resources.SetList_Func_DynamicMutingOption;
            string strParameterName = Properties.Resources.SetList_Param_DMO_DynamicMutingFunction;
            bool DbDynamicMutFunc = DclSettingParameter.GetMutFunc().DbDynamicMutFunc;
            string strParameterValue = "";

            if (DbDynamicMutFunc)
            {
                strParameterValue = Properties.Resources.Dynamic_Muting_Function_Enable;
            }
            else
            {
                strParameterValue = Properties.Resources.Dynamic_Muting_Function_Disable;
            }

            // IsChangedDynamicMutingFunc compares the on/off flag only; each sub-row below has its
            // own check.
            bool diff = IsChangedDynamicMutingFunc(DclSettingParameter, DbMuting, DstrChannel);
            // A new CFunctionLimitation decides whether the on/off row is marked illegal; the
            // sub-rows always pass false.
            CFunctionLimitation functionLimitation = new CFunctionLimitation();
            bool isIllegal = functionLimitation.IsIllegalDynamicMutingFunction();
            this.ListParam.Items.Add(new CSettingParamListItemInfo("DynMutFunc", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isIllegal));

            // When dynamic muting is off, the sub-rows are left out entirely rather than shown
            // empty.
            if (DbDynamicMutFunc == false)
            {
                //Nothing to do
            }
            else
            {
                // Clears the menu name so the measurement time and tolerance beam rows group under
                // the function row.
                strMenuName = "";
                strParameterName = Properties.Resources.SetList_Param_DMO_MeasurementTime;
                // Both sub-values are shown as stored, with no unit conversion or unlimited
                // marker.
                string value = DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime;
                diff = IsChangedDynamicMutingMeasurementTime(DclSettingParameter, DbMuting, DstrChannel);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("DynMutMsrmntTime", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_DMO_NumberOfToleranceBeam;
                value = DclSettingParameter.GetMutFunc().DstrDynamicMutAllowableBeam;
                diff = IsChangedDynamicMutingAllowableBeam(DclSettingParameter, DbMuting, DstrChannel);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("DynMutAllwBeam", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
            }
        }

        /// <summary>
        /// ミューティング統計記録-ミューティング統計記録リストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        private void AddMutingStatisticsRecordList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            // Adds a single row with enable or disable text for the muting statistics record
            // function; it has no sub-rows and is never flagged.
            string strMenuName = Properties.Resources.SetList_Func_MutingStatisticsRecord;
            string strParameterName = Properties.Resources.SetList_Param_MSR_AnalysisFunction;
            bool DbAnalysisDataFunc = DclSettingParameter.GetMutFunc().DbAnalysisDataFunc;
            string strParameterValue = "";

            if (DbAnalysisDataFunc)
            {
                strParameterValue = Properties.Resources.Mut_BeamSet_Analysis_Enable;
            }
            else
            {
                strParameterValue = Properties.Resources.Mut_BeamSet_Analysis_Disable;
            }

            // IsChangedMutingStatisticsRecordFunc decides the diff mark for this one row.
            bool diff = IsChangedMutingStatisticsRecordFunc(DclSettingParameter, DbMuting, DstrChannel);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("MutStctcsRcrd", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
        }

        /// <summary>
        /// ミューティング上書き-ミューティング上書きリストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        private void AddOverrideList(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            //ミューティング上書き-動作設定
            string strMenuName = Properties.Resources.SetList_Func_Override;
            // Adds the override on/off row, then T1 pulse width and T2 time limit rows only while
            // override is on.
            string strParameterName = Properties.Resources.SetList_Param_OVR_Override;
            // The local DbDynamicMutFunc holds the override setting DbOvrdSetting, not the dynamic
            // muting flag; it picks the on/off text and decides whether sub-rows follow.
            bool DbDynamicMutFunc = DclSettingParameter.GetMutFunc().DbOvrdSetting;
            string strParameterValue = "";

            if (DbDynamicMutFunc)
            {
                strParameterValue = Properties.Resources.Override_Enable;
            }
            else
            {
                strParameterValue = Properties.Resources.Override_Disable;
            }

            // The override on/off row is never flagged illegal, unlike the dynamic muting row,
            // which uses CFunctionLimitation.
            bool diff = IsChangedOverrideFunc(DclSettingParameter, DbMuting, DstrChannel);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("OvrrdFunc", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

            if (DbDynamicMutFunc == false)
            {
                //Nothing to do
            }
            else
            {
                // Clears the menu name so the sub-rows group under the override row; the T1 pulse
                // width is shown as stored.
                strMenuName = "";
                strParameterName = Properties.Resources.SetList_Param_OVR_T1;
                string value = DclSettingParameter.GetMutFunc().DstrOvrdInputPulseWidth;
                diff = IsChangedOverrideInputpluse(DclSettingParameter, DbMuting, DstrChannel);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("OvrrdInptPls", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_OVR_T2;
                // The unlimited check below is made on the stored value before it is copied into
                // strParameterValue, so only the shown text becomes "∞".
                value = DclSettingParameter.GetMutFunc().DstrOvrdTimeLim;
                //オーバーライド制限時間無しの場合は、∞
                if (value == CMutFunc.CstrExInfiOvrdTimeLim)
                {
                    value = "∞";
                }

                // IsChangedOverrideLimittime decides the diff mark for the T2 row, which is never
                // flagged.
                diff = IsChangedOverrideLimittime(DclSettingParameter, DbMuting, DstrChannel);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("OvrrdLmtTime", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
            }
        }

        /// <summary>
        /// 固定的にブランキング1-リストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        /// <param name="DiChannel">channel number</param>
        private void AddFixBlanking1List(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // Works on fixed blanking set 0 of channel DiChannel through GetFixBlanking_0, and
            // every IsChanged call passes EIndex_0 cast to int.
            string strMenuName = Properties.Resources.SetList_Func_FixedBlanking_1;
            string strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingFunction;
            bool DbFixBlankingFunc = DclSettingParameter.GetFixBlanking_0(DiChannel).GetFuncSetting();
            string strParameterValue = "";

            if (DbFixBlankingFunc)
            {
                strParameterValue = Properties.Resources.Fix_Func_Enable;
            }
            else
            {
                strParameterValue = Properties.Resources.Fix_Func_Disable;
            }

            // The function row's diff and illegal marks both use EIndex_0; the illegal mark comes
            // from a new CFunctionLimitation that is reused for the monitoring row below.
            bool diff = IsChangedDFixBlankingFunc(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
            CFunctionLimitation functionLimitation = new CFunctionLimitation();
            bool isIllegal = functionLimitation.IsIllegalFixBlanking(DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1Func", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isIllegal));

            // With the function off, only the function row appears, and zone, monitoring and
            // allowable-beam rows are left out.
            if (DbFixBlankingFunc == false)
            {
                //nothing to do
            }
            else
            {
                strMenuName = "";
                // The bottom and top beam rows show the strings from GetLowestLvBeam and
                // GetHighestLvBeam unchanged.
                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneBottomBeam;
                string value = DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowestLvBeam();
                diff = IsChangedDFixBlankingLowerBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1LB", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneTopBeam;
                value = DclSettingParameter.GetFixBlanking_0(DiChannel).GetHighestLvBeam();
                diff = IsChangedDFixBlankingUpperBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1UB", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingMonitoringFunction;
                // Maps the four EFixMonFuncSetting values to their resource texts.
                switch (DclSettingParameter.GetFixBlanking_0(DiChannel).GetFixMonFuncSetting())
                {
                    case Common.Settings.EFixMonFuncSetting.DISABLED:
                        value = Properties.Resources.Fix_FuncMonSet_Disabled;
                        break;
                    case Common.Settings.EFixMonFuncSetting.LOCKOUT:
                        value = Properties.Resources.Fix_FuncMonSet_Lockout;
                        break;
                    case Common.Settings.EFixMonFuncSetting.BLANKING_FUNC_DISABLED:
                        value = Properties.Resources.Fix_FuncMonSet_BlkZoneCancel;
                        break;
                    case Common.Settings.EFixMonFuncSetting.QUICK_BLANKING:
                        value = Properties.Resources.Fix_FuncMonSet_QuickBlanking;
                        break;
                }
                diff = IsChangedDFixBlankingMonitor(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
                strParameterValue = value;
                isIllegal = functionLimitation.IsIllegalFixMonitoring(DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1Mntr", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isIllegal));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_AllowableBeam;
                // The upper allowable beam is matched by comparing enum names as strings, and the
                // setting is read again for each branch. DISABLED and ALLOW_BEAM_1 to 4 get their
                // own text; any other value falls to the 5-beam text.
                if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.DISABLED.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    value = Properties.Resources.FixAllowBeam_5Beams;
                }
                // Neither allowable-beam row is flagged illegal; each has its own upper or lower
                // IsChanged check.
                diff = IsChangedDFixBlankingAllowableUpper(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1AllwUpp", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_AllowableLowerBeam;
                // The lower allowable beam uses the same string-based mapping as the upper one, so
                // any unmatched value is again shown as 5 beams.
                if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.DISABLED.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_0(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    value = Properties.Resources.FixAllowBeam_5Beams;
                }
                diff = IsChangedDFixBlankingAllowableLower(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_0);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk1AllwLwr", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
            }
        }

        /// <summary>
        /// 固定的にブランキング2-リストに追加
        /// </summary>
        /// <param name="DclSettingParameter">現在の現場用設定値</param>
        /// <param name="DbMuting">true：ミューティング画面およびフィックスドブラインキング画面　false；その他の画面</param>
        /// <param name="DstrChannel">CHx</param>
        /// <param name="DiChannel">channel number</param>
        private void AddFixBlanking2List(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel)
        {
            // Mirrors group 1 but reads GetFixBlanking_1 and passes EIndex_1 to its IsChanged
            // calls and IsIllegalFixBlanking. It reuses the FIXB1 parameter-name resources, so its
            // labels match group 1; only the menu name and the FixBlnk2 row keys differ.
            string strMenuName = Properties.Resources.SetList_Func_FixedBlanking_2;
            string strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingFunction;
            bool DbFixBlankingFunc = DclSettingParameter.GetFixBlanking_1(DiChannel).GetFuncSetting();
            string strParameterValue = "";

            if (DbFixBlankingFunc)
            {
                strParameterValue = Properties.Resources.Fix_Func_Enable;
            }
            else
            {
                strParameterValue = Properties.Resources.Fix_Func_Disable;
            }

            bool diff = IsChangedDFixBlankingFunc(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
            CFunctionLimitation functionLimitation = new CFunctionLimitation();
            bool isIllegal = functionLimitation.IsIllegalFixBlanking(DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
            this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2Func", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isIllegal));

            // As in group 1, a disabled function adds only this row.
            if (DbFixBlankingFunc == false)
            {
                //Nothing to do
            }
            else
            {
                // Clears the menu name so the zone and monitoring rows group under the group 2
                // function row.
                strMenuName = "";
                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneBottomBeam;
                string value = DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowestLvBeam();
                diff = IsChangedDFixBlankingLowerBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2LB", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingZoneTopBeam;
                value = DclSettingParameter.GetFixBlanking_1(DiChannel).GetHighestLvBeam();
                diff = IsChangedDFixBlankingUpperBeam(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2UB", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_FixedBlankingMonitoringFunction;
                // Uses the same four-way monitoring mapping as group 1.
                switch (DclSettingParameter.GetFixBlanking_1(DiChannel).GetFixMonFuncSetting())
                {
                    case Common.Settings.EFixMonFuncSetting.DISABLED:
                        value = Properties.Resources.Fix_FuncMonSet_Disabled;
                        break;
                    case Common.Settings.EFixMonFuncSetting.LOCKOUT:
                        value = Properties.Resources.Fix_FuncMonSet_Lockout;
                        break;
                    case Common.Settings.EFixMonFuncSetting.BLANKING_FUNC_DISABLED:
                        value = Properties.Resources.Fix_FuncMonSet_BlkZoneCancel;
                        break;
                    case Common.Settings.EFixMonFuncSetting.QUICK_BLANKING:
                        value = Properties.Resources.Fix_FuncMonSet_QuickBlanking;
                        break;
                }
                diff = IsChangedDFixBlankingMonitor(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                isIllegal = functionLimitation.IsIllegalFixMonitoring(DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_2);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2Mntr", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, isIllegal));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_AllowableBeam;
                // Same string-based enum mapping as group 1: DISABLED and ALLOW_BEAM_1 to 4 have
                // their own text, and anything else shows as 5 beams.
                if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.DISABLED.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetUpperLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    value = Properties.Resources.FixAllowBeam_5Beams;
                }
                diff = IsChangedDFixBlankingAllowableUpper(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2AllwUpp", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));

                strParameterName = Properties.Resources.SetList_Param_FIXB1_AllowableLowerBeam;
                // The lower allowable beam for set 1 uses the same mapping; the row is never
                // flagged illegal.
                if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.DISABLED.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_Disabled;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_1.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_1Beam;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_2.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_2Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_3.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_3Beams;
                }
                else if (DclSettingParameter.GetFixBlanking_1(DiChannel).GetLowerLvAllowBeamSetting().ToString() == Common.Settings.EAllowBeamSetting.ALLOW_BEAM_4.ToString())
                {
                    value = Properties.Resources.FixAllowBeam_4Beams;
                }
                else
                {
                    value = Properties.Resources.FixAllowBeam_5Beams;
                }
                diff = IsChangedDFixBlankingAllowableLower(DclSettingParameter, DbMuting, DstrChannel, DiChannel, (int)Common.Settings.EFixBlankingIndex.EIndex_1);
                strParameterValue = value;
                this.ListParam.Items.Add(new CSettingParamListItemInfo("FixBlnk2AllwLwr", DstrChannel, strMenuName, strParameterName, strParameterValue, diff, false));
            }
        }

        #endregion
    }
}
