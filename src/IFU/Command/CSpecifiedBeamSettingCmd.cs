/*
 * Reads or writes the specified-beam setting of one channel. GetRequestCommand chooses the read or
 * write MRC/SRC by DbWMode and, for a write, appends the text produced by the given
 * CSpecifiedBeamSetting. AnalyzeResCommand must get the same DbWMode as the request, because
 * CheckMrcSrc expects the matching MRC/SRC. A read reply passes three ordered checks before its
 * data is parsed into a new CSpecifiedBeamSetting and copied into
 * CIFUData.DstrSpecifiedBeamSetting for the channel, state shared outside this class. A write
 * reply is checked but never parsed, and exceptions become IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 【イーサ通信】\n
    /// 指定光軸設定コマンド処理に関するクラスです。
    /// </summary>
    class CSpecifiedBeamSettingCmd : CParamAreaCmd
    {
        /// <summary>
        /// 【イーサ通信】\n
        /// 現在の通信コマンドを返却します。
        /// </summary>
        /// <param name="DbWMode">Read/Writeモード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclSpecifiedBeamSetting">指定光軸設定データクラス</param>
        /// <param name="DiChannel">ch番号</param>
        /// <returns>送信コマンド</returns>
        public static string GetRequestCommand(
            bool DbWMode,
            ECommandType DeCommandType,
            CSpecifiedBeamSetting DclSpecifiedBeamSetting,
            int DiChannel)
        {
            // Assigned in both branches below, which differ only in the MRC/SRC and in the data
            // text appended for a write.
            string lstr;

            // In read mode DclSpecifiedBeamSetting is never used, so null is accepted there. In
            // write mode a null makes the GetDataText call throw a NullReferenceException.
            if (!DbWMode)
            {
                // Read時送信文字列を作成する
                lstr =
                    CstrMrcSrcRead +
                    CdicParameterType[DeCommandType] +
                    CstrReadStartAddr +
                    CstrItemCnt;
            }
            else
            {
                // Write時送信文字列を作成する
                lstr =
                    CstrMrcSrcWrite +
                    CdicParameterType[DeCommandType] +
                    CstrReadStartAddr +
                    CstrItemCnt +
                    DclSpecifiedBeamSetting.GetDataText();
            }


            return lstr;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 通信結果から対象データを抜き出し、指定光軸設定情報データクラスを作成して返します。
        /// </summary>
        /// <param name="DbWMode">Read/Writeモード(false:Read, true:Write)</param>
        /// <param name="DsResCommand">受信コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DiChannel">ch番号</param>
        /// <returns>指定光軸設定情報データクラス</returns>
        public static CSpecifiedBeamSettingInfo AnalyzeResCommand(
            bool DbWMode,
            string DsResCommand,
            ECommandType DeCommandType,
            int DiChannel)
        {
            // The info object exists before any check, so every path returns a non-null result
            // carrying an error code.
            var ldclSpecifiedBeamSettingInfo = new CSpecifiedBeamSettingInfo();
            // A fresh setting object for DiChannel receives the parsed read data. It is attached
            // to the info object only after all checks and the parse succeed.
            var ldclSpecifiedBeamSetting = new CSpecifiedBeamSetting(DiChannel);

            // A read reply goes through the MRC/SRC, response-code and echoed-header checks, each
            // only after the one before returned NORMAL.
            if (!DbWMode)
            {
                try
                {
                    ldclSpecifiedBeamSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (ldclSpecifiedBeamSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        ldclSpecifiedBeamSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                        if (ldclSpecifiedBeamSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            ldclSpecifiedBeamSettingInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (ldclSpecifiedBeamSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // 指定光軸設定情報の解析
                                DataAnalyze(DsResCommand, ref ldclSpecifiedBeamSetting, DiChannel);
                                // By this point DataAnalyze has already stored a copy of the raw
                                // data text in the global CIFUData entry for DiChannel, so that
                                // shared copy is updated as well as the object returned here.
                                ldclSpecifiedBeamSettingInfo.SetSpecifiedBeamSetting(ldclSpecifiedBeamSetting);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception from the Substring offsets, the dictionary lookup, RefreshData
                    // or the global-store assignment ends up here.
                    ldclSpecifiedBeamSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply is checked only for the write MRC/SRC and then the response
                    // code. The echoed header is not compared, no data is parsed, and no setting
                    // is attached to the result.
                    ldclSpecifiedBeamSettingInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (ldclSpecifiedBeamSettingInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        ldclSpecifiedBeamSettingInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    ldclSpecifiedBeamSettingInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return ldclSpecifiedBeamSettingInfo;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答MRC／SRCから返却値を判別し返却します。
        /// </summary>
        /// <param name="DbWMode">Read/Writeモード(false:Read, true:Write)</param>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            // 返却値
            EErrorCode leResMrcSrc = EErrorCode.NORMAL;

            // MRC／SRC取り出し
            string lstrFixMrcSrc;
            // The expected MRC/SRC follows DbWMode, so a write reply analysed in read mode, or the
            // reverse, fails with IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR.
            if (!DbWMode)
            {
                lstrFixMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                lstrFixMrcSrc = CstrMrcSrcWrite;
            }

            // MRC／SRC取り出し
            string lstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC／SRCチェック
            if (!lstrMrcSrc.Equals(lstrFixMrcSrc))
            {
                // パラメータ領域(センサ基本情報)情報が読込の時以外のMRC／SRC
                leResMrcSrc = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return leResMrcSrc;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答結果チェックを行い、異常時は異常コードを返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常時 : NORMAL、異常時 : IFU_RESPONSE_*</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 返却値
            EErrorCode leResult = EErrorCode.NORMAL;

            // IFU応答結果のチェック
            string lstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            // IFU通信エラーチェック
            leResult = CAnalyzeResCode.AnalyezResCode(lstrResCode);

            return leResult;

        }


        /// <summary>
        /// 【イーサ通信】\n
        /// 応答パラメータタイプ、応答データ先頭アドレスから要求した指定光軸設定情報データかを判別し返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(
            string DstrCommand,
            ECommandType DeCommandType)
        {
            // 返却値
            EErrorCode leResCmdChk = EErrorCode.NORMAL;

            // パラメータタイプ、データ先頭アドレス、データ個数の取り出し
            string lstrResCmdChkCode = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            // 要求した指定光軸設定情報となっているかチェック
            // CmdIDの確認(レスポンスコードの次の2文字がCmdID)
            string lstrSendCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            // The expected header is the text placed after the MRC/SRC in both read and write
            // requests. Only read replies reach this check.
            if (!lstrResCmdChkCode.Equals(lstrSendCmd))
            {
                // パラメータタイプ、データ先頭アドレス、データ個数が指定光軸設定情報データではない
                leResCmdChk = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return leResCmdChk;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答データの解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DclSpecifiedBeamSetting">指定光軸設定情報</param>
        private static void DataAnalyze(
            string DstrCommand, 
            ref CSpecifiedBeamSetting DclSpecifiedBeamSetting, int DiChannel)
        {
            // 応答文字列から実データを抜き出し
            string lstrReadResCmdData = DstrCommand.Substring(CiReadResCmdDataStart);

            // 指定光軸設定情報の解析
            DclSpecifiedBeamSetting.RefreshData(lstrReadResCmdData);

            /* グローバル領域保存(データ) */
            CIFUData.DstrSpecifiedBeamSetting[DiChannel]
                                     = string.Copy(lstrReadResCmdData);
        }

        /// <summary>
        /// Item-count text placed in both read and write requests and required verbatim in a read
        /// reply's echoed header.
        /// </summary>
        private static string CstrItemCnt = "8024";
        private static string CstrReadStartAddr = "0000";
    }
}
