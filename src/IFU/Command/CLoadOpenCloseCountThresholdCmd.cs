/*
 * Builds the parameter-area request for the load open/close count threshold and validates the
 * device's reply. GetRequestCommand joins the read or write MRC-SRC prefix, the looked-up
 * parameter type, the fixed start address and the item count, and in write mode appends the value
 * text from the supplied CLoadOpenCloseCnt. AnalyzeResCommand checks the reply in a fixed order:
 * MRC-SRC, then response code, then the echoed parameter type. Each step runs only while the error
 * code is still NORMAL. A read reply that passes all three checks is parsed into a new
 * CLoadOpenCloseCnt, and its raw data text is also cached in CIFUData.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 負荷開閉回数しきい値
    /// </summary>
    internal class CLoadOpenCloseCountThresholdCmd : CParamAreaCmd
    {
        /// <summary>
        /// リード開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リード数
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// コマンドを取得
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DeCommandType"></param>
        /// <param name="DclLoadOpenCloseCnt"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CLoadOpenCloseCnt DclLoadOpenCloseCnt)
        {
            string DstrCommand;

            // Read mode sends only the header, so DclLoadOpenCloseCnt is dereferenced only in
            // write mode.
            if(false == DbWMode) {
                // 参照コマンドの作成
                DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            } else {
                // wコマンドの作成
                DstrCommand = CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclLoadOpenCloseCnt.GetDataText();
            }
            return DstrCommand;
        }

        /// <summary>
        /// コマンドに対する応答解析
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DsResCommand">パラメータエリア応答コマンド</param>
        /// <param name="DeCommandType">実行したコマンド処理</param>
        /// <returns></returns>
        public static CLoadOpenCloseCntInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The info object is returned on every path, so callers read success or failure from
            // its error code rather than from an exception.
            CLoadOpenCloseCntInfo DclLoadOpenCloseCntInfo = new CLoadOpenCloseCntInfo();
            // SetLoadOpenCloseCnt is called only after every read check passes, so on any failure
            // the info never receives this object.
            CLoadOpenCloseCnt DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();

            if(false == DbWMode) {
                // rMRC-SRC解析
                try {
                    // Each check overwrites the error code and the next runs only if it is NORMAL,
                    // so the first failing step decides the returned code.
                    DclLoadOpenCloseCntInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclLoadOpenCloseCntInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclLoadOpenCloseCntInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if(DclLoadOpenCloseCntInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            // parameter-typeの一致判定
                            DclLoadOpenCloseCntInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if(DclLoadOpenCloseCntInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                                // データ解析
                                DataAnalyze(DsResCommand, ref DclLoadOpenCloseCnt);

                                // Attaching happens after DataAnalyze returns, so if parsing
                                // throws, the info gets the EX_ERROR code and no data.
                                DclLoadOpenCloseCntInfo.SetLoadOpenCloseCnt(DclLoadOpenCloseCnt);
                            }
                        }
                    }
                } catch {
                    // Any exception in the steps, for example Substring on a reply shorter than
                    // the expected offsets or on a null reply, is reported as
                    // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR instead of propagating.
                    DclLoadOpenCloseCntInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            } else {
                // wMRC-SRC解析
                try {
                    // A write reply carries no data to parse and is not compared against the
                    // parameter type. Only the MRC-SRC prefix and the response code decide the
                    // result.
                    DclLoadOpenCloseCntInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclLoadOpenCloseCntInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclLoadOpenCloseCntInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                } catch {
                    DclLoadOpenCloseCntInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return DclLoadOpenCloseCntInfo;
        }

        #region 解析

        /// <summary>
        /// ①ＭＲＣ−ＳＲＣのチェック
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns></returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            string DstrMrcSrc;

            // The expected prefix follows the mode, so a read reply to a write request, or the
            // reverse, fails with IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR.
            if(false == DbWMode) {
                DstrMrcSrc = CstrMrcSrcRead;
            } else {
                DstrMrcSrc = CstrMrcSrcWrite;
            }

            // mrc-srcの判定
            string DstrMrcSrcRes = DstrCommand.Substring(CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);

            if(false == DstrMrcSrcRes.Equals(DstrMrcSrc)) {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// ②応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns>-</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 応答コードの判定
            string DstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            // CAnalyzeResCode maps the extracted response-code text, and its result becomes this
            // step's error code directly.
            return CAnalyzeResCode.AnalyezResCode(DstrRes);
        }

        /// <summary>
        /// ③parameter-typeの一致判定
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns>-</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // 応答パラメータがSetCommandに送信したパラメータと一致するか判定
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen+CiParamTypeLen+CiItemCntLen);
            // The expected echo is rebuilt from the same pieces GetRequestCommand used, minus the
            // MRC-SRC prefix and data. Changing the start address or item count constants
            // therefore changes the request and this check together.
            string DstrParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if(DstrParamType.Equals(DstrParam) == false) {

                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <param name="DclLoadOpenCloseCnt"></param>
        private static void DataAnalyze(string DstrCommand, ref CLoadOpenCloseCnt DclLoadOpenCloseCnt)
        {
            // Everything from CiReadResCmdDataStart to the end of the reply is treated as data,
            // with no length limit.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            DclLoadOpenCloseCnt.RefreshData(DstrData);
            // RefreshData runs first, so the CIFUData cache is updated only when parsing did not
            // throw. string.Copy stores a separate string instance.
            CIFUData.DstrLoadOpenCloseCnt = string.Copy(DstrData);
        }
        #endregion 解析
    }
}
