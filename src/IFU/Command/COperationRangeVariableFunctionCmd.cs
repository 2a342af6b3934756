/*
 * Reads or writes the operating range variable function parameter block. The Boolean selects read
 * (false) or write (true) for both the request and the reply analysis, so the caller must pass the
 * same value to both calls. Requests reuse the CParamAreaCmd layout with this class's start
 * address and item count. A write also appends the text from COperatingRange.GetDataText. A read
 * reply must pass header, response code and echo checks before its data is loaded into a new
 * COperatingRange and copied into CIFUData.DstrOperatingRange; a write reply is checked only for
 * header and response code.
 */
using System;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    internal class COperationRangeVariableFunctionCmd : CParamAreaCmd
    {
        /// <summary>読み出し用項目数(16進数4バイト)</summary>
        private static string CstrItemCnt = "8010";

        /// <summary>読出し開始アドレス(16進数4バイト)</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リクエストコマンドの取得
        /// </summary>
        /// <param name="DbWMode">アクセスモード</param>
        /// <param name="DeCommandType">パラメータ種別</param>
        /// <param name="DclOperatingRange">動作可視範囲可変クラス</param>
        /// <returns>リクエストコマンド</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, COperatingRange DclOperatingRange)
        {
            if (!DbWMode)
            {
                // Example read request: "0201" + CdicParameterType[DeCommandType] + "0000" +
                // "8010". For CMD_PARAM_AREA_OPE_RANGE, mapped to "4127", this gives
                // "0201412700008010".
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // A write uses header "0202" and appends the data text after the item count; the
                // operating range argument is read only on this branch.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclOperatingRange.GetDataText();
            }
        }

        /// <summary>
        /// リクエストレスポンスの解析
        /// </summary>
        /// <param name="DbWMode">アクセスモード</param>
        /// <param name="DsResCommand">レスポンスコマンド</param>
        /// <param name="DeCommandType">機能設定パラメータ種別</param>
        /// <returns>動作可視範囲可変情報クラス</returns>
        public static COperatingRangeInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            COperatingRangeInfo DclOperatingRangeInfo = new COperatingRangeInfo();

            // A fresh object is made on each call. It is attached to the result only when a read
            // reply passes all three checks, and this method attaches nothing otherwise.
            COperatingRange DclOperatingRange = new COperatingRange();

            if (!DbWMode)
            {
                try
                {
                    // Each check runs only if the previous one returned NORMAL, so the info object
                    // ends up holding the first non-NORMAL code.
                    DclOperatingRangeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    if (DclOperatingRangeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclOperatingRangeInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        if (DclOperatingRangeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DclOperatingRangeInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            if (DclOperatingRangeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref DclOperatingRange);
                                DclOperatingRangeInfo.SetOperatingRange(DclOperatingRange);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions from Substring on a short or null reply, a missing dictionary key
                    // in CheckResCommand, or RefreshData all end up as this code.
                    DclOperatingRangeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply has no data to parse, and its echoed type, address and count
                    // are not compared, so only these two checks decide the result.
                    DclOperatingRangeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    if (DclOperatingRangeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclOperatingRangeInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclOperatingRangeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return DclOperatingRangeInfo;
        }

        /// <summary>
        /// 送信元コードのチェック
        /// </summary>
        /// <param name="DstrCommand">受信コマンド</param>
        /// <returns>チェック結果</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, string DstrCommand)
        {
            EErrorCode DeResCode = EErrorCode.NORMAL;

            string DstrCheckParam;

            // The expected header mirrors the request: "0201" for read, "0202" for write. A write
            // reply analyzed in read mode, or the reverse, fails here with the analysis error.
            if (!DbWMode)
            {
                DstrCheckParam = CstrMrcSrcRead;
            }
            else
            {
                DstrCheckParam = CstrMrcSrcWrite;
            }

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

            // The twelve characters from offset 8 cover type, start address and item count.
            // CiParamTypeLen appears twice because the address field has the same four-character
            // length.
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
        /// <param name="DclOperatingRange">動作可視範囲可変クラス</param>
        private static void DataAnalyze(string DstrCommand, ref COperatingRange DclOperatingRange)
        {
            // Everything from offset 20 to the end is handed on as the block's data.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            DclOperatingRange.RefreshData(DstrData);

            // The raw data is also kept in the static CIFUData.DstrOperatingRange, which outlives
            // this call and is replaced on every read that gets this far. The copy happens after
            // RefreshData, so if RefreshData throws, the previous value stays.
            CIFUData.DstrOperatingRange = string.Copy(DstrData);
        }

    }
}
