/*
 * Reads configuration and monitoring data from connected sensors, one request and reply exchange
 * per public method. Each method takes the shared m_DclMutex, builds a request string with a
 * command-specific builder, and sends it through ExecMultiSendCommand or ExecSendCommand. It
 * parses only the first reply entry, then either writes the parsed part into the caller's settings
 * record or returns a result object that carries the error code. Error codes pass from step to
 * step: a send failure skips parsing, and a parse failure skips storing. Most methods sleep 50 ms
 * before releasing the mutex, so back-to-back calls are serialized and spaced out.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.IFU.Command;

namespace SDManager3.IFU
{
    public partial class CIFU
    {
        #region 固有文字列
        // 終了コード開始位置
        private static int CiExitCodeStart = 4;
        // 終了コード長
        private static int CiExitCodeLen = 2;
        // コマンド文字列開始位置
        private static int CiCommandTextStart = 6;
        // 通信フレーム
        private static byte[] CbySTX = { 0x02 };
        private static byte[] CbyETX = { 0x03 };

        // ノード
        private static string CstrNodeNo = "00";
        // シーケンス番号
        private static string CstrSID = "0";

        // スタンバイ解除⇒受光出力トリガ要求間待ち方(ms)
        private static int CiStandbyOutputReq = 800;

        private static string DstrFirstQuart = "0000";

        private static string DstrSecondQuart = "00C8";

        private static string DstrThirdQuart = "0190";

        private static string DstrForthQuart = "0258";

        #endregion

        /// <summary>
        /// Reads the vibration-detection function setting and, on success, stores it in the
        /// caller's settings record; the returned code and the code written into the record are the
        /// same value.
        /// </summary>
        public EErrorCode GetVibrationDetectionFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CVibrationDetectionFuncInfo a_DclVibrationDetectionFuncInfo = new CVibrationDetectionFuncInfo();
            // Stays null: this read request is built from the command type and the false flag,
            // with no setting object.
            CVibrationDetectionFunc a_DclVibrationDetectionFunc = null;
            // The mutex serializes the exchanges in these methods; each method releases it just
            // before returning, after its final sleep.
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_VIBRATION_DETECTION_FUNC;
            String DstrCommand = CVibrationDetectionFunctionCmd.GetRequestCommand(false, DeCmd, a_DclVibrationDetectionFunc);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            // Only the first reply is examined, because the loop breaks unconditionally after one
            // pass. If the map is empty, the body never runs and DeErrCode keeps its initial
            // value.
            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // A delivered reply can still fail to parse, so the parsed object's own error
                    // code replaces the transport code.
                    a_DclVibrationDetectionFuncInfo = CVibrationDetectionFunctionCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclVibrationDetectionFuncInfo.GetErrorCode();
                }
                break;
            }
            // The settings record changes only when both the send and the parse succeeded;
            // otherwise only its error code is updated.
            if (DeErrCode == EErrorCode.NORMAL) 
            {
                DclSettingParameterInfo.GetSettingParameter().SetVibrationDetectionFuncSetting(a_DclVibrationDetectionFuncInfo.GetVibrationDetectionFunc());
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();

            return DeErrCode;
        }

        /// <summary>
        /// Reads the momentary-stop log for DiChannel and returns it with the error code inside,
        /// rather than through a settings record. Unlike the setting reads, it does not sleep
        /// before releasing the mutex.
        /// </summary>
        public CMomentaryStopLogInfo GetMomentaryStopLog(int DiChannel)
        {
            m_DclMutex.WaitOne();
            /* コマンド送信 */
            ECommandType DeCmd = ECommandType.CMD_PARAM_MOMENTARY_STOP_LOG;
            String DstrCommand = CMomentaryStopLogCmd.GetRequestCommand(DeCmd);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, DiChannel, ESensorMode.NONE, false);
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CMomentaryStopLogInfo a_DclMomentaryStopLogInfo = new CMomentaryStopLogInfo();

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // On success the parsed object replaces the empty one created above, and its
                    // own error code becomes the result.
                    a_DclMomentaryStopLogInfo = CMomentaryStopLogCmd.AnalyzeResCommand(DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclMomentaryStopLogInfo.GetErrorCode();
                }
                break;
            }
            // Written back explicitly so that a transport failure, where parsing never ran, is
            // still reported in the returned object.
            a_DclMomentaryStopLogInfo.SetErrorCode(DeErrCode);
            m_DclMutex.ReleaseMutex();
            return a_DclMomentaryStopLogInfo;
        }

        /// <summary>
        /// Same pattern as the vibration-detection read, applied to the stable-light threshold. The
        /// ref parameter is never reassigned; the method only changes the object it already refers
        /// to.
        /// </summary>
        public EErrorCode GetStableLightThreshold(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CStableLightThresholdInfo a_DclStableLightThresholdInfo = new CStableLightThresholdInfo();
            CStableLightThreshold a_DclStableLightThreshold = null;
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_STABLE_LIGHT_THRESHOLD;
            String DstrCommand = CStableLightThresholdCmd.GetRequestCommand(false, DeCmd, a_DclStableLightThreshold);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclStableLightThresholdInfo = CStableLightThresholdCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclStableLightThresholdInfo.GetErrorCode();
                }
                break;
            }
            // Storing is gated on the combined send and parse result, so a failed read leaves the
            // previous threshold setting in the record.
            if (DeErrCode == EErrorCode.NORMAL) 
            {
                DclSettingParameterInfo.GetSettingParameter().SetStableLightThresholdSetting(a_DclStableLightThresholdInfo.GetStableLightThreshold());
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();

            return DeErrCode;
        }

        /// <summary>
        /// Reads the backup/restore function setting, using DiChannel when sending the request.
        /// </summary>
        public EErrorCode GetBackupRestoreFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CBackupRestoreFuncInfo a_DclBackupRestoreFuncInfo = null;
            CBackupRestoreFunc a_DclBackupRestoreFunc = null;
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_BACKUP_RESTORE_FUNCTION;
            String DstrCommand = CBackupRestoreFuncCmd.GetRequestCommand(false, DeCmd, a_DclBackupRestoreFunc);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, DiChannel, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclBackupRestoreFuncInfo = CBackupRestoreFuncCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclBackupRestoreFuncInfo.GetErrorCode();
                }
                break;
            }
            // On success, only the backup/restore part of the shared settings record is replaced.
            if (DeErrCode == EErrorCode.NORMAL)
            {
                // Updates the nested backup/restore object in place through its getter, instead of
                // replacing it with a setter on the record.
                DclSettingParameterInfo.GetSettingParameter().GetBackupRestoreFuncInfo().SetBackupRestoreFunc(a_DclBackupRestoreFuncInfo.GetBackupRestoreFunc());
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return DeErrCode;
        }

        /// <summary>
        /// Reads the external test function setting. Besides filling the settings record, it
        /// refreshes the monitorExternalTestInputLogicSetting field from the reply.
        /// </summary>
        public EErrorCode GetExternalTestFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR;
            CExternalTestFuncInfo a_DclExternalTestFuncInfo = null;
            CExternalTestFunc a_DclExternalTestFunc = null;
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_EXTARNAL_TEST_FUNC;
            String DstrCommand = CExternalTestFunctionCmd.GetRequestCommand(false, DeCmd, a_DclExternalTestFunc);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclExternalTestFuncInfo = CExternalTestFunctionCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclExternalTestFuncInfo.GetErrorCode();
                    // The monitor field is overwritten as soon as the reply is parsed, before the
                    // parsed error code is checked below, so it changes even when the settings
                    // record is left untouched.
                    monitorExternalTestInputLogicSetting = a_DclExternalTestFuncInfo.GetExternalTestFunc().GetExternalTestInputLogicSetting();
                }
                break;
            }
            if (DeErrCode == EErrorCode.NORMAL)
            {
                DclSettingParameterInfo.GetSettingParameter().SetExternalTestFunc(a_DclExternalTestFuncInfo.GetExternalTestFunc());
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return DeErrCode;
        }

        /// <summary>
        /// Reads the area beam indicator allocation after resolving its destinations. If none
        /// apply, nothing is sent, NORMAL is returned, the settings record and its error code stay
        /// unchanged, and the 50 ms sleep is skipped.
        /// </summary>
        public EErrorCode GetABIAllocation(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CABIAllocationInfo DclABIAllocationInfo = new CABIAllocationInfo();
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_ABI_ALLOCATION;
            // Resolves which devices should receive this command; an empty array skips the whole
            // exchange.
            EDestination[] DeDestinations = GetDestinationList(DeCmd, 0, 0, false);
            if (DeDestinations.Count() > 0)
            {
                String DstrCommand = CAreaBeamIndicatorsAllocationCmd.GetRequestCommand(false, DeCmd, DclABIAllocationInfo);
                // 返送コマンド
                CCommandInfo DclSendCommand = ExecSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, DeDestinations);
                DeErrCode = DclSendCommand.GetErrorCode();
                if (DeErrCode == EErrorCode.NORMAL)
                {
                    DclABIAllocationInfo = CAreaBeamIndicatorsAllocationCmd.AnalyzeResCommand(false, DclSendCommand.GetCommand(), DeCmd);
                    DeErrCode = DclABIAllocationInfo.GetErrorCode();
                }
                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // The whole parsed info object is stored, not an inner setting taken from it
                    // as the other setting reads here do.
                    DclSettingParameterInfo.GetSettingParameter().SetABIAllocation(DclABIAllocationInfo);
                }
                DclSettingParameterInfo.SetErrorCode(DeErrCode);
                Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            }
            m_DclMutex.ReleaseMutex();
            return DeErrCode;
        }

        /// <summary>
        /// Reads vibration-detection data for DiChannel in two steps: a status-output command, then
        /// a data reference request after a fixed wait. The returned object carries the error code.
        /// If no destination applies to the channel, a fresh object is returned and neither command
        /// is sent.
        /// </summary>
        public CVibrationDetectionDataInfo GetVibrationDetectionData(int DiChannel)
        {
            m_DclMutex.WaitOne();
            CVibrationDetectionDataInfo DclCVibrationDetectionDataInfo = new CVibrationDetectionDataInfo();
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrCommand;

            /* 振動検出ステータス出力コマンド送信 */
            DeCmd = ECommandType.CMD_OPE_C_STTS_OUTPUT_VIBRATION_DETECTION;
            // DiChannel is passed for both channel arguments here, while the ABI read passes 0 for
            // both.
            EDestination[] DeDestinations = GetDestinationList(DeCmd, DiChannel, DiChannel, false);
            if (DeDestinations.Count() > 0)
            {
                DstrCommand = COpeCmd.GetRequestCommand(DeCmd, "");
                CCommandInfo DclSendCommand = ExecSendCommand(DstrCommand, DeCmd, DiChannel, ESensorMode.NONE, DeDestinations);
                DeErrCode = DclSendCommand.GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    /* 振動検出ステータス出力コマンド応答解析 */
                    DeErrCode = COpeCmd.AnalyzeResCommand(DclSendCommand.GetCommand(), DstrCommand);

                    // Waits CiStandbyOutputReq (800 ms) before the data request, and only when the
                    // status-output reply checked out as NORMAL.
                    Thread.Sleep(CiStandbyOutputReq);
                }

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    /* 振動検出機能データ参照要求コマンド */
                    DeCmd = ECommandType.CMD_PARAM_VIBRATION_DETECTION_DATA_MON;
                    // The second request is built from the command type alone and goes through the
                    // multi-destination path, unlike the first.
                    DstrCommand = CVibrationDetectionDataMonitorCmd.GetRequestCommand(DeCmd);
                    // 返送コマンド
                    var DclSendCommand2 = ExecMultiSendCommand(DstrCommand, DeCmd, DiChannel, ESensorMode.NONE, false);

                    foreach (var DeKeySendTo in DclSendCommand2.Keys)
                    {
                        DeErrCode = DclSendCommand2[DeKeySendTo].GetErrorCode();
                        // The transport code is stored first so it survives when parsing is
                        // skipped; on success the parsed object replaces this one and supplies its
                        // own code.
                        DclCVibrationDetectionDataInfo.SetErrorCode(DeErrCode);

                        if (DeErrCode == EErrorCode.NORMAL)
                        {
                            /* 振動検出機能データ参照要求コマンド応答解析 */
                            DclCVibrationDetectionDataInfo = CVibrationDetectionDataMonitorCmd.AnalyzeResCommand(DclSendCommand2[DeKeySendTo].GetCommand(), DeCmd);
                        }
                        break;
                    }
                }
                else
                {
                    // Records the failure of the status-output step, whether it came from the send
                    // or from the reply check, because the data request is never made in that
                    // case.
                    DclCVibrationDetectionDataInfo.SetErrorCode(DeErrCode);
                }
            }
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return DclCVibrationDetectionDataInfo;
        }

        /// <summary>
        /// Reads the teach-in method setting and copies it into the caller's settings record on
        /// success.
        /// </summary>
        public EErrorCode GetTeachInMethod(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CTeachInMethodInfo a_DclTeachInMethodInfo = new CTeachInMethodInfo();
            CTeachInMethodSetting a_DclTeachInMethodSetting = new CTeachInMethodSetting();
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_TEACH_IN_METHOD;
            // A new, empty setting object is passed to the builder for this read, not null.
            String DstrCommand = CTeachInMethodCmd.GetRequestCommand(false, DeCmd, a_DclTeachInMethodSetting);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclTeachInMethodInfo = CTeachInMethodCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclTeachInMethodInfo.GetErrorCode();
                }
                break;
            }
            if (DeErrCode == EErrorCode.NORMAL)
            {
                var a__DclTeachInMethod = a_DclTeachInMethodInfo.GetTeachInMethod();
                DclSettingParameterInfo.GetSettingParameter().SetTeachInMethodSetting(a__DclTeachInMethod);
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();

            return DeErrCode;
        }

        /// <summary>
        /// Reads the range selection function. Like the external test read, it also refreshes the
        /// monitorERangeSelctionFuncSetting field from the parsed reply.
        /// </summary>
        public EErrorCode GetRangeSelectionFunction(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CRangeSelectionFuncInfo a_DclRangeSelectionFuncInfo = new CRangeSelectionFuncInfo();
            CRangeSelectionFuncSetting a_DclRangeSelectionFuncRequest = new CRangeSelectionFuncSetting();
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_RANGE_SELECTION_FUNC;
            String DstrCommand = CRangeSelectionFunctionCmd.GetRequestCommand(false, DeCmd, a_DclRangeSelectionFuncRequest);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclRangeSelectionFuncInfo = CRangeSelectionFunctionCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclRangeSelectionFuncInfo.GetErrorCode();
                    // Set before the parsed error code is checked, so the monitor field follows
                    // the reply even when the settings record is not updated.
                    monitorERangeSelctionFuncSetting = a_DclRangeSelectionFuncInfo.GetRangeSelectionFunc().GetRangeSelectionFuncSetting();
                }
                break;
            }
            if (DeErrCode == EErrorCode.NORMAL)
            {
                var a_DclRangeSelectionFuncSetting = a_DclRangeSelectionFuncInfo.GetRangeSelectionFunc();
                DclSettingParameterInfo.GetSettingParameter().SetRangeSelectionFuncSetting(a_DclRangeSelectionFuncSetting);
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();

            return DeErrCode;
        }

        /// <summary>
        /// Reads the connected sensor configuration from the intelligent tap only. The caller's
        /// array goes to both the request builder and the parser, which takes it by ref and may
        /// fill or replace it. On a send failure, parsing is skipped and the array is left as
        /// passed in.
        /// </summary>
        public EErrorCode GetConnectedConfigration(ref CSensorBasicInfo[] DclSensorBasicInfoList)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_CONNECTED_CONFIG;
            String DstrCommand = CConnectedConfigrationCmd.GetRequestCommand(false, DeCmd, DclSensorBasicInfoList);
            // 返送コマンド
            CCommandInfo DclSendCommand = ExecSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, EDestination.INTELLIGENT_TAP);
            DeErrCode = DclSendCommand.GetErrorCode();

            if (DeErrCode == EErrorCode.NORMAL)
            {
                // The parser's return value becomes the result, so a malformed reply is reported
                // even though the send succeeded.
                DeErrCode = CConnectedConfigrationCmd.AnalyzeResCommand(false, DclSendCommand.GetCommand(), DeCmd, ref DclSensorBasicInfoList);
            }
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return DeErrCode;
        }

        /// <summary>
        /// Reads the automatic restore function from the intelligent tap and returns the result
        /// object itself; there is no channel parameter and no settings record.
        /// </summary>
        public CAutoRestoreFuncInfo GetAutoRestore()
        {
            // コマンド
            ECommandType DeCmd;
            String DstrCommand;
            CAutoRestoreFuncInfo a_DclAutoRestreFuncInfo = new CAutoRestoreFuncInfo();
            // A new, empty function object is handed to the request builder.
            CAutoRestoreFunc a_DclAutoRestoreFunc = new CAutoRestoreFunc();
            m_DclMutex.WaitOne();
            /* 自動復帰ﾓｰﾄﾞ情報取得コマンド送信 */
            DeCmd = ECommandType.CMD_PARAM_AREA_AUTO_RESTORE_FUNC;
            DstrCommand = CAutoRestoreFunctionCmd.GetRequestCommand(false, DeCmd, a_DclAutoRestoreFunc);
            // 返送コマンド
            CCommandInfo DclSendCommand = ExecSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, EDestination.INTELLIGENT_TAP);

            // The send's error code is copied in first so a transport failure is reported. On
            // success the parsed object replaces this one wholesale and carries whatever code the
            // parser set.
            a_DclAutoRestreFuncInfo.SetErrorCode(DclSendCommand.GetErrorCode());

            if (a_DclAutoRestreFuncInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                a_DclAutoRestreFuncInfo = CAutoRestoreFunctionCmd.AnalyzeResCommand(false, DclSendCommand.GetCommand(), DeCmd);
            }
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return a_DclAutoRestreFuncInfo;
        }

        /// <summary>
        /// Reads the reset input split time setting and stores it in the caller's settings record
        /// on success.
        /// </summary>
        public EErrorCode GetResetInputTime(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CResetInputSpiltTimeInfo a_DclResetInputSpiltTimeInfo = new CResetInputSpiltTimeInfo();
            CResetInputSpiltTimeSetting a_DclResetInputSpiltTimeRequest = new CResetInputSpiltTimeSetting();
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_RESET_INPUT_SPILT_TIME;
            String DstrCommand = CResetInputSpiltTimeCmd.GetRequestCommand(false, DeCmd, a_DclResetInputSpiltTimeRequest);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclResetInputSpiltTimeInfo = CResetInputSpiltTimeCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclResetInputSpiltTimeInfo.GetErrorCode();
                }
                break;
            }
            if (DeErrCode == EErrorCode.NORMAL)
            {
                var a_DclResetInputSpiltTimeSetting = a_DclResetInputSpiltTimeInfo.GetResetInputSpiltTime();
                DclSettingParameterInfo.GetSettingParameter().SetResetInputSpiltTime(a_DclResetInputSpiltTimeSetting);
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();
            return DeErrCode;
        }

        /// <summary>
        /// Reads the stable axis selection setting with the same flow as the other setting reads:
        /// first reply only, parse, store on success, then write into the record the same error
        /// code that is returned.
        /// </summary>
        public EErrorCode GetStableAxis(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // エラーコード
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            CStableAxisSelectionInfo a_DclStableAxisSelectionInfo = new CStableAxisSelectionInfo();
            CStableAxisSelection a_DclStableAxisSelectionRequest = new CStableAxisSelection();
            m_DclMutex.WaitOne();

            // コマンド
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_STABLEAXIS;
            String DstrCommand = CStableAxisSelectionCmd.GetRequestCommand(false, DeCmd, a_DclStableAxisSelectionRequest);
            // 返送コマンド
            var DclSendCommand = ExecMultiSendCommand(DstrCommand, DeCmd, 0, ESensorMode.NONE, false);

            foreach (var DeKeySendTo in DclSendCommand.Keys)
            {
                DeErrCode = DclSendCommand[DeKeySendTo].GetErrorCode();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    a_DclStableAxisSelectionInfo = CStableAxisSelectionCmd.AnalyzeResCommand(false, DclSendCommand[DeKeySendTo].GetCommand(), DeCmd);
                    DeErrCode = a_DclStableAxisSelectionInfo.GetErrorCode();
                }
                break;
            }
            if (DeErrCode == EErrorCode.NORMAL)
            {
                var a_DclStableAxisSelection = a_DclStableAxisSelectionInfo.GetStableAxisSelectionSetting();
                DclSettingParameterInfo.GetSettingParameter().SetStableAxisSelectionSetting(a_DclStableAxisSelection);
            }
            DclSettingParameterInfo.SetErrorCode(DeErrCode);
            Thread.Sleep(50); // システム負荷軽減のため50msスリープする
            m_DclMutex.ReleaseMutex();

            return DeErrCode;
        }
    }
}
