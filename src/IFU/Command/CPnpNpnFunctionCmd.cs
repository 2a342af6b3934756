/*
 * Reads or writes the PNP/NPN function parameter block, following the same pattern as the other
 * parameter area commands in CParamAreaCmd. The Boolean selects read (false) or write (true) and
 * must match between GetRequestCommand and AnalyzeResCommand, because it decides both the request
 * header and which reply checks run. A read request carries start address "0000" and item count
 * "8004", and a write also appends CPnpnpnFunc.GetDataText. A read reply that passes header,
 * response code and echo checks is loaded into a new CPnpnpnFunc and copied into
 * CIFUData.DstrPnpNpnFunc; a write reply is checked only for header and response code.
 */
using System;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    public class CPnpNpnFunctionCmd : CParamAreaCmd
    {
        /// <summary>読み出し用項目数(16進数4バイト)</summary>
        private static string CstrItemCnt = "8004";

        /// <summary>読出し開始アドレス(16進数4バイト)</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リクエストコマンドの取得
        /// </summary>
        /// <param name="DbWMode">アクセスモード</param>
        /// <param name="DeCommandType">パラメータ種別</param>
        /// <param name="DclPnpnpnFunc">PNP/NPN機能クラス</param>
        /// <returns>リクエストコマンド</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CPnpnpnFunc DclPnpnpnFunc)
        {
            if (!DbWMode)
            {
                // Example: for CMD_PARAM_AREA_PNPNPN, mapped to "4160", the read request is "0201"
                // + "4160" + "0000" + "8004" = "0201416000008004". An unmapped type throws
                // KeyNotFoundException here, with no catch.
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // A write uses header "0202" and the same type, address and count, followed by the
                // function's data text; the function argument is used only on this branch.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclPnpnpnFunc.GetDataText();
            }
        }

        /// <summary>
        /// リクエストレスポンスの解析
        /// </summary>
        /// <param name="DbWMode">アクセスモード</param>
        /// <param name="DsResCommand">レスポンスコマンド</param>
        /// <param name="DeCommandType">機能設定パラメータ種別</param>
        /// <returns>PNP/NPN機能情報クラス</returns>
        public static CPnpnpnFuncInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CPnpnpnFuncInfo DcPnpnpnFuncInfo = new CPnpnpnFuncInfo();
            // A new object is made on each call and attached to the result only after a read reply
            // passes all checks.
            CPnpnpnFunc DclFunc = new CPnpnpnFunc();
            if (!DbWMode)
            {
                try
                {
                    // Each check runs only if the previous one returned NORMAL, so the info object
                    // keeps the first non-NORMAL code.
                    DcPnpnpnFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    if (DcPnpnpnFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DcPnpnpnFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        if (DcPnpnpnFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DcPnpnpnFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            if (DcPnpnpnFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref DclFunc);
                                DcPnpnpnFuncInfo.SetPnpnpnFunc(DclFunc); 
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions from slicing a short or null reply, from the dictionary lookup in
                    // CheckResCommand, or from RefreshData all end up as this code.
                    DcPnpnpnFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply is not parsed and its echoed type, address and count are not
                    // compared.
                    DcPnpnpnFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    if (DcPnpnpnFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DcPnpnpnFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DcPnpnpnFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return DcPnpnpnFuncInfo;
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

            // The expected header matches the request's, so a reply analyzed with the wrong mode
            // fails with the analysis error.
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

            // Twelve characters from offset 8 must equal type + "0000" + "8004"; for the example
            // above that is "416000008004".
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
        /// <param name="DclFunc">入力状態表示PNP/NPN機能情報クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CPnpnpnFunc DclFunc)
        {
            // Everything from offset 20 to the end of the reply is taken as the block's data.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);
            
            DclFunc.RefreshData(DstrData);

            // The raw data is kept in the static CIFUData.DstrPnpNpnFunc, replaced on each read
            // that reaches here. It is stored after RefreshData, so a throw there leaves the
            // previous value in place.
            CIFUData.DstrPnpNpnFunc = string.Copy(DstrData);
        }

    }
}
