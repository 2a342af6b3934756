/*
 * Builds a read-only request for vibration detection data and splits the reply into X, Y and Z
 * axis values stored on a CVibrationDetectionData. The reply passes the same ordered checks as the
 * other commands (read prefix, response code, echoed header) before DataAnalyze slices three fixed
 * two-character fields from the data portion. The result is returned only through the info object,
 * and nothing is written to CIFUData.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 振動検出データモニタ
    /// </summary>
    public class CVibrationDetectionDataMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// Sent as the item count and expected back in the echoed header. DataAnalyze separately
        /// reads exactly three two-character fields, so the data layout it assumes is fixed in code
        /// rather than taken from this string.
        /// </summary>
        private static string CstrItemCnt = "8006";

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
        public static CVibrationDetectionDataInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CVibrationDetectionDataInfo infor = new CVibrationDetectionDataInfo();
            CVibrationDetectionData dipsw = new CVibrationDetectionData();

            // The checks are chained, so the first failing code is kept, and the axis values are
            // attached only when every check and the parse succeed.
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
                            infor.SetVibrationDetectionData(dipsw);
                        }
                    }
                }
            }
            catch
            {
                // A reply whose data portion is shorter than six characters makes a Substring in
                // DataAnalyze throw, and it ends up here as EX_ERROR, as does any other exception
                // in the chain.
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

            // Only the read prefix is accepted, since this command has no write form.
            string strMrcSrc = CstrMrcSrcRead;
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

            // Slice of the echoed parameter code, start address and item count, compared with
            // strDef below; any difference gives ANA_ERROR.
            string strRes =  DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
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
        /// <param name="DclsData">すでに生成済みの振動検出データクラス</param>
        private static void DataAnalyze(string DstrCommand, ref CVibrationDetectionData DclsData)
        {
            //変数の作成
            string strData = "";
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            // Each axis value is a fixed two characters wide, read in the order X, Y, Z from the
            // start of the data, and any characters after the sixth are ignored.
            int nDataStart = 0;
            int nDataLen = 2;

            //受信データをアイテム数に応じて3つに分割
            //Xaxis
            string StrXaxis = strData.Substring(nDataStart, nDataLen);
            DclsData.SetXAxis(StrXaxis);
            // Since X started at 0, setting the start to the field width gives 2, the same result
            // as advancing by it.
            nDataStart = nDataLen;

            //Yaxis
            string StrYaxis = strData.Substring(nDataStart, nDataLen);
            DclsData.SetYAxis(StrYaxis);
            // Advances to 4 for Z. For data "0A1B2C" this yields X "0A", Y "1B" and Z "2C".
            nDataStart += nDataLen;

            //Zaxis
            string StrZaxis = strData.Substring(nDataStart, nDataLen);    
            DclsData.SetZAxis(StrZaxis);
            nDataStart += nDataLen;
        }
    }
}
