/*
 * Reads the sensor connection count from the device's parameter area, using the read framing
 * shared through CParamAreaCmd. The request is the read source code, the parameter-type code for
 * the command type, start address "0000" and item count "8004". AnalyzeResCommand runs three
 * checks in order: source code, response code, then the echoed type, address and count. It parses
 * the two-character count only when all three pass, and the first failing check's code stays on
 * the result.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// センサ総接続本数コマンドクラス
    /// </summary>
    class CTotalSensorConnectionCountCmd : CParamAreaCmd
    {
        #region 送信用
        /// <summary>
        /// データ項目数
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// 読み出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        #endregion

        /// <summary>
        /// 要求コマンド作成
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // Throws KeyNotFoundException if CdicParameterType has no entry for the command type.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>CSensorConnCnt</returns>
        public static CSensorConnCnt AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            CSensorConnCnt clSensorConnCnt = new CSensorConnCnt();

            try
            {
                clSensorConnCnt.SetErrorCode(CheckMrcSrc(DsResCommand));
                // Each later check runs only while the code is still NORMAL, and each SetErrorCode
                // overwrites the previous code.
                if (clSensorConnCnt.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    clSensorConnCnt.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (clSensorConnCnt.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clSensorConnCnt.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (clSensorConnCnt.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref clSensorConnCnt);
                        }
                    }
                }
            }
            catch
            {
                // Short replies that make Substring throw and unknown command types both end here,
                // reported as the exception code instead of the analysis code.
                clSensorConnCnt.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return clSensorConnCnt;
        }

        // 以下、サブルーチン
        /// <summary>
        /// MRCソース確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            string strCmp = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // The reply must begin with the same read source code the request used.
            if (!strCmp.Equals(CstrMrcSrcRead))
            {
                eType = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// 応答コード確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strCmp = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strCmp);
        }

        /// <summary>
        /// 応答コマンド確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            // The slice length counts the parameter-type length twice plus the item-count length,
            // so the echoed start address lines up only if it is as long as the type code.
            string strCmp = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            string strChkOrg = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!strCmp.Equals(strChkOrg))
            {
                eType = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eType;
        }

        /// <summary>
        /// 応答コマンドの読み込みデータ部解析
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        private static void DataAnalyze(string DstrCommand, ref CSensorConnCnt DclSensorConnCnt)
        {
            // Only the first two characters of the data part are taken, and they are handed to
            // SetConnCnt as text.
            string strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart, 2);
            DclSensorConnCnt.SetConnCnt(strDgtWork);
        }
    }
}
