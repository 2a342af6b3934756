/*
 * Builds read and write request strings for the fixed blanking function setting area, and checks
 * the replies that come back. GetRequestCommand joins the read or write prefix, the parameter-type
 * code for the command type, the start address and the item count, and adds the setting's data
 * text only on write. For a read reply, AnalyzeResCommand runs the prefix, response-code and
 * header checks in order, each only after the previous one returned NORMAL. It then hands the
 * whole data part to one CFixBlankingFunc and keeps a raw copy in the single shared CIFUData
 * field.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 固定ブランキングの操作を要求するコマンド生成・解析クラス
    /// </summary>
    public class CFixedBlankingFunctionSettingCmd : CParamAreaCmd
    {
        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8004";
        /// <summary>
        /// 読出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 要求コマンドを作成する
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclFixBlankingFunc">書込みデータ</param>
        /// <returns>作成した要求コマンド</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CFixBlankingFunc DclFixBlankingFunc)
        {
            // A read request is only the header, so DclFixBlankingFunc may be left unfilled for
            // reads.
            if (false == DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // On write, the setting's data text follows the header directly. A null setting
                // throws here, with no handling.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclFixBlankingFunc.GetDataText();
            }
        }

        /// <summary>
        /// 応答コマンドを解析
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DsResCommand">解析対象コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>解析結果オブジェクト</returns>
        public static CFixBlankingFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // This result is returned on every path. It holds a CFixBlankingFunc only after a
            // fully checked read.
            CFixBlankingFuncInfo DclFixBlankingFuncInfo = new CFixBlankingFuncInfo();
            // This object is filled by DataAnalyze and attached only when every read check has
            // passed.
            CFixBlankingFunc DclFixBlankingFunc = new CFixBlankingFunc();

            // Reads are fully checked and parsed. For writes, only the prefix and response code
            // are checked.
            if (false == DbWMode)
            {
                try
                {
                    // The prefix check runs first, so a reply of the wrong read/write kind never
                    // gets its response code examined.
                    DclFixBlankingFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFixBlankingFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFixBlankingFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (DclFixBlankingFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // Confirms the reply repeats the type, start address and item count of
                            // the read request.
                            DclFixBlankingFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (DclFixBlankingFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // Parsing and attaching happen together. If RefreshData throws,
                                // nothing is attached and the catch below sets the exception error
                                // code.
                                DataAnalyze(DsResCommand, ref DclFixBlankingFunc);
                                DclFixBlankingFuncInfo.SetFixBlankingFunc(DclFixBlankingFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception, for example Substring on a reply too short for the fixed
                    // offsets, ends up as this error code instead of propagating.
                    DclFixBlankingFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    DclFixBlankingFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFixBlankingFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // The response code is checked only if the write reply had the expected
                        // prefix.
                        DclFixBlankingFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclFixBlankingFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return DclFixBlankingFuncInfo;
        }
        /// <summary>
        /// MRC/SRCのチェック処理を行う
        /// </summary>
        /// <param name="DbWMode">Write.true:Write, false:Read</param>
        /// <param name="DstrCommand">確認対象のコマンド文字列</param>
        /// <returns>EErrorCode内のエラーコード</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            string DstrMrcSrcExpect = "";

            // 比較対象チェック文字を決定
            if (false == DbWMode)
            {
                DstrMrcSrcExpect = CstrMrcSrcRead;
            }
            else
            {
                DstrMrcSrcExpect = CstrMrcSrcWrite;
            }

            // MRC/SRCチェック
            string DstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // The comparison is ordinal and exact against the prefix for the requested mode.
            if (false == DstrMrcSrc.Equals(DstrMrcSrcExpect))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// 応答コマンドが正常応答か、異常応答かをチェックする
        /// </summary>
        /// <param name="DstrCommand">チェック対象のコマンド文字列</param>
        /// <returns>チェック結果(EErrorCode内のエラーコードが返却される)</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // The response code is cut from a fixed position and mapped by CAnalyzeResCode.
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }
        /// <summary>
        /// 応答コマンドのパラメータ種別・開始アドレス・項目数をチェックする
        /// </summary>
        /// <param name="DstrCommand">チェック対象の応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>EErrorCode内のエラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // The type length is counted twice plus the item-count length, which covers the type,
            // address and item-count fields only while the address field is as long as the type
            // field.
            string DstrResCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // This must stay the same as the header GetRequestCommand builds for a read.
            string DstrCmpCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (false == DstrResCmd.Equals(DstrCmpCmd))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// 固定ブランキング関連応答コマンドデータ部を解析(個別)
        /// </summary>
        /// <param name="DstrCommand">固定ブランキング関連応答コマンド</param>
        /// <param name="DclFixBlankingFunc">取得したデータ格納用変数</param>
        private static void DataAnalyze(string DstrCommand, ref CFixBlankingFunc DclFixBlankingFunc)
        {
            // The whole rest of the reply after the data start is taken, with no length check
            // here.
            string DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart);

            // The parsed object gets the data before the shared copy is written, so CIFUData
            // changes only if RefreshData succeeds.
            DclFixBlankingFunc.RefreshData(DstrExtractData);
            // Unlike the per-channel blanking data, this is one static field, and each successful
            // read overwrites it.
            CIFUData.DstrFixBlankingFunc = string.Copy(DstrExtractData);
        }
    }
}
