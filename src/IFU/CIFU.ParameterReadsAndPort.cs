/*
 * Reads setting parameters, DIP and controller information, sensor form strings, user equipment
 * names and the intelligent tap lock state from the connected controller, and opens or closes the
 * serial port used for it. Most reads follow one path: take m_DclMutex, build a request frame with
 * the matching command class, send it with ExecMultiSendCommand or ExecSendCommand, check the
 * transport error code, parse the reply, then copy the parsed value into the caller's
 * CSettingParameterInfo or into a returned object. The mutex keeps each request and its reply from
 * interleaving with another thread's exchange. Many reads pause 50 ms or CiStandbyOutputReq before
 * giving the lock back, which spaces out the next command.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Communication;
using SDManager3.IFU.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

namespace SDManager3.IFU
{
    public partial class CIFU
    {
        #region 機能
        /// <summary>
        /// ロードオープンクローズカウント取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">ロードオープンクローズカウント</param>
        /// <returns></returns>
        public EErrorCode GetLoadOpenCloseCnt(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // Starting at NORMAL matters. If ExecMultiSendCommand returns an empty dictionary the
            // loop body never runs, so NORMAL is returned and DclSettingParameterInfo keeps
            // whatever error code and count it already had.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CLoadOpenCloseCntInfo DclLoadOpenCloseCntInfo = new CLoadOpenCloseCntInfo();
            // A freshly constructed default object is handed to the request builder. Nothing from
            // the caller's current settings goes into the frame.
            CLoadOpenCloseCnt DclSetData = new CLoadOpenCloseCnt();
            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            // The lock is taken before the try so that the finally only releases a mutex this
            // thread holds. ReleaseMutex throws if the calling thread does not own the mutex.
            m_DclMutex.WaitOne();
            try
            {
                // ｺﾏﾝﾄﾞ種別を取得
                DeCmd = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD;

                // ﾌﾚｰﾑ切り出し
                DstrSendCom = CLoadOpenCloseCountThresholdCmd.GetRequestCommand(false, DeCmd, DclSetData);

                // ﾃﾞｰﾀ送受信
                DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

                // 判定
                foreach (EDestination DeDst in DclReciveComList.Keys)
                {
                    // ﾃﾞｰﾀ送受信結果判定
                    DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                    // Two error sources chain here. A transport error skips parsing. A parse error
                    // from AnalyzeResCommand replaces NORMAL in the next step. Either way the last
                    // code is written into DclSettingParameterInfo below.
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // 通信設定情報取得
                        DclLoadOpenCloseCntInfo = CLoadOpenCloseCountThresholdCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                        DeErrorCode = DclLoadOpenCloseCntInfo.GetErrorCode();

                        if (DeErrorCode == EErrorCode.NORMAL)
                        {
                            // Only the load open/close count inside the settings object is
                            // replaced. Other parameters already stored there are left as they
                            // were.
                            DclSettingParameterInfo.GetSettingParameter().SetLoadOpenCloseCnt(DclLoadOpenCloseCntInfo.GetLoadOpenCloseCnt());
                        }
                    }

                    // ｴﾗｰｺｰﾄﾞ設定
                    DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                    // 1回分なので終了
                    break;
                }

                // The pause runs after an error reply too, so every call that gets past WaitOne
                // costs at least 50 ms.
                Thread.Sleep(50);
            }
            finally
            {
                // On the normal path, released only after the pause, which keeps the gap between
                // commands from other threads.
                m_DclMutex.ReleaseMutex();
            }
            return DeErrorCode;
        }


        /// <summary>
        /// 使用距離取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">使用距離</param>
        /// <returns></returns>
        public EErrorCode GetOperatingRange(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // This is the same read path as GetLoadOpenCloseCnt, using the operating range
            // command. DiChannel is accepted but not passed on, so ExecMultiSendCommand chooses
            // the destinations by itself.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            COperatingRangeInfo DclOperatingRangeInfo = new COperatingRangeInfo();
            COperatingRange DclSetData = new COperatingRange();

            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_OPE_RANGE;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = COperationRangeVariableFunctionCmd.GetRequestCommand(false, DeCmd, DclSetData);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                // Only the first destination the dictionary enumeration yields is examined,
                // because of the break below. Replies from any other destination are ignored.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclOperatingRangeInfo = COperationRangeVariableFunctionCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclOperatingRangeInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The parsed range is written into the caller's settings. On any error the
                        // previous range stays in place and only the error code changes.
                        DclSettingParameterInfo.GetSettingParameter().SetOperatingRange(DclOperatingRangeInfo.GetOperatingRange());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }



        /// <summary>
        /// 相互ミューティング取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">相互ミューティング</param>
        /// <returns></returns>
        public EErrorCode GetMutFunc(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // This reads the mutual muting setting by the shared pattern. The request carries a
            // default CMutFunc, and DiChannel is not used in the exchange.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CMutFuncInfo DclMutFuncInfo = new CMutFuncInfo();
            CMutFunc DclSetData = new CMutFunc();

            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_MUT;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CMutingFunctionCmd.GetRequestCommand(false, DeCmd, DclSetData);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                // A transport failure skips parsing, so DclMutFuncInfo stays the
                // default-constructed object and is never read.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclMutFuncInfo = CMutingFunctionCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclMutFuncInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The stored value comes from the parsed reply only when both the
                        // transport and the parse codes are NORMAL.
                        DclSettingParameterInfo.GetSettingParameter().SetMutFunc(DclMutFuncInfo.GetMutFunc());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }



        /// <summary>
        /// 補助出力1取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">補助出力1</param>
        /// <returns></returns>
        public EErrorCode GetAuxiliaryOutput(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // This reads auxiliary output 1 by the same pattern, with a default CAuxiliaryOutput
            // as request data. An empty reply dictionary returns NORMAL with nothing stored.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CAuxiliaryOutputInfo DclAuxiliaryOutputInfo = new CAuxiliaryOutputInfo();
            CAuxiliaryOutput DclSetData = new CAuxiliaryOutput();
            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_AUX_OUTPUT;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CAuxiliaryOutput1Cmd.GetRequestCommand(false, DeCmd, DclSetData);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                // Checking the transport code first keeps AnalyzeResCommand from running on a
                // failed exchange.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclAuxiliaryOutputInfo = CAuxiliaryOutput1Cmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclAuxiliaryOutputInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // Only the auxiliary output entry of the caller's settings is replaced.
                        // The error code is still set below even when this line is skipped.
                        DclSettingParameterInfo.GetSettingParameter().SetAuxiliaryOutput(DclAuxiliaryOutputInfo.GetAuxiliaryOutput());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }



        /// <summary>
        /// エンドキャップランプ取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">エンドキャップランプ</param>
        /// <returns></returns>
        public EErrorCode GetEndCapLamp(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            // One CEndCapLampInfo serves two roles. It is first passed as request data to
            // GetRequestCommand, and after a transport-successful reply it is replaced by the
            // object AnalyzeResCommand returns.
            CEndCapLampInfo DclEndCapLampInfo = new CEndCapLampInfo();
            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_END_CAP_LAMP;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CExternalIndicatorEndCapLampCmd.GetRequestCommand(false, DeCmd, DclEndCapLampInfo);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                // A transport failure leaves DclEndCapLampInfo as the request object, and it is
                // not stored.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclEndCapLampInfo = CExternalIndicatorEndCapLampCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclEndCapLampInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The whole parsed info object is stored, its own error code included. The
                        // other reads here extract a single value with a getter instead.
                        DclSettingParameterInfo.GetSettingParameter().SetEndCapLampInfo(DclEndCapLampInfo);
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }


        /// <summary>
        /// DIP設定情報要求
        /// </summary>
        /// <returns></returns>
        public CDipConfigInfo GetDIPConfig()
        {
            // The lock covers the whole exchange. Unlike the parameter reads above, there is no 50
            // ms pause before release.
            m_DclMutex.WaitOne();
            CDipConfigInfo DclDipConfigInfo = new CDipConfigInfo();

            //ｺﾏﾝﾄﾞ種別を取得
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_DIP;

            //フレーム作成
            String DstrSendCom = CDIPConfigFunctionCmd.GetRequestCommand(DeCmd);

            //ﾃﾞｰﾀ送受信
            Dictionary<EDestination, CCommandInfo> DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            //判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                //データ送受信結果判定
                EErrorCode DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                // Recording the transport code on the default object covers the failure case. On
                // success the parser's object replaces it, so the returned error code then comes
                // from the parse.
                DclDipConfigInfo.SetErrorCode(DeErrorCode);

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    //応答結果解析
                    DclDipConfigInfo = CDIPConfigFunctionCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand(), DeCmd);
                }

                //1回分なので終了
                break;
            }

            m_DclMutex.ReleaseMutex();
            // If the reply dictionary is empty, the freshly constructed object is returned with
            // whatever error code its constructor set.
            return DclDipConfigInfo;
        }


        /// <summary>
        /// 固定ブランキング機能取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">固定ブランキング機能情報</param>
        /// <returns></returns>
        public EErrorCode GetFixBlankingFunc(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // This reads the fixed blanking function by the same pattern, with a default
            // CFixBlankingFunc as request data and DiChannel unused.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CFixBlankingFuncInfo DclFixBlankingFuncInfo = new CFixBlankingFuncInfo();
            CFixBlankingFunc DclSetData = new CFixBlankingFunc();
            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CFixedBlankingFunctionSettingCmd.GetRequestCommand(false, DeCmd, DclSetData);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclFixBlankingFuncInfo = CFixedBlankingFunctionSettingCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclFixBlankingFuncInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The fixed blanking settings are overwritten only on full success. A
                        // failure leaves the old values and records the error code.
                        DclSettingParameterInfo.GetSettingParameter().SetFixBlankingFunc(DclFixBlankingFuncInfo.GetFixBlankingFunc());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }


        /// <summary>
        /// フローティングブランキング機能取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">フローティングブランキング機能情報</param>
        /// <returns></returns>
        public EErrorCode GetFltBlankingFunc(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            // This reads the floating blanking function by the same pattern. Only the first
            // destination in the reply counts.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CFltBlankingFuncInfo DclFltBlankingFuncInfo = new CFltBlankingFuncInfo();
            CFltBlankingFunc DclSetData = new CFltBlankingFunc();
            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CFloatingBlankingFunctionSettingCmd.GetRequestCommand(false, DeCmd, DclSetData);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclFltBlankingFuncInfo = CFloatingBlankingFunctionSettingCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclFltBlankingFuncInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The floating blanking settings are replaced only when transport and
                        // parse both return NORMAL.
                        DclSettingParameterInfo.GetSettingParameter().SetFltBlankingFunc(DclFltBlankingFuncInfo.GetFltBlankingFunc());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }


        /// <summary>
        /// 応答時間選択設定取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">応答時間選択設定</param>
        /// <returns></returns>
        public EErrorCode GetResponseTime(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            // It starts as null and is only dereferenced after the transport code is NORMAL and
            // AnalyzeResCommand has assigned it.
            CResponseTimeSelectionSettingInfo DclResponseTimeSelectionSettingInfo = null;

            Dictionary<EDestination, CCommandInfo> DclReciveComList;

            // In this read the request frame is built with null set data, and DiChannel is passed
            // to ExecMultiSendCommand, so the channel can affect which destinations are asked.
            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREA_RESPONSE_TIME;

            // ﾌﾚｰﾑ切り出し
            DstrSendCom = CResponseTimeSelectionSettingCmd.GetRequestCommand(false, DeCmd, null);

            // ﾃﾞｰﾀ送受信
            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd, DiChannel);

            // 判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                // ﾃﾞｰﾀ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclResponseTimeSelectionSettingInfo = CResponseTimeSelectionSettingCmd.AnalyzeResCommand(false, DclReciveComList[DeDst].GetCommand(), DeCmd);
                    DeErrorCode = DclResponseTimeSelectionSettingInfo.GetErrorCode();

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        // The response time selection is stored only on success. In every case the
                        // error code below reflects the last failing stage.
                        DclSettingParameterInfo.GetSettingParameter().SetResponseTimeSelectionSetting(DclResponseTimeSelectionSettingInfo.GetResponseTimeSelectionSetting());
                    }
                }

                // ｴﾗｰｺｰﾄﾞ設定
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);

                // 1回分なので終了
                break;
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// 取得したポート番号設定
        /// </summary>
        /// <returns></returns>
        public String GetPortName()
        {
            // This reads PortName straight from the serial communication object's port without
            // waiting on m_DclMutex.
            return DclSerialCommunication.GetSerialPort().PortName;
        }



        /// <summary>
        /// COMポートOpen
        /// </summary>
        /// <param name="DstrComPort"></param>
        /// <returns>EErrorCode</returns>
        public EErrorCode OpenPort(String DstrComPort)
        {
            //COMポートOpen引数が渡されたとき
            if (DstrComPort == null) { return EErrorCode.COM_PORT_OPEN_ERROR; }
            // A null name is rejected above without touching the serial object. Any other string
            // goes to OpenCOMPort, and its code is returned unchanged.
            EErrorCode DeErrorCode = DclSerialCommunication.OpenCOMPort(DstrComPort);
            return DeErrorCode;
        }



        /// <summary>
        /// COMポートClose
        /// </summary>
        /// <returns>EErrorCode</returns>
        public EErrorCode ClosePort()
        {
            // The port is closed without waiting on m_DclMutex, so the call does not block on an
            // exchange that another thread holds the lock for.
            EErrorCode DeErrorCode = DclSerialCommunication.CloseCOMPort();
            return DeErrorCode;
        }



        /// <summary>
        /// モニタセンサ形式文字列出力要求(ITW)
        /// </summary>
        /// <returns></returns>
        public EErrorCode RequestMonitorSensorAsciiForm()
        {
            m_DclMutex.WaitOne();
            // Starting from an analysis error means an empty reply dictionary reports failure
            // rather than success, unlike the parameter reads above.
            EErrorCode DeErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            //ｺﾏﾝﾄﾞ種別を取得
            ECommandType DeCmdType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM;

            //ﾌﾚｰﾑ切り出し
            String DstrSendCom = COpeCmd.GetRequestCommand(DeCmdType, "");

            //再送対応のためDicに応対結果を格納
            Dictionary<EDestination, CCommandInfo> DclReciveComList
                = ExecMultiSendCommand(DstrSendCom, DeCmdType);

            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();

                // The reply is analyzed against the frame that was sent, DstrSendCom. The
                // CiStandbyOutputReq wait that follows runs whenever transport succeeded, even if
                // that analysis fails, and it happens while the lock is still held.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    //正常
                    DeErrorCode = COpeCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand(), DstrSendCom);

                    //静止出力要求前の待機（ウェイト）
                    Thread.Sleep(CiStandbyOutputReq);
                }
                else
                {
                    //不正なレスポンス
                    System.Diagnostics.Debug.WriteLine("レスポンスなし！");
                }
                // Only the first destination's reply is used. Any further entries in the
                // dictionary are ignored.
                break;

            }
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// センサ形式文字列取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DstrSerialNum">センサ形式文字列</param>
        /// <returns></returns>
        public EErrorCode GetMonitorSensorAsciiForm(Int32 DiChannel, ref string DstrSerialNum)
        {
            m_DclMutex.WaitOne();
            // As in RequestMonitorSensorAsciiForm, an empty reply dictionary returns this analysis
            // error instead of NORMAL.
            EErrorCode DeErrorCode = EErrorCode.IFU_OPE_CMD_ANA_ERROR;

            //ｺﾏﾝﾄﾞ種別を取得
            ECommandType DeCmd = ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON;

            //ﾌﾚｰﾑ切り出し
            String DstrSendCom = CSensorFormMonitorCmd.GetRequestCommand(DeCmd);

            //再送対応のためDicに応対結果を格納
            Dictionary<EDestination, CCommandInfo> DclReciveComList
                = ExecMultiSendCommand(DstrSendCom, DeCmd, DiChannel);

            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();

                // The analyzer fills DstrSerialNum through ref. On a transport error the caller's
                // string is left exactly as passed in.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    //正常
                    DeErrorCode = CSensorFormMonitorCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand(), DeCmd, ref DstrSerialNum);
                }
                else
                {
                    //不正なレスポンス
                    System.Diagnostics.Debug.WriteLine("レスポンスなし！");
                }

                break;
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// 通信設定情報要求
        /// </summary>
        /// <returns></returns>
        public ControllerInformationInfo GetControllerInformation()
        {
            m_DclMutex.WaitOne();
            ControllerInformationInfo DclControllerInfo = new ControllerInformationInfo();

            //フレーム作成
            String DstrSendCom = CControllerInformationCmd.GetRequestCommand();

            //ﾃﾞｰﾀ送受信
            Dictionary<EDestination, CCommandInfo> DclReciveComList = ExecMultiSendCommand(DstrSendCom, ECommandType.CMD_CTRL_INFORMATION_READ);

            // This variable only tracks the transport result. The returned
            // ControllerInformationInfo carries the error code the caller sees.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            //判定
            foreach (EDestination DeDst in DclReciveComList.Keys)
            {
                //データ送受信結果判定
                DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                DclControllerInfo.SetErrorCode(DeErrorCode);

                // On success the default object is replaced by the parsed one, so the transport
                // code recorded above is overwritten by the parse result.
                if (DeErrorCode.Equals(EErrorCode.NORMAL))
                {
                    //通信設定情報取得解析
                    DclControllerInfo = CControllerInformationCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand());
                }
                ////1回分なので終了
                break;
            }

            m_DclMutex.ReleaseMutex();
            return DclControllerInfo;
        }

        /// <summary>
        /// 利用者装置名モニタ
        /// </summary>
        /// <param name="DiChannel"></param>
        /// <param name="DeInSensorMode"></param>
        /// <returns></returns>
        public Dictionary<EDestination, CUserEquipmentNameMonitorInfo> GetUserEquipmentName(Int32 DiChannel, ESensorMode DeInSensorMode)
        {
            // This code is never returned. Success is reported per destination by whether its key
            // is present in Ret, so an empty dictionary means nothing was read.
            EErrorCode DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            Dictionary<EDestination, CCommandInfo> DclReciveComList;
            Dictionary<EDestination, CUserEquipmentNameMonitorInfo> Ret = new Dictionary<EDestination, CUserEquipmentNameMonitorInfo>();//戻り値
            CUserEquipmentNameMonitorInfo DclSensorInfo = null;

            m_DclMutex.WaitOne();

            switch (DeInSensorMode)
            {
                // In these three setting modes the name is read with a string read command. Unlike
                // most reads here, every destination in the reply is processed, not only the
                // first.
                case ESensorMode.SETTING_ADMIN:
                case ESensorMode.SETTING_FACTORY:
                case ESensorMode.SETTING_DEV:

                    ECommandType DeCmd = ECommandType.CMD_STR_READ_USR_EQIP_NAME;
                    String DstrSendCom = CStringReadCmd.GetRequestCommand(DeCmd);
                    String DstrResult = "";


                    DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd, DiChannel, DeInSensorMode);

                    //判定
                    foreach (EDestination DeDst in DclReciveComList.Keys)
                    {
                        // The string is reset for each destination, so each parse starts from an
                        // empty string.
                        DstrResult = "";
                        //データ送受信結果判定
                        DeErrorCode = DclReciveComList[DeDst].GetErrorCode();
                        // The CiStandbyOutputReq wait follows every transport-successful reply
                        // while the lock is held. For example, with two answering destinations the
                        // call waits twice.
                        if (DeErrorCode == EErrorCode.NORMAL)
                        {
                            //応答結果解析
                            DeErrorCode = CStringReadCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand(), DeCmd, ref DstrResult);
                            if (DeErrorCode == EErrorCode.NORMAL)
                            {
                                //センサ情報取得
                                DclSensorInfo = new CUserEquipmentNameMonitorInfo();
                                DclSensorInfo.SetUserEquipmentName(DstrResult);

                                //戻り値に追加
                                Ret.Add(DeDst, DclSensorInfo);
                            }
                            //静止出力要求前の待機（ウェイト）
                            Thread.Sleep(CiStandbyOutputReq);
                        }
                    }

                    break;

                // User setting mode sends nothing and returns an empty dictionary.
                case ESensorMode.SETTING_USER:
                    break;

                // Any other mode takes two steps. First a status output request goes to the
                // destinations from GetDestinationList. Then, only if that reply was
                // transport-successful and analyzed as NORMAL, the monitoring request is sent.
                default:
                    //静止状態出力要求
                    DeCmd = ECommandType.CMD_OPE_C_STTS_OUTPUT_USER_EQUIPMENT_NM;
                    // DiChannel is passed for both numeric arguments. An empty list skips both
                    // requests and leaves Ret empty.
                    EDestination[] DeBufDstList = GetDestinationList(DeCmd, DiChannel, DiChannel, false);
                    if (DeBufDstList.Count() > 0)
                    {
                        DstrSendCom = COpeCmd.GetRequestCommand(DeCmd, "");

                        // It is sent with 0 and ESensorMode.NONE to the computed list and returns
                        // a single CCommandInfo rather than a dictionary per destination.
                        CCommandInfo DclComBuf = ExecSendCommand(DstrSendCom, DeCmd, 0, ESensorMode.NONE, DeBufDstList);
                        DeErrorCode = DclComBuf.GetErrorCode();

                        //判定
                        if (DeErrorCode == EErrorCode.NORMAL)
                        {
                            //応答結果解析
                            DeErrorCode = COpeCmd.AnalyzeResCommand(DclComBuf.GetCommand(), DstrSendCom);

                            //静止出力要求前の待機（ウェイト）
                            Thread.Sleep(CiStandbyOutputReq);
                        }

                        //利用者装置名モニタリング要求
                        if (DeErrorCode == EErrorCode.NORMAL)
                        {
                            //ｺﾏﾝﾄﾞ種別を取得
                            DeCmd = ECommandType.CMD_PARAM_USER_EQUIPMENT_MON;

                            //フレーム作成
                            DstrSendCom = CUserEquipmentNameMonitorCmd.GetRequestCommand(DeCmd);

                            //再送対応のためDicに応対結果を格納
                            DclReciveComList = ExecMultiSendCommand(DstrSendCom, DeCmd, DiChannel, DeInSensorMode);

                            // All destinations in the monitoring reply are visited. An entry is
                            // added only when both the transport code and the parsed object's code
                            // are NORMAL.
                            foreach (EDestination DeDst in DclReciveComList.Keys)
                            {
                                if (DclReciveComList[DeDst].GetErrorCode() == EErrorCode.NORMAL)
                                {
                                    DclSensorInfo = CUserEquipmentNameMonitorCmd.AnalyzeResCommand(DclReciveComList[DeDst].GetCommand(), DeCmd);
                                    if (DclSensorInfo.GetErrorCode() == EErrorCode.NORMAL)
                                    {
                                        Ret.Add(DeDst, DclSensorInfo);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            // The lock is released once for all three branches, so it is held through every wait
            // inside them.
            m_DclMutex.ReleaseMutex();
            return Ret;
        }



        /// <summary>
        /// インテリジェントタップロック状態取得
        /// </summary>
        /// <returns></returns>
        public EErrorCode GetIntelligentTapLockStatus(ESensorMode DeInSensorMode, ref bool DbIsITPLockStatus)
        {
            // This value is returned unchanged when the destination list is empty. In that case
            // neither the ref flag nor DbIsITP or DbIsLockITP is touched.
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            //センサーの管理者モード、ツール、メンテナンスモードの場合
            if (DeInSensorMode == ESensorMode.SETTING_ADMIN ||
                DeInSensorMode == ESensorMode.SETTING_FACTORY ||
                DeInSensorMode == ESensorMode.SETTING_USER ||
                DeInSensorMode == ESensorMode.TEACHING_TOOL)
            {
                // Only this branch takes m_DclMutex in this method. The other branch calls
                // GetSenserStatusInfo without holding it here.
                m_DclMutex.WaitOne();

                //DIPSW PUSH SW値
                ECommandType DeCmd = ECommandType.CMD_DIP_SWICTH_PUSH_VALUE;
                // Destinations come from GetDestinationList with zeros rather than a caller
                // channel.
                EDestination[] DeBufDstList = GetDestinationList(DeCmd, 0, 0, false);
                if (DeBufDstList.Count() > 0)
                {
                    String DstrSendCom = CDipSWPushSWValueCmd.GetRequestCommand(DeCmd);

                    CCommandInfo DclComBuf = ExecSendCommand(DstrSendCom, DeCmd, 0, ESensorMode.NONE, DeBufDstList);
                    DeErrorCode = DclComBuf.GetErrorCode();
                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        CDipSWPushSWValueInfo DclInfo = CDipSWPushSWValueCmd.AnalyzeResCommand(DclComBuf.GetCommand(), DeCmd);
                        DeErrorCode = DclInfo.GetErrorCode();

                        // DbIsITP is cleared once a transport-successful reply arrives and set
                        // again only if it parses. A bad reply therefore leaves it false, while a
                        // transport failure leaves it as it was.
                        DbIsITP = false;

                        if (DeErrorCode == EErrorCode.NORMAL)
                        {
                            CDipSWPushSWValue DipSW = DclInfo.GetDipSWPushSWValue();
                            // The lock state is taken from DIP switch 1 and mirrored into
                            // DbIsLockITP, so the member holds the last value read.
                            DbIsITPLockStatus = DipSW.GetDipSW1();
                            DbIsLockITP = DbIsITPLockStatus;
                            DbIsITP = true;
                        }
                    }
                }
                m_DclMutex.ReleaseMutex();
            }
            else
            {
                //センサー状態取得
                CSensorSttsInfo DclSensorSttsInfo = GetSenserStatusInfo();
                DeErrorCode = DclSensorSttsInfo.GetErrorCode();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // This path updates DbIsLockITP and the ref flag but never DbIsITP.
                    DbIsITPLockStatus = DclSensorSttsInfo.GetIntelligentTapLockStatus();
                    DbIsLockITP = DbIsITPLockStatus;
                }
            }
            
            return DeErrorCode;
        }

        /// <summary>
        /// ABI機能取得
        /// </summary>
        /// <param name="DiChannel">重ね制御器親子</param>
        /// <param name="DclSettingParameterInfo">ABI機能</param>
        /// <returns></returns>
        public EErrorCode GetABIFunc(Int32 DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCmd;
            String DstrSendCom;
            CCommandInfo DclComBuf;
            CABIFuncInfo DclABIFuncInfo = null;
            // The request is built from the ABI settings already in the caller's object, read
            // before the lock is taken. A successful reply then overwrites them.
            CABIFunc DclSetData = DclSettingParameterInfo.GetSettingParameter().GetABIFunc();

            m_DclMutex.WaitOne();

            // ｺﾏﾝﾄﾞ種別を取得
            DeCmd = ECommandType.CMD_PARAM_AREABEAM_INDICATORS_FUNC;

            // 送信先リスト取得
            EDestination[] DeDstList = GetDestinationList(DeCmd, 0, 0, false);

            // 初期化安全マット付きの場合は送信先リスト数が0になる
            if (DeDstList.Count() > 0)
            {
                // ﾌﾚｰﾑ切り出し
                DstrSendCom = CAreaBeamIndicatorsFunctionCmd.GetRequestCommand(false, DeCmd, DclSetData);

                // ﾃﾞｰﾀ送受信
                DclComBuf = ExecSendCommand(DstrSendCom, DeCmd, 0, ESensorMode.NONE, DeDstList);
                // A single send goes to the computed destination list with 0 and ESensorMode.NONE,
                // so there is one CCommandInfo to check.
                DeErrorCode = DclComBuf.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // 通信設定情報取得
                    DclABIFuncInfo = CAreaBeamIndicatorsFunctionCmd.AnalyzeResCommand(false, DclComBuf.GetCommand(), DeCmd);
                    DeErrorCode = DclABIFuncInfo.GetErrorCode();
                }

                // This second check also protects against the null DclABIFuncInfo. It stays null
                // only when transport failed, and then DeErrorCode is not NORMAL.
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetABIFunc(DclABIFuncInfo.GetABIFunc());
                }

                // The error code and the 50 ms pause apply only when a request was sent. With no
                // destinations the method returns NORMAL at once and leaves the info's error code
                // as it was.
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);
                Thread.Sleep(50);
            }
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        #endregion
    }
}
