/*
 * Builds read and write requests for a muting zone parameter and validates the replies for one
 * channel. GetRequestCommand joins the mode's MRC-SRC prefix, the looked-up parameter type, the
 * fixed start address and the item count, plus the CMutZone data text for writes.
 * AnalyzeResCommand runs the MRC-SRC and response-code checks, and for reads the echo check, each
 * only while the error code is NORMAL. A valid read reply is parsed into a CMutZone built for the
 * given channel. Its raw text is cached in CIFUData under that channel index.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// ミューティングゾーン
    /// </summary>
    internal class CMutingZoneCmd : CParamAreaCmd
    {
        /// <summary>
        /// リード開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// リード数
        /// </summary>
        private static string CstrItemCnt = "8020";

        /// <summary>
        /// コマンドを取得
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DeCommandType"></param>
        /// <param name="DclMutZone"></param>
        /// <param name="DiChannel"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CMutZone DclMutZone, int DiChannel)
        {
            string DstrCommand;

            // DclMutZone is dereferenced only in write mode, where its data text is appended.
            if(false == DbWMode) {
                // 参照コマンドの作成
                DstrCommand = CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            } else {
                // wコマンドの作成
                DstrCommand = CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclMutZone.GetDataText();
            }
            return DstrCommand;
        }

        /// <summary>
        /// コマンドに対する応答解析
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DsResCommand">パラメータエリア応答コマンド</param>
        /// <param name="DeCommandType">実行したコマンド処理</param>
        /// <param name="DiChannel"></param>
        /// <returns></returns>
        public static CMutZoneInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // The info is returned on every path, and problems are carried as its error code.
            CMutZoneInfo DclMutZoneInfo = new CMutZoneInfo();
            // Built with the caller's channel and ESensorSpecial.STANDARD in both modes, but
            // attached to the info only after a read reply passes every check.
            CMutZone DclMutZone = new CMutZone(DiChannel, ESensorSpecial.STANDARD);

            if(false == DbWMode) {
                // rMRC-SRC解析
                try {
                    // The first failing step's code stands, since later steps are skipped once it
                    // is not NORMAL.
                    DclMutZoneInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclMutZoneInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclMutZoneInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if(DclMutZoneInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                            // parameter-typeの一致判定
                            DclMutZoneInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if(DclMutZoneInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                                // データ解析
                                DataAnalyze(DsResCommand, ref DclMutZone, DiChannel);
                                // Attached after DataAnalyze, so a parse or cache failure leaves
                                // the info with EX_ERROR and no zone.
                                DclMutZoneInfo.SetMutZone(DclMutZone);
                            }
                        }
                    }
                } catch {
                    // Substring on a short or null reply, or an invalid channel index in the cache
                    // write, lands here as IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                    DclMutZoneInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            } else {
                // wMRC-SRC解析
                try {
                    // Write replies get only the prefix and response-code checks, with no echo
                    // comparison and no parsing.
                    DclMutZoneInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if(DclMutZoneInfo.GetErrorCode().Equals(EErrorCode.NORMAL)) {
                        // 応答コードチェック
                        DclMutZoneInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                } catch {
                    DclMutZoneInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return DclMutZoneInfo;
        }

        #region 解析

        /// <summary>
        /// ①ＭＲＣ−ＳＲＣのチェック
        /// </summary>
        /// <param name="DbWMode">wモードフラグ</param>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns></returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            string DstrMrcSrc;

            // The expected prefix follows the request mode, so a reply of the other mode fails
            // with ANA_ERROR.
            if(false == DbWMode) {
                DstrMrcSrc = CstrMrcSrcRead;
            } else {
                DstrMrcSrc = CstrMrcSrcWrite;
            }

            // mrc-srcの判定
            string DstrMrcSrcRes = DstrCommand.Substring(CiMrcSrcStart, CParamAreaCmd.CiMrcSrcLen);

            if(false == DstrMrcSrcRes.Equals(DstrMrcSrc)) {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// ②応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <returns>-</returns>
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
        /// <returns>-</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // 応答パラメータがSetCommandに送信したパラメータと一致するか判定
            string DstrParamType = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen+CiParamTypeLen+CiItemCntLen);
            // Rebuilt from the same constants as the request; the channel is not part of the
            // compared text.
            string DstrParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if(DstrParamType.Equals(DstrParam) == false) {

                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return DeErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">パラメータエリア応答コマンド</param>
        /// <param name="DclMutZone"></param>
        /// <param name="DiChannel"></param>
        private static void DataAnalyze(string DstrCommand, ref CMutZone DclMutZone, int DiChannel)
        {
            // All text from CiReadResCmdDataStart to the end of the reply is treated as zone data.
            string DstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            DclMutZone.RefreshData(DstrData);
            // DiChannel picks the cache slot, so each channel's latest raw data is kept
            // separately. This line runs only after RefreshData succeeded.
            CIFUData.DstrMutZone[DiChannel] = string.Copy(DstrData);
        }

        #endregion 解析
    }
}
