/*
 * Handles the sensor synchronization method parameter. GetRequestCommand produces either a read
 * request or a write request carrying a CSynchronizationMethodFunc's data text, and
 * AnalyzeResCommand validates the reply. Both frames share one layout: the MRCSRC prefix for the
 * mode, the CdicParameterType code, then a fixed start address and item count. The reply is
 * compared with a prefix and header rebuilt from the mode and command type, so both must match
 * those used for the request. A successful read is parsed into a new CSynchronizationMethodFunc,
 * and its raw text is stored in the static CIFUData.DstrSynchronizationMethod.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// センサ同期方式要求／応答 要求／応答コマンド
    /// </summary>
    public class CSynchronizationMethodCmd : CParamAreaCmd
    {
        /// <summary>
        /// 応答コマンド電文の文字列データ位置：アイテム数データ
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// These two fields appear in every request header and must appear unchanged in the header
        /// of a read reply, otherwise CheckResCommand rejects it.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 要求コマンド電文の取得を行う
        /// </summary>
        /// <returns>送信する電文情報</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CSynchronizationMethodFunc DclSynchronizationMethodFunc)
        {
            // DclSynchronizationMethodFunc matters only for writes, and a read request is built
            // without touching it. A null object in write mode raises an exception that this
            // method lets through.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclSynchronizationMethodFunc.GetDataText();
        }

        /// <summary>
        /// 受信した電文をIFUデータのクラスにセットする
        /// </summary>
        /// <param name="DsResCommand">応答コマンド情報</param>
        /// <returns>処理結果情報（IFUデータ）</returns>
        public static CSynchronizationMethodFuncInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CSynchronizationMethodFuncInfo infor = new CSynchronizationMethodFuncInfo();
            CSynchronizationMethodFunc clsSynchronizationMethodFunc = new CSynchronizationMethodFunc();

            if (!DbWMode)
            {
                // Each step proceeds only on NORMAL, so the first failure code is the one kept.
                // The parsed object is set only after the header check passes and parsing
                // completes.
                try
                {
                    //MRCSRC部チェック
                    infor.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //応答コードチェック
                        infor.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //応答コマンドチェック
                            infor.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ解析
                                DataAnalyze(DsResCommand, ref clsSynchronizationMethodFunc);
                                infor.SetSynchronizationMethodFunc(clsSynchronizationMethodFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Converts any exception thrown inside the checks or the parse into EX_ERROR,
                    // such as a Substring past the end of a truncated reply.
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // A write reply needs only the right prefix and a NORMAL response code. The echoed
                // header is not checked, and no object is parsed or attached.
                try
                {
                    //MRCSRC部チェック
                    infor.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //応答コードチェック
                        infor.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return infor;
        }

        /// <summary>
        /// MRCSRC部チェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <returns>判定結果</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, string DstrCommand)
        {
            EErrorCode enumRet = EErrorCode.NORMAL;

            string strMrcSrc = "";
            // The expected prefix depends on DbWMode, so a mismatch between request mode and
            // analysis mode fails with ANA_ERROR.
            if (!DbWMode)
            {
                strMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strMrcSrc = CstrMrcSrcWrite;
            }
            string strCheckData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            if (!strCheckData.Equals(strMrcSrc))
            {
                enumRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return enumRet;
        }

        /// <summary>
        /// 応答コードチェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <returns>処理結果</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strErrorCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(strErrorCode);
        }

        /// <summary>
        /// 応答コマンドチェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <param name="DeCommandType">コマンドタイプ</param>
        /// <returns>判定結果</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode enumRet = EErrorCode.NORMAL;

            string strRes = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // Built from the same pieces the request used after its prefix. ANA_ERROR is returned
            // unless the echoed slice equals this string exactly.
            string strDef = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (!strRes.Equals(strDef))
            {
                enumRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return enumRet;
        }

        /// <summary>
        /// 読込データの解析を行う
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <param name="DclsSynchronizationMethodFunc">すでに生成済みのセンサ同期方式クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CSynchronizationMethodFunc DclsSynchronizationMethodFunc)
        {
            //変数の作成
            string strData = "";
            // Treats the reply from CiReadResCmdDataStart to its end as the data and hands it to
            // RefreshData on the caller's object. It also stores a separate copy in the static
            // CIFUData field.
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            //センサ同期方式クラスを解析
            DclsSynchronizationMethodFunc.RefreshData(strData);

            //同期方式関連の表示更新用の定数にセットする
            CIFUData.DstrSynchronizationMethod = string.Copy(strData);
        }
    }
}
