/*
 * Builds and checks the parameter-area commands that read or write the auto-restore setting.
 * GetRequestCommand joins a destination prefix, the parameter-type code, a start address and an
 * item count, and in write mode adds the setting's data text. AnalyzeResCommand runs a response
 * through staged checks: destination prefix, then response code, then (for reads only) the echoed
 * command header. When every check passes, DataAnalyze loads the payload into a fresh setting
 * object and keeps a raw copy in the static CIFUData.DstrAutoRestoreFunction. Results come back as
 * an info object that carries an error code and, after a successful read, the parsed setting.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;


namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 自動リストア機能コマンド
    /// </summary>
    public class CAutoRestoreFunctionCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count used in both the request and the expected echo in CheckResCommand, so a
        /// change here alters both together.
        /// </summary>
        private static string CstrItemCnt = "8004";
        /// <summary>
        /// Start address, which also appears in both the request header and the expected echo.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value

        /// <summary>
        /// 自動リストア機能情報のリクエストコマンド作成
        /// </summary>
        /// <param name="DbWMode"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="DclAutoRestoreFunc"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CAutoRestoreFunc DclAutoRestoreFunc)
        {
            // A read request is prefix + type code + "0000" + "8004" with no body. A write request
            // uses the write prefix and appends the setting's GetDataText output after the same
            // header.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclAutoRestoreFunc.GetDataText();
            }
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static CAutoRestoreFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The info object holds the error code. It receives the parsed setting only at the end
            // of a fully successful read.
            CAutoRestoreFuncInfo AutoRestoreFunc = new CAutoRestoreFuncInfo();
            CAutoRestoreFunc DclAutoRestoreFunc = new CAutoRestoreFunc();

            // On reads, each check runs only while the code set by the earlier step is still
            // NORMAL, so the first failing stage decides the returned code.
            if (!DbWMode)
            {
                try
                {
                    //通信先（Mrc/Src）チェック
                    AutoRestoreFunc.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (AutoRestoreFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        AutoRestoreFunc.SetErrorCode(CheckResponseCode(DsResCommand));

                        // The command echo is compared only after the device's response code has
                        // been accepted.
                        if (AutoRestoreFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //コマンドチェック
                            AutoRestoreFunc.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            //エラーがない時
                            if (AutoRestoreFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ文解析
                                DataAnalyze(DsResCommand, ref DclAutoRestoreFunc);
                                // The setting is attached only here, so a failed or write-mode
                                // analysis returns an info with no setting from this response.
                                AutoRestoreFunc.SetAutoRestoreFunc(DclAutoRestoreFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception maps to this code. That includes a null response, or a
                    // Substring call that throws ArgumentOutOfRangeException because the response
                    // is shorter than a fixed offset.
                    AutoRestoreFunc.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // Write responses are checked only for the write prefix and the response code. No
                // echo check or data parsing is done for them.
                try
                {
                    //通信先（Mrc/Src）チェック
                    AutoRestoreFunc.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (AutoRestoreFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        AutoRestoreFunc.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    AutoRestoreFunc.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            // The caller must check the error code before trusting the content.
            return AutoRestoreFunc;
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
            // Stays NORMAL unless the prefix differs.
            EErrorCode rtn = EErrorCode.NORMAL;

            string strOrgMrcSrc = "";

            if (!DbWMode)
            {
                // The expected prefix follows the mode, so a read response carrying the write
                // prefix, or the reverse, is rejected.
                strOrgMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strOrgMrcSrc = CstrMrcSrcWrite;
            }

            // The prefix slice comes from the CiMrcSrcStart/CiMrcSrcLen offsets defined in the
            // base class.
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
            // The mapping from the response-code slice to an EErrorCode is left entirely to
            // CAnalyzeResCode.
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
            // Mismatch of the echoed header gives the analysis error code.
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
        /// <param name="DclAutoRestoreFunc"></param>
        private static void DataAnalyze(string DstrCommand, ref CAutoRestoreFunc DclAutoRestoreFunc)
        {

            // Everything from CiReadResCmdDataStart to the end of the response is taken as the
            // payload, and its length is not checked here.
            string strAutoRestoreFunction = DstrCommand.Substring(CiReadResCmdDataStart);

            DclAutoRestoreFunc.RefreshData(strAutoRestoreFunction);

            // Keeps a separate string in static shared data, so other code can read the last raw
            // text. This is overwritten on every successful read.
            CIFUData.DstrAutoRestoreFunction = string.Copy(strAutoRestoreFunction);

        }
    }
}
