/*
 * Creates the read or write request for the DIPS switch stable-light threshold judgment parameter
 * and checks the reply, turning a read reply into a CStableLightThreshold. Every request starts
 * with the mode's MRCSRC prefix from CParamAreaCmd, followed by the CdicParameterType code and a
 * fixed start address and item count. A write request adds the threshold object's data text. The
 * reply is validated against a prefix and header rebuilt from the same mode and command type, so
 * AnalyzeResCommand must receive the values used for the request. Parsed read data is also kept as
 * text in the static CIFUData.DstrStableLightThreshold.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// DIPSスイッチ 定常光閾値判定情報要求／応答 要求／応答コマンド
    /// </summary>
    public class CStableLightThresholdCmd : CParamAreaCmd
    {
        /// <summary>
        /// 応答コマンド電文の文字列データ位置：アイテム数データ
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// Shared by GetRequestCommand and CheckResCommand: the header that is sent and the header
        /// a read reply must echo both come from these same two fields.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 要求コマンド電文の取得を行う
        /// </summary>
        /// <returns>送信する電文情報</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CStableLightThreshold CStableLightThreshold)
        {
            // Without write mode the threshold argument is unused, so null is accepted. With write
            // mode its GetDataText supplies the payload, and a null argument throws to the caller.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + CStableLightThreshold.GetDataText();
        }

        /// <summary>
        /// 受信した電文をIFUデータのクラスにセットする
        /// </summary>
        /// <param name="DsResCommand">応答コマンド情報</param>
        /// <returns>処理結果情報（IFUデータ）</returns>
        public static CStableLightThresholdInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CStableLightThresholdInfo infor = new CStableLightThresholdInfo();
            CStableLightThreshold clsStableLightThreshold = new CStableLightThreshold();

            if (!DbWMode)
            {
                // Three gated checks run in turn: the prefix, then the response code, then the
                // echoed header. A non-NORMAL result stops the chain and stays in infor.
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
                                DataAnalyze(DsResCommand, ref clsStableLightThreshold);
                                infor.SetStableLightThreshold(clsStableLightThreshold);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions are not rethrown, including out-of-range Substring calls on a
                    // short reply; the caller only sees EX_ERROR.
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // In write mode the reply is accepted once the prefix and response code pass. No
                // data is parsed, and infor holds no threshold object.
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
            // The expected prefix is picked from the mode, so the DbWMode passed here has to match
            // the one the request was built with.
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
            // Rebuilds the header from the parameter code, start address and item count. A reply
            // echoing anything else is treated as ANA_ERROR.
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
        /// <param name="DclsStableLightThreshold">すでに生成済みのDIPSスイッチ 定常光閾値判定情報クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CStableLightThreshold DclsStableLightThreshold)
        {
            //変数の作成
            string strData = "";
            // The rest of the reply from CiReadResCmdDataStart is the data. RefreshData fills the
            // caller's object from it, and a separate string copy goes into the static CIFUData
            // field, where it remains even if the analysis result is thrown away.
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            //DIPSスイッチ 定常光閾値判定情報クラスを解析
            DclsStableLightThreshold.RefreshData(strData);

            //DIPSスイッチ 定常光閾値判定情報関連の表示更新用の定数にセットする
            CIFUData.DstrStableLightThreshold = string.Copy(strData);
        }
    }
}
