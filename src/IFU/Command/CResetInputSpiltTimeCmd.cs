/*
 * Builds and checks the parameter-area commands for the reset-input split-time setting.
 * GetRequestCommand produces a header-only read request, or a write request with the setting's
 * data text appended. AnalyzeResCommand verifies the destination prefix and the response code. On
 * reads it also verifies the echoed header, loads the remaining payload into a new
 * CResetInputSpiltTimeSetting and stores the raw text in the static
 * CIFUData.DstrResetInputSpiltTime. The caller gets an info object with the error code, and with
 * the setting only when a read fully succeeds.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 分割読取契機リセット機能
    /// </summary>
    public class CResetInputSpiltTimeCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count, used in both the request and the expected echo.
        /// </summary>
        private static string CstrItemCnt = "8004";
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value


        /// <summary>
        /// 分割読取契機リセット機能のリクエストコマンド作成
        /// </summary>
        /// <param name="DbWMode"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="DclInResetInputSpiltTime"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CResetInputSpiltTimeSetting DclInResetInputSpiltTime)
        {
            // Read request: read prefix + type code + "0000" + "8004". A write request uses the
            // write prefix and appends the setting's GetDataText.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclInResetInputSpiltTime.GetDataText();
            }
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static CResetInputSpiltTimeInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The result object starts without a setting. One is attached only at the end of a
            // clean read.
            CResetInputSpiltTimeInfo ResetInputSpiltTimeInfo = new CResetInputSpiltTimeInfo();
            CResetInputSpiltTimeSetting DclResetInputSpiltTimeSetting = new CResetInputSpiltTimeSetting();

            // Each read check runs only while the preceding one left the code at NORMAL.
            if (!DbWMode)
            {
                try
                {
                    //通信先（Mrc/Src）チェック
                    ResetInputSpiltTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (ResetInputSpiltTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        ResetInputSpiltTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        // The command echo check depends on the response code being accepted
                        // first.
                        if (ResetInputSpiltTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //コマンドチェック
                            ResetInputSpiltTimeInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            //エラーがない時
                            if (ResetInputSpiltTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ文解析
                                DataAnalyze(DsResCommand, ref DclResetInputSpiltTimeSetting);
                                // Not reached on any error, so a failed read returns no setting.
                                ResetInputSpiltTimeInfo.SetResetInputSpiltTime(DclResetInputSpiltTimeSetting);
                            }
                        }
                    }
                }
                catch
                {
                    // A null or too-short response throws from Substring and ends up here as the
                    // exception code.
                    ResetInputSpiltTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // For writes, only the prefix and the response code are examined.
                try
                {
                    //通信先（Mrc/Src）チェック
                    ResetInputSpiltTimeInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (ResetInputSpiltTimeInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        ResetInputSpiltTimeInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    ResetInputSpiltTimeInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            // The error code tells the caller whether the setting is present and valid.
            return ResetInputSpiltTimeInfo;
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

            // Reads expect the read prefix and writes the write prefix, and any other value fails.
            if (!DbWMode)
            {
                strOrgMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strOrgMrcSrc = CstrMrcSrcWrite;
            }

            // The prefix slice is taken at the base-class offsets CiMrcSrcStart and CiMrcSrcLen.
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
            // CAnalyzeResCode turns the response-code slice into an EErrorCode.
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
            // A differing header echo gives the analysis error code.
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
        /// <param name="DclResetInputSpiltTime"></param>
        private static void DataAnalyze(string DstrCommand, ref CResetInputSpiltTimeSetting DclResetInputSpiltTime)
        {

            // All characters after CiReadResCmdDataStart form the payload, and nothing checks
            // their count here.
            string strResetInputSpiltTime = DstrCommand.Substring(CiReadResCmdDataStart);

            DclResetInputSpiltTime.RefreshData(strResetInputSpiltTime);

            // Copies the raw text into static shared data, replacing the previous value on each
            // successful read.
            CIFUData.DstrResetInputSpiltTime = string.Copy(strResetInputSpiltTime);

        }
    }
}
