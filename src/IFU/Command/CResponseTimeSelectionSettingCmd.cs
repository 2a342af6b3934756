/*
 * Builds read and write requests for the response time selection setting area and checks the
 * replies. GetRequestCommand joins the mode's MRC/SRC prefix, the type code, the start address and
 * the ItemCnt value, and adds the setting's payload text only when writing. AnalyzeResCommand runs
 * the MRC/SRC check, the response-code check and (for reads) the echoed-header check, each only
 * while the error code stays NORMAL. A read that passes all of them is parsed into a
 * CResponseTimeSelectionSetting placed in the returned info, and its raw data text is copied to
 * static CIFUData.DstrResponseTimeSelectionSetting.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// [GL-TYPE] 応答時間選択設定コマンドクラスの定義を行う。
    /// </summary>
    internal class CResponseTimeSelectionSettingCmd : CParamAreaCmd
    {
        /// <summary>ItemCntデータ</summary>
        private static string CstrItemCnt = "8004";

        /// <summary>リード開始アドレスデータ</summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 応答時間選択設定コマンドを取得する。
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DeCommandType">パラメータ領域コマンド種別</param>
        /// <param name="DclResponseTimeSelectionSetting">応答時間選択設定</param>
        /// <returns>コマンド文字列</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CResponseTimeSelectionSetting DclResponseTimeSelectionSetting = null)
        {
            // The setting argument defaults to null and is not used for reads; with read prefix R
            // and type code T the request is R + T + "0000" + "8004".
            if (!DbWMode)
            {
                return (CstrMrcSrcRead +
                        CdicParameterType[DeCommandType] +
                        CstrReadStartAddr +
                        CstrItemCnt);
            }
            else
            {
                // Writes require a non-null setting because GetDataText supplies the payload;
                // omitting the argument in write mode throws here, outside any try.
                return (CstrMrcSrcWrite +
                        CdicParameterType[DeCommandType] +
                        CstrReadStartAddr +
                        CstrItemCnt +
                        DclResponseTimeSelectionSetting.GetDataText());
            }
        }

        /// <summary>
        /// 応答時間選択設定コマンドの応答電文を解析する。
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DsResCommand">収集IFU受信データ</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>応答時間選択設定情報</returns>
        public static CResponseTimeSelectionSettingInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // Each stage overwrites the error code, so the returned value is NORMAL or the first
            // failing stage's code.
            CResponseTimeSelectionSettingInfo clResponseTimeSelectionSettingInfo = new CResponseTimeSelectionSettingInfo();
            // Filled only by a read that passes every check; otherwise it is never attached to the
            // info.
            CResponseTimeSelectionSetting clResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();

            // Write replies get only the MRC/SRC and response-code checks, while read replies also
            // get the echo check and parsing.
            if (!DbWMode)
            {
                // A null or short reply makes a Substring throw in a check or in DataAnalyze, and
                // the catch records IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                try
                {
                    // MRC/SRC判定を行う
                    clResponseTimeSelectionSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (clResponseTimeSelectionSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        clResponseTimeSelectionSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        // 応答コードの判定が正常終了していれば
                        if (clResponseTimeSelectionSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // コマンドの判定を行う
                            clResponseTimeSelectionSettingInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));

                            // コマンドの判定が正常終了していれば
                            if (clResponseTimeSelectionSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // Runs only after all three checks returned NORMAL for this reply.
                                DataAnalyze(DsResCommand, ref clResponseTimeSelectionSetting);
                                // Skipped when DataAnalyze throws, in which case the info carries
                                // EX_ERROR and no setting.
                                clResponseTimeSelectionSettingInfo.SetResponseTimeSelectionSetting(clResponseTimeSelectionSetting);
                            }
                        }
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    clResponseTimeSelectionSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // The write reply must carry the write prefix, after which only its response code
                // is judged.
                try
                {
                    // MRC/SRC判定を行う
                    clResponseTimeSelectionSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));

                    // MRC/SRC判定が正常終了していれば
                    if (clResponseTimeSelectionSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 応答コードの判定を行う
                        clResponseTimeSelectionSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    // 上記以外の例外が発生した場合
                    clResponseTimeSelectionSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            
            // The info is always returned, even on failure, and its error code tells whether its
            // setting is valid.
            return clResponseTimeSelectionSettingInfo;
        }

        /// <summary>
        /// MRC/SRC判定を行う
        /// </summary>
        /// <param name="DbWMode">書き込みの場合True/取得・退避の場合False</param>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（MRC/SRC判定）
            string wstrCpr;

            // The expected prefix follows DbWMode, which must match the mode of the request that
            // produced this reply.
            if (!DbWMode)
            {
                wstrCpr = CstrMrcSrcRead;
            }
            else
            {
                wstrCpr = CstrMrcSrcWrite;
            }

            // Reads CiMrcSrcLen characters from CiMrcSrcStart; a reply shorter than that throws
            // into the caller's catch.
            string wstrMrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC/SRCの判定
            if (!wstrMrc.Equals(wstrCpr))
            {
                // A prefix mismatch becomes ANA_ERROR, and the caller stops checking.
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// 応答コードの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // CAnalyzeResCode.AnalyezResCode maps the response-code slice to the error code
            // returned here.
            string wstrRes = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(wstrRes);
        }

        /// <summary>
        /// コマンドの判定を行う
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">パラメータ領域のコマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;

            // 応答内容判定処理（コマンド判定）
            string wstrCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected echo is the request header minus its prefix, so a reply for another
            // type code or ItemCnt fails the ordinal comparison.
            string wstrCpr = (CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt);

            // コマンドに不整合があるかどうか判定する
            if (!wstrCmd.Equals(wstrCpr))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// コマンドに対してデータ解析を行う。
        /// </summary>
        /// <param name="DstrCommand">取得したコマンド</param>
        /// <param name="DclResponseTimeSelectionSetting">応答時間選択設定</param>
        private static void DataAnalyze(string DstrCommand, ref CResponseTimeSelectionSetting DclResponseTimeSelectionSetting)
        {
            // All text from CiReadResCmdDataStart to the end of the reply is taken as the setting
            // data.
            string wstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // RefreshData fills the setting object, and the following lines store a copy of the
            // same text in static CIFUData.DstrResponseTimeSelectionSetting, which each successful
            // read replaces.
            DclResponseTimeSelectionSetting.RefreshData(wstrData);

            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add Start */
            CIFUData.DstrResponseTimeSelectionSetting = string.Copy(wstrData);
            /* ###742 RCD/IFU/重度ヘキサ読出し異常の調査(1.10.5修正) Add End */
        }
    }
}
