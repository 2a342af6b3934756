/*
 * Builds the read request for the serial-number parameter area and takes the serial number out of
 * the reply. The request is the read MRC/SRC, the parameter type for the command type,
 * CstrReadStartAddr and CstrItemCnt. AnalyzeResCommand checks the reply's MRC/SRC, then its
 * response code, then its echoed header, each only after the previous check returned NORMAL. Only
 * then does it copy everything from CiReadResCmdDataStart to the end of the reply into the
 * caller's string, with no trimming or decoding. After any failure the ref string keeps the value
 * the caller passed in.
 */
using System;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 【イーサ通信】\n
    /// シリアルNo監視/読込コマンド処理に関するクラスです。
    /// </summary>
    class CSerialNumMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// 【イーサ通信】\n
        /// 現在の通信コマンドを返却します。
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>送信コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // 送信文字列を作成する
            string lstr =
                CstrMrcSrcRead +
                CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt;

            // This matches the header that CheckResCommand later expects to see echoed, without
            // the MRC/SRC prefix.
            return lstr;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 通信結果から対象データを抜き出し、シリアルNoを返します。
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DstrSerialNum">シリアルNo</param>
        /// <returns>正常時:NORMAL、異常時:通信結果解析結果</returns>
        public static EErrorCode AnalyzeResCommand(
            string DsResCommand,
            ECommandType DeCommandType,
            ref string DstrSerialNum)
        {
            // 返却値
            EErrorCode leResult = EErrorCode.NORMAL;

            // The error code is the return value, and the serial number comes back through the ref
            // parameter.
            try
            {
                leResult = CheckMrcSrc(DsResCommand);
                if (leResult.Equals(EErrorCode.NORMAL))
                {
                    leResult = CheckResponseCode(DsResCommand);

                    if (leResult.Equals(EErrorCode.NORMAL))
                    {
                        leResult = CheckResCommand(DsResCommand, DeCommandType);
                        if (leResult.Equals(EErrorCode.NORMAL))
                        {
                            // シリアルNoの抜き出し
                            DataAnalyze(DsResCommand, ref DstrSerialNum);
                        }
                    }
                }
            }
            catch
            {
                // Any exception becomes this code, such as a reply too short for a Substring
                // offset or a command type missing from CdicParameterType. DstrSerialNum is
                // assigned only as the very last step, so an exception leaves it unchanged.
                leResult = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
            }

            return leResult; 
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答MRC／SRCから返却値を判別し返却します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            // 返却値
            EErrorCode leResMrcSrc = EErrorCode.NORMAL;

            // MRC／SRC取り出し
            string lstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC／SRCチェック
            if (!lstrMrcSrc.Equals(CstrMrcSrcRead))
            {
                // パラメータ領域(センサ基本情報)情報が読込の時以外のMRC／SRC
                leResMrcSrc = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            // NORMAL only when the reply's MRC/SRC equals the read MRC/SRC sent by
            // GetRequestCommand.
            return leResMrcSrc;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答結果チェックを行い、異常時は異常コードを返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常時 : NORMAL、異常時 : IFU_RESPONSE_*</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 返却値
            EErrorCode leResult = EErrorCode.NORMAL;

            // IFU応答結果のチェック
            string lstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            // IFU通信エラーチェック
            leResult = CAnalyzeResCode.AnalyezResCode(lstrResCode);

            return leResult;

        }


        /// <summary>
        /// 【イーサ通信】\n
        /// 応答パラメータタイプ、応答データ先頭アドレスから要求したシリアルNoか判別し返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(
            string DstrCommand,
            ECommandType DeCommandType)
        {
            // 返却値
            EErrorCode leResCmdChk = EErrorCode.NORMAL;

            // パラメータタイプ、データ先頭アドレス、データ個数の取り出し
            string lstrResCmdChkCode = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            // 要求したシリアルNO監視/読込となっているかチェック
            // CmdIDの確認(レスポンスコードの次の2文字がCmdID)
            string lstrSendCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            // A reply for another parameter type, start address or item count fails here, so a
            // mismatched answer is never taken as a serial number.
            if (!lstrResCmdChkCode.Equals(lstrSendCmd))
            {
                // パラメータタイプ、データ先頭アドレス、データ個数がシリアルNO監視/読込ではない
                leResCmdChk = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return leResCmdChk;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答データの解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        private static void DataAnalyze(
            string DstrCommand,
            ref string DstrSerialNum)
        {
            // 応答文字列から実データを抜き出し
            string lstrReadResCmdData = DstrCommand.Substring(CiReadResCmdDataStart);

            // シリアルNoを返します
            DstrSerialNum = lstrReadResCmdData;
        }

        /// <summary>
        /// Item-count text sent in the request and required unchanged in the reply's echoed header.
        /// </summary>
        private static string CstrItemCnt = "800A";
        private static string CstrReadStartAddr = "0000";
    }
}
