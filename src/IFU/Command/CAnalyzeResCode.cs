/*
 * Translates the four-character response code cut from an IFU reply into an EErrorCode. Matching
 * is an exact, case-sensitive string comparison, so "0000" yields NORMAL and only the listed codes
 * map to specific IFU_RES_CD values. Anything else, including an empty string, padded text or a
 * null input, reaches the default branch.
 */
using System;

using SDManager3.Common.Settings;
namespace SDManager3.IFU.Command
{
    /// <summary>
    /// レスポンスコードを解析するクラス
    /// </summary>
    public class CAnalyzeResCode
    {
        /// <summary>
        /// レスポンスコード解析に関するメソッド
        /// </summary>
        /// <param name="DstrResCode">[In]レスポンスコード</param>
        public static EErrorCode AnalyezResCode(String DstrResCode)
        {
            EErrorCode rerrErrorCode;

            switch (DstrResCode)
            {
                case "0000":
                    rerrErrorCode = EErrorCode.NORMAL;
                    break;
                case "0401":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_UNSP_CMD;
                    break;
                case "1001":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_CMD_LEN_OVER;
                    break;
                case "1002":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_CMD_LEN_SHORT;
                    break;
                case "1003":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_NUM_OF_ELE;
                    break;
                case "1101":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_AREA_TYPE_ERR;
                    break;
                case "1103":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_START_ADDR_OUT_RANGE;
                    break;
                case "1104":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_END_ADDR_OUT_RANGE;
                    break;
                case "1100":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_OTHER_PARAM_ERR;
                    break;
                case "2203":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_OPE_ERR;
                    break;
                case "2204":
                    rerrErrorCode = EErrorCode.IFU_RES_CD_CRC_CALC_ERR;
                    break;
                // IFU_RES_CD_NONE is distinct from NORMAL, so callers that test for NORMAL treat
                // an unrecognised code as a failure.
                default:
                    rerrErrorCode = EErrorCode.IFU_RES_CD_NONE;
                    break;
            }

            return rerrErrorCode;
        }
    }
}
