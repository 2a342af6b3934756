/*
 * Reads the momentary-stop log. This command only reads: every request uses the read prefix, and
 * responses must carry it. AnalyzeResCommand checks the destination prefix, then the response
 * code, then the echoed header. After that, DataAnalyze splits the payload into ten fixed-width
 * detail entries, wraps them in a CMomentaryStopLog and attaches it to the returned info object
 * together with the error code.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 瞬停処理ログ
    /// </summary>
    public class CMomentaryStopLogCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count, appearing in both the request and the expected echo.
        /// </summary>
        private static string CstrItemCnt = "8050";
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value


        /// <summary>
        /// 瞬停ログ情報のリクエストコマンド作成
        /// </summary>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // The request is header only: read prefix + type code + "0000" + "8050".
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <returns></returns>
        public static CMomentaryStopLogInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // Carries the error code. It receives the log only after all three checks pass.
            CMomentaryStopLogInfo MomentaryStopLogInfo = new CMomentaryStopLogInfo();

            // Each stage runs only while the code set by the earlier stage is NORMAL.
            try
            {
                //通信先（Mrc/Src）チェック
                MomentaryStopLogInfo.SetErrorCode(CheckMrcSrc(DsResCommand));

                //エラーがない時FAIL/PASSチェック
                if (MomentaryStopLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    //レスポンスチェック
                    MomentaryStopLogInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                    // The header echo is checked only once the device's response code is accepted.
                    if (MomentaryStopLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //コマンドチェック
                        MomentaryStopLogInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                        //エラーがない時
                        if (MomentaryStopLogInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //データ文解析
                            DataAnalyze(DsResCommand, ref MomentaryStopLogInfo);
                        }
                    }
                }
            }
            catch
            {
                // Any exception becomes this code. Examples are a null response, or a response too
                // short for the header offsets or for the ten entries.
                MomentaryStopLogInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return MomentaryStopLogInfo;
        }

        /// <summary>
        /// 通信先対象（Mrc/Src）チェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns>
        /// EErrorCode
        /// </returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode rtn = EErrorCode.NORMAL;

            // Only the read prefix is accepted, because this command has no write mode.
            string strResMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            //チェック
            if (!strResMrcSrc.Equals(CstrMrcSrcRead))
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
            // A mismatch in the echoed header yields the analysis error code.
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
        /// <param name="DclMometStopLogInfo"></param>
        private static void DataAnalyze(string DstrCommand, ref CMomentaryStopLogInfo DclMometStopLogInfo)
        {
            int iLoopCnt;
            string strMometStopLogDtl;
            CMomentaryStopLog MomentaryStopLog = new CMomentaryStopLog();

            List<CMomentaryStopLogDtl> listMometStopLogDtl = new List<CMomentaryStopLogDtl>();

            // Exactly ten entries of 16 characters. Entry i starts at CiReadResCmdDataStart +
            // i*16, so entry 9 spans +144 to +160 and the payload needs at least 160 characters.
            for(iLoopCnt = 0; iLoopCnt < 10;iLoopCnt++)
            {
                CMomentaryStopLogDtl MomentaryStopLogDtl = new CMomentaryStopLogDtl();
                strMometStopLogDtl = DstrCommand.Substring(CiReadResCmdDataStart + iLoopCnt * 16, 16);

                // Each entry is passed on as ASCII bytes. Encoding.ASCII replaces any non-ASCII
                // character with '?'.
                MomentaryStopLogDtl.RefreshData(Encoding.ASCII.GetBytes(strMometStopLogDtl));

                listMometStopLogDtl.Add(MomentaryStopLogDtl);
            }

            // The log object gets all ten entries, in payload order.
            MomentaryStopLog.SetMomentaryStopLogDtl(listMometStopLogDtl);

            // Attaches the log to the caller's info object, which was passed by ref.
            DclMometStopLogInfo.SetMomentaryStopLog(MomentaryStopLog);
        }
    }
}
