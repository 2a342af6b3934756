/*
 * Builds and checks the parameter-area commands for the teach-in method setting. Requests are a
 * header for reads, or a header plus the setting's data text for writes. AnalyzeResCommand checks
 * the destination prefix and the response code, and for reads also the echoed header. A successful
 * read fills a new CTeachInMethodSetting from the payload and saves the raw text in the static
 * CIFUData.DstrTeachInMethodSetting. The returned info object holds the error code and, after a
 * successful read, the setting.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 感度調整方法
    /// </summary>
    public class CTeachInMethodCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count shared by the request header and the expected echo.
        /// </summary>
        private static string CstrItemCnt = "8004";
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value


        /// <summary>
        /// 感度調整方法のリクエストコマンド作成
        /// </summary>
        /// <param name="DbWMode"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="DclTeachInMethodSetting"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CTeachInMethodSetting DclTeachInMethodSetting)
        {
            // Read request: read prefix + type code + "0000" + "8004". Write request: the write
            // prefix, the same header fields, then GetDataText.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclTeachInMethodSetting.GetDataText();
            }
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static CTeachInMethodInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The setting is attached to this result only when a read passes every check.
            CTeachInMethodInfo TeachInMethodInfo = new CTeachInMethodInfo();
            CTeachInMethodSetting DclTeachInMethodSetting = new CTeachInMethodSetting();

            // Read checks are chained, and each runs only while the code is still NORMAL.
            if (!DbWMode)
            {
                try
                {
                    //通信先（Mrc/Src）チェック
                    TeachInMethodInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (TeachInMethodInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        TeachInMethodInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        // The echoed header is compared only after the response code passes.
                        if (TeachInMethodInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //コマンドチェック
                            TeachInMethodInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            //エラーがない時
                            if (TeachInMethodInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ文解析
                                DataAnalyze(DsResCommand, ref DclTeachInMethodSetting);
                                // Skipped on any error, so the info then carries no setting from
                                // this response.
                                TeachInMethodInfo.SetTeachInMethod(DclTeachInMethodSetting);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions, for example Substring on a null or short response, are reported
                    // as this code.
                    TeachInMethodInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // Writes verify just the prefix and response code, and nothing is parsed.
                try
                {
                    //通信先（Mrc/Src）チェック
                    TeachInMethodInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (TeachInMethodInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        TeachInMethodInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    TeachInMethodInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return TeachInMethodInfo;
        }

        /// <summary>
        /// 通信先対象（Mrc/Src）チェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns>
        /// EErrorCode
        /// </returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode rtn = EErrorCode.NORMAL;

            string strOrgMrcSrc = "";

            // The expected prefix matches the mode, so a response of the other mode fails the
            // check.
            if (!DbWMode)
            {
                strOrgMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strOrgMrcSrc = CstrMrcSrcWrite;
            }

            string strResMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            //チェック
            if (!strResMrcSrc.Equals(strOrgMrcSrc))
            {
                rtn = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rtn;
        }

        /// <summary>
        /// レスポンスチェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns></returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // The response-code slice is mapped to an EErrorCode by CAnalyzeResCode.
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }

        /// <summary>
        /// コマンドチェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns>
        /// EErrorCode
        /// </returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            // The analysis error code results from any mismatch in the echoed header.
            EErrorCode rtn = EErrorCode.NORMAL;

            //コマンド
            string strResCommand = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            //元コマンドを生成
            string strOrgCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            //データチェック
            if (!strResCommand.Equals(strOrgCommand))
            {
                rtn = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rtn;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <param name="DclTeachInMethodSetting"></param>
        private static void DataAnalyze(string DstrCommand, ref CTeachInMethodSetting DclTeachInMethodSetting)
        {

            // The payload runs from CiReadResCmdDataStart to the end of the response.
            string strTeachInMethodSetting = DstrCommand.Substring(CiReadResCmdDataStart);

            DclTeachInMethodSetting.RefreshData(strTeachInMethodSetting);

            // Stores a separate copy of the raw text in shared static data, overwritten on each
            // successful read.
            CIFUData.DstrTeachInMethodSetting = string.Copy(strTeachInMethodSetting);

        }
    }
}
