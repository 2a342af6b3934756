/*
 * Reads the muting statistics monitor value from the parameter area with a fixed read request.
 * GetRequestCommand joins the read MRC-SRC prefix, the looked-up parameter type, the fixed start
 * address and the item count. AnalyzeResCommand runs the MRC-SRC, response-code and echo checks in
 * order, each only while the error code is NORMAL. It then decodes one 48-character record into
 * the info's statistics list with sequence number 0. Failures come back as the info's error code
 * rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// ミューティング統計データモニタ
    /// </summary>
    internal class CMutingStatisticsMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// リード開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リード数
        /// </summary>
        private static string CstrItemCnt = "8018";

        /// <summary>
        /// Only a read request is built here; there is no write form.
        /// </summary>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            string DstrCommand;

            // 参照コマンドの作成
            DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            return DstrCommand;
        }

        public static CMutStatisticsDataInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // A new info is created per call, so the list DataAnalyze appends to starts from what
            // the info's constructor provides and gains one record on a successful parse.
            CMutStatisticsDataInfo DclMutStatisticsDataInfo = new CMutStatisticsDataInfo();

            // rMRC-SRC解析
            try
            {
                // The first failing step's code is the one returned, since later steps are
                // skipped.
                DclMutStatisticsDataInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // 応答コードチェック
                    DclMutStatisticsDataInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // parameter-typeの一致判定
                        DclMutStatisticsDataInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (DclMutStatisticsDataInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref DclMutStatisticsDataInfo);
                        }
                    }
                }
            }
            catch
            {
                // Exceptions, such as Substring on a reply shorter than the expected offsets,
                // become IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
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

            // Only the read prefix is valid, matching the read-only request this class builds.
            if (false == DstrMrcSrcRes.Equals(CParamAreaCmd.CstrMrcSrcRead))
            {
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
            string DstrParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            // The echo must match the parameter type plus the same constant address and item count
            // the request used.
            if (DstrParamType.Equals(DstrParam) == false)
            {

                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <param name="DclMutStatisticsDataInfo"></param>
        /// <returns></returns>
        private static void DataAnalyze(string DstrCommand, ref CMutStatisticsDataInfo DclMutStatisticsDataInfo)
        {
            string DstrData;
            CMutStatisticsDataDtl DclMutStatisticsDataDtl = new CMutStatisticsDataDtl();
            // Works on the objects already held by the info rather than new ones. A null from
            // either getter would throw inside AnalyzeResCommand's try and be reported as
            // EX_ERROR.
            CMutStatisticsData DclMutStatisticsData = DclMutStatisticsDataInfo.GetMutStatisticsData();
            List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = DclMutStatisticsData.GetMutStatisticsDataDtl();
            
            // Takes 8*3*2 = 48 characters, the same width the statistics readout uses per record.
            // Extra data is ignored, and fewer than 48 characters throws.
            DstrData = DstrCommand.Substring(CiReadResCmdDataStart, 8*3*2);
            // データ連番
            DclMutStatisticsDataDtl.SetDataSeq(0);
            // ASCII.GetBytes gives one byte per character, so RefreshData gets 48 character codes.
            DclMutStatisticsDataDtl.RefreshData(Encoding.ASCII.GetBytes(DstrData));
            DlstMutStatisticsDataDtl.Add(DclMutStatisticsDataDtl);
            // The list and the data object are set back on their owners explicitly after the
            // append.
            DclMutStatisticsData.SetMutStatisticsDataDtl(DlstMutStatisticsDataDtl);
            DclMutStatisticsDataInfo.SetMutStatisticsData(DclMutStatisticsData);
        }
        #endregion 解析
    }
}
