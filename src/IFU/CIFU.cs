/*
 * Drives a sensor controller over a serial link through request and response commands. Each public
 * call builds a request string with a command helper, sends it with ExecMultiSendCommand or
 * ExecSendCommand, passes the response bytes to that helper's analyzer, and returns the parsed
 * object or an EErrorCode. Most calls hold one Mutex for the whole exchange, so calls from
 * different threads through these methods do not overlap, and a Mutex may be waited on again by
 * the thread that owns it. Many readings take two steps: a Request method sends an operation
 * command that asks the device to output one kind of data and then sleeps for a standby period,
 * and the matching Get method sends the monitor command that reads that data.
 * GetControllerSttsFirst sets IsOnlyTAP, which GetControllerStts passes to its analyzer, and
 * GetSensorBasicInfoMonitor fills the receiver and emitter flags and the connection counts exposed
 * by the public properties.
 */
using Microsoft.VisualBasic;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Communication;
using SDManager3.IFU.Command;
using SDManager3.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;

namespace SDManager3.IFU
{
    /// <summary>
    /// IFUクラス
    /// </summary>
    public partial class CIFU
    {
        #region "グローバル変数"
        /// <summary>
        /// Communication
        /// </summary>
        private CSerialCommunication DclSerialCommunication;

        /// <summary>
        /// 最小送信間隔[msec]
        /// </summary>
        private int DiMinCommInterval;

        /// <summary>
        /// タイムアウトまでの時間[msec]
        /// </summary>
        private int DiResTimeout;

        /// <summary>
        /// 通信モニタ受光量取得コマンド用のタイムアウト時間[msec]
        /// </summary>
        private int DiReTimeoutOther;

        /// <summary>
        /// データイネーブル待機用時間[msec]
        /// </summary>
        private int DiResTimeoutDataEnable;

        /// <summary>
        /// 再送時間[msec]
        /// </summary>
        private int DiCommTimeOut;

        /// <summary>
        /// 前回送信時間[msec]
        /// </summary>
        private DateTime DdtPreSendTime;

        /// <summary>
        /// 今回送信時間[msec]
        /// </summary>
        private DateTime DdtSendTime;

        /// <summary>
        /// リトライコマンド
        /// </summary>
        private byte[] DbRetryCommand;

        /// <summary>
        /// タイムアウトエラーコード
        /// </summary>
        private EErrorCode DeTimeOutErrorCode;

        /// <summary>
        /// 受信データ
        /// </summary>
        private byte[] DbyResCommand;

        /// <summary>
        /// 入光量放熱ｌの観測用インスタンス
        /// </summary>
        private CIncidentLightLv DclIncidentLightLv;

        /// <summary>
        /// 回りこみ光量用の観測用インスタンス
        /// </summary>
        private CInterferenceLightLv DclInterferenceLightLv;

        /// <summary>
        /// Fixed values that do not come from the constructor arguments; DbIsWaitRcv starts false.
        /// </summary>
        private int CiResTimeoutChangeToNormal = 1000;
        private int CiResTimeoutChangeAdmin = 2500;
        private int DiReTimeoutMonitor = 400;
        private int CiAutoScanTimeout = 200;
        private bool DbIsWaitRcv = false;

        public Dictionary<EDestination, CCommandInfo> CCommandInfos;

        /// <summary>
        /// Mutex object use for control in excusive
        /// </summary>
        private Mutex m_DclMutex = new Mutex();
        /// <summary>
        /// These two settings are static, so every CIFU instance shares them instead of holding one
        /// per connection.
        /// </summary>
        public static EExternalTestInputLogicSetting monitorExternalTestInputLogicSetting { get; set; }
        public static ERangeSelctionFuncSetting monitorERangeSelctionFuncSetting { get; set; }
        #endregion

