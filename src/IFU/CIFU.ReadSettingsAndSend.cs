/*
 * Reads a sensor's setting parameters channel by channel, and carries out framed serial command
 * exchanges with the interface unit and the receivers, emitters and intelligent tap behind it.
 * ReadSettingParameter runs a fixed chain of reads that stops at the first error. GetSensorBasic
 * fills in basic info, taking the receiver's first and the emitter's second. Sends go through
 * GetDestinationList, which filters a per-command-type destination table, and then SendCommand.
 * SendCommand frames the command with CreateCommand, spaces sends by a minimum interval, resends
 * on a response timeout, and checks the BCC and exit code. Timing, retry bytes and the receive
 * buffer live in shared fields.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Communication;
using SDManager3.IFU.Command;

namespace SDManager3.IFU
{
    /// <summary>
    /// IFUコマンドクラス
    /// </summary>
    public partial class CIFU
    {
        #region パラメータ設定情報取得

        /// <summary>
        /// パラメータ設定情報取得
        /// </summary>
        /// <param name="DiConnectCnt">セパレート数</param>
        /// <param name="DeInSensorMode">センサーモード情報</param>
        /// <param name="DeInPrimarySensorVer">センサーバージョン情報</param>
        /// <returns>設定パラメータ情報</returns>
        public CSettingParameterInfo ReadSettingParameter(int DiConnectCnt, ESensorMode DeInSensorMode, ESensorVer DeInPrimarySensorVer, 
                                                          ref CSettingParameter DclPreSettingParameter)
        {
            // Holds every per-channel setting read below and the final error code. It is returned
            // even when a read fails, so callers must check its error code before trusting the
            // contents.
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();

            //  通信不良
            EErrorCode DeResult = EErrorCode.NORMAL;

            // When IsOnlyTAP is false, basic info is queried from the devices through
            // GetSensorBasic and its result gates the first read below. Otherwise it is copied
            // from the caller's previous parameters with no communication, and DeResult stays
            // NORMAL.
            if (!IsOnlyTAP)
            {
                //  センサー基本情報（製品型式、センサID、シリアル番号、品番、セパレート数、ロックアウトタイプ）
                DeResult = GetSensorBasic(DiConnectCnt, ref DclSettingParameterInfo);
            }
            else
            {
                // Copies channels 0 to DiConnectCnt-1 one by one, so DclPreSettingParameter must
                // already hold basic info for at least DiConnectCnt channels.
                for(int i = 0; i < DiConnectCnt; i++)
                {
                    CSensorBasic DclSensorBasic = DclPreSettingParameter.GetSensorBasic(i);
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasic);
                }
            }

            // Each read runs only while DeResult is still NORMAL. The first failing read therefore
            // skips every remaining read for this channel and for all later channels, and its
            // error is what gets stored. For example, with two channels, a failure in GetMutZone
            // on channel 0 means nothing after it on channel 0 is read, and nothing at all on
            // channel 1.
            for (int DiCh = 0; DiCh < DiConnectCnt; DiCh++)
            {
                if (DeResult == EErrorCode.NORMAL)
                {
                    //  OSGスイッチ
                    DeResult = GetStringReadout(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  電源投入時間
                    DeResult = GetPowerOnTime(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  ミューティング条件
                    DeResult = GetMutZone(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  固定ブランキング機能
                    DeResult = GetFixBlanking(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  フローティングブランキング機能
                    DeResult = GetFltBlanking(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  WarningZone機能
                    DeResult = GetWarningZoneFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  スポイルド光軸設定
                    DeResult = GetSpecifiedBeamSetting(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  インターロック機能設定
                    DeResult = GetInterlockSetting(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  PREリセット機能
                    DeResult = GetPreReset(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  PSDI機能
                    DeResult = GetPsdiFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  EDM
                    DeResult = GetEDMSetting(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  開閉負荷指定回数
                    DeResult = GetLoadOpenCloseCnt(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  動作範囲
                    DeResult = GetOperatingRange(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  ミューティング機能
                    DeResult = GetMutFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  出力端子
                    DeResult = GetAuxiliaryOutput(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  エンドキャップランプ
                    DeResult = GetEndCapLamp(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  固定ブランキング有効/無効
                    DeResult = GetFixBlankingFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  フローティングブランキング有効/無効
                    DeResult = GetFltBlankingFunc(DiCh, ref DclSettingParameterInfo);
                }

                // The response time is read only for VerR2 sensors in setting admin or setting
                // user mode. V100, any other mode, and any version not named in the switch leave
                // the flag false, so the read is skipped.
                bool DbflagResponseTime = false;

                switch(DeInPrimarySensorVer)
                {
                    case ESensorVer.V100:

                        DbflagResponseTime = false;

                        break;

                    case ESensorVer.VerR2:

                        if(DeInSensorMode == ESensorMode.SETTING_ADMIN || DeInSensorMode == ESensorMode.SETTING_USER)
                        {
                            DbflagResponseTime = true;
                        }
                        else
                        {
                            DbflagResponseTime = false;
                        }
                        break;

                }

                // Even with the flag set, the read still waits on DeResult, so an earlier failure
                // keeps skipping it.
                if (DbflagResponseTime)
                {
                    if (DeResult == EErrorCode.NORMAL)
                    {
                        //  応答時間
                        DeResult = GetResponseTime(DiCh, ref DclSettingParameterInfo);
                    }
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  ABI機能
                    DeResult = GetABIFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  ABI断面設定
                    DeResult = GetABIAllocation(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  振動検出機能
                    DeResult = GetVibrationDetectionFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  安定光量閾値
                    DeResult = GetStableLightThreshold(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  ティーチインスレッショルドレベル
                    DeResult = GetTeachInMethod(DiCh, ref DclSettingParameterInfo);
                }

                // The range selection read needs an emitter or an intelligent tap. The external
                // test read that follows needs an emitter. Without these devices, both reads are
                // skipped while DeResult stays NORMAL.
                if (DeResult == EErrorCode.NORMAL && (DbIsEmitter || DbIsITP))
                {
                    //  レンジ選択機能
                    DeResult = GetRangeSelectionFunction(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL && DbIsEmitter)
                {
                    //  外部テスト機能
                    DeResult = GetExternalTestFunc(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  リセット入力時間
                    DeResult = GetResetInputTime(DiCh, ref DclSettingParameterInfo);
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    //  安定軸閾値
                    DeResult = GetStableAxis(DiCh, ref DclSettingParameterInfo);
                }

            }

            // The stored code is NORMAL only when every attempted read, including the basic info
            // step, reported NORMAL. Otherwise it is the first failure met.
            DclSettingParameterInfo.SetErrorCode(DeResult);

            return DclSettingParameterInfo;
        }

        #endregion

        #region データイネーブル

        /// <summary>
        /// データイネーブル
        /// </summary>
        /// <param name="DiTarget">対象</param>
        /// <returns>エラーコード</returns>
        public EErrorCode ExeEnableData(int DiTarget)
        {
            // Starts as an analysis error, so this value is returned unchanged when
            // ExecMultiSendCommand comes back with no entries, for example when no destination
            // qualifies for the data enable command.
            EErrorCode DeResult = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            //  排他制御
            m_DclMutex.WaitOne();

            // The same command type is used both to build the request text and to look up the
            // destination table and the response timeout in SendCommand.
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_DATA_ENABLE;

            // The data enable request carries an empty payload.
            string DstrInCommandData = COpeCmd.GetRequestCommand(DeCommandType, "");

            //  コマンド送信
            Dictionary<EDestination, CCommandInfo> DclCommandInfoList = ExecMultiSendCommand(DstrInCommandData, DeCommandType, DiTarget, ESensorMode.NONE);

            // Only one entry is examined before the loop breaks. When a send fails,
            // ExecMultiSendCommand leaves just the failing destination in the dictionary, so its
            // error is the one returned. On success, only the examined entry's reply is checked
            // against the request.
            foreach (EDestination EdKey in DclCommandInfoList.Keys)
            {
                DeResult = DclCommandInfoList[EdKey].GetErrorCode();
                if (DeResult.Equals(EErrorCode.NORMAL))
                {
                    // The reply text is checked against the request string to give the final
                    // result.
                    DeResult = COpeCmd.AnalyzeResCommand(DclCommandInfoList[EdKey].GetCommand(), DstrInCommandData);
                }
                break;
            }

            // Released before returning so that the next exchange guarded by m_DclMutex can
            // proceed.
            m_DclMutex.ReleaseMutex();

            return DeResult;
        }

        #endregion



        #region センサーモードを取得

        /// <summary>
        /// センサーモードを取得
        /// </summary>
        /// <returns>動作モード</returns>
        public CSensorModeInfo GetSensorMode()
        {
            // Only the operating mode is copied out of the controller status query result.
            CSensorModeInfo DclSensorModeInfo = new CSensorModeInfo();

            CControllerSttsInfo DclControllerSttsInfo = null;
            // The status object is used directly, so the mode reflects whatever GetControllerStts
            // returned for this query.
            DclControllerSttsInfo = GetControllerStts();
            ESensorMode DetSensorMode = DclControllerSttsInfo.GetSensorMode();
            DclSensorModeInfo.SetSensorMode(DetSensorMode);

            return DclSensorModeInfo;
        }

        #endregion

        #region コマンド送信

        /// <summary>
        /// コマンド送信（指定した宛先一つ）
        /// </summary>
        /// <param name="DstrInCommand">送信コマンド文字列</param>
        /// <param name="DeInCommandType">送信コマンドタイプ</param>
        /// <param name="DiChannel">チャンネル</param>
        /// <param name="DeSensorMode">センサーモード</param>
        /// <param name="sendList">送信先（機器識別IDのみ指定）</param>
        /// <returns></returns>
        private CCommandInfo ExecSendCommand(String DstrInCommand, ECommandType DeInCommandType, int DiChannel, ESensorMode DeSensorMode, EDestination[] sendList)
        {
            // Starts as NORMAL with no command. If sendList is empty, nothing is sent and this
            // success result is returned as-is.
            var DclCommandInfo = new CCommandInfo();
            DclCommandInfo.SetErrorCode(EErrorCode.NORMAL);

            String strDst;
            if (sendList.Count() > 0)
            {
                // Only the first element of sendList is used. The enum value is formatted as two
                // decimal digits, so a value of 5 becomes "05" in the frame's destination field.
                strDst = String.Format("{0:D2}", (int)sendList[0]);

                DclCommandInfo = SendCommand(DstrInCommand, DeInCommandType, DiChannel, DeSensorMode, strDst);
            }
            return DclCommandInfo;
        }


        /// <summary>
        /// コマンド送信（指定した宛先一つ）
        /// </summary>
        /// <param name="DstrInCommand">送信コマンド文字列</param>
        /// <param name="DeInCommandType">送信コマンドタイプ</param>
        /// <param name="DiChannel">チャンネル</param>
        /// <param name="DeSensorMode">センサーモード</param>
        /// <param name="DeInDestination">送信先（機器識別ID）</param>
        /// <returns></returns>
        private CCommandInfo ExecSendCommand(String DstrInCommand, ECommandType DeInCommandType, int DiChannel, ESensorMode DeSensorMode, EDestination DeInDestination)
        {
            var DclCommandInfo = new CCommandInfo();
            DclCommandInfo.SetErrorCode(EErrorCode.NORMAL);

            // The same two-digit decimal formatting as the array overload, applied to one
            // destination.
            String strDst = String.Format("{0:D2}", (int)DeInDestination);

            DclCommandInfo = SendCommand(DstrInCommand, DeInCommandType, DiChannel, DeSensorMode, strDst);

            return DclCommandInfo;
        }


        /// <summary>
        /// コマンド送信（指定コマンドタイプのすべてに送信）
        /// </summary>
        /// <param name="DstrInCommand">送信コマンド文字列</param>
        /// <param name="DeInCommandType">送信コマンドタイプ</param>
        /// <param name="DiChannel">チャンネル</param>
        /// <param name="DeSensorMode">センサーモード</param>
        /// <param name="DbWMode">Ｗモードフラグ</param>
        /// <returns></returns>
        private Dictionary<EDestination, CCommandInfo> ExecMultiSendCommand(String DstrInCommand, ECommandType DeInCommandType, int DiChannel = 0, ESensorMode DeSensorMode = ESensorMode.NONE, bool DbWMode = false)
        {
            // Collects one result per destination that answered successfully, keyed by
            // destination.
            Dictionary<EDestination, CCommandInfo> DclCommandInfoList = new Dictionary<EDestination, CCommandInfo>();

            var DclCommandInfo = new CCommandInfo();

            // The one channel number is passed as both the receiver and the emitter channel.
            // Channel 1, for example, can address the second receiver and the second emitter in
            // the same call.
            EDestination[] destinationList = GetDestinationList(DeInCommandType, DiChannel, DiChannel, DbWMode);

            foreach (EDestination Dst in destinationList)
            {
                String strDst = String.Format("{0:D2}", (int)Dst);
                DclCommandInfo.SetErrorCode(EErrorCode.NORMAL);

                DclCommandInfo = SendCommand(DstrInCommand, DeInCommandType, DiChannel, DeSensorMode, strDst);

                // Successful results accumulate. On the first failure, earlier successes are
                // discarded, only the failing destination is kept, and the remaining destinations
                // are never contacted. For a list of IFU, PRIMARY_RECEIVER and PRIMARY_EMITTER
                // where the receiver fails, the result is just PRIMARY_RECEIVER with its error.
                if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclCommandInfoList.Add(Dst, DclCommandInfo);
                }
                else
                {
                    DclCommandInfoList.Clear();
                    DclCommandInfoList.Add(Dst, DclCommandInfo);
                    break;
                }
            }

            // Empty when the destination list is empty. Otherwise it holds either all successes or
            // a single failure.
            return DclCommandInfoList;
        }

        /// <summary>
        /// 接続機器リスト取得
        /// </summary>
        /// <param name="DeInCommandType">コマンドタイプ</param>
        /// <param name="DiChannelRcv">受光器チャンネル</param>
        /// <param name="DiChannelEmt">投光器チャンネル</param>
        /// <param name="DbWMode">Ｗモードフラグ</param>
        /// <returns></returns>
        private EDestination[] GetDestinationList(ECommandType DeInCommandType, int DiChannelRcv, int DiChannelEmt, bool DbWMode = false)
        {
            // Builds the subset of the command type's configured destinations that can actually be
            // reached for these channels and this connection state.
            List<EDestination> list = new List<EDestination>();

            // The candidate destinations come from a static table keyed by command type. Only
            // entries listed there can ever be added below.
            EDestination[] destinationList = CCommandDestinations.DestinationList[DeInCommandType];

            foreach (EDestination dst in destinationList)
            {
                switch (dst)
                {
                    // IFUは常に送信する
                    case EDestination.NONE:
                    // A NONE entry is sent to the IFU. A table listing both NONE and IFU would add
                    // the IFU twice, and it would then be sent twice.
                    case EDestination.IFU:
                        list.Add(EDestination.IFU);
                        break;

                    // Primary Receiver
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.PRIMARY_RECEIVER:
                        // Direct receiver and emitter entries need that device present, a matching
                        // channel, and IsOnlyTAP false. The primary entries test DbIsReceiver or
                        // DbIsEmitter, while the second and third entries test IsReceiver or
                        // IsEmitter at index 1 or 2.
                        if (DbIsReceiver && (DiChannelRcv == 0) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // Second Reveiver
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.SECOND_RECEIVER:
                        if (IsReceiver[1] && (DiChannelRcv == 1) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // Third Receiver
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.THIRD_RECEIVER:
                        if (IsReceiver[2] && (DiChannelRcv == 2) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // Primary Emitter
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.PRIMARY_EMITTER:
                        if (DbIsEmitter && (DiChannelEmt == 0) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // Second Emitter
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.SECOND_EMITTER:
                        if (IsEmitter[1] && (DiChannelEmt == 1) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // Third Emitter
                    // IsOnlyTAP = Trueのときは送信しない
                    case EDestination.THIRD_EMITTER:
                        if (IsEmitter[2] && (DiChannelEmt == 2) && (!IsOnlyTAP))
                        {
                            list.Add(dst);
                        }
                        break;

                    // ITP(Intelligent Tap)は送信する
                    case EDestination.INTELLIGENT_TAP:
                        // The intelligent tap is added whenever it is connected, regardless of
                        // channel, IsOnlyTAP or W mode.
                        if (DbIsITP)
                        {
                            list.Add(dst);
                        }
                        break;

                    // 受光器ITP取得する
                    // ITP接続時、IsOnlyTapがTrueのとき
                    // またはWモードのとき
                    // 受光器を送信対象とする
                    case EDestination.ITP_PRM_RECEIVER_BKUP:
                        // Backup receiver entries go through the intelligent tap. They need the
                        // tap connected, a matching channel, the receiver present at that index,
                        // and either IsOnlyTAP or W mode. With IsOnlyTAP set, these replace the
                        // direct receiver entries excluded above.
                        if (DbIsITP && ((DiChannelRcv == 0)))
                        {
                            if (IsReceiver[0] && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                    case EDestination.ITP_2ND_RECEIVER_BKUP:
                        if (DbIsITP && (DiChannelRcv == 1))
                        {
                            if (IsReceiver[1] && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                    case EDestination.ITP_3RD_RECEIVER_BKUP:
                        if (DbIsITP && (DiChannelRcv == 2))
                        {
                            if (IsReceiver[2] && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                    // 投光器ITP取得する
                    // ITP接続時、IsOnlyTapがTrueのとき
                    // またはWモードのとき
                    // 投光器を送信対象とする
                    case EDestination.ITP_PRM_EMITTER_BKUP:
                        // The emitter backups follow the same rule as the receiver backups, keyed
                        // on the emitter channel and IsEmitter at the matching index.
                        if (DbIsITP && ((DiChannelEmt == 0)))
                        {
                            if ((IsEmitter[0]) && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                    case EDestination.ITP_2ND_EMITTER_BKUP:
                        if (DbIsITP && (DiChannelEmt == 1))
                        {
                            if ((IsEmitter[1])  && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                    case EDestination.ITP_3RD_EMITTER_BKUP:
                        if (DbIsITP && (DiChannelEmt == 2))
                        {
                            if ((IsEmitter[2]) && (IsOnlyTAP || DbWMode))
                            {
                                list.Add(dst);
                            }
                        }
                        break;

                }
            }

            // Wモードの時
            if (DbWMode)
            {
                // W mode post-filter. PatternA clears the list, so nothing is sent. PatternB
                // removes every intelligent tap backup entry and keeps the IFU, the tap and the
                // direct devices. Any other pattern leaves the list as built.
                switch (ParamVerPattern)
                {
                    // Writeパターン-A
                    case EParameterVerPattern.PatternA:
                        list.Clear();
                        break;

                    // Writeパターン-B
                    case EParameterVerPattern.PatternB:
                        // Iterates over a copy because removing from the list while enumerating it
                        // directly throws InvalidOperationException. The range tests rely on the
                        // receiver backups, and likewise the emitter backups, being contiguous in
                        // the enum's value order.
                        foreach (EDestination dst in list.ToArray())
                        {
                            // 受光器・投光器のITPバックアップ
                            if ((dst >= EDestination.ITP_PRM_RECEIVER_BKUP && dst <= EDestination.ITP_3RD_RECEIVER_BKUP) ||
                                (dst >= EDestination.ITP_PRM_EMITTER_BKUP && dst <= EDestination.ITP_3RD_EMITTER_BKUP))
                            {
                                list.Remove(dst);
                            }
                        }
                        break;
                }
            }

            // The order follows the table's order, which is also the order ExecMultiSendCommand
            // contacts the devices.
            return list.ToArray();
        }

        /// <summary>
        /// コマンド送信
        /// </summary>
        /// <param name="DstrInCommand">送信コマンド文字列</param>
        /// <param name="DeInCommandType">送信コマンドタイプ</param>
        /// <param name="DiChannel">チャンネル</param>
        /// <param name="DeSensorMode">センサーモード</param>
        /// <param name="DstrDestinationId">送信先（機器識別ID）</param>
        /// <returns>パラメータ情報</returns>
        private CCommandInfo SendCommand(String DstrInCommand, ECommandType DeInCommandType, int DiChannel, ESensorMode DeSensorMode, String DstrDestinationId)
        {
            // The input buffer is cleared next so that stale bytes from an earlier exchange are
            // not taken as the start of this reply.
            CCommandInfo DclCommandInfo = new CCommandInfo();

            //  通信バッファクリア
            DclSerialCommunication.DiscardInBufferofSerial();

            //  コマンド生成
            byte[] DbyCommand = CreateCommand(DstrInCommand, DeInCommandType, DiChannel, DstrDestinationId);


            // The built frame is kept so that resends inside the wait loop transmit exactly the
            // same bytes.
            DbRetryCommand = DbyCommand;

            //  コマンドタイプ別応答待ちタイムアウトモニタ時間選択
            switch (DeInCommandType)
            {
                //===============================================
                //  データイネーブル
                //===============================================
                case ECommandType.CMD_OPE_C_DATA_ENABLE:                        //  データイネーブル
                // DiResTimeout is the resend interval: if no complete frame arrives within it
                // since the last send, the frame is sent again. All three data enable variants
                // share one interval.
                case ECommandType.CMD_OPE_C_DATA_ENABLE_ITAP:                   //  データイネーブル(ｲﾝﾃﾘｼﾞｪﾝﾄﾀｯﾌﾟ)
                case ECommandType.CMD_OPE_C_DATA_ENABLE_SENSOR:                 //  データイネーブル(ｾﾝｻ)

                    DiResTimeout = DiResTimeoutDataEnable;
                    break;

                //===============================================
                //  ノーマル運用モード変更
                //===============================================
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL:                //  運用モード変更（Normalﾓｰﾄﾞ、Unitを除く）
                    // Changing to normal mode uses its own fixed resend interval.
                    DiResTimeout = CiResTimeoutChangeToNormal;
                    break;

                //===============================================
                //  セッティング、ティーチモード変更
                //===============================================
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER:              //  運用モード変更（Setting User:ｾｯﾃｨﾝｸﾞﾕｰｻﾞｰﾓｰﾄﾞ）
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING:              //  運用モード変更（Teaching:ﾃｨｰﾁﾝｸﾞﾓｰﾄﾞ）

                    // The admin interval applies only when the current mode is SETTING_ADMIN.
                    // Otherwise DiResTimeout is not assigned and keeps whatever value an earlier
                    // SendCommand call left in it.
                    if (DeSensorMode == ESensorMode.SETTING_ADMIN)
                    {
                        DiResTimeout = CiResTimeoutChangeAdmin;
                    }
                    break;

                //===============================================
                //  セッティング、ティーチモード変更
                //===============================================
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN:             //  運用モード変更（Setting Admin:ｾｯﾃｨﾝｸﾞｱﾄﾞﾐﾝﾓｰﾄﾞ）

                    // Likewise, the admin interval applies only when switching from SETTING_USER.
                    // Any other current mode reuses the previous DiResTimeout value.
                    if (DeSensorMode == ESensorMode.SETTING_USER)
                    {
                        DiResTimeout = CiResTimeoutChangeAdmin;
                    }
                    break;

                //===============================================
                //  自動スキャン時間
                //===============================================
                case ECommandType.CMD_ECHO_BACK:

                    // Echo back, used for auto scanning, has its own interval.
                    DiResTimeout = CiAutoScanTimeout;
                    break;

                //===============================================
                //  モニター系
                //===============================================
                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON:         //  センサ基本情報取得
                case ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON:         //  入射光量値取得
                case ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON:     //  受光レベルの取得
                case ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO:              //  センサ状態取得

                    // The status and monitor queries share one monitor interval.
                    DiResTimeout = DiReTimeoutMonitor;
                    break;

                //===============================================
                //  その他
                //===============================================
                default:

                    // Every command type not listed above falls back to the general interval.
                    DiResTimeout = DiReTimeoutOther;
                    break;
            }

            //  タイムアウト異常コード
            DeTimeOutErrorCode = EErrorCode.NORMAL;
            //  受信コマンド
            DbyResCommand = new byte[0];

            //  ウェイト
            DateTime DclCurrentTime = DateTime.Now;
            // Busy-waits until DiMinCommInterval milliseconds have passed since DdtSendTime, the
            // last send including retries, to space consecutive frames. Elapsed milliseconds are
            // built from the Seconds and Milliseconds components, so 1.25 s gives 1 * 1000 + 250 =
            // 1250.
            TimeSpan DclTimeSpan = DclCurrentTime - DdtSendTime;
            int DiWaitTime = DclTimeSpan.Seconds * 1000 + DclTimeSpan.Milliseconds;
            // Spins without sleeping, re-reading the clock each pass, and ends at once if the
            // interval has already passed.
            while (DiWaitTime < DiMinCommInterval)
            {
                DclCurrentTime = DateTime.Now;
                DclTimeSpan = DclCurrentTime - DdtSendTime;
                DiWaitTime = DclTimeSpan.Seconds * 1000 + DclTimeSpan.Milliseconds;
            }

            //  送信時間保存
            DdtPreSendTime = DateTime.Now;
            // Both times are set. DdtPreSendTime marks the first send of this exchange and drives
            // the overall DiCommTimeOut. DdtSendTime moves with each resend and drives
            // DiResTimeout and the next call's minimum interval.
            DdtSendTime = DdtPreSendTime;

            //  コマンド送信
            DclCommandInfo.SetErrorCode(DclSerialCommunication.SendCommand(DbyCommand));

            // Waits for a reply only if the serial send reported NORMAL. Otherwise the send error
            // is returned with no command text.
            if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                //  受信待ちフラグ設定
                DbIsWaitRcv = true;

                // Loops until a complete frame is seen or the overall timeout expires.
                while (DbIsWaitRcv)
                {
                    //  データ受信チェック
                    bool DbResult = DclSerialCommunication.CheckDataRcv();

                    // Received bytes are appended and the whole buffer is rechecked each time, so
                    // a reply split across several reads completes once its last piece arrives.
                    if (DbResult)
                    {
                        //  1バイト受信
                        byte[] DbyData = DclSerialCommunication.ReceptionCommand();

                        //  受信コマンドに連結
                        DbyResCommand = DbyResCommand.Concat(DbyData).ToArray();

                        string debugcom;
                        //  コマンドチェック
                        bool DbFrameComplete = CommandCheck(DbyResCommand);

                        // A frame counts as complete once byte 0 is STX and the second-to-last
                        // byte is ETX, which leaves exactly one byte, the BCC, after ETX.
                        if (DbFrameComplete)
                        {
                            //  受信待ちフラグリセット
                            DbIsWaitRcv = false;
                            debugcom = Encoding.ASCII.GetString(DbyResCommand);
                        }
                        else
                        {
                            //  デバッグ用
                            debugcom = Encoding.ASCII.GetString(DbyResCommand);
                        }
                    }
                    else
                    {
                        // The overall timeout counts from the first send of this exchange and is
                        // not reset by resends.
                        DclCurrentTime = DateTime.Now;
                        DclTimeSpan = DclCurrentTime - DdtPreSendTime;
                        DiWaitTime = DclTimeSpan.Seconds * 1000 + DclTimeSpan.Milliseconds;
                        //  受信待ちタイムアウト判定
                        if (DiWaitTime >= DiCommTimeOut)
                        {
                            DbIsWaitRcv = false;
                            //  タイムアウトエラーを入設
                            DeTimeOutErrorCode = EErrorCode.IFU_COMM_TIME_OUT;
                        }
                        else
                        {
                            // Resend timing counts from the latest send. For example, with
                            // DiResTimeout 500 and DiCommTimeOut 2000, the frame is resent at
                            // about 500, 1000 and 1500 ms, and the exchange fails at 2000. Before
                            // each resend, the buffer and the collected bytes are cleared so
                            // partial replies don't mix. The resend's own result is not checked.
                            DclTimeSpan = DclCurrentTime - DdtSendTime;
                            DiWaitTime = DclTimeSpan.Seconds * 1000 + DclTimeSpan.Milliseconds;
                            //  受信待ちタイムアウトモニタ
                            if (DiWaitTime >= DiResTimeout)
                            {
                                //  送信時間保存
                                DdtSendTime = DateTime.Now;
                                //  バッファクリア
                                DclSerialCommunication.DiscardInBufferofSerial();
                                //  受信コマンドクリア
                                DbyResCommand = new byte[0];
                                //  リトライコマンド送信
                                DclSerialCommunication.SendCommand(DbRetryCommand);
                            }
                        }
                    }
                }

                //  エラー判定
                if (DeTimeOutErrorCode.Equals(EErrorCode.NORMAL))
                {
                    //  BCCチェック (a body too short to hold the exit code counts as a BCC error)
                    if (CheckBCC(DbyResCommand) && GetCommand(DbyResCommand).Length >= CiExitCodeStart + CiExitCodeLen)
                    {
                        //  コマンド抽出
                        string DstrResCommand = GetCommand(DbyResCommand);

                        //  終了コードを抜き出す
                        string DstrExitCode = DstrResCommand.Substring(CiExitCodeStart, CiExitCodeLen);

                        //  終了コード
                        DclCommandInfo.SetErrorCode(CAnalyzeExitCode.AnalyzeExitCode(DstrExitCode));
                        // The reply text from CiCommandTextStart onward is stored only when the
                        // exit code maps to NORMAL. Otherwise the mapped error is returned without
                        // command text.
                        if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //  応答コマンド抜き取り
                            DclCommandInfo.SetCommand(DstrResCommand.Substring(CiCommandTextStart));
                        }
                    }
                    else
                    {
                        //  BCCチェックエラー
                        DclCommandInfo.SetErrorCode(EErrorCode.IFU_BCC_CHECK_ERROR);	
                    }
                }
                else
                {
                    //  タイムアウトエラー
                    DclCommandInfo.SetErrorCode(DeTimeOutErrorCode);

                }
            }

            // Returns one of: NORMAL with reply text, a send error, a timeout, a BCC error, or an
            // error mapped from the exit code.
            return DclCommandInfo;
        }

        /// <summary>
        /// コマンド生成
        /// </summary>
        /// <param name="DstrCommand">送信コマンド文字列</param>
        /// <param name="DeCommandType">送信コマンドタイプ</param>
        /// <param name="DiChannel">チャンネルNo</param>
        /// <param name="DstrDestinationId">送信先</param>
        /// <returns>生成コマンド</returns>
        private byte[] CreateCommand(string DstrCommand, ECommandType DeCommandType, int DiChannel, String DstrDestinationId)
        {
            //  生成コマンド
            string DstrRetCommand = "";

            //  ノード番号＋送信先＋SID＋送信コマンド
            DstrRetCommand += CstrNodeNo;
            // The destination is the two-digit ID prepared by the callers and is placed right
            // after the node number.
            DstrRetCommand += DstrDestinationId;
            // The session ID goes directly before the command text, with no separator.
            DstrRetCommand += CstrSID + DstrCommand;

            //  エンコード
            byte[] DbyStuffCommand = Encoding.ASCII.GetBytes(DstrRetCommand);

            // The BCC is the XOR of every ASCII byte of node, destination, SID and command, with
            // ETX folded in last. STX is not included. For body bytes 0x41 and 0x42, the running
            // value is 0x03 before ETX is applied.
            byte byBcc = 0;
            for (int DiIdx = 0; DiIdx < DbyStuffCommand.Length; DiIdx++)
            {
                byBcc = (byte)(byBcc ^ DbyStuffCommand[DiIdx]);
            }
            byBcc = (byte)(byBcc ^ CbyETX[0]);

            // The frame layout is STX, body, ETX, BCC. CheckBCC mirrors this by XORing from index
            // 1 through the ETX byte and comparing the result with the last byte.
            byte[] DbyETXBCCCommand = { CbyETX[0], byBcc };

            // STX
            byte[] DbySTXCommand = CbySTX.Concat(DbyStuffCommand).ToArray();
            // STX+ノード番号＋送信先＋SID＋送信コマンド
            byte[] DbyBCCCommand = DbySTXCommand.Concat(DbyETXBCCCommand).ToArray();
            // 送信コマンド

            return DbyBCCCommand;
        }

        #endregion

        #region コマンドユーティリティメソッド

        /// <summary>
        /// コマンドチェック
        /// </summary>
        /// <param name="DbyInResCommand">確認コマンド</param>
        /// <returns>true：正常、false：異常</returns>
        private bool CommandCheck(byte[] DbyInResCommand)
        {
            // False for null or for three bytes or fewer. The shortest accepted frame is four
            // bytes: STX, one body byte, ETX and BCC.
            bool DbResult = false;

            if ((DbyInResCommand != null) && (DbyInResCommand.Length > 3))
            {
                // Only the first STX byte is compared, and ETX must sit exactly one position
                // before the end.
                if ((DbyInResCommand[0] == CbySTX[0]) && (DbyInResCommand[DbyInResCommand.Length - 2] == CbyETX[0]))
                {
                    DbResult = true;
                }
            }

            return DbResult;
        }


        /// <summary>
        /// BCCチェック
        /// </summary>
        /// <param name="DbyInResCommand">確認コマンド</param>
        /// <returns>true：正常、false：異常</returns>
        private bool CheckBCC(byte[] DbyInResCommand)
        {
            // XORs indexes 1 to Length-2, which skips STX and the trailing BCC but includes ETX,
            // matching how CreateCommand builds the checksum. It expects a frame that has already
            // passed CommandCheck.
            bool DbResult = true;

            byte byBcc = 0;

            //  BCC計算
            for (int DiIdx = 1; DiIdx < (DbyInResCommand.Length - 1); DiIdx++)
            {
                byBcc = (byte)(byBcc ^ DbyInResCommand[DiIdx]);
            }

            // Any difference from the last byte fails the check, and SendCommand then reports a
            // BCC error.
            if (byBcc != DbyInResCommand[DbyInResCommand.Length - 1])
            {
                DbResult = false;
            }

            return DbResult;
        }


        /// <summary>
        /// コマンド抽出
        /// </summary>
        /// <param name="DbyInResCommand">確認コマンド</param>
        /// <returns>コマンド文字列</returns>
        private string GetCommand(byte[] DbyInResCommand)
        {
            //  生成コマンド
            string DstrCommand = "";
            // Drops the first byte (STX) and the last two (ETX and BCC), so an n-byte frame yields
            // n-3 characters. A 10-byte frame, for example, gives 7 characters copied from index
            // 1. At least three bytes are required.
            byte[] DbyCommand = new byte[DbyInResCommand.Length - 3];

            Array.Copy(DbyInResCommand, 1, DbyCommand, 0, DbyInResCommand.Length - 3);

            //  コマンド
            DstrCommand = Encoding.ASCII.GetString(DbyCommand);

            return DstrCommand;

        }
        #endregion
        /// <summary>
        /// センサー基本情報取得
        /// </summary>
        /// <param name="DiChannelCnt">チャンネル数</param>
        /// <param name="DclSettingParameterInfo">設定パラメータ情報</param>
        /// <returns>エラーコード</returns>
        public EErrorCode GetSensorBasic(int DiChannelCnt, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Stays NORMAL in every path. Per-device errors only decide which basic info is
            // stored, so ReadSettingParameter carries on with its reads even when these queries
            // fail.
            EErrorCode result = EErrorCode.NORMAL;
            CSensorBasicInfo tmpSensorBasicInfo = new CSensorBasicInfo();

            Dictionary<int, EDestination> ReceiverBasicList = new Dictionary<int, EDestination>();

            CSensorBasicInfo tmpEmitterBasicInfo = new CSensorBasicInfo();
            Dictionary<int, EDestination> EmitterBasicList = new Dictionary<int, EDestination>();


            // Maps channel index to destination, using intelligent tap backup destinations when
            // IsOnlyTAP is set and direct devices otherwise. Receivers and emitters get separate
            // maps. A count of 0 leaves both empty, 1 fills index 0, 2 fills 0 and 1, and 3 fills
            // 0 to 2. Any other nonzero count, such as 4, fills only index 0.
            if (DiChannelCnt != 0)
            {
                if (IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(0, EDestination.ITP_PRM_RECEIVER_BKUP);
                if (IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(0, EDestination.ITP_PRM_EMITTER_BKUP);
                if (!IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(0, EDestination.PRIMARY_RECEIVER);
                if (!IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(0, EDestination.PRIMARY_EMITTER);
            }

            if (DiChannelCnt == 2 || DiChannelCnt == 3)
            {
                if (IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(1, EDestination.ITP_2ND_RECEIVER_BKUP);
                if (IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(1, EDestination.ITP_2ND_EMITTER_BKUP);
                if (!IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(1, EDestination.SECOND_RECEIVER);
                if (!IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(1, EDestination.SECOND_EMITTER);
            }

            if (DiChannelCnt == 3)
            {

                if (IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(2, EDestination.ITP_3RD_RECEIVER_BKUP);
                if (IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(2, EDestination.ITP_3RD_EMITTER_BKUP);
                if (!IsOnlyTAP && DbIsReceiver) ReceiverBasicList.Add(2, EDestination.THIRD_RECEIVER);
                if (!IsOnlyTAP && DbIsEmitter) EmitterBasicList.Add(2, EDestination.THIRD_EMITTER);
            }

            // The receiver and emitter maps are queried separately into their own info holders.
            // Position i of each returned error array is then treated as channel i.
            EErrorCode[] ReceiverErrorList = GetSenserBasicInfo(ReceiverBasicList, ref tmpSensorBasicInfo);
            EErrorCode[] EmitterErrorList = GetSenserBasicInfo(EmitterBasicList, ref tmpEmitterBasicInfo);


            bool DbflagCopy = false;

            // Receiver info takes precedence. For each channel, the receiver's basic info is
            // stored when its query succeeded, and the emitter's only when the receiver's did not.
            // The bounds checks skip channels missing from a shorter error array. A channel where
            // both queries fail adds nothing, so fewer than DiChannelCnt entries may be set.
            for (int i = 0; i < DiChannelCnt; i++)
            {
                DbflagCopy = false;

                if (i < ReceiverErrorList.Count() && ReceiverErrorList[i] == EErrorCode.NORMAL)
                {
                    DbflagCopy = true;
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(tmpSensorBasicInfo.GetSensorBasic(i));
                }


                if (i < EmitterErrorList.Count() && EmitterErrorList[i] == EErrorCode.NORMAL)
                {
                    if (!DbflagCopy)
                        DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(tmpEmitterBasicInfo.GetSensorBasic(i));
                }
            }


            return result;


        }

    }
}
