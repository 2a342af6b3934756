/*
 * Reads monitoring data from connected sensor units over a command link: global and local setting
 * parameters, sensor status, error and warning logs, muting statistics and basic sensor
 * information. Most readers follow one two-phase pattern. An operation command built by COpeCmd is
 * sent to the destinations GetDestinationList returns, its reply is checked, and a wait of
 * CiStandbyOutputReq follows. Then a parameter-area monitor command is sent and its reply is
 * parsed into a result object that carries the final error code. The shared m_DclMutex serializes
 * these exchanges; GetSenserBasicInfoDest takes no lock and relies on its callers holding it,
 * while GetMonitorSettingParameter chains the other readers in a fixed order and stops at the
 * first error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.IFU.Command;

//*****************
namespace SDManager3.IFU
{
    /// <summary>
    /// CIFUモニタリングクラス
    /// </summary>

    partial class CIFU
    {
        #region -------------------Medel的なmethod【CIFUController専用】-------------------

        /// <summary>
        /// センサ選択コマンドを送出し、「世代、バージョン、取付情報以外」を取得する(世代確認をした際に一緒に行う！！)
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DclSettingParameterInfo">設定パラメータ情報</param>
        /// <returns>エラーコード</returns>
        private EErrorCode GetGlobalParam1st(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // The lock is taken before anything is sent and released only near the end, so the
            // status request and the monitor query reach the device as one pair, with no exchange
            // by another user of m_DclMutex between them.
            m_DclMutex.WaitOne();

            EErrorCode LeErrorCode = EErrorCode.NORMAL;
            #region commondの定義
            String LstrSendCmd;
            CCommandInfo LclCommandInfo;
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST;
            #endregion

            // グローバルパラメータ送信 送信
            LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
            // An empty destination list skips both phases, so the method returns NORMAL without
            // reading anything into DclSettingParameterInfo, though its error code is still set
            // below.
            EDestination[] LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

            if (LarrDest.Count() > 0)
            {
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                // From here on LeErrorCode carries the first failure; each later step checks it
                // and is skipped once it is not NORMAL.
                LeErrorCode = LclCommandInfo.GetErrorCode();

                // Only a successful send is parsed; the wait of CiStandbyOutputReq follows the
                // parse whether or not the parsed reply reports an error.
                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    //回復電文を解析する
                    LeErrorCode = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }

                // The monitor query is sent only when the status request and its reply were both
                // NORMAL; destinations are looked up again for the new command type.
                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    // グローバルパラメータ1st問い合わせ 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON;
                    LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

                    if (LarrDest.Count() > 0)
                    {
                        LstrSendCmd = CSensorGlobalParameter1stMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                        LeErrorCode = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode == EErrorCode.NORMAL)
                        {
                            // The parser fills DclSettingParameterInfo in place and records its
                            // own result there, so the error code is read back from the object
                            // rather than returned by the call.
                            CSensorGlobalParameter1stMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType, ref DclSettingParameterInfo);//世代, バージョン, 取付情報以外
                            LeErrorCode = DclSettingParameterInfo.GetErrorCode();
                        }
                    }
                }
            }

            m_DclMutex.ReleaseMutex();
            // The error is stamped on the info object after the lock is released, so callers see
            // the same code on the object as in the return value, including NORMAL when no
            // destination was found.
            DclSettingParameterInfo.SetErrorCode(LeErrorCode);

            return LeErrorCode;
        }

        /// <summary>
        /// グローバルパラメータ2ndの取得を行う
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DclSettingParameterInfo">設定パラメータ情報</param>
        /// <returns>エラーコード</returns>
        private EErrorCode GetGlobalParam2nd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Same two-phase exchange as GetGlobalParam1st, with the 2nd status command and
            // monitor query; here the request string is built only after a destination list has
            // been found.
            m_DclMutex.WaitOne();

            EErrorCode LeErrorCode = EErrorCode.NORMAL;
            #region commondの定義
            String LstrSendCmd;
            CCommandInfo LclCommandInfo;
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND;
            #endregion

            // グローバルパラメータ送信 送信
            EDestination[] LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

            if (LarrDest.Count() > 0)
            {
                LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode = LclCommandInfo.GetErrorCode();

                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    //回復電文を解析する
                    LeErrorCode = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }

                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    // グローバルパラメータ2nd問い合わせ 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON;
                    LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

                    if (LarrDest.Count() > 0)
                    {
                        LstrSendCmd = CSensorGlobalParameter2ndMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                        LeErrorCode = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode == EErrorCode.NORMAL)
                        {
                            // A parse error comes back through the object's error code, which
                            // replaces the NORMAL transport result.
                            CSensorGlobalParameter2ndMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType, ref DclSettingParameterInfo);
                            LeErrorCode = DclSettingParameterInfo.GetErrorCode();
                        }
                    }
                }
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(LeErrorCode);

            return LeErrorCode;
        }

        /// <summary>
        /// グローバルパラメータ3rdの取得を行う
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DclSettingParameterInfo"></param>
        /// <returns></returns>
        private EErrorCode GetGlobalParam3rd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        { 
            // Third of the global-parameter readers; GetMonitorSettingParameter runs it only after
            // the 1st and 2nd readers returned NORMAL.
            m_DclMutex.WaitOne();

            EErrorCode LeErrorCode = EErrorCode.NORMAL;
            #region commondの定義
            String LstrSendCmd;
            CCommandInfo LclCommandInfo;
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD;
            #endregion

            // グローバルパラメータ3rd 送信
            EDestination[] LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

            if (LarrDest.Count() > 0)
            {
                LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode = LclCommandInfo.GetErrorCode();

                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    //回復電文を解析する
                    LeErrorCode = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }

                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    // グローバルパラメータ3rd問い合わせ 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON;
                    LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

                    if (LarrDest.Count() > 0)
                    {
                        LstrSendCmd = CSensorGlobalParameter3rdMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                        LeErrorCode = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode == EErrorCode.NORMAL)
                        {
                            // As with the other global readers, the parsed result and any parse
                            // error are written into the shared DclSettingParameterInfo.
                            CSensorGlobalParameter3rdMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType, ref DclSettingParameterInfo);
                            LeErrorCode = DclSettingParameterInfo.GetErrorCode();
                        }
                    }
                }
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(LeErrorCode);

            return LeErrorCode;
        }

        /// <summary>
        /// モニター画面表示用のセンサ設定を取得を行う
        /// SettingParaに格納する
        /// </summary>
        /// <param name="DiCurrentChannel"></param>
        /// <param name="DiConnectCnt"></param>
        /// <param name="DclPreSettingParameter"></param>
        /// <returns>設定パラメータ情報</returns>
        public CSettingParameterInfo GetMonitorSettingParameter(int DiCurrentChannel, int DiConnectCnt, ref CSettingParameter DclPreSettingParameter)
        {
            // One fresh info object collects what this call reads; it is passed by ref to the
            // basic, local and global readers so each adds its part to the same object.
            CSettingParameterInfo LclSettingParameterInfo = new CSettingParameterInfo();
            EErrorCode LeErrorCode = EErrorCode.NORMAL;

            #region common定義
            Int32 LiIndex = 0;
            CSensorBasic LclSensorBasic = null;
            #endregion


            // IsSensorBasicRead is shared state. The first call reads basic sensor info from the
            // device and sets the flag whatever the result, and every later call copies the basic
            // entries from DclPreSettingParameter instead. GetSenserBasicInfo sets the flag too.
            if (!IsSensorBasicRead)
            {
                LeErrorCode = GetSensorBasicInfoMonitor(ref LclSettingParameterInfo);

               IsSensorBasicRead = true;
            }
            else
            {
                // Copies entries 0 to DiConnectCnt-1 from the previous parameters, e.g.
                // DiConnectCnt 3 copies indices 0, 1 and 2; LeErrorCode stays NORMAL on this path.
                for (LiIndex = 0; LiIndex < DiConnectCnt; LiIndex++)
                {
                    LclSensorBasic = DclPreSettingParameter.GetSensorBasic(LiIndex);
                    LclSettingParameterInfo.GetSettingParameter().SetSensorBasic(LclSensorBasic);
                } 
            }

            // センサ情報ローカルパラメータ1st,2ndセンサ情報1 受信
            if (LeErrorCode == EErrorCode.NORMAL)
            {
                // Each sensor reads local 1st and then 2nd; the first sensor that fails stops the
                // loop, so its error code is kept.
                for (LiIndex = 0; LiIndex < DiConnectCnt; LiIndex++)
                {
                    // LiIndex is the sensor index; with DiConnectCnt 0 no local parameters are
                    // read and control goes straight to the global readers.
                    LeErrorCode = GetLocalParam1st(LiIndex, ref LclSettingParameterInfo);

                    if (LeErrorCode == EErrorCode.NORMAL)
                    {
                        LeErrorCode = GetLocalParam2nd(LiIndex, ref LclSettingParameterInfo); 
                    }
                    if (LeErrorCode != EErrorCode.NORMAL) break;
                }
            }



            // グローバルパラメータ1stモニタ送信 送信     
            if (LeErrorCode == EErrorCode.NORMAL)  
            {
                // The global readers run in the order 1st, 2nd, 3rd, each only if every step
                // before it was NORMAL; each takes and releases the lock on its own.
                LeErrorCode = GetGlobalParam1st(DiCurrentChannel, ref LclSettingParameterInfo);
                
            }

            // グローバルパラメータ2ndモニタ送信 送信     
            if (LeErrorCode == EErrorCode.NORMAL)
            {
                LeErrorCode = GetGlobalParam2nd(DiCurrentChannel, ref LclSettingParameterInfo);

            }

            // グローバルパラメータ3rd 送信
            if (LeErrorCode == EErrorCode.NORMAL)
            {
                LeErrorCode = GetGlobalParam3rd(DiCurrentChannel, ref LclSettingParameterInfo);

            }


            // センサ情報　問い合わせ
            if (LeErrorCode == EErrorCode.NORMAL)
            {
                // Only the error code of the status reply is used and the status object is
                // dropped, so a failed status read marks the whole settings result as failed.
                CSensorSttsInfo LclSensorStatusInfo;
                LclSensorStatusInfo = GetSenserStatusInfo();
                LeErrorCode = LclSensorStatusInfo.GetErrorCode();
            }

            // The returned object carries the first error met, or NORMAL when every step
            // succeeded; data read before a failure remains in it.
            LclSettingParameterInfo.SetErrorCode(LeErrorCode);
            return LclSettingParameterInfo;
        }

        /// <summary>
        /// エラーログ情報を取得を行う
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <returns>エラーログ情報</returns>
        public CErrorLogInfo GetMonitorErrorLog(int DiChannel)
        {
            // The lock covers the whole method, including both waits, so the status request and
            // both log queries run as one sequence for other users of m_DclMutex.
            m_DclMutex.WaitOne();

            #region common定義
            CErrorLogInfo LclErrorLogInfo = new CErrorLogInfo();

            EErrorCode LeErrorCode_Rec = EErrorCode.NORMAL;
            EErrorCode LeErrorCode_Emt  = EErrorCode.NORMAL;
            EErrorCode LeErrorCode = EErrorCode.NORMAL;

            EDestination EDestRec;
            EDestination EDestEmt;

            // Channel 1 maps to the second receiver and emitter pair, 2 to the third, and any
            // other value, including 0 or a negative number, to the primary pair.
            switch (DiChannel)
            {
                case 1:
                    EDestRec = EDestination.SECOND_RECEIVER;
                    EDestEmt = EDestination.SECOND_EMITTER;
                    break;
                case 2:
                    EDestRec = EDestination.THIRD_RECEIVER;
                    EDestEmt = EDestination.THIRD_EMITTER;                    
                    break;
                default:
                    EDestRec = EDestination.PRIMARY_RECEIVER;
                    EDestEmt = EDestination.PRIMARY_EMITTER;                    
                    break;
            }
            #endregion

            // エラーログ情報 送信（ロック要求)
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG;
            String LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
            CCommandInfo LclCommandInfo;
            // The status request uses DiChannel for the destination lookup but is sent with
            // channel 0, while the log queries below are sent with DiChannel.
            EDestination[] LarrDest = GetDestinationList(LeCommandType, DiChannel, DiChannel, false);

            if (LarrDest.Count() > 0)
            {
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode_Rec = LclCommandInfo.GetErrorCode();
                
                if (LeErrorCode_Rec.Equals(EErrorCode.NORMAL))
                {
                    /*回復電文を解析する*/
                    LeErrorCode_Rec = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                    // After this status request the wait is two CiStandbyOutputReq sleeps, where
                    // the global, muting and status readers wait once.
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }

                // Both log queries sit inside this check, so a failed status request skips both
                // and its error is returned as the receiver code.
                if (LeErrorCode_Rec == EErrorCode.NORMAL)
                {
                    // エラーログ情報 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON;

                    // The receiver reply is parsed into a new object that replaces
                    // LclErrorLogInfo. This must run before the emitter step, which merges into
                    // whichever object is current.
                    if (DbIsReceiver)
                    {
                        LstrSendCmd = CErrorLogMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);
                        LeErrorCode_Rec = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode_Rec.Equals(EErrorCode.NORMAL))
                        {
                            LclErrorLogInfo = CErrorLogMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType);
                        }
                    }

                    // The emitter query runs even when the receiver query failed, since only the
                    // status phase gates it; its parser adds emitter data to LclErrorLogInfo by
                    // ref.
                    if (DbIsEmitter)
                    {
                        // エラーログ情報 送信
                        LeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON;
                        LstrSendCmd = CErrorLogMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, DiChannel, ESensorMode.NONE, EDestEmt);
                        LeErrorCode_Emt = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode_Emt.Equals(EErrorCode.NORMAL))
                        {
                            CErrorLogMonitorCmd.AnalyzeResCommandEmt(LclCommandInfo.GetCommand(), LeCommandType, ref LclErrorLogInfo);
                        }
                    }

                }
            }

            // Receiver and status-phase failures take precedence. For example, a NORMAL receiver
            // and a failing emitter give the emitter's code, while any receiver failure hides the
            // emitter's code.
            LeErrorCode = LeErrorCode_Rec != EErrorCode.NORMAL ? LeErrorCode_Rec : LeErrorCode_Emt;
            LclErrorLogInfo.SetErrorCode(LeErrorCode);

            m_DclMutex.ReleaseMutex();

            return LclErrorLogInfo;
        }

        /// <summary>
        /// ウォーニングログ情報を取得を行う
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <returns>ウォーニングログ情報</returns>
        public CWarningLogInfo GetMonitorWarningLog(int DiChannel)
        {
            // Mirrors GetMonitorErrorLog step for step with the warning-log commands and
            // CWarningLogMonitorCmd; the channel mapping, doubled wait and error precedence are
            // the same.
            m_DclMutex.WaitOne();

            #region common定義
            EErrorCode LeErrorCode_Rec = EErrorCode.NORMAL;
            EErrorCode LeErrorCode_Emt = EErrorCode.NORMAL;
            EErrorCode LeErrorCode = EErrorCode.NORMAL;

            EDestination EDestRec;
            EDestination EDestEmt;

            switch (DiChannel)
            {
                case 1:
                    EDestRec = EDestination.SECOND_RECEIVER;
                    EDestEmt = EDestination.SECOND_EMITTER;
                    break;
                case 2:
                    EDestRec = EDestination.THIRD_RECEIVER;
                    EDestEmt = EDestination.THIRD_EMITTER;
                    break;
                default:
                    EDestRec = EDestination.PRIMARY_RECEIVER;
                    EDestEmt = EDestination.PRIMARY_EMITTER;
                    break;
            }
            CWarningLogInfo LclWarningLogInfo = new CWarningLogInfo();
            #endregion

            // ウォーニングログ情報 送信（ロック要求)
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG;
            String LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
            CCommandInfo LclCommandInfo;
            EDestination[] LarrDest = GetDestinationList(LeCommandType, DiChannel, DiChannel, false);

            if (LarrDest.Count() > 0)
            {
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode_Rec = LclCommandInfo.GetErrorCode();

                if (LeErrorCode_Rec.Equals(EErrorCode.NORMAL))
                {
                    /*回復電文を解析する*/
                    LeErrorCode_Rec = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }
                
                if (LeErrorCode_Rec == EErrorCode.NORMAL)
                {
                    // ウォーニングログ情報 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON;

                    if (DbIsReceiver)
                    {
                        LstrSendCmd = CWarningLogMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);
                        LeErrorCode_Rec = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode_Rec.Equals(EErrorCode.NORMAL))
                        {
                            // The receiver parse replaces the object and the emitter parse below
                            // merges into it, so with DbIsReceiver false the emitter data lands in
                            // the fresh object created above.
                            LclWarningLogInfo = CWarningLogMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType);
                        }
                    }

                    if (DbIsEmitter)
                    {
                        // ウォーニングログ情報 送信
                        LeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON;
                        LstrSendCmd = CWarningLogMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, DiChannel, ESensorMode.NONE, EDestEmt);
                        LeErrorCode_Emt = LclCommandInfo.GetErrorCode();

                        if (LeErrorCode_Emt.Equals(EErrorCode.NORMAL))
                        {
                            CWarningLogMonitorCmd.AnalyzeResCommandEmt(LclCommandInfo.GetCommand(), LeCommandType, ref LclWarningLogInfo);
                        }
                    }

                }
            }

            // Same precedence as the error-log reader: a receiver or status-phase error wins over
            // the emitter's code.
            LeErrorCode = LeErrorCode_Rec != EErrorCode.NORMAL ? LeErrorCode_Rec : LeErrorCode_Emt;
            LclWarningLogInfo.SetErrorCode(LeErrorCode);

            m_DclMutex.ReleaseMutex();
            return LclWarningLogInfo;
        }

        /// <summary>
        /// ミューティング統計データ情報を取得を行う
        /// </summary>
        /// <returns>ミューティング統計データ情報</returns>
        public CMutStatisticsDataInfo GetMonitorMutStatisticsData()
        {
            // Muting statistics are read with channel 0 only, through the same status-then-monitor
            // pair used for the global parameters.
            m_DclMutex.WaitOne();

            #region commonの定義
            EErrorCode LeErrorCode = EErrorCode.NORMAL;
            CMutStatisticsDataInfo LclMutStatisticsDataInfo = new CMutStatisticsDataInfo();
            #endregion

            // ミューティング統計データ情報 送信
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA;
            String LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
            CCommandInfo LclCommandInfo;
            EDestination[] LarrDest = GetDestinationList(LeCommandType, 0, 0, false);
            

            if (LarrDest.Count() > 0)
            {
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode = LclCommandInfo.GetErrorCode();
                
                if (LeErrorCode.Equals(EErrorCode.NORMAL))
                {
                    /*回復電文を解析する*/
                    LeErrorCode = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }
                
                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    // ミューティング統計データ情報 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_MUT_DATA_MON;
                    LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

                    if (LarrDest.Count() > 0)
                    {
                        LstrSendCmd = CMutingStatisticsMonitorCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                        LeErrorCode = LclCommandInfo.GetErrorCode();
                        
                        // LeErrorCode already holds this value. A failed query leaves the empty
                        // object created above, which still receives the error code below.
                        if (LclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            LclMutStatisticsDataInfo = CMutingStatisticsMonitorCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType);
                        }
                    }
                }
            }

            LclMutStatisticsDataInfo.SetErrorCode(LeErrorCode);

            m_DclMutex.ReleaseMutex();
            return LclMutStatisticsDataInfo;
        }

        /// <summary>
        /// センサ情報を取得を行う
        /// </summary>
        /// <returns>センサ情報</returns>
        public CSensorSttsInfo GetSenserStatusInfo()
        {
            // GetMonitorSettingParameter calls this after its global readers have released the
            // lock, so the lock is taken afresh here.
            m_DclMutex.WaitOne();

            EErrorCode LeErrorCode = EErrorCode.NORMAL;
            ECommandType LeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS;
            CSensorSttsInfo LclSensorStatusInfo = new CSensorSttsInfo();
            

            // センサ情報 送信  
            String LstrSendCmd = COpeCmd.GetRequestCommand(LeCommandType, "");
            CCommandInfo LclCommandInfo;
            EDestination[] LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

            if (LarrDest.Count() > 0)
            {
                LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                LeErrorCode = LclCommandInfo.GetErrorCode();

                if (LclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    /*回復電文を解析する*/
                    LeErrorCode = COpeCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LstrSendCmd);

                    // 待ち時間
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }
                
                if (LeErrorCode == EErrorCode.NORMAL)
                {
                    // センサ情報 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO;
                    LarrDest = GetDestinationList(LeCommandType, 0, 0, false);

                    if (LarrDest.Count() > 0)
                    {
                        LstrSendCmd = CSensorStatusInformationCmd.GetRequestCommand(LeCommandType);
                        LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, 0, ESensorMode.NONE, LarrDest);
                        LeErrorCode = LclCommandInfo.GetErrorCode();
                        
                        if (LclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // The parser creates the result object; on any failure the blank
                            // object created at the start is returned with the error code set.
                            LclSensorStatusInfo = CSensorStatusInformationCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType);
                        }
                    }
                }
            }

            LclSensorStatusInfo.SetErrorCode(LeErrorCode);

            m_DclMutex.ReleaseMutex();
            return LclSensorStatusInfo;
        }
        #endregion

        #region Monitor用定義

        #region private method

        /// <summary>
        /// センサ基本情報の取得を行う
        /// </summary>
        /// <param name="EDestinationList"></param>
        /// <param name="DclSensorBasicInfo"></param>
        /// <returns></returns>
        public EErrorCode[] GetSenserBasicInfo(Dictionary<int,EDestination> EDestinationList ,ref CSensorBasicInfo DclSensorBasicInfo)
        {
         

            #region common定義
            // The result array is indexed by dictionary key, not by position, so keys must run
            // from 0 to Count-1. For example, keys 0 and 1 fill both slots, while a key of 2 in a
            // two-entry dictionary would throw IndexOutOfRangeException.
            EErrorCode[] LeErrorCode = new EErrorCode[EDestinationList.Count()];
            #endregion

            m_DclMutex.WaitOne();

            // The finally releases the lock even if a send or parse throws; IsSensorBasicRead is
            // then left unchanged because the exception skips the line that sets it.
            try
            {
                //センサ情報基本情報 送信
                foreach (int Id in EDestinationList.Keys)
                {
                    // Every destination writes into the same DclSensorBasicInfo and each call
                    // overwrites its error code, so the code is copied into the array right after
                    // each call; afterwards the object holds the last destination's code.
                    GetSenserBasicInfoDest(Id, EDestinationList[Id], ref DclSensorBasicInfo);
                    LeErrorCode[Id] = DclSensorBasicInfo.GetErrorCode();
                }

            }
            finally
            {
                m_DclMutex.ReleaseMutex();
            }

            // Set even when some entries failed, so a later GetMonitorSettingParameter copies
            // basic info from its previous parameters instead of reading it from the device.
            IsSensorBasicRead = true;

            return LeErrorCode;
        }

        /// <summary>
        /// Sends one basic-information request for DiChannel to one destination and parses the
        /// reply into DclSensorBasicInfo. It takes no lock, so callers must hold m_DclMutex. The
        /// error code is written before parsing, so a failed send leaves the earlier data in place
        /// with the new error code.
        /// </summary>
        private void GetSenserBasicInfoDest(int DiChannel, EDestination DeDestination, ref CSensorBasicInfo DclSensorBasicInfo)
        {
            // センサ情報基本情報 送信
            ECommandType LeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO;
            String LstrSendCmd = CSensorBaiscInformationCmd.GetRequestCommand(LeCommandType, DiChannel);

            CCommandInfo LclCommandInfo = ExecSendCommand(LstrSendCmd, LeCommandType, DiChannel, ESensorMode.NONE, DeDestination);
            EErrorCode LeErrorCode = LclCommandInfo.GetErrorCode();

            DclSensorBasicInfo.SetErrorCode(LeErrorCode);

            if (LeErrorCode == EErrorCode.NORMAL)
            {
                CSensorBaiscInformationCmd.AnalyzeResCommand(LclCommandInfo.GetCommand(), LeCommandType, DiChannel, ref DclSensorBasicInfo);
            }
        }
        #endregion

        
        #region public method
        /// <summary>
        /// ITP用のパラメータバージョンを取得
        /// （ITP用パラメータ取得時に使う）
        /// </summary>
        /// <returns></returns>
        public int GetITapParameterVer()
        {
            // 0 is returned on any failed read, the same value a device reporting version 0 would
            // give.
            int LiITapVer = 0;

            CSensorBasicInfo LclSensorBasicInfo = new CSensorBasicInfo();
            m_DclMutex.WaitOne();

            // The lock is already held here, as GetSenserBasicInfoDest requires; channel 0 is
            // requested from the intelligent tap and the version is then read from entry 0.
            GetSenserBasicInfoDest(0, EDestination.INTELLIGENT_TAP, ref LclSensorBasicInfo);

            if(LclSensorBasicInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                LiITapVer = LclSensorBasicInfo.GetSensorBasic(0).GetParameterVersion();
            }

            m_DclMutex.ReleaseMutex();

            return LiITapVer;
        }

        /// <summary>
        /// エラーログ情報の取得を行う
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <returns>エラーログ情報</returns>
        public CErrorLogInfo GetErrorLog(int DiChannel)
        {
            // Unlike GetMonitorErrorLog, this reads the parameter-area log directly, in pieces
            // named by DstrFirstQuart to DstrForthQuart, with no status request or wait
            // beforehand.
            m_DclMutex.WaitOne();

            #region commonの定義
            CErrorLogInfo LclErrorLogInfo = new CErrorLogInfo();
            String LstrReceiverResData;
            String LstrEmitterResData;
            String LstrITapResData;
            EDestination EDestRec;
            EDestination EDestEmt;

            // Same channel mapping as the monitor readers: 1 selects the second pair, 2 the third,
            // and anything else the primary pair.
            switch (DiChannel)
            {
                case 1:
                    EDestRec = EDestination.SECOND_RECEIVER;
                    EDestEmt = EDestination.SECOND_EMITTER;
                    break;
                case 2:
                    EDestRec = EDestination.THIRD_RECEIVER;
                    EDestEmt = EDestination.THIRD_EMITTER;
                    break;
                default:
                    EDestRec = EDestination.PRIMARY_RECEIVER;
                    EDestEmt = EDestination.PRIMARY_EMITTER;
                    break;
            }
            #endregion

            // Every early return below still passes through the finally, so the lock is released
            // on each path.
            try
            {
                // エラーログ情報 送信
                ECommandType LeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG;

                //レシーバ
                if (DbIsReceiver && !IsOnlyTAP)
                {
                    // The receiver log is read in four pieces whose replies are joined in order,
                    // first to fourth, and parsed once. A failed piece returns at once with that
                    // piece's error, so no emitter or tap data is read.
                    String LstrSendCmd_R = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrFirstQuart);
                    CCommandInfo LclCommandInfo_R = ExecSendCommand(LstrSendCmd_R, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);

                    if (LclCommandInfo_R.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_R.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrReceiverResData = LclCommandInfo_R.GetCommand();

                    // エラーログ情報 送信
                    LstrSendCmd_R = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrSecondQuart);
                    LclCommandInfo_R = ExecSendCommand(LstrSendCmd_R, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);

                    if (LclCommandInfo_R.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_R.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrReceiverResData += LclCommandInfo_R.GetCommand();

                    // エラーログ情報 送信
                    LstrSendCmd_R = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrThirdQuart);
                    LclCommandInfo_R = ExecSendCommand(LstrSendCmd_R, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);

                    if (LclCommandInfo_R.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_R.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrReceiverResData += LclCommandInfo_R.GetCommand();
                    
                    // エラーログ情報 送信
                    LstrSendCmd_R = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrForthQuart);
                    LclCommandInfo_R = ExecSendCommand(LstrSendCmd_R, LeCommandType, DiChannel, ESensorMode.NONE, EDestRec);

                    if (LclCommandInfo_R.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_R.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrReceiverResData += LclCommandInfo_R.GetCommand();

                    // Parsing runs only after all four pieces arrived, and the destination is
                    // passed along with the joined text.
                    CErrorLogCmd.AnalyzeResCommand(LstrReceiverResData, LeCommandType, EDestRec, ref LclErrorLogInfo);
                }

                //エミッタ
                if (DbIsEmitter && !IsOnlyTAP)
                {
                    #region Emitter情報
                    // エラーログ情報 送信
                    LeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG;
                    // The emitter log is read in two pieces, first and second, and parsed once
                    // into the same object as the receiver log; a failure here also returns at
                    // once and skips the tap.
                    String LstrSendCmd_E = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrFirstQuart);
                    CCommandInfo LclCommandInfo_E = ExecSendCommand(LstrSendCmd_E, LeCommandType, DiChannel, ESensorMode.NONE, EDestEmt);

                    if (LclCommandInfo_E.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_E.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrEmitterResData = LclCommandInfo_E.GetCommand();

                    // エラーログ情報 送信
                    LstrSendCmd_E = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrSecondQuart);
                    LclCommandInfo_E = ExecSendCommand(LstrSendCmd_E, LeCommandType, DiChannel, ESensorMode.NONE, EDestEmt);
                    if (LclCommandInfo_E.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_E.GetErrorCode());
                        return LclErrorLogInfo;
                    }

                    LstrEmitterResData += LclCommandInfo_E.GetCommand();

                    CErrorLogCmd.AnalyzeResCommand(LstrEmitterResData, LeCommandType, EDestEmt, ref LclErrorLogInfo);
                    #endregion
                }

                //インテリジェントタップ
                if (DbIsITP)
                {
                    // エラーログ情報 送信
                    String LstrSendCmd_T = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrFirstQuart);
                    // Tap failures do not return early. The error code is stored and the method
                    // falls through, so receiver and emitter data already parsed is kept alongside
                    // the tap's error.
                    CCommandInfo LclCommandInfo_T = ExecSendCommand(LstrSendCmd_T, LeCommandType, DiChannel, ESensorMode.NONE, EDestination.INTELLIGENT_TAP);

                    if (LclCommandInfo_T.GetErrorCode() != EErrorCode.NORMAL)
                    {
                        LclErrorLogInfo.SetErrorCode(LclCommandInfo_T.GetErrorCode());
                    }
                    else
                    {
                        LstrITapResData = LclCommandInfo_T.GetCommand();

                        // エラーログ情報 送信
                        LstrSendCmd_T = CErrorLogCmd.GetRequestCommand(LeCommandType, DstrSecondQuart);
                        LclCommandInfo_T = ExecSendCommand(LstrSendCmd_T, LeCommandType, DiChannel, ESensorMode.NONE, EDestination.INTELLIGENT_TAP);

                        if (LclCommandInfo_T.GetErrorCode() != EErrorCode.NORMAL)
                        {
                            LclErrorLogInfo.SetErrorCode(LclCommandInfo_T.GetErrorCode());
                        }
                        else
                        {
                            LstrITapResData += LclCommandInfo_T.GetCommand();

                            // The tap log is parsed only when both of its pieces arrived; a single
                            // failed piece means no tap data is parsed.
                            CErrorLogCmd.AnalyzeResCommand(LstrITapResData, LeCommandType, EDestination.INTELLIGENT_TAP, ref LclErrorLogInfo);
                        }
                    }
                }
            }
            finally
            {
                m_DclMutex.ReleaseMutex();
            }

            // This method sets the error code itself only on a failed send; otherwise the code is
            // whatever the info object and the parsers left in it.
            return LclErrorLogInfo;
        }
        #endregion
        #endregion
    }
}
