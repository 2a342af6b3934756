/*
 * Builds read and write requests for the muting function parameter and validates the replies.
 * GetRequestCommand joins the mode's MRC-SRC prefix, the looked-up parameter type, the fixed start
 * address and the item count, adding the CMutFunc data text only in write mode. AnalyzeResCommand
 * checks MRC-SRC, then response code, then, for reads only, the echoed parameter type. Each step
 * runs only while the error code is NORMAL. A fully valid read reply is parsed into a new
 * CMutFunc, attached to the returned info, and its raw data text is cached in CIFUData.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// ミューティング機能
    /// </summary>
    internal class CMutingFunctionCmd : CParamAreaCmd
    {
        /// <summary>
        /// リード開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リード数
        /// </summary>
        private static string CstrItemCnt = "801C";

        /// <summary>
        /// The request text is the MRC-SRC prefix, parameter type, start address and item count, in
        /// that order. Write mode appends DclMutFunc.GetDataText(), so DclMutFunc is dereferenced
        /// only for writes.
        /// </summary>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CMutFunc DclMutFunc)
        {
            string DstrCommand;

            if(false == DbWMode) {
                // 参照コマンドの作成
                DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            } else {
                // wコマンドの作成
                DstrCommand = CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclMutFunc.GetDataText();
            }
            return DstrCommand;
        }

        /// <summary>
        /// Returns an info on every path, and problems with the reply surface as its error code. In
        /// read mode the parsed CMutFunc is attached only when all three checks return NORMAL.
        /// </summary>
        public static CMutFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CMutFuncInfo DclMutFuncInfo = new CMutFuncInfo();
            CMutFunc DclMutFunc = new CMutFunc();

            if(false == DbWMode) {
                // rMRC-SRC解析
                try {
                    // The first failing step's code stands, because later steps are skipped once
                    // the code is not NORMAL.
                    DclMutFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclMutFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclMutFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if(DclMutFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            // parameter-typeの一致判定
                            DclMutFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if(DclMutFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                                // データ解析
                                DataAnalyze(DsResCommand, ref DclMutFunc);
                                // Attached after parsing, so a parse exception leaves the info
                                // with EX_ERROR and no CMutFunc set.
                                DclMutFuncInfo.SetMutFunc(DclMutFunc);
                            }
                        }
                    }
                } catch {
                    // Short or null replies make Substring throw, and that lands here as
                    // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                    DclMutFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            } else {
                // wMRC-SRC解析
                try {
                    // Write replies are not compared with the parameter type and carry no data;
                    // the prefix and response code alone decide the result.
                    DclMutFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclMutFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclMutFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                } catch {
                    DclMutFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return DclMutFuncInfo;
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

            // The expected prefix matches the mode of the request, so a reply of the other mode
            // yields ANA_ERROR.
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
        /// <returns{EErrorCode}>-</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 応答コードの判定
            string DstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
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
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen+CiParamTypeLen+CiItemCntLen);
            // Rebuilt from the same constants as the request, so changing CstrReadStartAddr or
            // CstrItemCnt keeps the request and this check in step.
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
        /// <param name="DclMutFunc"></param>
        /// <returns></returns>
        private static void DataAnalyze(string DstrCommand, ref CMutFunc DclMutFunc)
        {
            // Takes all text from CiReadResCmdDataStart to the end of the reply as data.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            DclMutFunc.RefreshData(DstrData);
            // Cached only after RefreshData returns without throwing; string.Copy stores a
            // distinct instance of the text.
            CIFUData.DstrMutFunc = string.Copy(DstrData);
        }
        #endregion 解析
    }
}
