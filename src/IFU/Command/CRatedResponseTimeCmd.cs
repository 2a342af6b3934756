/*
 * Builds the read request for the rated response time area and parses the reply; this class has no
 * write mode. GetRequestCommand always sends the read prefix, the type code, the start address and
 * the ItemCnt value. AnalyzeResCommand checks the MRC/SRC prefix, the response code and the echoed
 * header in order, each only while the error code is NORMAL. It then lets DataAnalyze put a
 * CRatedResponseTime built from a fixed 8-character data field directly into the returned info.
 * Unlike the other parameter-area commands shown, no raw copy is kept in CIFUData.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// [GL-TYPE] 定格応答時間取得コマンドクラスの定義を行う(書き込みコマンドは存在しない)。
    /// </summary>
    internal class CRatedResponseTimeCmd : CParamAreaCmd
    {
        /// <summary>ItemCntデータ</summary>
        private static string CstrItemCnt = "8004";

        /// <summary>リード開始アドレスデータ</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 定格応答時間取得コマンドを取得する。
        /// </summary>
        /// <param name="DeCommandType">パラメータ領域コマンド種別</param>
        /// <returns>コマンド文字列</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // With read prefix R and type code T the request is R + T + "0000" + "8004"; there is
            // no payload and no mode.
            return (CstrMrcSrcRead +
                    CdicParameterType[DeCommandType] +
                    CstrReadStartAddr +
                    CstrItemCnt);
        }

        /// <summary>
        /// 定格応答時間取得コマンドの応答電文を解析する。
        /// </summary>
        /// <param name="DsResCommand">収集IFU受信データ</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>定格応答時間情報</returns>
        public static CRatedResponseTimeInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // On failure this info comes back without SetRatedResponseTime having been called, so
            // callers must check its error code first.
            CRatedResponseTimeInfo clRatedResponseTimeInfo = new CRatedResponseTimeInfo();

            // A null reply, or one too short for any Substring below, throws and is recorded as
            // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
            try
            {
                // MRC/SRC判定を行う
                clRatedResponseTimeInfo.SetErrorCode(CheckMrcSrc(DsResCommand));

                // MRC/SRC判定が正常終了していれば
                if (clRatedResponseTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // 応答コードの判定を行う
                    clRatedResponseTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                    // 応答コードの判定が正常終了していれば
                    if (clRatedResponseTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // コマンドの判定を行う
                        clRatedResponseTimeInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                        // コマンドの判定が正常終了していれば
                        if (clRatedResponseTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // The info is filled inside DataAnalyze itself rather than through a
                            // separate data object set here.
                            DataAnalyze(DsResCommand, ref clRatedResponseTimeInfo);
                        }
                    }
                }
            }
            catch
            {
                // 上記以外の例外が発生した場合
                clRatedResponseTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return clRatedResponseTimeInfo;
        }

        /// <summary>
        /// MRC/SRC判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            // Only the read prefix is valid, since this class issues no write request.
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（MRC/SRC判定）
            string wstrMrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // SRCの判定
            if (!wstrMrc.Equals(CstrMrcSrcRead))
            {
                // A prefix mismatch gives ANA_ERROR, which stops AnalyzeResCommand before the
                // response-code check.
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
            // The response-code slice goes to CAnalyzeResCode.AnalyezResCode, whose result becomes
            // the info's error code.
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
            // The expected echo is rebuilt from the request header parts, so a reply for another
            // type code or ItemCnt is rejected.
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
        /// <param name="DclRatedResponseTimeInfo">定格応答時間情報</param>
        private static void DataAnalyze(string DstrCommand, ref CRatedResponseTimeInfo DclRatedResponseTimeInfo)
        {
            string wstrData;
            // Built fresh on each call and handed to the info only after RefreshData returns.
            CRatedResponseTime clRatedResponseTime = new CRatedResponseTime();

            // Exactly 8 characters are read from CiReadResCmdDataStart and anything after them is
            // ignored; a reply ending before start + 8 throws, which the caller turns into
            // EX_ERROR.
            wstrData = DstrCommand.Substring(CiReadResCmdDataStart, 8);

            clRatedResponseTime.RefreshData(wstrData);

            // Because this follows RefreshData, the info receives a rated response time only when
            // parsing finished without an exception.
            DclRatedResponseTimeInfo.SetRatedResponseTime(clRatedResponseTime);
        }
    }
}
