/*
 * Produces the read or write request frame for the external test function operation parameter and
 * validates the device's reply, parsing a read reply into a CExternalTestFunc. The request is the
 * MRCSRC prefix for the mode, the CdicParameterType code, and a fixed start address and item
 * count. In write mode the object's GetDataText output follows. AnalyzeResCommand needs the same
 * DbWMode and command type as the request, because it checks the reply against a prefix and header
 * built from them. On a successful read the raw data text is also saved to the static
 * CIFUData.DstrExternalTestFunc.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 外部試験機能操作要求／応答 要求／応答コマンド
    /// </summary>
    public class CExternalTestFunctionCmd : CParamAreaCmd
    {
        /// <summary>
        /// 応答コマンド電文の文字列データ位置：アイテム数データ
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// Appended to every request after the parameter code and required verbatim in the read
        /// reply's echoed header, so request and check stay consistent only while both use these
        /// fields.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 要求コマンド電文の取得を行う
        /// </summary>
        /// <returns>送信する電文情報</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CExternalTestFunc DclInExternalTestFunc)
        {
            // Read requests ignore DclInExternalTestFunc entirely. Only the write branch calls
            // GetDataText on it, which throws if the object is null, since no catch surrounds this
            // method.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclInExternalTestFunc.GetDataText();
        }

        /// <summary>
        /// 受信した電文をIFUデータのクラスにセットする
        /// </summary>
        /// <param name="DsResCommand">応答コマンド情報</param>
        /// <returns>処理結果情報（IFUデータ）</returns>
        public static CExternalTestFuncInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CExternalTestFuncInfo infor = new CExternalTestFuncInfo();
            CExternalTestFunc clsExternalTestFunc = new CExternalTestFunc();

            if (!DbWMode)
            {
                // The prefix, response-code and header checks run in that order, each gated on
                // NORMAL from the last, so the first failure is what the caller sees.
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
                                DataAnalyze(DsResCommand, ref clsExternalTestFunc);
                                infor.SetExternalTestFunc(clsExternalTestFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception from slicing or parsing is reported as EX_ERROR instead of
                    // escaping, for example a reply too short for the offsets.
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // For write replies only the prefix and response code are verified.
                // CheckResCommand and DataAnalyze do not run, and no CExternalTestFunc is set on
                // infor.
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
            // The expected prefix is picked by DbWMode, so a read reply checked in write mode, or
            // the reverse, fails here with ANA_ERROR.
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

            // Cuts out the header the device echoes after the response code. It must equal strDef
            // exactly, so the slice length has to match that string's length.
            string strRes = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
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
        /// <param name="DclExternalTestFunc">すでに生成済みの外部試験機能クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CExternalTestFunc DclExternalTestFunc)
        {
            //変数の作成
            string strData = "";
            // Takes the whole remainder of the reply as data and parses it with RefreshData into
            // the caller's object. It also copies the text into the static CIFUData field before
            // AnalyzeResCommand attaches the object.
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            //外部試験機能操作情報クラスを解析
            DclExternalTestFunc.RefreshData(strData);

            //静電的外力操作情報(静電ノイズ)の表示更新用の定数にセットする
            CIFUData.DstrExternalTestFunc = string.Copy(strData);
        }
    }
}
