/*
 * Builds a read-only request for the DIPS short/long-press judgment time parameter and parses the
 * reply into a CDipSWPushSWValue. GetRequestCommand joins the CParamAreaCmd read prefix, the
 * CdicParameterType code, and a fixed start address and item count. AnalyzeResCommand then checks
 * the reply's prefix, response code and echoed header, in that order, before parsing. This command
 * has no write mode, and unlike the backup/restore command it does not copy the parsed text into
 * CIFUData.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// DIPS短押し長押し判定時間(測定対象) 要求／応答コマンド設定
    /// </summary>
    public class CDipSWPushSWValueCmd : CParamAreaCmd
    {
        /// <summary>
        /// 応答コマンド電文の文字列データ位置：アイテム数データ
        /// </summary>
        private static string CstrItemCnt = "8002";

        /// <summary>
        /// Used both to build the request and, in CheckResCommand, as the header the reply must
        /// echo, so the two uses must stay in step.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 要求コマンド電文の取得を行う
        /// </summary>
        /// <returns>送信する電文情報</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 受信した電文をIFUデータのクラスにセットする
        /// </summary>
        /// <param name="DsResCommand">応答コマンド情報</param>
        /// <returns>処理結果情報（IFUデータ）</returns>
        public static CDipSWPushSWValueInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CDipSWPushSWValueInfo infor = new CDipSWPushSWValueInfo();
            CDipSWPushSWValue dipsw = new CDipSWPushSWValue();

            // The checks are chained: a non-NORMAL code from one stops the rest, and dipsw is
            // attached to infor only when all three pass and parsing finishes.
            try
            {
                //MRCSRC部チェック
                infor.SetErrorCode(CheckMrcSrc(DsResCommand));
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
                            DataAnalyze(DsResCommand, ref dipsw);
                            infor.SetDipSWPushSWValue(dipsw);
                        }
                    }
                }
            }
            catch
            {
                // Catches every exception from the chain and turns it into EX_ERROR, including a
                // short or null reply making Substring fail.
                infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return infor;
        }

        /// <summary>
        /// MRCSRC部チェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <returns>判定結果</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode enumRet = EErrorCode.NORMAL;

            string strMrcSrc = CstrMrcSrcRead;
            // Always compares against the read prefix, because this command has only a read form.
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

            string strRes =  DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected header is rebuilt from the same parts GetRequestCommand sends after the
            // prefix. Any difference in parameter code, start address or item count yields
            // ANA_ERROR.
            string strDef = CdicParameterType[DeCommandType]  + CstrReadStartAddr + CstrItemCnt;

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
        /// <param name="DclDipSWPushSWValue">すでに生成済みのDIPS短押し長押し判定時間クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CDipSWPushSWValue DclDipSWPushSWValue)
        {
            //変数の作成
            string strData = "";
            // The data is the tail of the reply from CiReadResCmdDataStart onward. RefreshData
            // decides how it splits into fields, and an exception there is caught by
            // AnalyzeResCommand.
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            //DIPS短押し長押し判定時間(測定対象) クラスを解析
            DclDipSWPushSWValue.RefreshData(strData);
        }
    }
}
