/*
 * Builds the read request for the muting statistics log set count and turns the device's reply
 * into a CMutStatisticsLogSetCntInfo carrying an error code and the parsed count. The request and
 * the expected reply echo are both made from the read header, the parameter type code looked up
 * for the command type, and this class's start address and item count strings, with offsets
 * inherited from CParamAreaCmd. AnalyzeResCommand runs three checks in order: header, response
 * code, then echoed type, address and count. It parses the hexadecimal count only when all three
 * return NORMAL, and the first failing check's code is what the caller receives.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// ミューティング統計ログセット数取得コマンド
    /// </summary>
    internal class CMutStatisticsLogSetCntAcquireCmd : CParamAreaCmd
    {
        /// <summary>項目数(16進数4バイト)</summary>
        private static string CstrItemCnt = "8001";

        /// <summary>先頭アドレス(16進数4バイト)</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リクエストコマンドの取得
        /// </summary>
        /// <param name="DeCommandType">パラメータ種別</param>
        /// <returns>リクエストコマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // Example: for CMD_PARAM_AREA_MUT_DATA_COUNT, mapped to "4153", the request is "0201"
            // + "4153" + "0000" + "8001" = "0201415300008001". A command type missing from
            // CdicParameterType throws KeyNotFoundException here, with no catch around it.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// リクエストレスポンスの解析
        /// </summary>
        /// <param name="DsResCommand">レスポンスコマンド</param>
        /// <param name="DeCommandType">機能設定パラメータ種別</param>
        /// <returns>ミューティング統計ログセット数情報クラス</returns>
        public static CMutStatisticsLogSetCntInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CMutStatisticsLogSetCntInfo DclMutStatisticsLogSetCntInfo = new CMutStatisticsLogSetCntInfo();
            // Any exception in the checks or parsing is caught below and reported as an error code
            // instead of propagating. Examples are a null reply or one shorter than an offset
            // passed to Substring.
            try
            {
                DclMutStatisticsLogSetCntInfo.DeErrorCode = CheckMrcSrc(DsResCommand);

                if (DclMutStatisticsLogSetCntInfo.DeErrorCode == EErrorCode.NORMAL)
                {
                    DclMutStatisticsLogSetCntInfo.DeErrorCode = CheckResponseCode(DsResCommand);

                    if (DclMutStatisticsLogSetCntInfo.DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclMutStatisticsLogSetCntInfo.DeErrorCode = CheckResCommand(DsResCommand, DeCommandType);

                        if (DclMutStatisticsLogSetCntInfo.DeErrorCode == EErrorCode.NORMAL)
                        {
                            DataAnalyze(DsResCommand, ref DclMutStatisticsLogSetCntInfo);
                            DclMutStatisticsLogSetCntInfo.DiLogSetCount = DclMutStatisticsLogSetCntInfo.DiLogSetCount;
                        }
                    }
                }
            }
            catch
            {
                DclMutStatisticsLogSetCntInfo.DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
            }
            return DclMutStatisticsLogSetCntInfo;
        }

        /// <summary>
        /// 送信元コードのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode DeResCode = EErrorCode.NORMAL;
            string DstrCheckParam = CstrMrcSrcRead;
            // Takes the first four characters of the reply, which must equal the read header
            // "0201"; a reply shorter than four characters throws and ends up as the exception
            // error code.
            string DstrMrcSrcData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!DstrMrcSrcData.Equals(DstrCheckParam))
            {
                DeResCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeResCode;
        }

        /// <summary>
        /// レスポンスコードのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string DstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            // The four characters at offsets 4–7 are decoded by CAnalyzeResCode, and its result is
            // returned unchanged.
            return CAnalyzeResCode.AnalyezResCode(DstrResCode);
        }

        /// <summary>
        /// 受信コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeResCode = EErrorCode.NORMAL;
            // The slice starts at offset 8 and is twelve characters long: type, start address and
            // item count, four characters each. For the example above, the reply must hold exactly
            // "415300008001" there.
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            string DstrCheckParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!DstrParamType.Equals(DstrCheckParam))
            {
                DeResCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeResCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <param name="DclMutStatisticsLogSetCntInfo">ミューティング統計ログセット数情報クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CMutStatisticsLogSetCntInfo DclMutStatisticsLogSetCntInfo)
        {
            // Everything from offset 20 to the end of the reply is taken as the count, so any
            // trailing characters become part of the number.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);
            // Convert.ToInt16 with base 16 accepts the "0x" prefix and reads the digits as a
            // 16-bit two's complement pattern: "0003" gives 3 and "FFFF" gives -1. More than four
            // hex digits or a non-hex character throws, which the caller's catch turns into the
            // exception error code.
            DclMutStatisticsLogSetCntInfo.DiLogSetCount = Convert.ToInt16("0x" + DstrData, 16);
        }
    }
}