        #region "CIFU phương thức"
        /// <summary>
        /// コンストラクダ
        /// </summary>
        /// <param name="DclInSerialCommunication">Source communication type</param>
        /// <param name="DstrMinCommInterval">Minimum communication interval [msec]</param>
        /// <param name="DstrResTimeout">Timeout until [msec]</param>
        /// <param name="DstrResTimeoutDataEnable">Data enable standby time [msec]</param>
        /// <param name="DstrCommTimeOut">Timeout time [msec]</param>
        /// <remarks></remarks>
        public CIFU(CSerialCommunication DclInSerialCommunication, string DstrMinCommInterval, string DstrResTimeout, string DstrResTimeoutDataEnable, string DstrCommTimeout)
        {
            // The four numeric strings are parsed with int.Parse, which throws FormatException for
            // non-numeric text and OverflowException outside the Int32 range, so a bad settings
            // value stops construction; the response-timeout text is stored in DiReTimeoutOther.
            DclSerialCommunication = DclInSerialCommunication;
            DiMinCommInterval = int.Parse(DstrMinCommInterval);
            DiReTimeoutOther = int.Parse(DstrResTimeout);
            DiResTimeoutDataEnable = int.Parse(DstrResTimeoutDataEnable);
            DiCommTimeOut = int.Parse(DstrCommTimeout);
            // Both light-level holders start as fresh instances, so ClearAverageData and
            // GetIncidentLightLv can use them before any reading has arrived.
            DclIncidentLightLv = new CIncidentLightLv();
            DclInterferenceLightLv = new CInterferenceLightLv();
            // Three slots per side, indexed 0 to 2 as in GetSensorBasicInfoMonitor; until that
            // method runs, the unit counts as a receiver, not an emitter, with ITP on and not
            // locked.
            IsEmitter = new bool[3];
            IsReceiver = new bool[3];
            DbIsReceiver = true;
            DbIsEmitter = false;
            DbIsITP = true;
            DbIsLockITP = false;
        }
        /// <summary>
        /// コントローラー情報取得要求コマンド
        /// </summary>
        /// <remarks></remarks>
        public CControllerSttsInfo GetControllerStts()
        {
            // Only the first entry the response dictionary yields is parsed, because the loop
            // breaks after one pass; if no entry comes back, the default-constructed
            // CControllerSttsInfo is returned. IsOnlyTAP comes from an earlier
            // GetControllerSttsFirst call, so that call has to run first for this parse to use the
            // device's flag.
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_CTRL_STTS_READ;
            CControllerSttsInfo DclControllerSttsInfo = new CControllerSttsInfo();
            string CommandRequest = CControllerSttsCmd.GetRequestCommand();
            Dictionary<EDestination, CCommandInfo> CommandInfos = null;

            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);
            foreach (EDestination key in CommandInfos.Keys)
            {
                DclControllerSttsInfo = CControllerSttsCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), IsOnlyTAP);
                break;
            }
            m_DclMutex.ReleaseMutex();
            return DclControllerSttsInfo;
        }
        /// <summary>
        /// for first time send command for collector
        /// </summary>
        /// <returns></returns>
        public CControllerSttsInfo GetControllerSttsFirst()
        {
            // Same exchange as GetControllerStts, but the first-time analyzer also returns a flag
            // through IsTAP. That flag is stored in IsOnlyTAP after the mutex is released and
            // feeds every later GetControllerStts parse; with an empty response IsTAP stays false.
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_CTRL_STTS_READ;
            CControllerSttsInfo DclControllerSttsInfo = new CControllerSttsInfo();
            string CommandRequest = CControllerSttsCmd.GetRequestCommand();
            Dictionary<EDestination, CCommandInfo> CommandInfos = null;

            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);
            bool IsTAP = false;
            foreach (EDestination key in CommandInfos.Keys)
            {
                DclControllerSttsInfo = CControllerSttsCmd.AnalyzeResCommandFirst(CommandInfos[key].GetCommand(), ref IsTAP);
                break;
            }
            m_DclMutex.ReleaseMutex();
            IsOnlyTAP = IsTAP;
            return DclControllerSttsInfo;
        }

        /// <summary>
        /// エコーバックテストを実行する
        /// </summary>
        /// <remarks></remarks>
        public CEchoBackTest ExecEchoBackTest()
        {
            // Only the first responding destination is parsed; if there is no response, the empty
            // CEchoBackTest built here is returned.
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_ECHO_BACK;
            CEchoBackTest DclEchoBackTest = new CEchoBackTest();
            Dictionary<EDestination, CCommandInfo> CommandInfos = null;
            string CommandRequest = CEchoBackTestCmd.GetRequestCommand();
            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);
            foreach (EDestination key in CommandInfos.Keys)
            {
                DclEchoBackTest = CEchoBackTestCmd.AnalyzeResCommand(CommandInfos[key].GetCommand());
                break;
            }
            m_DclMutex.ReleaseMutex();
            return DclEchoBackTest;
        }
        /// <summary>
        /// 動作モードを設定する
        /// </summary>
        /// <param name="DeSensorMode">Sensor mode</param>
        /// <param name="DstrPassword">password</param>
        /// <param name="DeCurrentSensorMode">Current sensor operating mode</param>
        /// <remarks></remarks>
        public EErrorCode SetSensorMode(ESensorMode DeSensorMode, ESensorMode DeCurrentSensorMode, string DstrPassword = "" )
        {
            
            // Maps each selectable mode to its mode-change command. DeSensorMode must be one of
            // these eight keys; any other value, such as NONE, makes the lookup throw
            // KeyNotFoundException.
            Dictionary<ESensorMode, ECommandType> mode_dict = new Dictionary<ESensorMode, ECommandType>
            {
                { ESensorMode.NORMAL,ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL},
                { ESensorMode.DOWNLOAD,ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD},
                { ESensorMode.SETTING_USER,ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER},
                { ESensorMode.TEACHING_TOOL,ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING},
                { ESensorMode.SETTING_ADMIN,ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN},
                { ESensorMode.SETTING_DEV,ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP},
                { ESensorMode.SETTING_FACTORY,ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY},
                { ESensorMode.HW_CHECK,ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK},
            };
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            m_DclMutex.WaitOne();

            string request;
            request = COpeCmd.GetRequestCommand(mode_dict[DeSensorMode], DstrPassword);
            // The mode change goes only to the first destination in the list; with an empty list
            // nothing is sent and NORMAL is returned.
            EDestination[] DeDestinationList = GetDestinationList(mode_dict[DeSensorMode], 0,0, false);
            if (DeDestinationList.Count() > 0)
            {
                CCommandInfo commandInfo = ExecSendCommand(request, mode_dict[DeSensorMode], 0, ESensorMode.NONE, DeDestinationList[0]);
                eErrorCode = commandInfo.GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    // A transfer error is returned unchanged; only a normal transfer has its
                    // response checked against the request.
                    eErrorCode = COpeCmd.AnalyzeResCommand(commandInfo.GetCommand(), request);
                }
            }


            // The settle time runs while the mutex is still held, so every other call through this
            // instance waits as well: 4000 ms after switching to NORMAL, 1000 ms for SETTING_USER,
            // 300 ms otherwise. It runs even when the send failed or nothing was sent.
            if (DeSensorMode == ESensorMode.NORMAL) //// for CMD_OPE_C_OPE_MODE_CHG_NORMAL command only
            {
                System.Threading.Thread.Sleep(4000);

            }else if (DeSensorMode == ESensorMode.SETTING_USER) { ///// for CMD_OPE_C_OPE_MODE_CHG_SET_USER command only
                System.Threading.Thread.Sleep(1000);
            }else
            {
                System.Threading.Thread.Sleep(300);
            }
            // This tests the application's stored mode, not DeSensorMode. When a user is logged
            // in, the application is in TEACHING_TOOL and BeforeMode is set, the login is dropped,
            // the tap lock status is read into DIPSwStatus, and BeforeMode is reset to NONE so the
            // block runs only once. The read happens while this mutex is held; a Mutex can be
            // re-entered by its owning thread.
            if(CMainWindowViewModel.IsLogin && CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL && CMainWindowViewModel.BeforeMode != ESensorMode.NONE)
            {
                CMainWindowViewModel.IsLogin = false;
                CMainWindowViewModel.DclIFU.GetIntelligentTapLockStatus(CMainWindowViewModel.DclAppInfo.DeSensorMode ,ref CMainWindowViewModel.DIPSwStatus);
                CMainWindowViewModel.BeforeMode = ESensorMode.NONE;
            }
            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }

        /// <summary>
        /// 出力停止要求コマンド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode RequestOutputaStop()
        {
            // Starts from IFU_OPE_CMD_ANA_ERROR, so an empty response dictionary reports an
            // analysis error. Otherwise the first entry's transfer code is returned, or, when that
            // is normal, the result of checking the response against the request. Unlike
            // RequestIncidentLightLv, no standby sleep follows.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP;
            Dictionary<EDestination, CCommandInfo> CommandInfos;
            string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);

            foreach (EDestination key in CommandInfos.Keys)
            {
                eErrorCode = CommandInfos[key].GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), CommandRequest);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// 入光量放熱レベルの取得要求コマンド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode RequestIncidentLightLv()
        {
            // Pairs with GetIncidentLightLv: it asks for incident light output and, after a
            // normal, verified answer, sleeps CiStandbyOutputReq inside the mutex before
            // returning.
            EErrorCode eErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT;
            m_DclMutex.WaitOne();
            Dictionary<EDestination, CCommandInfo> CommandInfos;
            string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);

            foreach (EDestination key in CommandInfos.Keys)
            {
                eErrorCode = CommandInfos[key].GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), CommandRequest);
                    // CiStandbyOutputReq is the standby wait set in CIFU.FunctionReads.cs (800 ms).
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }

        /// <summary>
        /// 入光量放熱レベルを取得
        /// </summary>        
        /// <param name="DiChannel">データ欄ch番号</param>
        /// <returns>CincidentLightLvクラス</returns>
        /// <remarks></remarks>
        public CIncidentLightLv GetIncidentLightLv(int DiChannel)
        {
            // Works on the DclIncidentLightLv field instead of a new object. After a failed
            // transfer, the previous instance gets the error code and is returned with its last
            // values; after a normal one, the field is replaced by the newly parsed instance. An
            // empty response leaves the field as it was.
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON;
            string CommandRequest;
            CommandRequest = CIncidentLightLevelMonitorCmd.GetRequestCommand(DeCommandType);
            Dictionary<EDestination, CCommandInfo> CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in CommandInfos.Keys)
            {
                EErrorCode eErrorCode = CommandInfos[key].GetErrorCode();
                DclIncidentLightLv.SetErrorCode(eErrorCode);
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    DclIncidentLightLv = CIncidentLightLevelMonitorCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), DeCommandType);
                }
                break;
            }
            m_DclMutex.ReleaseMutex();
            return DclIncidentLightLv;
        }
        /// <summary>
        /// 回りこみ光量放熱レベルの取得要求コマンド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode RequestInterferenceLightLv()
        {
            // Same shape as RequestOutputaStop, sending the interference light output request; no
            // standby sleep follows a normal answer.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT;
            Dictionary<EDestination, CCommandInfo> CommandInfos;
            string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);

            foreach (EDestination key in CommandInfos.Keys)
            {
                eErrorCode = CommandInfos[key].GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), CommandRequest);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// 回りこみ光量放熱レベルを取得
        /// </summary>        
        /// <param name="DiChannel">データ欄ch番号</param>
        /// <returns>CInterferenceLightLvクラス</returns>
        /// <remarks></remarks>
        public CInterferenceLightLv GetInterferenceLightLv(int DiChannel)
        {
            // A new CInterferenceLightLv is built on each call, so a failed transfer returns
            // default values with only the error code set, and a normal one returns the analyzer's
            // new object.
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON;
            CInterferenceLightLv DclInterferenceLightLv = new CInterferenceLightLv();
            string CommandRequest;
            CommandRequest = CInterferenceLightLevelMonitorCmd.GetRequestCommand(DeCommandType);
            Dictionary<EDestination, CCommandInfo> CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in CommandInfos.Keys)
            {
                EErrorCode eErrorCode = CommandInfos[key].GetErrorCode();
                DclInterferenceLightLv.SetErrorCode(eErrorCode);
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    DclInterferenceLightLv = CInterferenceLightLevelMonitorCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), DeCommandType);
                }
                break;
            }
            m_DclMutex.ReleaseMutex();
            return DclInterferenceLightLv;
        }
        /// <summary>
        /// センサ基礎情報の取得要求コマンド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode RequestMonitorSensorBasicInfo()
        {
            // Sent only to PRIMARY_RECEIVER through ExecSendCommand, not to several destinations;
            // after a normal, verified answer it sleeps CiStandbyOutputReq before releasing the
            // mutex.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC;
            string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            CCommandInfo commandInfo = ExecSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, EDestination.PRIMARY_RECEIVER);
            
            eErrorCode = commandInfo.GetErrorCode();
            if (eErrorCode == EErrorCode.NORMAL)
            {
                eErrorCode = COpeCmd.AnalyzeResCommand(commandInfo.GetCommand(), CommandRequest);
                System.Threading.Thread.Sleep(CiStandbyOutputReq);
            }
            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// センサ基礎情報を取得
        /// </summary>                
        /// <param name="DclSensorBasicInfoList">センサ基礎情報取得コマンドのデータ格納変数（参照渡し）</param>
        /// <returns>エラーコード</returns>
        /// <remarks></remarks>
        public EErrorCode GetMonitorSensorBasicInfo(ref CSensorBasicInfo[] DclSensorBasicInfoList)
        {
            // Reads the sensor basic information from PRIMARY_RECEIVER and lets the analyzer fill
            // the caller's array in place; after a transfer error the analyzer is not called and
            // the array stays as it was passed in.
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON;
            string CommandRequest;
            CommandRequest = CSensorBasicInformationMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo commandInfo = ExecSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, EDestination.PRIMARY_RECEIVER);
            eErrorCode = commandInfo.GetErrorCode();
            if (eErrorCode == EErrorCode.NORMAL)
            {
                eErrorCode = CSensorBasicInformationMonitorCmd.AnalyzeResCommand(commandInfo.GetCommand(), DeCommandType, ref DclSensorBasicInfoList);
            }
            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// センサ基礎情報を取得
        /// </summary>        
        /// <param name="DclSettingParameterInfo">設定パラメータ情報（参照渡し）</param>
        /// <returns>エラーコード</returns>
        /// <remarks></remarks>
        public EErrorCode GetSensorBasicInfoMonitor(ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Takes no lock itself: the request and the read each take and release the mutex
            // separately. Element 0 of the list holds the receiver-side data and element 1 the
            // emitter-side data, each with three slots.
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            CSensorBasicInfo[] DclSensorBasicInfoList = new CSensorBasicInfo[2] { new CSensorBasicInfo(), new CSensorBasicInfo() };
            eErrorCode = RequestMonitorSensorBasicInfo();
            if (eErrorCode == EErrorCode.NORMAL)
            {
                eErrorCode = GetMonitorSensorBasicInfo(ref DclSensorBasicInfoList);
            }
            // Flags, arrays and counters are reset before parsing, so after a failed exchange the
            // instance reports no receiver, no emitter and zero connections.
            DbIsReceiver = false;
            DbIsEmitter = false;
            IsReceiver = new bool[3];
            IsEmitter = new bool[3];
            int ReceiverCount = 0;
            int EmitterCount = 0;
            bool IsConnected = false;
            string ret, blank;

            // All three sensor-basic entries of the parameter set are first replaced with empty
            // CSensorBasic objects, so slots the device does not report keep no stale data.
            for (int i =0;i<3;i++)
            {
                DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(new CSensorBasic(i));
            }

            ret = "";

            // A slot counts as present when its data text is not equal to this string of 24 '0'
            // characters.
            blank = "".PadRight(24, '0');
            if (eErrorCode == EErrorCode.NORMAL)
            {
                // Slot 0 gates the others: slots 1 and 2 are counted only when slot 0 is present,
                // even if their own text is not blank. For example, receiver texts present,
                // present, blank give ReceiverCount 2, while blank, present, present give 0.
                int i = 0;

                ret = DclSensorBasicInfoList[0].GetSensorBasic(i).GetDataText();
                if (ret != blank)
                {
                    IsConnected = true;
                    DbIsReceiver = true;
                    IsReceiver[i] = true;
                    ReceiverCount++;
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[0].GetSensorBasic(i));
                }
                i = 1;
                ret = DclSensorBasicInfoList[0].GetSensorBasic(i).GetDataText();
                if (IsConnected && ret != blank)
                {
                    DbIsReceiver = true;
                    IsReceiver[i] = true;
                    ReceiverCount++;
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[0].GetSensorBasic(i));
                }
                i = 2;
                ret = DclSensorBasicInfoList[0].GetSensorBasic(i).GetDataText();

                if (IsConnected && ret != blank)
                {
                    DbIsReceiver = true;
                    IsReceiver[i] = true;
                    ReceiverCount++;
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[0].GetSensorBasic(i));
                }
                // IsConnected is cleared so the emitter side applies the same slot-0 gate on its
                // own.
                IsConnected = false;
                i = 0;
                ret = DclSensorBasicInfoList[1].GetSensorBasic(i).GetDataText();
                if (ret != blank)
                {
                    IsConnected = true;
                    DbIsEmitter = true;
                    IsEmitter[i] = true;
                    EmitterCount++;
                    // Emitter data goes into the parameter set only for slots where no receiver
                    // was found, so receiver data wins when both sides report the same slot.
                    if (!IsReceiver[i])
                    {
                        DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[1].GetSensorBasic(i));
                    }
                }
                i = 1;
                ret = DclSensorBasicInfoList[1].GetSensorBasic(i).GetDataText();
                if (IsConnected && ret != blank)
                {
                    DbIsEmitter = true;
                    IsEmitter[i] = true;
                    EmitterCount++;
                    if (!IsReceiver[i])
                    {
                        DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[1].GetSensorBasic(i));
                    }
                }
                i = 2;
                ret = DclSensorBasicInfoList[1].GetSensorBasic(i).GetDataText();
                if (IsConnected && ret != blank)
                {
                    DbIsEmitter = true;
                    IsEmitter[i] = true;
                    EmitterCount++;
                    if (!IsReceiver[i])
                    {
                        DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfoList[1].GetSensorBasic(i));
                    }
                }                                                                  
            }
            // The application's connection count is the larger side. For example, 2 receivers and
            // 3 emitters give DiConnection 3, DiConnectionR 2 and DiConnectionE 3. These values
            // are written even after a failed exchange, which yields 0.
            CMainWindowViewModel.DclAppInfo.DiConnection = ReceiverCount >= EmitterCount ? ReceiverCount : EmitterCount;
            DiConnectionR = ReceiverCount;
            DiConnectionE = EmitterCount;
            return eErrorCode;
        }
        /// <summary>
        /// シリアルナンバー取得要求コマンド
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode RequestMonitorSerialNum()
        {
            // Asks for serial-number output across destinations and uses only the first response;
            // after a normal, verified answer it waits CiStandbyOutputReq before the mutex is
            // released.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM;
            Dictionary<EDestination, CCommandInfo> CommandInfos;
            string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, false);

            foreach (EDestination key in CommandInfos.Keys)
            {
                eErrorCode = CommandInfos[key].GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), CommandRequest);
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);
                }
                break;
            }

            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// シリアルナンバーを取得
        /// </summary>
        /// <param name="DiChannel">データ欄ch番号</param>
       /// <param name="DstrSerialNum"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public EErrorCode GetMonitorSerialNum(int DiChannel,  ref string DstrSerialNum)
        {
            // Sends the serial-number monitor command for DiChannel. The string reaches the
            // analyzer only on a normal transfer; with no response entry the result is
            // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR and DstrSerialNum is not touched.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON;
            string CommandRequest;
            CommandRequest = CSerialNumMonitorCmd.GetRequestCommand(DeCommandType);
            Dictionary<EDestination, CCommandInfo> CommandInfos = ExecMultiSendCommand(CommandRequest, DeCommandType, DiChannel, ESensorMode.NONE, false);

            foreach (EDestination key in CommandInfos.Keys)
            {
                eErrorCode = CommandInfos[key].GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = CSerialNumMonitorCmd.AnalyzeResCommand(CommandInfos[key].GetCommand(), DeCommandType, ref DstrSerialNum);
                }
                break;
            }
            m_DclMutex.ReleaseMutex();
            return eErrorCode;
        }
        /// <summary>
        /// 設定値パネル1:Thông số lần 1を取得
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DclSettingParameterInfo"></param>
        /// <returns></returns>
        public EErrorCode GetLocalParam1st(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Three sends in order, each only if the previous step stayed NORMAL. First comes the
            // local-parameter-1st output request to the destinations for channel 0, followed by
            // the standby sleep. Next the same request goes to the destinations for DiChannel.
            // Last comes the monitor command that reads the first half of the local parameters for
            // DiChannel into DclSettingParameterInfo.
            m_DclMutex.WaitOne();
            
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST;
            string CommandRequest;
            CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
            EDestination[] DeDestinationList = GetDestinationList(DeCommandType, 0, 0, false);
            // With no destination nothing is sent, and NORMAL is both stored on the parameter info
            // and returned.
            if (DeDestinationList.Count() == 0)
            {
                //this case is not expected
            }
            else
            {
                // The whole destination list is passed here, whereas SetSensorMode sends only to
                // its first entry.
                CCommandInfo commandInfo = ExecSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, DeDestinationList);
                eErrorCode = commandInfo.GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(commandInfo.GetCommand(), CommandRequest);
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);

                }
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST;

                    DeDestinationList = GetDestinationList(DeCommandType, DiChannel, DiChannel, false);
                    CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
                    commandInfo = ExecSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, DeDestinationList);
                    eErrorCode = commandInfo.GetErrorCode();
                }
                // The response to the second request is checked first, and that result decides
                // whether the monitor read is sent.
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    
                    eErrorCode = COpeCmd.AnalyzeResCommand(commandInfo.GetCommand(), CommandRequest);

                    if (eErrorCode == EErrorCode.NORMAL)
                    {
                        DeCommandType = ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON;
                        DeDestinationList = GetDestinationList(DeCommandType, DiChannel, DiChannel, false);
                        CommandRequest = CSensorLocalParameter1stHalfMonitorCmd.GetRequestCommand(DeCommandType, DiChannel);
                        commandInfo = ExecSendCommand(CommandRequest, DeCommandType, DiChannel, ESensorMode.NONE, DeDestinationList);
                        eErrorCode = commandInfo.GetErrorCode();
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            // The analyzer reports through the parameter info object instead of a
                            // return value, so its error code is read back from
                            // DclSettingParameterInfo.
                            CSensorLocalParameter1stHalfMonitorCmd.AnalyzeResCommand(commandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo, DiChannel);
                            eErrorCode = DclSettingParameterInfo.GetErrorCode();
                        }
                    }
                }
            }
            m_DclMutex.ReleaseMutex();
            // The final code is written to DclSettingParameterInfo as well as returned, so a
            // transfer or analysis failure in any step replaces whatever code the analyzer stored.
            DclSettingParameterInfo.SetErrorCode(eErrorCode);
            return eErrorCode;
        }
        /// <summary>
        /// 設定値パネル2:Thông số lần 2を取得
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DclSettingParameterInfo"></param>
        /// <returns></returns>
        public EErrorCode GetLocalParam2nd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Two steps: the local-parameter-2nd output request to the channel-0 destinations with
            // the standby sleep, then the second-half monitor command to the destinations for
            // DiChannel. Unlike GetLocalParam1st, the output request is not sent again for
            // DiChannel.
            m_DclMutex.WaitOne();
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND;

            EDestination[] DeDestinationList = GetDestinationList(DeCommandType, 0, 0, false);
            
            if (DeDestinationList.Count() > 0)
            {
                string CommandRequest = COpeCmd.GetRequestCommand(DeCommandType);
                CCommandInfo commandInfo = ExecSendCommand(CommandRequest, DeCommandType, 0, ESensorMode.NONE, DeDestinationList);
                eErrorCode = commandInfo.GetErrorCode();
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    eErrorCode = COpeCmd.AnalyzeResCommand(commandInfo.GetCommand(), CommandRequest);
                    System.Threading.Thread.Sleep(CiStandbyOutputReq);

                }
                if (eErrorCode == EErrorCode.NORMAL)
                {
                    DeCommandType = ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON;
                    DeDestinationList = GetDestinationList(DeCommandType, DiChannel, DiChannel, false);
                    // If no destination serves DiChannel, nothing is read and the method returns
                    // NORMAL with the parameter info unchanged apart from the final error code.
                    if (DeDestinationList.Count()>0)
                    {                       
                        CommandRequest = CSensorLocalParameter2ndHalfMonitorCmd.GetRequestCommand(DeCommandType, DiChannel);
                        commandInfo = ExecSendCommand(CommandRequest, DeCommandType, DiChannel, ESensorMode.NONE, DeDestinationList);                       
                        // The error code checked here comes from the response of this monitor send.
                        eErrorCode = commandInfo.GetErrorCode();
                        DclSettingParameterInfo.SetErrorCode(eErrorCode);
                        if (eErrorCode == EErrorCode.NORMAL)
                        {
                            CSensorLocalParameter2ndHalfMonitorCmd.AnalyzeResCommand(commandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo, DiChannel);
                            eErrorCode = DclSettingParameterInfo.GetErrorCode();
                        }
                    }
                }
            }
            
            m_DclMutex.ReleaseMutex();
            // Written once more after the release, so the object ends with the same code the
            // method returns.
            DclSettingParameterInfo.SetErrorCode(eErrorCode);
            return eErrorCode;
        }
        /// <summary>
        /// Calls ClearAverage on the two held light-level objects without taking the mutex or
        /// talking to the device. GetIncidentLightLv returns the held incident instance, while
        /// GetInterferenceLightLv returns a new object on each call.
        /// </summary>
        public void ClearAverageData()
        {
            DclIncidentLightLv.ClearAverage();
            DclInterferenceLightLv.ClearAverage();
        }

        #endregion

        #region "CIFU thuộc tính"
        /// <summary>
        /// DbIsReceiver, DbIsEmitter and the three-slot IsReceiver and IsEmitter arrays are filled
        /// by GetSensorBasicInfoMonitor, and DiConnectionR and DiConnectionE hold its receiver and
        /// emitter counts.
        /// </summary>
        public bool DbIsReceiver { get; set; }
        public bool DbIsEmitter { get; set; }
        public bool DbIsITP { get; set; }
        public bool DbIsLockITP { get; set; }
        public bool[] IsEmitter { get; set; }
        public bool[] IsReceiver { get; set; }
        public bool IsIntelligentTap { get; set; }
        public int DiConnectionR { get; set; }
        public int DiConnectionE { get; set; }
        public bool IsConnectedConfig { get; set; }
        public bool IsSensorBasicRead { get; set; }
        /// <summary>
        /// Set by GetControllerSttsFirst and passed by GetControllerStts to the controller-status
        /// analyzer.
        /// </summary>
        public bool IsOnlyTAP { get; set; }
        public EParameterVerPattern ParamVerPattern { get; set; }
        #endregion

    }
}
