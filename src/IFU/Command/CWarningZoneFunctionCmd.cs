/*
 * Reads or writes the warning-zone function setting of one channel in the parameter area, with
 * DbWMode choosing write. Both modes use address "0000" and item count "8004", and a write uses
 * the write source code and appends the setting's text from GetDataText. For a read,
 * AnalyzeResCommand checks the source, response code and echo. It then parses everything after the
 * data start into a new CWarningZoneFunc and also stores that text in CIFUData.DstrWarningZoneFunc
 * for the channel. For a write, it checks only the source and response code.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 警告ゾーン機能コマンドクラス
    /// </summary>
    class CWarningZoneFunctionCmd : CParamAreaCmd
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
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CWarningZoneFunc DclWarningZoneFunc, int DiChannel)
        {
            // In read mode DclWarningZoneFunc is not touched, so it may be null; in write mode it
            // must not be null.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt +
                    DclWarningZoneFunc.GetDataText();
            }
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <returns>CWarningZoneFuncInfo</returns>
        public static CWarningZoneFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel)
        {
            CWarningZoneFuncInfo clWarningZoneFuncInfo = new CWarningZoneFuncInfo();
            // This object is created on every call but attached to the result only after a read
            // that passes all checks, so write results and failed reads carry no zone function.
            CWarningZoneFunc clWarningZoneFunc = new CWarningZoneFunc(DiChannel);

            if (!DbWMode)
            {
                try
                {
                    clWarningZoneFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (clWarningZoneFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clWarningZoneFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (clWarningZoneFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            clWarningZoneFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (clWarningZoneFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref clWarningZoneFunc, DiChannel);
                                clWarningZoneFuncInfo.SetWarningZoneFunc(clWarningZoneFunc);
                            }
                        }
                    }
                }
                catch
                {
                    clWarningZoneFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply is checked only for the write source code and the response
                    // code; the echoed type, address and count are not compared, and no data is
                    // parsed.
                    clWarningZoneFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (clWarningZoneFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clWarningZoneFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    clWarningZoneFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return clWarningZoneFuncInfo;
        }

        /// <summary>
        /// MRCソース確認
        /// </summary>
        /// <param name="DstrCommand">コマンド</param>
        /// <returns>エラーコード（正常：NORMAL、異常：異常内容）</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode eType = EErrorCode.NORMAL;

            string strMrc;
            // The expected source follows the mode, so a read reply carrying the write source, or
            // the reverse, gets the analysis code.
            if (!DbWMode)
            {
                strMrc = CstrMrcSrcRead;
            }
            else
            {
                strMrc = CstrMrcSrcWrite;
            }

            string strCmp = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!strCmp.Equals(strMrc))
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

            string strCmp = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The echo is compared with type code + "0000" + "8004", the same fields the read
            // request sent.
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
        private static void DataAnalyze(string DstrCommand, ref CWarningZoneFunc DclWarningZoneFunc, int DiChannel)
        {
            string strDgtWork;

            // The whole remainder from the data start is taken with no fixed length, so the parsed
            // text includes any trailing characters of the reply.
            strDgtWork = DstrCommand.Substring(CiReadResCmdDataStart);

            DclWarningZoneFunc.RefreshData(strDgtWork);

            // DiChannel indexes a shared static array. A channel outside its bounds throws after
            // RefreshData has run, so the caller's catch sets the exception code and the zone
            // function is never attached to the result.
            CIFUData.DstrWarningZoneFunc[DiChannel] = string.Copy(strDgtWork);
        }
    }
}
