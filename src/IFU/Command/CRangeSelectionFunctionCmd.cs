/*
 * Builds and checks the parameter-area commands for the range-selection setting. Reads send only a
 * header; writes append the setting's data text. AnalyzeResCommand checks the destination prefix
 * and then the response code. On reads it also checks the echoed header, parses the payload into a
 * new CRangeSelectionFuncSetting and stores a raw copy in the static
 * CIFUData.DstrRangeSelectionFunction. The returned info object carries the error code, plus the
 * setting after a successful read.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;


namespace SDManager3.IFU.Command
{
    /// <summary>
    /// All members are static, so no instance of this class is used.
    /// </summary>
    public class CRangeSelectionFunctionCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count, sent in requests and expected in the response echo.
        /// </summary>
        private static string CstrItemCnt = "8004";
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value


        /// <summary>
        /// 範囲選択機能のリクエストコマンド作成
        /// </summary>
        /// <param name="DbWMode"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="CRangeSelectionFuncSetting"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType ,
            CRangeSelectionFuncSetting CRangeSelectionFuncSetting)
        {
            // Read: read prefix + type code + "0000" + "8004". Write: the same header with the
            // write prefix, followed by GetDataText.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt
                    + CRangeSelectionFuncSetting.GetDataText();
            }
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static CRangeSelectionFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The setting is attached to this info only after a successful read.
            CRangeSelectionFuncInfo RangeSelectionFunc = new CRangeSelectionFuncInfo();
            CRangeSelectionFuncSetting DclRangeSelectionFunc = new CRangeSelectionFuncSetting();

            // Read mode runs the checks in a chain, and the first stage that does not return
            // NORMAL ends the chain.
            if (!DbWMode)
            {
                try
                {
                    //通信先（Mrc/Src）チェック
                    RangeSelectionFunc.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (RangeSelectionFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        RangeSelectionFunc.SetErrorCode(CheckResponseCode(DsResCommand));

                        // The header echo is compared only after the response code passes.
                        if (RangeSelectionFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //コマンドチェック
                            RangeSelectionFunc.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            //エラーがない時
                            if (RangeSelectionFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ文解析
                                DataAnalyze(DsResCommand, ref DclRangeSelectionFunc);
                                // Only reached when every check passed, so on any error the info
                                // holds no setting from this response.
                                RangeSelectionFunc.SetRangeSelectionFunc(DclRangeSelectionFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions, such as a short or null response hitting Substring, become this
                    // code instead of propagating.
                    RangeSelectionFunc.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // Write responses are checked only for prefix and response code, and there is no
                // payload to parse.
                try
                {
                    //通信先（Mrc/Src）チェック
                    RangeSelectionFunc.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    //エラーがない時FAIL/PASSチェック
                    if (RangeSelectionFunc.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        RangeSelectionFunc.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    RangeSelectionFunc.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            // Callers must read the error code before using the setting.
            return RangeSelectionFunc;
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

            // The expected prefix follows the mode, so a read/write mismatch is reported as an
            // analysis error.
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
            // Interpretation of the response-code slice is delegated to CAnalyzeResCode.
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
            // Becomes the analysis error code when the echoed header differs.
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
        /// <param name="DclRangeSelectionFunc"></param>
        private static void DataAnalyze(string DstrCommand, ref CRangeSelectionFuncSetting DclRangeSelectionFunc)
        {

            // The payload is the rest of the response after CiReadResCmdDataStart, with no length
            // limit applied here.
            string strRangeSelectionFunction = DstrCommand.Substring(CiReadResCmdDataStart);

            DclRangeSelectionFunc.RefreshData(strRangeSelectionFunction);

            // Keeps an independent copy in shared static data, replaced on every successful read.
            CIFUData.DstrRangeSelectionFunction = string.Copy(strRangeSelectionFunction);

        }
    }
}
