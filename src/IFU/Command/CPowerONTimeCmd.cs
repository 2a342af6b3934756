/*
 * Builds the read request for the power-on count and time totals area and validates the device's
 * reply; this class has no write path. GetRequestCommand always uses the read prefix, the type
 * code for the command type, the start address and this class's own ItemCnt value.
 * AnalyzeResCommand applies the MRC/SRC, response-code and echoed-header checks in that order,
 * stops at the first result that is not NORMAL, and then hands the reply to DataAnalyze. Any
 * exception thrown along the way becomes IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR in the returned
 * info.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// [GL-TYPE] 電源投入回数積算値・積算時間積算値取得・退避・書き込みコマンドクラスの定義を行う(書き込みコマンドは存在しない)。
    /// </summary>
    internal class CPowerONTimeCmd : CParamAreaCmd
    {
        /// <summary>ItemCntデータ</summary>
        private static string CstrItemCnt = "8008";

        /// <summary>リード開始アドレスデータ</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 電源投入回数積算値・積算時間積算値取得・退避コマンドを取得する。
        /// </summary>
        /// <param name="DeCommandType">パラメータ領域コマンド種別</param>
        /// <returns>コマンド文字列</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // There is no mode or payload, so the request is always the read header alone, e.g.
            // read prefix R and type code T give R + T + "0000" + "8008".
            return (CstrMrcSrcRead +
                    CdicParameterType[DeCommandType] +
                    CstrReadStartAddr +
                    CstrItemCnt);
        }

        /// <summary>
        /// 電源投入回数積算値・積算時間積算値取得・退避コマンドの応答電文を解析する。
        /// </summary>
        /// <param name="DsResCommand">収集IFU受信データ</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>電源投入回数積算値・積算時間積算値ログ情報</returns>
        public static CPowerOnTimeLogInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // No mode parameter is taken, so every reply is handled as a read reply.
            CPowerOnTimeLogInfo clPowerOnTimeLogInfo = new CPowerOnTimeLogInfo();

            // A null or too-short reply makes a Substring throw inside a check; the catch records
            // EX_ERROR instead of propagating it.
            try
            {
                // MRC/SRC判定を行う
                clPowerOnTimeLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));

                // MRC/SRC判定が正常終了していれば
                if (clPowerOnTimeLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // 応答コードの判定を行う
                    clPowerOnTimeLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                    // 応答コードの判定が正常終了していれば
                    if (clPowerOnTimeLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // コマンドの判定を行う
                        clPowerOnTimeLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                        // コマンドの判定が正常終了していれば
                        if (clPowerOnTimeLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // Runs only when all three checks left NORMAL in the info.
                            DataAnalyze(DsResCommand, ref clPowerOnTimeLogInfo);
                        }
                    }
                }
            }
            catch
            {
                // 上記以外の例外が発生した場合
                clPowerOnTimeLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return clPowerOnTimeLogInfo;
        }

        /// <summary>
        /// MRC/SRC判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            // Only the read prefix is accepted, because this class never issues a write request.
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（MRC/SRC判定）
            string wstrMrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // SRCの判定
            if (!wstrMrc.Equals(CstrMrcSrcRead))
            {
                // A prefix mismatch sets the analysis error, and AnalyzeResCommand then skips the
                // remaining checks.
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// 応答コードの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // The slice at CiResCodeStart is judged by CAnalyzeResCode.AnalyezResCode, whose
            // result becomes the info's error code.
            string wstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(wstrRes);
        }

        /// <summary>
        /// コマンドの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（コマンド判定）
            string wstrCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected echo is rebuilt from the same parts as the request minus its prefix, so
            // a reply for another type code or ItemCnt fails.
            string wstrCpr = (CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt);

            // コマンドに不整合があるかどうか判定する
            if (!wstrCmd.Equals(wstrCpr))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// コマンドに対してデータ解析を行う。
        /// </summary>
        /// <param name="DstrCommand">取得したコマンド</param>
        /// <param name="DclPowerOnTimeLogInfo">電源投入回数積算値・積算時間積算値ログ情報</param>
        private static void DataAnalyze(string DstrCommand, ref CPowerOnTimeLogInfo DclPowerOnTimeLogInfo)
        {

            // A reply shorter than CiReadResCmdDataStart throws here, which the caller's catch
            // reports as EX_ERROR.
            string wstrData = DstrCommand.Substring(CiReadResCmdDataStart);
        }
    }
}
