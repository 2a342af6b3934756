/*
 * Reads the power-on accumulated time measurement from the parameter area; only read requests are
 * built here. GetRequestCommand joins the read MRC-SRC prefix, the looked-up parameter type, the
 * fixed start address and the item count. Both analyzers run the same three checks in order
 * (MRC-SRC, response code, echoed parameter type), each only while the error code is NORMAL. They
 * then decode the first 16 data characters into a CPowerOnTimeLogDtl. AnalyzeResCommand returns a
 * new info, while AnalyzeResCommandAnother writes into one the caller supplies and stores the
 * detail through a different setter.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// メンテナンス情報（電源ＯＮ時間積算計測結果）取得
    /// </summary>
    public class CMaintenanceInformationPowerONTimeLogCmd : CParamAreaCmd
    {
        /// <summary>
        /// リード開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リード数
        /// </summary>
        private static string CstrItemCnt = "8008";

        /// <summary>
        /// コマンドを取得
        /// </summary>
        /// <param name="DeCommandType">実行したコマンド処理</param>
        /// <returns></returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            string DstrCommand;

            // 参照コマンドの作成
            DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            return DstrCommand;
        }

        /// <summary>
        /// コマンド応答解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">実行したコマンド処理</param>
        /// <returns></returns>
        public static CPowerOnTimeLogDtlInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType, bool DbIntegrated)
        {
            // A new info is returned on every call; failures are reported through its error code,
            // not thrown.
            CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtlInfo = new CPowerOnTimeLogDtlInfo();

            // rMRC-SRC解析
            try {
                // Each step overwrites the error code and later steps are skipped once it is not
                // NORMAL, so the first failing step's code is the one returned.
                DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                    // 応答コードチェック
                    DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // parameter-typeの一致判定
                        DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            // データ解析
                            DataAnalyze(DsResCommand, ref DclPowerOnTimeLogDtlInfo, DbIntegrated);
                        }
                    }
                }
            } catch {
                // Exceptions inside the checks or parsing, such as Substring on a reply too short
                // for the fixed offsets or on a null reply, become
                // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                DclPowerOnTimeLogDtlInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
            return DclPowerOnTimeLogDtlInfo;
        }

        #region 解析

        /// <summary>
        /// ①ＭＲＣ−ＳＲＣのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns></returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // mrc-srcの判定
            string DstrMrcSrcRes = DstrCommand.Substring(CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);

            // Only the read prefix is accepted, matching the fact that GetRequestCommand only
            // builds read requests.
            if(false == DstrMrcSrcRes.Equals(CstrMrcSrcRead)) {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// ②応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns{EErrorCode}>-</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 応答コードの判定
            string DstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            // CAnalyzeResCode maps the extracted response-code text to the error code this step
            // returns.
            return CAnalyzeResCode.AnalyezResCode(DstrRes);
        }

        /// <summary>
        /// ③parameter-typeの一致判定
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns{EErrorCode}>-</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // 応答パラメータがSetCommandに送信したパラメータと一致するか判定
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // 参照ではReadとparam-type固定とする
            string DstrParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            // The echo must equal the parameter type plus the same start address and item count
            // that GetRequestCommand sent. The compared span is CiParamTypeLen twice plus
            // CiItemCntLen characters long.
            if(DstrParamType.Equals(DstrParam) == false) {

                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <param name="DclPowerOnTimeLogDtlInfo"></param>
        /// <param name="DbIntegrated"></param>
        private static void DataAnalyze(string DstrCommand, ref CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtlInfo, bool DbIntegrated)
        {
            string DstrData;
            CPowerOnTimeLogDtl DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();

            // 8*2 = 16 characters are taken from the data start, and anything beyond them is
            // ignored. A reply with fewer than 16 data characters throws here and is reported as
            // EX_ERROR by the caller.
            DstrData = DstrCommand.Substring(CiReadResCmdDataStart,8*2);
            // The caller's DbIntegrated flag goes straight to RefreshData; this class does not use
            // it otherwise.
            DclPowerOnTimeLogDtl.RefreshData(DbIntegrated,DstrData);
            // The detail is attached only here, after every check passed and parsing returned.
            DclPowerOnTimeLogDtlInfo.SetPowerOnTimeLogDtl(DclPowerOnTimeLogDtl);
        }
        #endregion 解析

        /// <summary>
        /// 帯不具合内容登録専用パラメータエリア事象発生積算時間計測結果取得
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">実行したコマンド処理</param>
        /// <param name="DbIntegrated"></param>
        /// <param name="DclPowerOnTimeLogDtlInfo"></param>
        public static void AnalyzeResCommandAnother(string DsResCommand, ECommandType DeCommandType, bool DbIntegrated, ref CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtlInfo)
        {
            // rMRC-SRC解析
            try {
                // The passed-in info's error code is overwritten at each step, so any code it held
                // before is replaced by this reply's outcome. The info must be non-null, since a
                // null would throw inside the try and again inside the catch.
                DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                    // 応答コードチェック
                    DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // parameter-typeの一致判定
                        DclPowerOnTimeLogDtlInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if(DclPowerOnTimeLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            // データ解析
                            DataAnalyzeAnother(DsResCommand, ref DclPowerOnTimeLogDtlInfo, DbIntegrated);
                        }
                    }
                }
            } catch {
                // As in AnalyzeResCommand, any exception is turned into
                // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR, here on the caller's info.
                DclPowerOnTimeLogDtlInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <param name="DclPowerOnTimeLogDtlInfo"></param>
        /// <param name="DbIntegrated"></param>
        private static void DataAnalyzeAnother(string DstrCommand, ref CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtlInfo, bool DbIntegrated)
        {
            string DstrData;
            CPowerOnTimeLogDtl DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();

            // This is the same 16-character slice as DataAnalyze; the two methods differ only in
            // which setter receives the result.
            DstrData = DstrCommand.Substring(CiReadResCmdDataStart, 8 * 2);
            DclPowerOnTimeLogDtl.RefreshData(DbIntegrated, DstrData);
            // The detail is stored with SetPowerOnTimeLogDtlEmt rather than SetPowerOnTimeLogDtl,
            // so this result does not go through the setter AnalyzeResCommand uses.
            DclPowerOnTimeLogDtlInfo.SetPowerOnTimeLogDtlEmt(DclPowerOnTimeLogDtl);
        }
    }
}
