/*
 * Builds read and write request strings for the external device monitoring parameter area, and
 * checks the replies the device sends back. GetRequestCommand joins the MRC/SRC prefix, the
 * parameter-type code looked up by command type, the start address and the item count, and adds
 * the setting's data text only when writing. AnalyzeResCommand runs CheckMrcSrc, then
 * CheckResponseCode, then, for reads only, CheckResCommand, and each step runs only while the one
 * before returned NORMAL. After that, DataAnalyze fills a CEDMSetting and also stores the raw data
 * part in the shared static CIFUData.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// The prefixes, field offsets and lengths, and the CdicParameterType lookup used below come
    /// from CParamAreaCmd. This class declares only its own item count and start address.
    /// </summary>
    public class CExternalDeviceMonitoringFunctionCmd : CParamAreaCmd
    {
        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8008";
        /// <summary>
        /// 読出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 要求コマンドを作成する
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclEDMSetting">外部機器モニタリング機能設定</param>
        /// <returns>作成した要求コマンド</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CEDMSetting DclEDMSetting)
        {
            // A read request carries only the header, so DclEDMSetting is not touched. A write
            // request adds its data text after the same header. There is no try/catch here, so a
            // failing parameter-type lookup, or a null setting on write, reaches the caller.
            if (false == DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclEDMSetting.GetDataText();
            }
        }
        /// <summary>
        /// 応答コマンドを解析
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DsResCommand">解析対象コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>解析結果オブジェクト</returns>
        public static CEDMSettingInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // Every path returns this fresh object. When a check fails, it carries only the error
            // code and no setting.
            CEDMSettingInfo DclEDMSettingInfo = new CEDMSettingInfo();
            // DataAnalyze fills this object, and it is attached to the result only after all three
            // read checks pass.
            CEDMSetting DclEDMSetting = new CEDMSetting();

            // A read reply gets all three checks and is then parsed. A write reply is checked only
            // for its prefix and response code, and nothing is parsed from it.
            if (false == DbWMode)
            {
                try
                {
                    // The prefix check runs first, so a reply of the wrong read/write kind is
                    // reported as an analysis error before its response code is looked at.
                    DclEDMSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclEDMSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclEDMSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (DclEDMSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // This checks that the reply repeats the parameter type, start address
                            // and item count that a read request sent.
                            DclEDMSettingInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (DclEDMSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref DclEDMSetting);
                                DclEDMSettingInfo.SetEDMSetting(DclEDMSetting);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception inside the checks or the parsing becomes this error code
                    // instead of reaching the caller. One example is Substring on a reply too
                    // short for the expected offsets.
                    DclEDMSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    DclEDMSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclEDMSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclEDMSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclEDMSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return DclEDMSettingInfo;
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
            // string.Equals is an exact ordinal match between the fixed-position prefix and the
            // prefix for the requested mode. Any difference gives the analysis error code.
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
            // The response code is cut from a fixed position. CAnalyzeResCode decides which
            // EErrorCode it maps to, including NORMAL.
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

            // One span covers the type, start address and item count. Its length is the type
            // length counted twice plus the item-count length, so it lines up with the expected
            // string only while the start-address field is as long as the type field.
            string DstrResCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // This is built from the same pieces GetRequestCommand uses for a read header, so a
            // change to that header must be made here as well.
            string DstrCmpCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (false == DstrResCmd.Equals(DstrCmpCmd))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// 外部機器モニタリング機能応答コマンドデータ部を解析
        /// </summary>
        /// <param name="DstrCommand">外部機器モニタリング機能応答コマンド</param>
        /// <param name="DclEDMSetting">取得データ格納用変数</param>
        private static void DataAnalyze(string DstrCommand, ref CEDMSetting DclEDMSetting)
        {
            // Everything from the data start to the end of the reply is taken, so no data length
            // is enforced here. What RefreshData accepts is what gets stored.
            string DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart);

            DclEDMSetting.RefreshData(DstrExtractData);
            // The raw text replaces the previous value in shared static CIFUData. This happens
            // only after RefreshData returns without throwing.
            CIFUData.DstrEDMSetting = string.Copy(DstrExtractData);
        }
    }
}
