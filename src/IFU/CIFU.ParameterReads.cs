/*
 * Reads device settings over the command link into a caller's CSettingParameterInfo:
 * identification strings, power-on time, muting zone, fixed and floating blanking, warning zone,
 * specified beam, interlock, pre-reset, PSDI and EDM settings. Every read method holds m_DclMutex
 * for its whole run. Each one builds a request with the matching command class's GetRequestCommand
 * and sends it with ExecSendCommand or ExecMultiSendCommand. It then parses the reply with that
 * class's AnalyzeResCommand and stores the parsed object only when the result is NORMAL. Every
 * method ends with a 50 ms pause, releases the mutex, and returns the last error code it saw, not
 * a combined one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.IFU.Command;

using System.Windows;
using System.Threading;
using System.Printing;

namespace SDManager3.IFU
{
    public partial class CIFU
    {
        #region インテリジェントTAPデータ取得


        #region 文字列情報取得

        /// <summary>
        /// 文字列情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetStringReadout(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Each step overwrites this code. The value returned is therefore that of the last
            // read whose destination list was not empty, not a summary of all four reads. If every
            // list is empty, it stays NORMAL.
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CCommandInfo DclCommandInfo;
            CStringAreaInfo DclStringAreaInfo = new CStringAreaInfo();
            // Receives each parsed string in turn and is reused by all four reads. Each setter
            // below is reached only right after a NORMAL parse, so a failed read never copies the
            // previous read's text into the wrong field.
            string DrStringArea = "";
            // Collects model, soft model, soft version and serial number for this channel. A field
            // whose read fails or is skipped keeps whatever the CStringArea constructor gave it.
            CStringArea DclStringArea = new CStringArea(DiChannel);
            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_MODEL;

            // Looked up again before every command, because GetDestinationList takes the command
            // code as well as the channel.
            EDestination[] EDestinationNum;

            // For a receiver channel, DiChannel is the second argument and 3 the third; otherwise
            // the two are swapped. The same pattern repeats before each of the four reads.
            if (IsReceiver[DiChannel])
                EDestinationNum = GetDestinationList(ECommandCode, DiChannel, 3, false);
            else
                EDestinationNum = GetDestinationList(ECommandCode, 3, DiChannel, false);

            // An empty destination list skips the exchange and the pause entirely, and leaves
            // EResultCode as it was.
            if (EDestinationNum.Count() > 0)
            {
                //形名情報
                DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
                // The returned CCommandInfo carries both the send's own error code and the raw
                // reply text that is parsed next.
                DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestinationNum);
                EResultCode = DclCommandInfo.GetErrorCode();
                // The reply is parsed only when the send was NORMAL. Otherwise the send's code
                // (for example BROKEN when nothing was received) stays in EResultCode.
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // A delivered reply can still parse to ABORT, so the setter is guarded a
                    // second time. Per the notes above, an empty reply parses as NORMAL with a
                    // placeholder text.
                    EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetForm(DrStringArea);
                    }
                }
                // 50 ms pause after each exchange before the next command goes out.
                System.Threading.Thread.Sleep(50);
            }
            // The soft model read runs only if the model step ended NORMAL or was skipped. The
            // soft version and serial number reads below have no such gate, so they run even after
            // a failure.
            if (EResultCode == EErrorCode.NORMAL)
            {
                //初期化
                ECommandCode = ECommandType.CMD_STR_READ_SOFT_MODEL;

                if (IsReceiver[DiChannel])
                    EDestinationNum = GetDestinationList(ECommandCode, DiChannel, 3, false);
                else
                    EDestinationNum = GetDestinationList(ECommandCode, 3, DiChannel, false);

                if (EDestinationNum.Count() > 0)
                {
                    //ソフトモデル情報
                    DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
                    DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestinationNum);
                    EResultCode = DclCommandInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                        if (EResultCode == EErrorCode.NORMAL)
                        {
                            DclStringArea.SetSoftModel(DrStringArea);
                        }
                    }
                    System.Threading.Thread.Sleep(50);
                }
            }
            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_SOFT_VER;

            // From this read on, EResultCode is overwritten regardless of earlier outcomes. A
            // NORMAL soft version or serial read therefore decides the returned code.
            if (IsReceiver[DiChannel])
                EDestinationNum = GetDestinationList(ECommandCode, DiChannel, 3, false);
            else
                EDestinationNum = GetDestinationList(ECommandCode, 3, DiChannel, false);

            if (EDestinationNum.Count() > 0)
            {
                //ソフトバージョン
                DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
                DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestinationNum);
                EResultCode = DclCommandInfo.GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetSoftVer(DrStringArea);
                    }
                }
                System.Threading.Thread.Sleep(50);
            }
            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_SERIAL_NUM;

            // The serial number read comes last, so its result, when it has destinations, becomes
            // the method's return value.
            if (IsReceiver[DiChannel])
                EDestinationNum = GetDestinationList(ECommandCode, DiChannel, 3, false);
            else
                EDestinationNum = GetDestinationList(ECommandCode, 3, DiChannel, false);

            if (EDestinationNum.Count() > 0)
            {
                //シリアル番号情報
                DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
                DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestinationNum);
                EResultCode = DclCommandInfo.GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetSerialNum(DrStringArea);
                    }
                }
                System.Threading.Thread.Sleep(50);
            }
            // The string area is stored even when a read failed or was skipped. Only the error
            // code set next tells the caller whether its fields came from the device.
            DclSettingParameterInfo.GetSettingParameter().SetStringArea(DclStringArea);
            DclSettingParameterInfo.SetErrorCode(EResultCode);

            // Final pause before the mutex is released, so the next locked caller does not send
            // immediately after the last reply.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            // Example: model NORMAL, soft model ABORT, soft version NORMAL, serial NORMAL. The
            // method returns NORMAL and stores an area whose soft model field was never set from
            // the device.
            return EResultCode;
        }



        #endregion

        #endregion


        #region インテリジェントTAP用

        /// <summary>
        /// 文字列情報取得単品処理
        /// </summary>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetStringReadoutITAP(ref string FormString, ref string SerialNumber, ref string SoftVersion)
        {
            // A fixed channel number is passed to ExecSendCommand and the CStringArea constructor.
            // The destination never comes from GetDestinationList here, only from EintelligentTap.
            int DiChannel = 41;

            // Overwritten by each of the three reads, so only the third read's outcome is
            // returned.
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CCommandInfo DclCommandInfo;
            CStringAreaInfo DclStringAreaInfo = new CStringAreaInfo();

            // Shared buffer for all three parsed strings. The ref outputs are assigned from it
            // only after a NORMAL parse.
            string DrStringArea = "";

            CStringArea DclStringArea = new CStringArea(DiChannel);
            //転送元はインテリジェントTAP専用通信線

            EDestination EintelligentTap = EDestination.INTELLIGENT_TAP;

            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_MODEL;

            //形名情報
            DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
            // Sent straight to the intelligent TAP destination with no destination lookup, so all
            // three reads are always attempted, even after a failure.
            DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EintelligentTap);
            EResultCode = DclCommandInfo.GetErrorCode();
            // If the send or the parse fails, FormString keeps whatever value the caller passed
            // in.
            if (EResultCode == EErrorCode.NORMAL)
            {
                EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                if (EResultCode == EErrorCode.NORMAL)
                {
                    FormString = DrStringArea;
                }
            }
            // Same 50 ms spacing between exchanges as in GetStringReadout.
            System.Threading.Thread.Sleep(50);

            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_SOFT_VER;

            //ソフトバージョン
            DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
            // Not gated on the model read; a model failure is overwritten by this read's code.
            DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EintelligentTap);
            EResultCode = DclCommandInfo.GetErrorCode();
            if (EResultCode == EErrorCode.NORMAL)
            {
                // On a failed parse, SoftVersion is left untouched for the caller.
                EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                if (EResultCode == EErrorCode.NORMAL)
                {
                    SoftVersion = DrStringArea;
                }
            }
            System.Threading.Thread.Sleep(50);

            //初期化
            ECommandCode = ECommandType.CMD_STR_READ_SOFT_MODEL;

            //ソフトモデル情報
            DsRequestCommand = CStringReadCmd.GetRequestCommand(ECommandCode);
            // The third exchange uses the soft model command. Its code is the one the method
            // finally returns.
            DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EintelligentTap);
            EResultCode = DclCommandInfo.GetErrorCode();
            if (EResultCode == EErrorCode.NORMAL)
            {
                EResultCode = CStringReadCmd.AnalyzeResCommand(DclCommandInfo.GetCommand(), ECommandCode, ref DrStringArea);
                if (EResultCode == EErrorCode.NORMAL)
                {
                    SerialNumber = DrStringArea;
                }
            }
            // Pause after the last exchange, before the mutex is released.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();

            // Example: model ABORT, soft version NORMAL, third read NORMAL. The method returns
            // NORMAL, and FormString still holds the caller's original value.
            return EResultCode;
        }

        #endregion

        #region 動作時間取得

        /// <summary>
        /// 動作時間情報取得処理（センサ）
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetPowerOnTime(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            // Starts as an empty info object. It is replaced by the receiver parse when the
            // receiver is read; otherwise the emitter parse fills this instance directly.
            CPowerOnTimeInfo DclPowerOnTimeInfo = new CPowerOnTimeInfo();
            // Default object handed to GetRequestCommand together with the false flag that every
            // request in this file passes.
            CPowerOnTime DclPowerOnTime = new CPowerOnTime(DiChannel);
            CPowerOnTime DclOtherPowerOnTime = new CPowerOnTime(DiChannel);
            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD;

            //動作時間情報設定コマンド
            EDestination EDestRec = EDestination.PRIMARY_RECEIVER;
            // Both defaults are reassigned in every branch of the switch below.
            EDestination EDestEmt = EDestination.PRIMARY_EMITTER;

            // Channel 1 selects the second receiver/emitter pair and channel 2 the third. Every
            // other value, including 0 and negative numbers, falls to the primary pair.
            switch (DiChannel)
            {
                case 1:
                    EDestRec = EDestination.SECOND_RECEIVER;
                    // With IsOnlyTAP set and a receiver defined, the ITP backup receiver address
                    // replaces the normal one. The emitter follows the same rule with DbIsEmitter.
                    // Example: channel 2, IsOnlyTAP true, only a receiver defined: EDestRec
                    // becomes ITP_3RD_RECEIVER_BKUP, while EDestEmt stays THIRD_EMITTER and is
                    // never used.
                    if (IsOnlyTAP && DbIsReceiver) EDestRec = EDestination.ITP_2ND_RECEIVER_BKUP;
                    EDestEmt = EDestination.SECOND_EMITTER;
                    if (IsOnlyTAP && DbIsEmitter) EDestEmt = EDestination.ITP_2ND_EMITTER_BKUP;
                    break;
                case 2:
                    EDestRec = EDestination.THIRD_RECEIVER;
                    if (IsOnlyTAP && DbIsReceiver) EDestRec = EDestination.ITP_3RD_RECEIVER_BKUP;
                    EDestEmt = EDestination.THIRD_EMITTER;
                    if (IsOnlyTAP && DbIsEmitter) EDestEmt = EDestination.ITP_3RD_EMITTER_BKUP;
                    break;
                default:
                    EDestRec = EDestination.PRIMARY_RECEIVER;
                    if (IsOnlyTAP && DbIsReceiver) EDestRec = EDestination.ITP_PRM_RECEIVER_BKUP;
                    EDestEmt = EDestination.PRIMARY_EMITTER;
                    if (IsOnlyTAP && DbIsEmitter) EDestEmt = EDestination.ITP_PRM_EMITTER_BKUP;
                    break;
            }

            //親機が定義済の場合,親機から情報を取得する
            if (DbIsReceiver == true)
            {
                // The receiver is read first, because its parse creates the info object that the
                // emitter parse then adds to.
                DsRequestCommand = CPowerONTimeThreshold.GetRequestCommand(false, ECommandCode, DclPowerOnTime, DiChannel);
                CCommandInfo DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestRec);
                EResultCode = DclCommandInfo.GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Assigns a new info object holding the receiver's time, replacing the empty
                    // one built at the top of the method.
                    DclPowerOnTimeInfo = CPowerONTimeThreshold.AnalyzeResCommand(false, DclCommandInfo.GetCommand(), ECommandCode, DiChannel);
                    EResultCode = DclPowerOnTimeInfo.GetErrorCode();
                }
            }
            //子機が定義済の場合,子機から情報を取得する
            if (DbIsEmitter == true)
            {
                // Builds the same request text as the receiver read; only the destination differs.
                DsRequestCommand = CPowerONTimeThreshold.GetRequestCommand(false, ECommandCode, DclPowerOnTime, DiChannel);
                CCommandInfo DclCommandInfo = ExecSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, EDestEmt);
                EResultCode = DclCommandInfo.GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // AnalyzeResCommandAnother writes the emitter reply into the existing info
                    // object through ref, so the receiver value parsed above is kept alongside it.
                    // Running this before the receiver parse would lose it, since that parse
                    // assigns a new object.
                    CPowerONTimeThreshold.AnalyzeResCommandAnother(false, DclCommandInfo.GetCommand(), ECommandCode, DiChannel, ref DclPowerOnTimeInfo);
                    // With both units defined, the emitter's code replaces the receiver's, so the
                    // returned code reflects the emitter read.
                    EResultCode = DclPowerOnTimeInfo.GetErrorCode();
                }
            }

            // The error code is recorded whether or not any values are stored below.
            DclSettingParameterInfo.SetErrorCode(EResultCode);

            // If neither DbIsReceiver nor DbIsEmitter is true, nothing is sent. The code stays
            // NORMAL, and the values of the untouched CPowerOnTimeInfo are stored.
            if (EResultCode == EErrorCode.NORMAL)
            {
                // Receiver and emitter times both come from the single merged info object.
                DclSettingParameterInfo.GetSettingParameter().SetPowerOnTime(DclPowerOnTimeInfo.GetPowerOnTime(DiChannel));
                DclSettingParameterInfo.GetSettingParameter().SetPowerOnTimeEmt(DclPowerOnTimeInfo.GetPowerOnTimeEmt(DiChannel));
            }
            // One pause covers both exchanges, since the receiver and emitter reads are not
            // separated by a sleep.
            System.Threading.Thread.Sleep(50);


            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region パラメータ情報取得

        #region ミューティングゾーン情報取得

        /// <summary>
        /// ミューティングゾーン情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetMutZone(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CMutZoneInfo DclMutZoneInfo = new CMutZoneInfo();
            // Template built with ESensorSpecial.STANDARD, used only to build the request.
            CMutZone DclMutZone = new CMutZone(DiChannel, ESensorSpecial.STANDARD);



            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_MUT_ZONE;

            //ミューティングゾーン情報設定コマンド
            DsRequestCommand = CMutingZoneCmd.GetRequestCommand(false, ECommandCode, DclMutZone, DiChannel);
            // Replies come back keyed by EDestination, one CCommandInfo each.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, false);
            // The break at the end of the body means only the first entry, in the dictionary's
            // enumeration order, is examined; other replies are ignored. With an empty dictionary
            // the body never runs, SetErrorCode is not called, and NORMAL is returned.
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                // A send failure for that entry skips parsing and is recorded as the method's
                // result.
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Parsed into a fresh info object for this channel; its own code decides
                    // whether the zone is stored.
                    DclMutZoneInfo = CMutingZoneCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode, DiChannel);
                    EResultCode = DclMutZoneInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        DclSettingParameterInfo.GetSettingParameter().SetMutZone(DclMutZoneInfo.GetMutZone(DiChannel));
                    }
                }
                // Recorded on every pass through the body, even when the zone was not stored.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause after the exchange, before the mutex is freed.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region 固定ブランキング情報取得

        /// <summary>
        /// 固定ブランキング情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetFixBlanking(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            // Pre-filled so no slot is null. The whole array is replaced when AnalyzeResCommand
            // parses a reply.
            CFixBlankingInfo[] DclFixBlankingInfo = new CFixBlankingInfo[3];
            for (int i = 0; i < 3; i++)
            {
                DclFixBlankingInfo[i] = new CFixBlankingInfo();
            }
            // Three default blanking objects, one per slot, used only to build the request.
            CFixBlanking DclFixBlanking0 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixBlanking1 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixBlanking2 = new CFixBlanking(DiChannel);



            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_FIX_BLANKING;

            //固定ブランキング情報設定コマンド
            DsRequestCommand = CFixedBlankingCmd.GetRequestCommand(false, ECommandCode, DclFixBlanking0, DclFixBlanking1, DclFixBlanking2, DiChannel);
            // Same multi-destination send as the muting zone read; only the first reply is used.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Returns a new three-element array for this channel, replacing the pre-filled
                    // one.
                    DclFixBlankingInfo = CFixedBlankingCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode, DiChannel);
                    // Only slot 0's error code is checked. When it is NORMAL, all three slots are
                    // stored, with slots 1 and 2 going to SetFixBlanking_1 and SetFixBlanking_2.
                    EResultCode = DclFixBlankingInfo[0].GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_0(DclFixBlankingInfo[0].GetFixBlanking(DiChannel));
                        DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_1(DclFixBlankingInfo[1].GetFixBlanking(DiChannel));
                        DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_2(DclFixBlankingInfo[2].GetFixBlanking(DiChannel));
                    }
                }
                // The error code is set even when the blanking data was not stored.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region 浮動ブランキング情報取得

        /// <summary>
        /// 浮動ブランキング情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetFltBlanking(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            // Four slots are pre-filled, matching the four null settings handed to
            // GetRequestCommand below.
            CFltBlankingInfo[] DclFltBlankingInfo = new CFltBlankingInfo[4];
            for (int i = 0; i < 4; i++)
            {
                DclFltBlankingInfo[i] = new CFltBlankingInfo();
            }


            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_FLT_BLANKING;

            //浮動ブランキング情報設定コマンド
            DsRequestCommand = CFloatingBlankingCmd.GetRequestCommand(false, ECommandCode, null, null, null, null, DiChannel);
            // As in the other area reads, only the first dictionary entry is processed.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // The parsed array replaces the pre-filled one. Its first element carries the
                    // code checked next.
                    DclFltBlankingInfo = CFloatingBlankingCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode, DiChannel);
                    EResultCode = DclFltBlankingInfo[0].GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Only slot 0 reaches the setting parameter; slots 1 to 3 of the parsed
                        // array are not used in this method.
                        DclSettingParameterInfo.GetSettingParameter().SetFltBlanking_0(DclFltBlankingInfo[0].GetFltBlanking(DiChannel));
                    }
                }
                // Recorded whether or not slot 0 was stored.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region マスキング情報取得

        #region 警告ゾーン機能情報取得

        /// <summary>
        /// 警告ゾーン機能情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetWarningZoneFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CWarningZoneFuncInfo DclWarningZoneFuncInfo = new CWarningZoneFuncInfo();
            // Channel-bound default object, used only to build the request.
            CWarningZoneFunc DclWarningZoneFunc = new CWarningZoneFunc(DiChannel);



            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_WARNING_ZONE;

            //警告ゾーン機能情報設定コマンド
            DsRequestCommand = CWarningZoneFunctionCmd.GetRequestCommand(false, ECommandCode, DclWarningZoneFunc, DiChannel);
            // Replies keyed by destination; the loop below examines only the first one.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // The parsed info carries its own error code, which can turn a delivered reply
                    // into a failure.
                    DclWarningZoneFuncInfo = CWarningZoneFunctionCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode, DiChannel);
                    EResultCode = DclWarningZoneFuncInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Stored only after both the send and the parse are NORMAL.
                        DclSettingParameterInfo.GetSettingParameter().SetWarningZoneFunc(DclWarningZoneFuncInfo.GetWarningZoneFunc(DiChannel));
                    }
                }
                // Recorded for the single entry examined.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region 特定光線設定情報取得

        /// <summary>
        /// 特定光線設定情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetSpecifiedBeamSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CSpecifiedBeamSettingInfo DclSpecifiedBeamSettingInfo = new CSpecifiedBeamSettingInfo();
            // Channel-bound default object, used only to build the request.
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = new CSpecifiedBeamSetting(DiChannel);


            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM;

            //特定光線設定情報設定コマンド
            DsRequestCommand = CSpecifiedBeamSettingCmd.GetRequestCommand(false, ECommandCode, DclSpecifiedBeamSetting, DiChannel);
            // Same first-reply-only handling as the other area reads.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, DiChannel, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Parsed for DiChannel; the returned info's code gates the store below.
                    DclSpecifiedBeamSettingInfo = CSpecifiedBeamSettingCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode, DiChannel);
                    EResultCode = DclSpecifiedBeamSettingInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // The stored setting is the one extracted for the same channel the request
                        // was built for.
                        DclSettingParameterInfo.GetSettingParameter().SetSpecifiedBeamSetting(DclSpecifiedBeamSettingInfo.GetSpecifiedBeamSetting(DiChannel));
                    }
                }
                // Set once, for the first reply only.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion

        #endregion



        #region インターロック情報取得

        /// <summary>
        /// インターロック情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetInterlockSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CInterlockSettingInfo DclInterlockSettingInfo = new CInterlockSettingInfo();
            // Built without a channel, unlike the per-channel settings read earlier.
            CInterlockSetting DclInterlockSetting = new CInterlockSetting();


            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_INTERLOCK;

            //インターロック情報設定コマンド
            DsRequestCommand = CInterlockSettingCmd.GetRequestCommand(false, ECommandCode, DclInterlockSetting);
            // Channel 0 is passed instead of DiChannel, so this call is identical whatever channel
            // the caller gives. DiChannel is not used anywhere in this method.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, 0, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Parsed without a channel argument, matching the channel-free request.
                    DclInterlockSettingInfo = CInterlockSettingCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode);
                    EResultCode = DclInterlockSettingInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Stored only when both the send and the parse ended NORMAL.
                        DclSettingParameterInfo.GetSettingParameter().SetInterlockSetting(DclInterlockSettingInfo.GetInterlockSetting());
                    }
                }
                // If the dictionary is empty, this line is never reached and the caller's error
                // code is left as it was.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region プリリセット情報取得

        /// <summary>
        /// プリリセット情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetPreReset(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CPreResetInfo DclPreResetInfo = new CPreResetInfo();
            // Channel-free default object used only to build the request.
            CPreReset DclPreReset = new CPreReset();



            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_PRERESET;

            //プリリセット情報設定コマンド
            DsRequestCommand = CPreResetFunctionCmd.GetRequestCommand(false, ECommandCode, DclPreReset);
            // Sent with channel 0 as well, so DiChannel has no effect on this read.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, 0, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // The returned info supplies both the pre-reset data and the code checked
                    // next.
                    DclPreResetInfo = CPreResetFunctionCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode);
                    EResultCode = DclPreResetInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Stored only after a NORMAL parse.
                        DclSettingParameterInfo.GetSettingParameter().SetPreReset(DclPreResetInfo.GetPreReset());
                    }
                }
                // Recorded for the first reply, then the loop exits.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region PSDI機能情報取得

        /// <summary>
        /// PSDI機能情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetPsdiFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CPsdiFuncInfo DclPsdiFuncInfo = new CPsdiFuncInfo();
            // Channel-free default object used only to build the request.
            CPsdiFunc DclPsdiFunc = new CPsdiFunc();



            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_PSDI;

            //PSDI機能情報設定コマンド
            DsRequestCommand = CPSDIFunctionCmd.GetRequestCommand(false, ECommandCode, DclPsdiFunc);
            // Also sent with channel 0, so this read does not depend on DiChannel.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, 0, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // Parsed without a channel; a failed parse leaves the stored PSDI setting
                    // unchanged.
                    DclPsdiFuncInfo = CPSDIFunctionCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode);
                    EResultCode = DclPsdiFuncInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Written only after a NORMAL parse.
                        DclSettingParameterInfo.GetSettingParameter().SetPsdiFunc(DclPsdiFuncInfo.GetPsdiFunc());
                    }
                }
                // Recorded for the first reply, then the loop exits.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Pause before releasing the mutex.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion



        #region EDM設定情報取得

        /// <summary>
        /// EDM設定情報取得処理
        /// </summary>
        /// <param name="DiChannel">系統</param>
        /// <returns>EErrorCode NORMAL:正常終了 
        ///                     ABORT:コマンド異常（ステータスが0以外） 
        ///                     BROKEN:受信データ未受信 
        ///                    なお,ここより返却する値は,基本的に整合性が取れているものとする
        ///                    対象のデータが異常なデータの場合
        ///                    0バイト以外のデータが異常なデータである場合はABORT
        ///                    0バイトのデータが返ってきた場合は対象に定数"XXXX"をセットして正常終と判定する</returns>
        public EErrorCode GetEDMSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode EResultCode = EErrorCode.NORMAL;
            ECommandType ECommandCode;
            string DsRequestCommand;
            CEDMSettingInfo DclEDMSettingInfo = new CEDMSettingInfo();
            // Channel-free default object used only to build the request.
            CEDMSetting DclEDMSetting = new CEDMSetting();


            //排他中は他の処理はできない
            m_DclMutex.WaitOne();

            //初期化
            ECommandCode = ECommandType.CMD_PARAM_AREA_EDM;

            //EDM設定情報設定コマンド
            DsRequestCommand = CExternalDeviceMonitoringFunctionCmd.GetRequestCommand(false, ECommandCode, DclEDMSetting);
            // Also sent with channel 0; DiChannel is not used in this method.
            Dictionary<EDestination, CCommandInfo> DclCommandInfo = ExecMultiSendCommand(DsRequestCommand, ECommandCode, 0, ESensorMode.NONE, false);
            foreach (EDestination key in DclCommandInfo.Keys)
            {
                EResultCode = DclCommandInfo[key].GetErrorCode();
                if (EResultCode == EErrorCode.NORMAL)
                {
                    // The parsed info supplies the EDM setting and the code that gates storing it.
                    DclEDMSettingInfo = CExternalDeviceMonitoringFunctionCmd.AnalyzeResCommand(false, DclCommandInfo[key].GetCommand(), ECommandCode);
                    EResultCode = DclEDMSettingInfo.GetErrorCode();
                    if (EResultCode == EErrorCode.NORMAL)
                    {
                        // Written only after a NORMAL parse.
                        DclSettingParameterInfo.GetSettingParameter().SetEDMSetting(DclEDMSettingInfo.GetEDMSetting());
                    }

                }
                // Recorded for the first reply, then the loop exits.
                DclSettingParameterInfo.SetErrorCode(EResultCode);
                break;
            }
            // Final pause before releasing the mutex and returning the code of the one reply
            // examined.
            System.Threading.Thread.Sleep(50);

            //排他終了
            m_DclMutex.ReleaseMutex();
            return EResultCode;
        }

        #endregion


        #endregion

    }
}
