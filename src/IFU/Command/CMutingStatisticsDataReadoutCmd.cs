/*
 * Reads muting statistics records from the parameter area in pages. GetRequestCommand computes a
 * start address from the read index and stores it, together with the caller's item count, in
 * static fields. CheckResCommand later compares the reply's echo against those same fields. Each
 * AnalyzeResCommand must therefore follow the GetRequestCommand whose reply it analyses, with no
 * other request of this class built in between. After the three checks pass, and only when
 * IsDataAnalysis is set, the data text is cut into 48-character records, each turned into a
 * CMutStatisticsDataDtl carrying its sequence number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// ミューティング統計データ吸
    /// </summary>
    internal class CMutingStatisticsDataReadoutCmd : CParamAreaCmd
    {
        /// <summary>
        /// These fields are shared across calls rather than held per request: GetRequestCommand
        /// sets them and CheckResCommand reads them.
        /// </summary>
        private static string DstrItemCnt;
        private static string DstrReadStartAddr;

        public static string GetRequestCommand(ECommandType DeCommandType, int DiInReadCnt, string DstrInItemCnt)
        {
            // The start address advances by 240 per read, formatted as four uppercase hex digits.
            // Read index 0 gives "0000", 1 gives "00F0" and 2 gives "01E0".
            DstrReadStartAddr = (240*DiInReadCnt).ToString("X4");
            // The item count text is sent exactly as given and is compared verbatim against the
            // reply's echo by CheckResCommand.
            DstrItemCnt = DstrInItemCnt;
            string DstrCommand;

            // 参照コマンドの作成
            DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + DstrReadStartAddr + DstrItemCnt;

            return DstrCommand;
        }

        /// <summary>
        /// Returns an info in every case. When IsDataAnalysis is false, a passing reply only
        /// confirms the checks and no statistics data is set.
        /// </summary>
        public static CMutStatisticsDataInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType, bool IsDataAnalysis, int DiReadCnt, int DiLastDataCnt)
        {
            CMutStatisticsDataInfo DclMutStatisticsDataInfo = new CMutStatisticsDataInfo();

            // rMRC-SRC解析
            try {
                // Each step runs only while the previous one left the code NORMAL, so the first
                // failure decides the result.
                DclMutStatisticsDataInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if(DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                    // 応答コードチェック
                    DclMutStatisticsDataInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if(DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // parameter-typeの一致判定
                        DclMutStatisticsDataInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if(DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            if(IsDataAnalysis) {
                                CMutStatisticsData DclMutStatisticsData = new CMutStatisticsData();
                                List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();

                                // データ解析
                                string DstrData = DsResCommand.Substring(CiReadResCmdDataStart);

                                // 読み込み回数ループ
                                for(int i=0,iLen=(DiReadCnt - 1)*10 + DiLastDataCnt/24; i<iLen; i++) {
                                    // Record i starts at character i*48 and is 48 characters long.
                                    // The count uses integer division: DiReadCnt 2 and
                                    // DiLastDataCnt 50 give 10 + 2 = 12 records, which needs at
                                    // least 576 data characters. Fewer characters make Substring
                                    // throw. A count of zero or less skips the loop and sets no
                                    // data.
                                    string DstrRes = DstrData.Substring(i*24*2, 48);

                                    // The loop index becomes the record's sequence number, so
                                    // numbering starts at 0 on every call.
                                    DataAnalyze((uint)i, DstrRes, ref DlstMutStatisticsDataDtl);
                                    DclMutStatisticsData.SetMutStatisticsDataDtl(DlstMutStatisticsDataDtl);
                                    // The same data object and list are set on each pass, so after
                                    // the loop the info holds every record parsed.
                                    DclMutStatisticsDataInfo.SetMutStatisticsData(DclMutStatisticsData);
                                }
                            }
                        }
                    }
                }
            } catch {
                // Any exception, including a short slice in the loop, replaces the error code with
                // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR. Records set before the failure remain
                // attached to the info.
                DclMutStatisticsDataInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
            return DclMutStatisticsDataInfo;
        }

        #region 解析

        /// <summary>
        /// ①ＭＲＣ−ＳＲＣのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns></returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // mrc-srcの判定
            string DstrMrcSrcRes = DstrCommand.Substring(CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);

            if(false == DstrMrcSrcRes.Equals(CParamAreaCmd.CstrMrcSrcRead)) {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// ②応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns{EErrorCode}>-</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 応答コードの判定
            string DstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(DstrRes);
        }

        /// <summary>
        /// ③parameter-typeの一致判定
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns{EErrorCode}>-</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // 応答パラメータがSetCommandに送信したパラメータと一致するか判定
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // 参照ではReadとparam-type固定とする
            string DstrParam = CdicParameterType[DeCommandType] + DstrReadStartAddr + DstrItemCnt;

            // Compares against the static address and count from the latest GetRequestCommand, so
            // a reply to any other request fails with ANA_ERROR.
            if(DstrParamType.Equals(DstrParam) == false) {

                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DuiSeq">データ連番</param>
        /// <param name="DstrData">パラメータエリア応答データ</param>
        /// <param name="DlstMutStatisticsDataDtl">タイムスタンプ情報一覧</param>
        private static void DataAnalyze(uint DuiSeq, string DstrData, ref List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl)
        {
            CMutStatisticsDataDtl DclMutStatisticsDataDtl = new CMutStatisticsDataDtl();

            // データ連番
            DclMutStatisticsDataDtl.SetDataSeq(DuiSeq);
            // Encoding.ASCII.GetBytes turns each of the 48 text characters into one byte, so
            // RefreshData receives the characters' codes rather than hex-decoded values.
            DclMutStatisticsDataDtl.RefreshData(Encoding.ASCII.GetBytes(DstrData));
            DlstMutStatisticsDataDtl.Add(DclMutStatisticsDataDtl);
        }
        #endregion 解析
    }
}
