/*
 * Reads maintenance logs, warning logs, the rated response time, external device connection logs
 * and muting statistics from the connected units, and sends clear, admin-password and
 * factory-reset operations, all as members of the partial CIFU class. Each public method takes
 * m_DclMutex first and releases it before returning, so only one of these exchanges is in progress
 * at a time. A typical call builds a request string with a command helper class and sends it with
 * ExecSendCommand to chosen destinations or with ExecMultiSendCommand to whatever destinations
 * that call picks. It then checks the transport error code and passes the response text to the
 * same helper's analyzer. Channel 1 selects the second unit, channel 2 the third, and any other
 * value the primary one; receiver and emitter sides are queried separately where both are read.
 */
using System;
using System.Linq;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.IFU.Command;
using SDManager3.ViewModel;

namespace SDManager3.IFU
{
    public partial class CIFU:IIFU
    {
        /// <summary>
        /// 警告ログ情報
        /// </summary>
        /// <param name="DiChannel">チャンネルID</param>
        /// <returns>警告ログ情報</returns>
        public CWarningLogInfo GetWarningLog(int DiChannel)
        {
            // Starts as an empty info object; if neither side is queried it is returned unchanged,
            // with whatever error code a new CWarningLogInfo carries.
            CWarningLogInfo DclRet = new CWarningLogInfo();
            // Held for the whole method so the two-part request/response sequences for both sides
            // are not mixed with another caller's traffic; released just before the return.
            m_DclMutex.WaitOne();

            string DstrCmdBuffer;
            string DstrRes1 = "";
            string DstrRes2 = "";
            CCommandInfo DclCommand;
            // Set only when a receiver request fails, so the emitter requests are skipped and the
            // receiver's error code stays in the result.
            bool DbAbort = false;

            ECommandType DiCmd = ECommandType.CMD_PARAM_AREA_WARNING_LOG;

            EDestination DiReceiverDest;
            EDestination DiEmitterDest;
            // Example mapping: 1 gives the second receiver/emitter pair, 2 the third, and 0 or any
            // other value, including negatives, falls through to the primary pair.
            switch (DiChannel)
            {
                case 1: // Sub1
                    DiReceiverDest = EDestination.SECOND_RECEIVER;
                    DiEmitterDest = EDestination.SECOND_EMITTER;
                    break;
                case 2: // Sub2
                    DiReceiverDest = EDestination.THIRD_RECEIVER;
                    DiEmitterDest = EDestination.THIRD_EMITTER;
                    break;
                default: // Primary
                    DiReceiverDest = EDestination.PRIMARY_RECEIVER;
                    DiEmitterDest = EDestination.PRIMARY_EMITTER;
                    break;
            }

            // Receiver side is read only when DbIsReceiver is set and IsOnlyTAP is not. The log
            // comes in two requests, DstrFirstQuart then DstrSecondQuart, and the second is sent
            // only after the first returned NORMAL.
            if ((DbIsReceiver) && !IsOnlyTAP)
            {
                // ↓プライマリ1/4_DataLog
                DstrCmdBuffer = CWarningLogCmd.GetRequestCommand(DiCmd, DstrFirstQuart);
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiReceiverDest);
                if (DclCommand.GetErrorCode() != EErrorCode.NORMAL)
                {
                    DclRet.SetErrorCode(DclCommand.GetErrorCode());
                    DbAbort = true;
                }
                else
                {
                    // GetCommand returns the response text of this first exchange; it is kept
                    // until the second part arrives.
                    DstrRes1 = DclCommand.GetCommand();
                    // ↓プライマリ2/4_DataLog
                    DstrCmdBuffer = CWarningLogCmd.GetRequestCommand(DiCmd, DstrSecondQuart);
                    DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiReceiverDest);
                    if (DclCommand.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        DclRet.SetErrorCode(DclCommand.GetErrorCode());
                        DbAbort = true;
                    }
                    else
                    {
                        DstrRes2 = DclCommand.GetCommand();
                        // The two responses are joined in request order, first part then second,
                        // before parsing, so the analyzer sees them as one continuous response.
                        DstrRes1 += DstrRes2;
                        // ↓解析結果
                        DclRet = CWarningLogCmd.AnalyzeResCommand(DstrRes1, DiCmd);
                    }
                }
            }
            // Emitter side runs when the receiver side succeeded or was not queried. Its failures
            // set the error code on DclRet, and on success the parsed emitter data is merged into
            // the existing DclRet by reference instead of replacing it.
            if (!DbAbort && (DbIsEmitter) && !IsOnlyTAP)
            {
                // ↓プライマリ1/4_DataLog
                DstrCmdBuffer = CWarningLogCmd.GetRequestCommand(DiCmd, DstrFirstQuart);
                // Same two-part request sequence as the receiver side, sent to the emitter
                // destination of the selected channel.
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiEmitterDest);
                if (DclCommand.GetErrorCode() != EErrorCode.NORMAL)
                {
                    DclRet.SetErrorCode(DclCommand.GetErrorCode());
                }
                else
                {
                    DstrRes1 = DclCommand.GetCommand();
                    // ↓プライマリ2/4_DataLog
                    DstrCmdBuffer = CWarningLogCmd.GetRequestCommand(DiCmd, DstrSecondQuart);
                    DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiEmitterDest);
                    if (DclCommand.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        DclRet.SetErrorCode(DclCommand.GetErrorCode());
                    }
                    else
                    {
                        DstrRes2 = DclCommand.GetCommand();
                        DstrRes1 += DstrRes2;
                        // ↓解析結果
                        CWarningLogCmd.AnalyzeResCommandAnother(DstrRes1, DiCmd, ref DclRet);
                    }
                }
            }
            // Every path through the method reaches this release, because no branch returns early.
            m_DclMutex.ReleaseMutex();
            return DclRet;
        }

        /// <summary>
        /// メンテナンス情報取得
        /// </summary>
        public CPowerOnTimeLogInfo GetPowerOnTimeLog(int DiChannel)
        {
            // Serialises this exchange with the other device calls in the class; released just
            // before the return.
            m_DclMutex.WaitOne();
            EErrorCode DiErrCode = EErrorCode.NORMAL;
            // Receiver and emitter errors are tracked separately so a failure on one side does not
            // stop the other side from being read.
            EErrorCode DiReceiverErr = EErrorCode.NORMAL;
            EErrorCode DiEmitterErr = EErrorCode.NORMAL;
            CPowerOnTimeLogInfo DclRet = new CPowerOnTimeLogInfo();
            CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtlInfo();
            CPowerOnTimeLogDtlInfo DclIntgPowerOnTimeLogDtl = new CPowerOnTimeLogDtlInfo();

            EDestination DiReceiverDest;
            EDestination DiEmitterDest;
            switch (DiChannel)
            {
                case 1: // Sub1
                    DiReceiverDest = EDestination.SECOND_RECEIVER;
                    DiEmitterDest = EDestination.SECOND_EMITTER;
                    break;
                case 2: // Sub2
                    DiReceiverDest = EDestination.THIRD_RECEIVER;
                    DiEmitterDest = EDestination.THIRD_EMITTER;
                    break;
                default: // Primary
                    DiReceiverDest = EDestination.PRIMARY_RECEIVER;
                    DiEmitterDest = EDestination.PRIMARY_EMITTER;
                    break;
            }

            // Receiver reads: the current-run log first, then the cumulative log only if both the
            // send and the parse of the first returned NORMAL. The bool given to AnalyzeResCommand
            // is false for the current log and true for the cumulative one.
            if ((DbIsReceiver) && !IsOnlyTAP)
            {
                ECommandType DiCmd;
                string DstrCmdBuffer;
                CCommandInfo DclCommand;

                // ↓メンテナンス_総数別動作時間ログ_今回分
                DiCmd = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG;
                DstrCmdBuffer = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DiCmd);
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiReceiverDest);
                DiReceiverErr = DclCommand.GetErrorCode();
                if (DiReceiverErr == EErrorCode.NORMAL)
                {
                    // Both the send result and the parse result feed DiReceiverErr, so a response
                    // that arrives but fails parsing also stops the cumulative read.
                    DclPowerOnTimeLogDtl = CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd, false);
                    DiReceiverErr = DclPowerOnTimeLogDtl.GetErrorCode();
                }

                // ↓メンテナンス_総数別動作時間ログ_通算
                if (DiReceiverErr == EErrorCode.NORMAL)
                {
                    DiCmd = ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG;
                    DstrCmdBuffer = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DiCmd);
                    DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiReceiverDest);
                    DiReceiverErr = DclCommand.GetErrorCode();
                }

                if (DiReceiverErr == EErrorCode.NORMAL)
                {
                    DclIntgPowerOnTimeLogDtl = CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd, true);
                    DiReceiverErr = DclIntgPowerOnTimeLogDtl.GetErrorCode();
                }

                // DiErrCode is still NORMAL here; the combined code is set after both sides are
                // done.
                DclRet.SetErrorCode(DiErrCode);
                // Both receiver detail sets are copied into the result only when both reads
                // succeeded, so a partial receiver read leaves the result's receiver entries at
                // their defaults.
                if (DiReceiverErr == EErrorCode.NORMAL)
                {
                    DclRet.GetPowerOnTimeLog().SetPowerOnTimeLogDtl(DclPowerOnTimeLogDtl.GetPowerOnTimeLogDtl());
                    DclRet.GetPowerOnTimeLog().SetIntgPowerOnTimeLogDtl(DclIntgPowerOnTimeLogDtl.GetPowerOnTimeLogDtl());
                }
            }
            // Emitter side runs regardless of the receiver outcome. It parses into the same two
            // detail objects by reference with AnalyzeResCommandAnother and copies only the
            // emitter values, read through the Emt getters.
            if ((DbIsEmitter) && !IsOnlyTAP)
            {
                ECommandType DiCmd;
                string DstrCmdBuffer;
                CCommandInfo DclCommand;

                // ↓メンテナンス_総数別動作時間ログ_今回分
                DiCmd = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG;
                DstrCmdBuffer = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DiCmd);
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiEmitterDest);
                DiEmitterErr = DclCommand.GetErrorCode();
                if (DiEmitterErr == EErrorCode.NORMAL)
                {
                    // Passes the existing detail object by reference so the emitter parse writes
                    // into it instead of creating a new one.
                    CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommandAnother(DclCommand.GetCommand(), DiCmd, false, ref DclPowerOnTimeLogDtl);
                    DiEmitterErr = DclPowerOnTimeLogDtl.GetErrorCode();
                }

                // ↓メンテナンス_総数別動作時間ログ_通算
                if (DiEmitterErr == EErrorCode.NORMAL)
                {
                    DiCmd = ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG;
                    DstrCmdBuffer = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DiCmd);
                    DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiEmitterDest);
                    DiEmitterErr = DclCommand.GetErrorCode();
                    if (DiEmitterErr == EErrorCode.NORMAL)
                    {
                        CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommandAnother(DclCommand.GetCommand(), DiCmd, true, ref DclIntgPowerOnTimeLogDtl);
                        DiEmitterErr = DclIntgPowerOnTimeLogDtl.GetErrorCode();
                    }
                }
                if (DiEmitterErr == EErrorCode.NORMAL)
                {
                    DclRet.GetPowerOnTimeLog().SetPowerOnTimeLogDtlEmt(DclPowerOnTimeLogDtl.GetPowerOnTimeLogDtlEmt());
                    DclRet.GetPowerOnTimeLog().SetIntgPowerOnTimeLogDtlEmt(DclIntgPowerOnTimeLogDtl.GetPowerOnTimeLogDtlEmt());
                }
            }

            // Receiver error takes priority. Example: receiver failed with A and emitter with B
            // gives A; receiver NORMAL and emitter B gives B. A side that was never queried keeps
            // NORMAL.
            DiErrCode = (DiReceiverErr != EErrorCode.NORMAL) ? DiReceiverErr : DiEmitterErr;
            DclRet.SetErrorCode(DiErrCode);

            m_DclMutex.ReleaseMutex();
            
            return DclRet;
        }

        /// <summary>
        /// メンテナンス_ユーザーIO動作回数ログ
        /// </summary>
        /// <param name="DiChannel">チャンネルID</param>
        /// <returns>ユーザーIO動作回数ログ</returns>
        public CLoadOpenCloseCntLogInfo GetLoadOpenCloseCntLog(int DiChannel)
        {
            // Mutex taken for the whole two-step read; released before the single return.
            m_DclMutex.WaitOne();
            EErrorCode DiErrCode = EErrorCode.NORMAL;
            CLoadOpenCloseCntLogInfo DclRet = new CLoadOpenCloseCntLogInfo();
            CLoadOpenCloseCntLogDtlInfo DclLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtlInfo();
            CLoadOpenCloseCntLogDtlInfo DclIntgLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtlInfo();
            ECommandType DiCmd;
            String DstrCmdBuffer;
            CCommandInfo DclCommand;
            EDestination[] DiDestArray;

            //今回IO動作回数ログ
            DiCmd = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG;
            // GetDestinationList picks where this command goes for the channel; an empty array
            // means no destination applies, and the method then returns a fresh info object
            // without sending anything.
            DiDestArray = GetDestinationList(DiCmd, DiChannel, DiChannel, false);
            if (DiDestArray.Count() > 0)
            {
                DstrCmdBuffer = CLoadOpenCloseCountLogCmd.GetRequestCommand(DiCmd);
                // Uses the ExecSendCommand overload that takes the whole destination array.
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiDestArray);
                // The transport error is taken first and then overwritten by the parse result, so
                // either kind of failure stops the cumulative read.
                DiErrCode = DclCommand.GetErrorCode();
                if (DiErrCode == EErrorCode.NORMAL)
                {
                    DclLoadOpenCloseCntLogDtl = CLoadOpenCloseCountLogCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd);
                    DiErrCode = DclLoadOpenCloseCntLogDtl.GetErrorCode();
                }
                // Recorded now so a failure of the current-run read is reported even though the
                // cumulative read is skipped.
                DclRet.SetErrorCode(DiErrCode);

                //通算IO動作回数ログ
                if (DiErrCode == EErrorCode.NORMAL)
                {
                    // Cumulative read runs only after the current one succeeded, and its
                    // destinations are looked up again for this command type.
                    DiCmd = ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG;
                    DiDestArray = GetDestinationList(DiCmd, DiChannel, DiChannel, false);
                    if (DiDestArray.Count() > 0)
                    {
                        DstrCmdBuffer = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DiCmd);
                        DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, DiDestArray);
                        DiErrCode = DclCommand.GetErrorCode();
                        if (DiErrCode == EErrorCode.NORMAL)
                        {
                            DclIntgLoadOpenCloseCntLogDtl = CLoadOpenCloseCountLogCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd);
                            DiErrCode = DclIntgLoadOpenCloseCntLogDtl.GetErrorCode();
                        }
                        DclRet.SetErrorCode(DiErrCode);
                        // Both detail sets are stored together only when both reads succeeded;
                        // otherwise only the error code is set.
                        if (DiErrCode == EErrorCode.NORMAL)
                        {
                            DclRet.GetLoadOpenCloseCntLog().SetLoadOpenCloseCntLogDtl(DclLoadOpenCloseCntLogDtl.GetLoadOpenCloseCntLogDtl());
                            DclRet.GetLoadOpenCloseCntLog().SetIntgLoadOpenCloseCntLogDtl(DclIntgLoadOpenCloseCntLogDtl.GetLoadOpenCloseCntLogDtl());
                        }
                    }
                }
            }

            m_DclMutex.ReleaseMutex();
            return DclRet;
        }

        /// <summary>
        /// 定格応答時間取得
        /// </summary>
        public CRatedResponseTimeInfo GetRatedResponseTime()
        {
            // Result object returned unchanged if no response entry comes back.
            CRatedResponseTimeInfo DclRet = new CRatedResponseTimeInfo();
            m_DclMutex.WaitOne();

            ECommandType DiCmd = ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME;
            string DstrCmdBuffer = CRatedResponseTimeCmd.GetRequestCommand(DiCmd);
            // Channel 0 is passed; ExecMultiSendCommand returns responses in a dictionary keyed by
            // destination.
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd,0, ESensorMode.NONE, false);
            // Only the first entry is examined because the loop always breaks after one pass; the
            // other destinations' responses are ignored.
            foreach (EDestination Keys in DstrRes.Keys)
            {
                EErrorCode DiErrorCode = DstrRes[Keys].GetErrorCode();
                DclRet.SetErrorCode(DiErrorCode);
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    // On success the parsed object replaces DclRet entirely, so the error code set
                    // just above is replaced by whatever the analyzer assigns.
                    DclRet = CRatedResponseTimeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DiCmd);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DclRet;
        }

        /// <summary>
        /// 外部機器接続ログ情報
        /// </summary>
        /// <param name="DiChannel">チャンネルID</param>
        /// <returns>外部機器接続ログ情報</returns>
        public CExtDeviceConnLogInfo GetExtSettingDeviceConnLog(int DiChannel)
        {
            CExtDeviceConnLogInfo DclRet = new CExtDeviceConnLogInfo();
            m_DclMutex.WaitOne();
            ECommandType DiCmd = ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG;
            string DstrCmdBuffer = CExternalDeviceConnectionLogCmd.GetRequestCommand(DiCmd);
            // Same first-entry-only pattern as GetRatedResponseTime, except that the caller's
            // channel is passed on.
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                EErrorCode DiErrorCode = DstrRes[Keys].GetErrorCode();
                DclRet.SetErrorCode(DiErrorCode);
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DclRet = CExternalDeviceConnectionLogCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DiCmd);
                }
                break;
            }
            m_DclMutex.ReleaseMutex();
            return DclRet;
        }

        /// <summary>
        /// ミューティング統計データ取得
        /// </summary>
        /// <returns>ミューティング統計データ</returns>
        public CMutStatisticsDataInfo GetMutStatisticsData()
        {
            m_DclMutex.WaitOne();
            CMutStatisticsDataInfo DclRet = new CMutStatisticsDataInfo();
            string DstrReceiveData = "";
            CMutStatisticsLogSetCntInfo DclMutStatisticsLogSetCntInfo = new CMutStatisticsLogSetCntInfo();
            // 01コマンド応答
            ECommandType DiCmd = ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT;
            string DstrCmdBuffer;
            CCommandInfo DclCommand;
            // Step one asks channel 0's destinations for the number of stored log sets; with no
            // destination nothing is sent and a fresh info object is returned.
            EDestination[] DiDestArray = GetDestinationList(DiCmd, 0, 0, false);
            if (DiDestArray.Count() > 0)
            {
                DstrCmdBuffer = CMutStatisticsLogSetCntAcquireCmd.GetRequestCommand(DiCmd);
                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, DiDestArray);
                // The transport error is stored on the count info first; on success the analyzer's
                // object replaces it, including its own error code.
                DclMutStatisticsLogSetCntInfo.DeErrorCode = DclCommand.GetErrorCode();
                if (DclCommand.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclMutStatisticsLogSetCntInfo = CMutStatisticsLogSetCntAcquireCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd);
                }
                DclRet.SetErrorCode(DclMutStatisticsLogSetCntInfo.DeErrorCode);
                if (DclMutStatisticsLogSetCntInfo.DeErrorCode == EErrorCode.NORMAL)
                {
                    // 80ｺﾏﾝﾄﾞ応答
                    string DstrSeg = "80F0";
                    int DiNumSeg = 0;
                    int DiGetSegSize = 240;
                    int DiLogSetCount = DclMutStatisticsLogSetCntInfo.DiLogSetCount;
                    // With zero sets nothing more is read, and DclRet keeps the NORMAL code set
                    // from the count step.
                    if (DiLogSetCount != 0)
                    {
                        // 10:コマンド送受信を分けるため
                        if (DiLogSetCount >= 100)
                        {
                            DiNumSeg = 10;           // 80ｺﾏﾝﾄﾞ応答回数（☆①）
                        }
                        else
                        {
                            // Example: 23 sets give (23-1)/10+1 = 3 segments and 23 % 10 * 24 =
                            // 72, so the last request uses "8048" (72 = 0x48) and 72 is the size
                            // given to the analyzer. With 30 sets the remainder is 0, so there are
                            // 3 full segments and "80F0".
                            DiNumSeg = (DiLogSetCount - 1) / 10 + 1;           // 80ｺﾏﾝﾄﾞ応答回数（☆①）
                            DiGetSegSize = DiLogSetCount % 10 * 24;
                            if (DiGetSegSize == 0)
                            {
                                DstrSeg = "80F0";
                                DiGetSegSize = 240;
                            }
                            else
                            {
                                DstrSeg = "80" + DiGetSegSize.ToString("X2");
                            }
                        }
                        // Destinations are looked up with the count command type, before DiCmd is
                        // switched to the data command.
                        DiDestArray = GetDestinationList(DiCmd, 0, 0, false);
                        DiCmd = ECommandType.CMD_PARAM_AREA_MUT_DATA;

                        // One request per segment, with the loop counter as the segment index;
                        // every request but the last asks for a full segment, and the last asks
                        // for DstrSeg.
                        for (int IntCounter = 0; IntCounter < DiNumSeg; IntCounter++)       // 80ｺﾏﾝﾄﾞ応答送信ループ（☆①回）
                        {
                            if (IntCounter == DiNumSeg - 1)
                            {        // 最終応答時のみ、残りバイト数送信
                                DstrCmdBuffer = CMutingStatisticsDataReadoutCmd.GetRequestCommand(DiCmd, IntCounter, DstrSeg); // 通信送信データ取得
                            }
                            else
                            {
                                DstrCmdBuffer = CMutingStatisticsDataReadoutCmd.GetRequestCommand(DiCmd, IntCounter, "80F0"); // 通信送信データ取得
                            }
                            if (DiDestArray.Count() > 0)
                            {
                                DclCommand = ExecSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, DiDestArray);
                                if (DclCommand.GetErrorCode().Equals(EErrorCode.NORMAL))
                                {
                                    // Each response is first checked alone with the final flag
                                    // false, plus the segment count and size; an error there
                                    // breaks the loop and is returned in DclRet.
                                    DclRet = CMutingStatisticsDataReadoutCmd.AnalyzeResCommand(DclCommand.GetCommand(), DiCmd, false,
                                         DiNumSeg, DiGetSegSize);
                                    if (DclRet.GetErrorCode() == EErrorCode.NORMAL)
                                    {
                                        // Each payload is appended after dropping the response's
                                        // first 20 characters. On the last segment that response's
                                        // first 20 characters are put back in front, so the
                                        // combined string is one leading 20-character part
                                        // followed by all payloads in segment order.
                                        DstrReceiveData += DclCommand.GetCommand().Substring(20);
                                        if (IntCounter == DiNumSeg - 1)
                                        {
                                            DstrReceiveData = DclCommand.GetCommand().Substring(0, 20) + DstrReceiveData;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // A transport failure is copied into DclRet and ends the loop,
                                    // so no final parse runs.
                                    DclRet.SetErrorCode(DclCommand.GetErrorCode());
                                    break;
                                }
                            }
                            // While no error is set, the accumulated text is parsed with the final
                            // flag true and replaces DclRet. This runs inside the loop after each
                            // segment, so the pass after the last segment gives the returned
                            // result.
                            if (DclRet.GetErrorCode() == EErrorCode.NORMAL)
                            {
                                DclRet = CMutingStatisticsDataReadoutCmd.AnalyzeResCommand(DstrReceiveData, DiCmd, true, DiNumSeg, DiGetSegSize);
                            }
                        }
                    }
                }
            }
            m_DclMutex.ReleaseMutex();
            return DclRet;
        }

        /// <summary>
        /// 管理者パスワード登録
        /// </summary>
        /// <param name="DstrSetAdminPass">管理者パスワード</param>
        /// <returns>エラーコード</returns>
        public EErrorCode SetAdminPass(string DstrSetAdminPass)
        {
            m_DclMutex.WaitOne();
            // Default returned when ExecMultiSendCommand yields no entries.
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_STR_WRITE_ADMIN_PASS;
            // The password text is packed into the request by CStringWriteCmd; only the first
            // response entry is checked, then analyzed for the write result.
            string DstrCmdBuffer = CStringWriteCmd.GetRequestCommand(DiCmd, DstrSetAdminPass);
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = CStringWriteCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand());
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }

        /// <summary>
        /// 管理者パスワード初期化
        /// </summary>
        /// <param name="DstrAdminPass">管理者パスワード</param>
        /// <returns>エラーコード</returns>
        public EErrorCode ClearAdminPass(string DstrAdminPass)
        {
            m_DclMutex.WaitOne();
            // Same default-on-no-response pattern as SetAdminPass.
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS;
            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, DstrAdminPass);
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    // COpeCmd.AnalyzeResCommand gets both the response and the request buffer that
                    // produced it.
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }

        /// <summary>
        /// Sends the muting-statistics clear operation with an empty argument on channel 0 and
        /// returns the first destination's result, or the analysis error code when there are no
        /// entries.
        /// </summary>
        public EErrorCode ClearMutingStatisticsData()
        {
            m_DclMutex.WaitOne();
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_OPE_C_MUTING_STATISTICS;
            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }

        /// <summary>
        /// Clears power-on time for the channel. When IsReceiver is false, the command type passed
        /// to ExecMultiSendCommand becomes the emitter variant; the request text is built before
        /// that switch.
        /// </summary>
        public EErrorCode ClearPowerONTime(int DiChannel,bool IsReceiver)
        {
            m_DclMutex.WaitOne();
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME;

            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
            if(IsReceiver == false) DiCmd = ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME_EMT;
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }
        /// <summary>
        /// Emitter form of the power-on time clear, done by calling ClearPowerONTime with
        /// IsReceiver false.
        /// </summary>
        public EErrorCode ClearPowerONTimeEMT(int DiChannel)
        {
            return ClearPowerONTime(DiChannel, false);
        }
        /// <summary>
        /// Clears the load open/close counts for the channel, with the same first-entry-only check
        /// as the other clear operations.
        /// </summary>
        public EErrorCode ClearLoadOpenCloseCnt(int DiChannel)
        {
            m_DclMutex.WaitOne();
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE;
            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }

        public CSettingParameterInfo RecoveryFactoryShipmentStatus(int DiChannel, int DiConnectionCnt, ESensorVer DePrimarySensorVer, bool isITap = false)
        {
            m_DclMutex.WaitOne();
            // Starts as NORMAL, so an empty response set from the reset step counts as success and
            // lets the enable step run.
            EErrorCode DiErrorCode = EErrorCode.NORMAL;
            Common.Data.CSettingParameterInfo DclRet = new Common.Data.CSettingParameterInfo();

            ECommandType DiCmd = isITap ? ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS_ITAP : ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS;
            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, false);
            // This loop has no break, so every destination's response is checked and the last
            // one's code is the one kept.
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
            }
            DclRet.SetErrorCode(DiErrorCode);
            if (DiErrorCode == EErrorCode.NORMAL)
            {
                // Enable command, either the iTap or the sensor variant as chosen by isITap, is
                // sent only after the reset step succeeded; again the last destination's code
                // wins.
                DiCmd = isITap ? ECommandType.CMD_OPE_C_DATA_ENABLE_ITAP : ECommandType.CMD_OPE_C_DATA_ENABLE_SENSOR;
                DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
                DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, DiChannel, ESensorMode.NONE, false);
                foreach (EDestination Keys in DstrRes.Keys)
                {
                    DiErrorCode = DstrRes[Keys].GetErrorCode();
                    if (DiErrorCode == EErrorCode.NORMAL)
                    {
                        DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                    }
                }
                DclRet.SetErrorCode(DiErrorCode);
            }

			// DBが再起動するまで初期化完了ステータスを取らない
            System.Threading.Thread.Sleep(2000);

            // The two-second pause above runs while the mutex is still held, so other calls wait
            // through it; the mutex is released before the settings are read again.
            m_DclMutex.ReleaseMutex();
            // 基本パラメータ情報収集.
            if(DiErrorCode == EErrorCode.NORMAL)
            {
                // Only on success are the settings read again in SETTING_ADMIN mode into the
                // shared CMainWindowViewModel.DclSettingParameter by reference. That result
                // replaces DclRet, so its error code is the one the caller sees.
                DclRet = ReadSettingParameter(DiConnectionCnt, ESensorMode.SETTING_ADMIN, DePrimarySensorVer, ref SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter);
            }
            return DclRet;
        }

        /// <summary>
        /// 管理者パスワード使用可能設定.
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode EnabledAdminPass()
        {
            // Enables the admin password with an empty argument on channel 0, checking only the
            // first response entry and defaulting to the analysis error code.
            m_DclMutex.WaitOne();
            EErrorCode DiErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            ECommandType DiCmd = ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE;
            string DstrCmdBuffer = COpeCmd.GetRequestCommand(DiCmd, "");
            var DstrRes = ExecMultiSendCommand(DstrCmdBuffer, DiCmd, 0, ESensorMode.NONE, false);
            foreach (EDestination Keys in DstrRes.Keys)
            {
                DiErrorCode = DstrRes[Keys].GetErrorCode();
                if (DiErrorCode == EErrorCode.NORMAL)
                {
                    DiErrorCode = COpeCmd.AnalyzeResCommand(DstrRes[Keys].GetCommand(), DstrCmdBuffer);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DiErrorCode;
        }
    }

}
