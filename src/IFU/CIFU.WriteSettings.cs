/*
 * Writes a full set of edited sensor parameters from a CSettingParameter to the connected units,
 * one command type after another, while holding m_DclMutex so no other caller of that mutex can
 * interleave commands with the sequence. Each step reads one setting block, builds a request
 * string with the matching IFUCmd class, and sends it through ExecSendCommand or
 * ExecMultiSendCommand. It then checks the transport error and, if that is NORMAL, the error
 * parsed from the reply. The requested sensor mode decides which groups run: user and admin modes
 * write power-on time and load/open-close thresholds, and admin mode adds every other block. The
 * first non-NORMAL code ends the sequence, so later blocks stay unsent and that code is returned
 * once the mutex is released.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.IFU;

using IFUCmd = SDManager3.IFU.Command;
using System.Windows;

namespace SDManager3.IFU
{
    public partial class CIFU
    {
        /// <summary>
        /// 変更パラメータのセンサ(IFU)への書き込み処理
        /// </summary>
        /// <param name="DclSettingParameter">設定パラメータ</param>
        /// <param name="DeSensorMode">リクエストされたセンサモード</param>
        /// <param name="DiConnentCnt">接続台数</param>
        public EErrorCode WriteSettingParameter(CSettingParameter DclSettingParameter, ESensorMode DeSensorMode, int DiConnentCnt)
        {
            // Taken before any command is built and held for the whole sequence. Both the normal
            // fall-through and each early exit pass through ERROR_END, where the mutex is
            // released, so an added early exit must also jump there.
            m_DclMutex.WaitOne();

            // One unit index shared by every per-unit loop; each loop restarts it at 0, so no
            // value carries over from one loop into the next.
            int iCnt;
            // Starts as NORMAL, so a mode other than SETTING_USER or SETTING_ADMIN sends nothing
            // and returns NORMAL. Each checked reply overwrites it, and a step whose reply
            // dictionary is empty leaves it at the value the previous step set.
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // Set at the start of each step and used unchanged for that step's request, send and
            // reply parsing, so the three agree on the command type.
            ECommandType eCmdType;
            string strSendCmd;

            //パラメータ送信
            if (DeSensorMode == ESensorMode.SETTING_USER || DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                // Placeholder that is replaced by the reply of each ExecSendCommand in the
                // power-on time loops.
                CCommandInfo dclResCmd = new CCommandInfo();
                // Replaced by a fresh list for every unit below, so destinations chosen for one
                // unit never carry into the sends of the next.
                List<EDestination> eDestinationList = new List<EDestination>();

                //通電時間閾値設定
                eCmdType = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD;
                //レシーバ
                if (this.DbIsReceiver && ParamVerPattern != EParameterVerPattern.PatternA)
                {
                    // Runs only for a receiver and only when the pattern is not PatternA. There is
                    // one pass per connected unit, iCnt 0 to DiConnentCnt-1, so a count of 0 or
                    // less sends nothing here.
                    for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                    {
                        eDestinationList = new List<EDestination>();
                        // The unit index picks the destination pair: 1 means the second receiver,
                        // 2 the third, and every other index, including 0 and any value of 3 or
                        // more, the primary.
                        switch (iCnt)
                        {
                            case 1:
                                // IsOnlyTAP removes the direct receiver destination, which leaves
                                // at most the ITP backup destination for this unit.
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.SECOND_RECEIVER);
                                }
                                // The backup destination is added only for an ITP setup whose
                                // pattern is not PatternB. Example: DiConnentCnt 2, IsOnlyTAP
                                // false, DbIsITP true and a pattern other than A or B give
                                // PRIMARY_RECEIVER and ITP_PRM_RECEIVER_BKUP for unit 0, then
                                // SECOND_RECEIVER and ITP_2ND_RECEIVER_BKUP for unit 1, so four
                                // sends in total.
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_2ND_RECEIVER_BKUP);
                                }
                                break;
                            case 2:
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.THIRD_RECEIVER);
                                }
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_3RD_RECEIVER_BKUP);
                                }
                                break;
                            default:
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.PRIMARY_RECEIVER);
                                }
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_PRM_RECEIVER_BKUP);
                                }
                                break;
                        }

                        CPowerOnTimeInfo dclPowerOnTimeInfo = new CPowerOnTimeInfo();
                        CPowerOnTime dclSendPowerOnTimeData = new CPowerOnTime(iCnt);
                        // Receiver thresholds for unit iCnt come from GetPowerOnTime; the emitter
                        // loop reads GetPowerOnTimeEmt for the same index instead.
                        dclSendPowerOnTimeData = DclSettingParameter.GetPowerOnTime(iCnt);
                        // The request is built once per unit, and the same string goes to every
                        // destination in the list. With IsOnlyTAP set and the backup condition
                        // false, the list is empty and nothing is sent for that unit, yet the loop
                        // moves on without error.
                        strSendCmd = IFUCmd.CPowerONTimeThreshold.GetRequestCommand(true, eCmdType, dclSendPowerOnTimeData, iCnt);
                        foreach (EDestination destination in eDestinationList)
                        {
                            // Single-destination send, so this method chooses each target itself;
                            // the later steps instead let ExecMultiSendCommand return a reply for
                            // each destination.
                            dclResCmd = this.ExecSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, destination);
                            // Transport-level result of the send. Only a NORMAL reply is parsed;
                            // any other code is the one that ends the sequence.
                            eErrorCode = dclResCmd.GetErrorCode();
                            if (eErrorCode == EErrorCode.NORMAL)
                            {
                                // Receiver replies go through AnalyzeResCommandAnother, which
                                // fills dclPowerOnTimeInfo by ref; the error recorded there
                                // decides whether the loop continues.
                                IFUCmd.CPowerONTimeThreshold.AnalyzeResCommandAnother(true, dclResCmd.GetCommand(), eCmdType, iCnt, ref dclPowerOnTimeInfo);
                                eErrorCode = dclPowerOnTimeInfo.GetErrorCode();
                            }
                            // The first failure, in transport or in parsing, skips the remaining
                            // destinations, the remaining units and every later step.
                            if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                        }
                    }
                }

                //エミッタ
                if (this.DbIsEmitter && ParamVerPattern != EParameterVerPattern.PatternA)
                {
                    // Same destination rules as the receiver loop, but with emitter targets. When
                    // both DbIsReceiver and DbIsEmitter are set, all receiver writes finish before
                    // the first emitter write.
                    for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                    {
                        eDestinationList = new List<EDestination>();
                        switch (iCnt)
                        {
                            case 1:
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.SECOND_EMITTER);
                                }
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_2ND_EMITTER_BKUP);
                                }
                                break;
                            case 2:
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.THIRD_EMITTER);
                                }
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_3RD_EMITTER_BKUP);
                                }
                                break;
                            default:
                                if (!IsOnlyTAP)
                                {
                                    eDestinationList.Add(EDestination.PRIMARY_EMITTER);
                                }
                                if (this.DbIsITP && ParamVerPattern != EParameterVerPattern.PatternB)
                                {
                                    eDestinationList.Add(EDestination.ITP_PRM_EMITTER_BKUP);
                                }
                                break;
                        }

                        CPowerOnTimeInfo dclPowerOnTimeInfo = new CPowerOnTimeInfo();
                        CPowerOnTime dclSendPowerOnTimeData = new CPowerOnTime(iCnt);
                        // Emitter thresholds come from GetPowerOnTimeEmt; a receiver value placed
                        // here would reach the emitter units.
                        dclSendPowerOnTimeData = DclSettingParameter.GetPowerOnTimeEmt(iCnt);
                        strSendCmd = IFUCmd.CPowerONTimeThreshold.GetRequestCommand(true, eCmdType, dclSendPowerOnTimeData, iCnt);
                        foreach (EDestination destination in eDestinationList)
                        {
                            dclResCmd = this.ExecSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, destination);
                            // Same transport check as the receiver loop: a non-NORMAL code skips
                            // parsing and goes straight to the failure exit.
                            eErrorCode = dclResCmd.GetErrorCode();
                            if (eErrorCode == EErrorCode.NORMAL)
                            {
                                // Emitter replies use AnalyzeResCommand, which returns a new info
                                // object instead of filling the existing one by ref as the
                                // receiver path does.
                                dclPowerOnTimeInfo = IFUCmd.CPowerONTimeThreshold.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt);
                                eErrorCode = dclPowerOnTimeInfo.GetErrorCode();
                            }
                            if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                        }
                    }
                }
            }

            //管理者モード専用送信処理
            if (DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                // Admin-only group. Each setting type has its own loop over the units, so one type
                // reaches every unit before the next type starts; with three units, muting zones
                // go to units 0, 1, 2, then fixed blanking to 0, 1, 2, and so on.
                for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                {
                    // ミューティング設定
                    eCmdType = ECommandType.CMD_PARAM_AREA_MUT_ZONE;
                    // Muting zone of unit iCnt; the same index goes to the request builder, the
                    // send and the parser, so all three refer to the same unit.
                    CMutZone dclData = DclSettingParameter.GetMutZone(iCnt);
                    strSendCmd = IFUCmd.CMutingZoneCmd.GetRequestCommand(true, eCmdType, dclData, iCnt);
                    // One request, one reply per destination, keyed by EDestination; every reply
                    // is checked before the next unit is sent.
                    Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, true);
                    // If the dictionary is empty, no check runs and eErrorCode keeps its previous
                    // value, which is NORMAL here because any earlier failure would already have
                    // jumped to the exit.
                    foreach (EDestination key in dclResCmdList.Keys)
                    {
                        CCommandInfo dclResCmd = dclResCmdList[key];
                        eErrorCode = dclResCmd.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            // The parsed muting zone info is used only for its error code.
                            CMutZoneInfo dclMutZoneInfo = IFUCmd.CMutingZoneCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt);
                            eErrorCode = dclMutZoneInfo.GetErrorCode();
                        }
                        if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                    }
                }

                //固定ブランキング設定
                for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                {
                    // Fixed blanking for each unit, after all units have their muting zones.
                    eCmdType = ECommandType.CMD_PARAM_AREA_FIX_BLANKING;
                    // Three slots, one per fixed blanking block; the whole array is replaced by
                    // the parser's result when a reply arrives.
                    CFixBlankingInfo[] dclFixBlanking = new CFixBlankingInfo[3];
                    for (int i = 0; i < 3; i++)
                    {
                        dclFixBlanking[i] = new CFixBlankingInfo();
                    }
                    CFixBlanking dclData0 = new CFixBlanking(iCnt);
                    CFixBlanking dclData1 = new CFixBlanking(iCnt);
                    CFixBlanking dclData2 = new CFixBlanking(iCnt);
                    // Blocks 0, 1 and 2 of the same unit are read here and go into one request, so
                    // the sensor receives all three fixed blanking blocks together.
                    dclData0 = DclSettingParameter.GetFixBlanking_0(iCnt);
                    dclData1 = DclSettingParameter.GetFixBlanking_1(iCnt);
                    dclData2 = DclSettingParameter.GetFixBlanking_2(iCnt);
                    strSendCmd = IFUCmd.CFixedBlankingCmd.GetRequestCommand(true, eCmdType, dclData0, dclData1, dclData2, iCnt);
                    Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, true);
                    foreach (EDestination key in dclResCmdList.Keys)
                    {
                        CCommandInfo dclResCmd = dclResCmdList[key];
                        eErrorCode = dclResCmd.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            dclFixBlanking = IFUCmd.CFixedBlankingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt);
                            // Only the first element's error code is checked, and it decides the
                            // outcome for the whole reply.
                            eErrorCode = dclFixBlanking[0].GetErrorCode();
                        }
                        if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                    }
                }

                //フローティングブランキング設定
                for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                {
                    // Floating blanking for each unit, after fixed blanking has reached every
                    // unit.
                    eCmdType = ECommandType.CMD_PARAM_AREA_FLT_BLANKING;
                    CFltBlankingInfo dclFltBlankingInfo = new CFltBlankingInfo();
                    CFltBlanking dclData0 = new CFltBlanking(iCnt);
                    CFltBlanking dclData1 = new CFltBlanking(iCnt);
                    CFltBlanking dclData2 = new CFltBlanking(iCnt);
                    CFltBlanking dclData3 = new CFltBlanking(iCnt);

                    // Only block 0 comes from the edited parameters. Blocks 1 to 3 are refreshed
                    // from the static CIFUData strings for the same unit index, so those three
                    // collections need an entry for every index below DiConnentCnt.
                    dclData0 = DclSettingParameter.GetFltBlanking_0(iCnt);
                    dclData1.RefreshData(CIFUData.DstrFltBlanking1[iCnt]);
                    dclData2.RefreshData(CIFUData.DstrFltBlanking2[iCnt]);
                    dclData3.RefreshData(CIFUData.DstrFltBlanking3[iCnt]);

                    // All four floating blanking blocks of the unit travel in one request.
                    strSendCmd = IFUCmd.CFloatingBlankingCmd.GetRequestCommand(true, eCmdType, dclData0, dclData1, dclData2,dclData3, iCnt);
                    Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, true);
                    foreach (EDestination key in dclResCmdList.Keys)
                    {
                        CCommandInfo dclResCmd = dclResCmdList[key];
                        eErrorCode = dclResCmd.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            // The parser returns several results; only index 0 is kept, and its
                            // error code decides whether the sequence continues.
                            dclFltBlankingInfo = IFUCmd.CFloatingBlankingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt)[0];
                            eErrorCode = dclFltBlankingInfo.GetErrorCode();
                        }
                        if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                    }
                }

                //警告ゾーン機能設定
                for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                {
                    // Warning zone function for each unit, sent and checked the same way as the
                    // muting zone.
                    eCmdType = ECommandType.CMD_PARAM_AREA_WARNING_ZONE;
                    CWarningZoneFuncInfo dclWarningZoneFunc = new CWarningZoneFuncInfo();
                    CWarningZoneFunc dclData = new CWarningZoneFunc(iCnt);
                    // The settings object replaces the freshly constructed default before the
                    // request is built, so the default never reaches the sensor.
                    dclData = DclSettingParameter.GetWarningZoneFunc(iCnt);
                    strSendCmd = IFUCmd.CWarningZoneFunctionCmd.GetRequestCommand(true, eCmdType, dclData, iCnt);
                    Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, true);
                    foreach (EDestination key in dclResCmdList.Keys)
                    {
                        CCommandInfo dclResCmd = dclResCmdList[key];
                        eErrorCode = dclResCmd.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            dclWarningZoneFunc = IFUCmd.CWarningZoneFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt);
                            eErrorCode = dclWarningZoneFunc.GetErrorCode();
                        }
                        if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                    }
                }

                //特定光束方向設定
                for (iCnt = 0; iCnt < DiConnentCnt; iCnt++)
                {
                    // Specified beam direction for each unit; the last per-unit step of the first
                    // admin group.
                    eCmdType = ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM;
                    CSpecifiedBeamSetting dclData = DclSettingParameter.GetSpecifiedBeamSetting(iCnt);
                    strSendCmd = IFUCmd.CSpecifiedBeamSettingCmd.GetRequestCommand(true, eCmdType, dclData, iCnt);
                    Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, iCnt, ESensorMode.NONE, true);
                    foreach (EDestination key in dclResCmdList.Keys)
                    {
                        CCommandInfo dclResCmd = dclResCmdList[key];
                        eErrorCode = dclResCmd.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            CSpecifiedBeamSettingInfo dclData2 = IFUCmd.CSpecifiedBeamSettingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType, iCnt);
                            eErrorCode = dclData2.GetErrorCode();
                        }
                        if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                    }
                }

                //インターロック
                eCmdType = ECommandType.CMD_PARAM_AREA_INTERLOCK;
                // From here the steps are system-wide. The request builder gets no unit index, and
                // ExecMultiSendCommand gets unit 0, so each step runs once whatever DiConnentCnt
                // is, even when it is 0.
                CInterlockSetting dclInterlockSetting = DclSettingParameter.GetInterlockSetting();
                strSendCmd = IFUCmd.CInterlockSettingCmd.GetRequestCommand(true, eCmdType, dclInterlockSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmdList2 = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList2.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList2[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // The interlock reply parser also takes no unit index, matching the
                        // request.
                        CInterlockSettingInfo dclData4 = IFUCmd.CInterlockSettingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclData4.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //プリリセット設定
                eCmdType = ECommandType.CMD_PARAM_AREA_PRERESET;
                CPreResetInfo dclPreResetInfo = new CPreResetInfo();
                CPreReset dclData5 = new CPreReset();
                // Pre-reset settings replace the default object before the request is built.
                dclData5 = DclSettingParameter.GetPreReset();
                strSendCmd = IFUCmd.CPreResetFunctionCmd.GetRequestCommand(true, eCmdType, dclData5);
                Dictionary<EDestination, CCommandInfo> dclResCmdList3 = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList3.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList3[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // A parsed pre-reset reply replaces the info object created above; only
                        // its error code is used.
                        dclPreResetInfo = IFUCmd.CPreResetFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclPreResetInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //PSDI機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_PSDI;
                CPsdiFuncInfo dclPsdiFunc = new CPsdiFuncInfo();
                CPsdiFunc dclData6 = new CPsdiFunc();
                // PSDI function settings, sent once for the whole system.
                dclData6 = DclSettingParameter.GetPsdiFunc();
                strSendCmd = IFUCmd.CPSDIFunctionCmd.GetRequestCommand(true, eCmdType, dclData6);
                Dictionary<EDestination, CCommandInfo> dclResCmdList4 = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList4.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList4[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        dclPsdiFunc = IFUCmd.CPSDIFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclPsdiFunc.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //外部装置機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_EDM;
                // External device monitoring setting; the last step of the first admin group.
                CEDMSetting dclData7 = DclSettingParameter.GetEDMSetting();
                strSendCmd = IFUCmd.CExternalDeviceMonitoringFunctionCmd.GetRequestCommand(true, eCmdType, dclData7);
                Dictionary<EDestination, CCommandInfo> dclResCmdList5 = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList5.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList5[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // As in the earlier steps, a parsed failure ends the sequence just as a
                        // transport failure does.
                        CEDMSettingInfo dclData8 = IFUCmd.CExternalDeviceMonitoringFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclData8.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }
            }

            //荷重/開閉閾値設定
            if (DeSensorMode == ESensorMode.SETTING_USER || DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                // Runs in both user and admin modes. In admin mode it therefore goes out between
                // the two admin-only groups, after the EDM setting and before the operating range.
                eCmdType = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD;
                CLoadOpenCloseCntInfo dclLoadOpenCloseCntInfo = new CLoadOpenCloseCntInfo();
                CLoadOpenCloseCnt dclData0 = new CLoadOpenCloseCnt();
                dclData0 = DclSettingParameter.GetLoadOpenCloseCnt();
                strSendCmd = IFUCmd.CLoadOpenCloseCountThresholdCmd.GetRequestCommand(true, eCmdType, dclData0);
                // Sent once with unit index 0, like the other system-wide steps.
                Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // The threshold info from the reply serves only as the source of its error
                        // code.
                        dclLoadOpenCloseCntInfo = IFUCmd.CLoadOpenCloseCountThresholdCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclLoadOpenCloseCntInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }
            }

            //管理者モード専用送信処理
            if (DeSensorMode == ESensorMode.SETTING_ADMIN)
            {
                //動作範囲設定
                eCmdType = ECommandType.CMD_PARAM_AREA_OPE_RANGE;
                // Second admin-only group; every step in it is system-wide and uses unit index 0.
                COperatingRangeInfo dclOperatingRangeInfo = new COperatingRangeInfo();
                COperatingRange dclOpeningRange = new COperatingRange();
                dclOpeningRange = DclSettingParameter.GetOperatingRange();
                strSendCmd = IFUCmd.COperationRangeVariableFunctionCmd.GetRequestCommand(true, eCmdType, dclOpeningRange);
                Dictionary<EDestination, CCommandInfo> dclResCmdList = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmdList.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmdList[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // The operating range reply is parsed only to confirm the write through
                        // its error code.
                        dclOperatingRangeInfo = IFUCmd.COperationRangeVariableFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = dclOperatingRangeInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //ミューティング照射範囲機能
                eCmdType = ECommandType.CMD_PARAM_AREA_MUT;
                // Muting function settings, separate from the per-unit muting zones written in the
                // first admin group.
                CMutFunc VmutFunc = DclSettingParameter.GetMutFunc();
                strSendCmd = IFUCmd.CMutingFunctionCmd.GetRequestCommand(true, eCmdType, VmutFunc);
                Dictionary<EDestination, CCommandInfo> dclResCmd2List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd2List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd2List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // A successful send whose reply parses to an error still stops the
                        // sequence at this step.
                        CMutFuncInfo voutFuncInfo = IFUCmd.CMutingFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = voutFuncInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //補助出力機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_AUX_OUTPUT;
                // Auxiliary output settings are sent through CAuxiliaryOutput1Cmd for both
                // building and parsing.
                CAuxiliaryOutput voutAuxilary = DclSettingParameter.GetAuxiliaryOutput();
                strSendCmd = IFUCmd.CAuxiliaryOutput1Cmd.GetRequestCommand(true, eCmdType, voutAuxilary);
                Dictionary<EDestination, CCommandInfo> dclResCmd3List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd3List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd3List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        CAuxiliaryOutputInfo voutAuxilaryInfo = IFUCmd.CAuxiliaryOutput1Cmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = voutAuxilaryInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //外部表示器エンドキャップランプ設定
                eCmdType = ECommandType.CMD_PARAM_AREA_END_CAP_LAMP;
                // The setting object itself is sent; the same local is later pointed at each
                // parsed reply.
                CEndCapLampInfo vendCapLampInfo = DclSettingParameter.GetEndCapLampInfo();
                strSendCmd = IFUCmd.CExternalIndicatorEndCapLampCmd.GetRequestCommand(true, eCmdType, vendCapLampInfo);
                Dictionary<EDestination, CCommandInfo> dclResCmd4List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd4List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd4List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        // Reassigning the local only changes what it refers to. The object held by
                        // DclSettingParameter is not changed by this assignment.
                        vendCapLampInfo = IFUCmd.CExternalIndicatorEndCapLampCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = vendCapLampInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //固定ブランキング機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC;
                CFixBlankingFuncInfo vfixBlankingFunc = new CFixBlankingFuncInfo();
                // Fixed blanking function settings, separate from the per-unit fixed blanking
                // blocks sent earlier.
                CFixBlankingFunc fixBlankingFuncSetting = DclSettingParameter.GetFixBlankingFunc();
                strSendCmd = IFUCmd.CFixedBlankingFunctionSettingCmd.GetRequestCommand(true, eCmdType, fixBlankingFuncSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd5List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd5List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd5List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        vfixBlankingFunc = IFUCmd.CFixedBlankingFunctionSettingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = vfixBlankingFunc.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //フローティングブランキング機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC;
                CFltBlankingFuncInfo vfltBlankingFunc = new CFltBlankingFuncInfo();
                // Floating blanking function settings, separate from the per-unit floating
                // blanking blocks sent earlier.
                CFltBlankingFunc fltBlankingFuncSetting = DclSettingParameter.GetFltBlankingFunc();
                strSendCmd = IFUCmd.CFloatingBlankingFunctionSettingCmd.GetRequestCommand(true, eCmdType, fltBlankingFuncSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd6List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd6List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd6List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        vfltBlankingFunc = IFUCmd.CFloatingBlankingFunctionSettingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = vfltBlankingFunc.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //応答時間選択機能
                eCmdType = ECommandType.CMD_PARAM_AREA_RESPONSE_TIME;
                CResponseTimeSelectionSettingInfo vresponseTimeSelection = new CResponseTimeSelectionSettingInfo();
                // Response time selection, sent once for the whole system.
                CResponseTimeSelectionSetting responseTimeSelectionSetting = DclSettingParameter.GetResponseTimeSelectionSetting();
                strSendCmd = IFUCmd.CResponseTimeSelectionSettingCmd.GetRequestCommand(true, eCmdType, responseTimeSelectionSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd7List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd7List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd7List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        vresponseTimeSelection = IFUCmd.CResponseTimeSelectionSettingCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = vresponseTimeSelection.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //エリアビーム表示器機能設定
                eCmdType = ECommandType.CMD_PARAM_AREABEAM_INDICATORS_FUNC;
                // Area beam indicator function settings, written before the lamp allocation that
                // follows.
                CABIFunc cabiFunc = DclSettingParameter.GetABIFunc();
                CABIFuncInfo cabiFuncInfo = new CABIFuncInfo();
                strSendCmd = IFUCmd.CAreaBeamIndicatorsFunctionCmd.GetRequestCommand(true, eCmdType, cabiFunc);
                Dictionary<EDestination, CCommandInfo> dclResCmd8List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd8List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd8List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        cabiFuncInfo = IFUCmd.CAreaBeamIndicatorsFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = cabiFuncInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //エリアビーム表示器点灯割当て設定
                eCmdType = ECommandType.CMD_PARAM_AREA_ABI_ALLOCATION;
                // As with the end-cap lamp, this local first holds the setting to send and is then
                // pointed at each parsed reply.
                CABIAllocationInfo cabiAllocationInfo = DclSettingParameter.GetABIAllocation();
                strSendCmd = IFUCmd.CAreaBeamIndicatorsAllocationCmd.GetRequestCommand(true, eCmdType, cabiAllocationInfo);
                Dictionary<EDestination, CCommandInfo> dclResCmd9List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd9List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd9List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        cabiAllocationInfo = IFUCmd.CAreaBeamIndicatorsAllocationCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = cabiAllocationInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //振動検知機能
                eCmdType = ECommandType.CMD_PARAM_VIBRATION_DETECTION_FUNC;
                CVibrationDetectionFuncInfo vibrationDetectionFunc = new CVibrationDetectionFuncInfo();
                CVibrationDetectionFunc vibrationDetectionFuncSetting = DclSettingParameter.GetVibrationDetectionFuncSetting();
                // Vibration detection settings, sent once with unit index 0.
                strSendCmd = IFUCmd.CVibrationDetectionFunctionCmd.GetRequestCommand(true, eCmdType, vibrationDetectionFuncSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd10List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd10List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd10List[key];
                    // Reads the transport code directly and stores it only in the else branch. The
                    // result is the same as in the other steps: a transport failure or a parsed
                    // failure both end the sequence.
                    if (dclResCmd.GetErrorCode() == EErrorCode.NORMAL)
                    {
                        vibrationDetectionFunc = IFUCmd.CVibrationDetectionFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = vibrationDetectionFunc.GetErrorCode();
                    }
                    else
                    {
                        eErrorCode = dclResCmd.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //安定入光閾値設定
                eCmdType = ECommandType.CMD_PARAM_STABLE_LIGHT_THRESHOLD;
                CStableLightThresholdInfo stableLightThresholdInfo = new CStableLightThresholdInfo();
                CStableLightThreshold stableLightThresholdSetting = new CStableLightThreshold();
                // Stable light threshold settings replace the default object before the request is
                // built.
                stableLightThresholdSetting = DclSettingParameter.GetStableLightThresholdSetting();
                strSendCmd = IFUCmd.CStableLightThresholdCmd.GetRequestCommand(true, eCmdType, stableLightThresholdSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd11List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd11List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd11List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        stableLightThresholdInfo = IFUCmd.CStableLightThresholdCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = stableLightThresholdInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //教示方式設定
                eCmdType = ECommandType.CMD_PARAM_AREA_TEACH_IN_METHOD;
                CTeachInMethodInfo teachInMethodInfo = new CTeachInMethodInfo();
                CTeachInMethodSetting teachInMethodSetting = new CTeachInMethodSetting();
                // Teach-in method settings, sent once for the whole system.
                teachInMethodSetting = DclSettingParameter.GetTeachInMethodSetting();
                strSendCmd = IFUCmd.CTeachInMethodCmd.GetRequestCommand(true, eCmdType, teachInMethodSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd12List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd12List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd12List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        teachInMethodInfo = IFUCmd.CTeachInMethodCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = teachInMethodInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //範囲選択機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_RANGE_SELECTION_FUNC;
                CRangeSelectionFuncInfo rangeSelectionFuncInfo = new CRangeSelectionFuncInfo();
                CRangeSelectionFuncSetting rangeSelectionFuncSetting = new CRangeSelectionFuncSetting();
                // Range selection function settings, sent once for the whole system.
                rangeSelectionFuncSetting = DclSettingParameter.GetRangeSelectionFuncSetting();
                strSendCmd = IFUCmd.CRangeSelectionFunctionCmd.GetRequestCommand(true, eCmdType, rangeSelectionFuncSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd13List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd13List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd13List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        rangeSelectionFuncInfo = IFUCmd.CRangeSelectionFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = rangeSelectionFuncInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //外部試験機能設定
                eCmdType = ECommandType.CMD_PARAM_AREA_EXTARNAL_TEST_FUNC;
                // Assigned only when a reply arrives without transport error, and read only right
                // after that assignment.
                CExternalTestFuncInfo externalTestFuncInfo = null;
                CExternalTestFunc externalTestFuncSetting = DclSettingParameter.GetExternalTestFunc();
                strSendCmd = IFUCmd.CExternalTestFunctionCmd.GetRequestCommand(true, eCmdType, externalTestFuncSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd14List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd14List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd14List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        externalTestFuncInfo = IFUCmd.CExternalTestFunctionCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = externalTestFuncInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //リセット入力分割時間設定
                eCmdType = ECommandType.CMD_PARAM_AREA_RESET_INPUT_SPILT_TIME;
                CResetInputSpiltTimeInfo resetInputSpiltTimeInfo = new CResetInputSpiltTimeInfo();
                CResetInputSpiltTimeSetting resetInputSpiltTimeSetting = new CResetInputSpiltTimeSetting();
                // Reset input split time settings, the last step sent in every admin write.
                resetInputSpiltTimeSetting = DclSettingParameter.GetResetInputSpiltTime();
                strSendCmd = IFUCmd.CResetInputSpiltTimeCmd.GetRequestCommand(true, eCmdType, resetInputSpiltTimeSetting);
                Dictionary<EDestination, CCommandInfo> dclResCmd15List = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                foreach (EDestination key in dclResCmd15List.Keys)
                {
                    CCommandInfo dclResCmd = dclResCmd15List[key];
                    eErrorCode = dclResCmd.GetErrorCode();
                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        resetInputSpiltTimeInfo = IFUCmd.CResetInputSpiltTimeCmd.AnalyzeResCommand(true, dclResCmd.GetCommand(), eCmdType);
                        eErrorCode = resetInputSpiltTimeInfo.GetErrorCode();
                    }
                    if (eErrorCode != EErrorCode.NORMAL) goto ERROR_END;
                }

                //接続構成機能設定設定
                if (IsOnlyTAP)
                {
                    // Connected configuration is sent only when IsOnlyTAP is set, as the final
                    // step of the admin sequence.
                    eCmdType = ECommandType.CMD_PARAM_AREA_CONNECTED_CONFIG;
                    CSensorBasicInfo[] connectedConfigDataArray =
                    {
                    new CSensorBasicInfo(),
                    new CSensorBasicInfo()
                    };
                    // Each of the two entries is given the basic settings of units 0, 1 and 2 in
                    // that order. These indices are fixed and do not follow DiConnentCnt.
                    connectedConfigDataArray[0].SetSensorBasic(DclSettingParameter.GetSensorBasic(0));
                    connectedConfigDataArray[0].SetSensorBasic(DclSettingParameter.GetSensorBasic(1));
                    connectedConfigDataArray[0].SetSensorBasic(DclSettingParameter.GetSensorBasic(2));
                    connectedConfigDataArray[1].SetSensorBasic(DclSettingParameter.GetSensorBasic(0));
                    connectedConfigDataArray[1].SetSensorBasic(DclSettingParameter.GetSensorBasic(1));
                    connectedConfigDataArray[1].SetSensorBasic(DclSettingParameter.GetSensorBasic(2));
                    // Both entries go into one request, and ExecMultiSendCommand gets unit index
                    // 0.
                    strSendCmd = IFUCmd.CConnectedConfigrationCmd.GetRequestCommand(true, eCmdType, connectedConfigDataArray);
                    Dictionary<EDestination, CCommandInfo> sendRecvResult = this.ExecMultiSendCommand(strSendCmd, eCmdType, 0, ESensorMode.NONE, true);
                    foreach (EDestination key in sendRecvResult.Keys)
                    {
                        CCommandInfo cmdInfo = sendRecvResult[key];
                        eErrorCode = cmdInfo.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            // This parser returns the error code directly and takes the array by
                            // ref, so it can point connectedConfigDataArray at the parsed content.
                            eErrorCode = IFUCmd.CConnectedConfigrationCmd.AnalyzeResCommand(true, cmdInfo.GetCommand(), eCmdType, ref connectedConfigDataArray);
                        }
                        // Leaves the loop with the failing code. As this is the last step, control
                        // then reaches ERROR_END just as a jump would, and that code is returned.
                        if (eErrorCode != EErrorCode.NORMAL) break;
                    }
                }
            }

            // Shared exit for early failures and for normal completion. The mutex taken at entry
            // is released here before the result is returned.
            ERROR_END:
            m_DclMutex.ReleaseMutex();
            // NORMAL when nothing was sent or every attempted send and parse succeeded; otherwise
            // the first failing code.
            return eErrorCode;
        }
    }
}
