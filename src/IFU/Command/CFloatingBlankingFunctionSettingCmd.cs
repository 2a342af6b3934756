/*
 * Builds the read or write request for the floating blanking function setting area and checks the
 * device's reply to it. The caller gets the request text from GetRequestCommand, then passes the
 * reply to AnalyzeResCommand with the same mode flag and command type. It must match because the
 * reply checks rebuild the same header, area code, start address and item count. Checks run in a
 * fixed order, and each runs only when the one before left NORMAL. A successful read returns the
 * parsed settings in the info object and also keeps their raw text in the shared
 * CIFUData.DstrFltBlankingFunc.
 */
namespace SDManager3.IFU.Command
{
    using SDManager3.Common.Data;
    using SDManager3.Common.Settings;

    /// <summary>
    /// IFU パラメータエリア浮動ミューティング機能設定 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得、IFUパラメータエリアへデータ設定する。</remarks>
    class CFloatingBlankingFunctionSettingCmd : CParamAreaCmd
    {
        /// <summary>
        /// データ数
        /// </summary>
        static private string CstrItemCnt = "8004";

        /// <summary>
        /// 開始アドレス
        /// </summary>
        static private string CstrReadStartAddr = "0000";

        /// <summary>
        /// 浮動ミューティング機能設定領域の読出し要求
        /// </summary>
        static public string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CFltBlankingFunc DclFltBlankingFunc)
        {
            // With DbWMode false this is a read: read header, area code looked up by command type,
            // start address and item count, with no data section after them.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // A write sends the same area code, address and item count as a read, followed by
                // the settings text from GetDataText. The reply check therefore compares against
                // the same values in both modes.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclFltBlankingFunc.GetDataText();
            }
        }

        /// <summary>
        /// 浮動ミューティング機能設定領域の応答要求
        /// </summary>
        static public CFltBlankingFuncInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // lclInfo is returned on every path. Its error code ends up as the first failing
            // check, or NORMAL when every check passes.
            CFltBlankingFuncInfo lclInfo = new CFltBlankingFuncInfo();
            CFltBlankingFunc lclData = new CFltBlankingFunc();

            // The read branch runs three checks and then parses. The write branch checks only the
            // header and response code and parses nothing, so a write result carries no settings
            // object.
            if (!DbWMode)
            {
                try
                {
                    // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                    lclInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // Each check overwrites the error code, but the next check runs only if it is
                    // still NORMAL, so a later check never hides an earlier failure.
                    if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // レスポンスコードチェック
                        lclInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // 電文受信エラーチェック
                            lclInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            // Parsing waits until the echoed area, address and item count match
                            // this request, so the fixed data offset really points at this area's
                            // data.
                            if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // データ解析処理
                                DataAnalyze(DsResCommand, ref lclData);
                                // DataAnalyze has just filled lclData from the reply text after
                                // CiReadResCmdDataStart and stored a copy of that text in
                                // CIFUData.DstrFltBlankingFunc. Attaching lclData here is what
                                // hands the parsed settings to the caller.
                                lclInfo.SetFltBlankingFunc(lclData);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception in the checks or parsing lands here, for example Substring on
                    // a reply shorter than the fixed offsets. It is reported as the EX_ERROR code
                    // rather than thrown to the caller.
                    lclInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                    lclInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // レスポンスコードチェック
                        lclInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    lclInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return lclInfo;
        }

        /// <summary>
        /// 要求/発行チェック
        /// </summary>
        static private EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode lclErrorCode = EErrorCode.NORMAL;
            string lstrMrcSrc;

            if (!DbWMode)
            {
                lstrMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                lstrMrcSrc = CstrMrcSrcWrite;
            }
            // The header is cut from a fixed position and must equal the header for the mode
            // given. A read reply analysed with DbWMode true therefore fails with ANA_ERROR.
            string lstrData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!lstrData.Equals(lstrMrcSrc))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// レスポンスコードチェック
        /// </summary>
        static private EErrorCode CheckResponseCode(string DstrCommand)
        {
            // The response code slice goes to CAnalyzeResCode, and its result is returned
            // unchanged, so any code other than NORMAL stops the remaining checks.
            string lstrData = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(lstrData);
        }

        /// <summary>
        /// 電文受信エラーチェック
        /// </summary>
        static private EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode lclErrorCode = EErrorCode.NORMAL;
            // コマンド解析[読出し領域、開始アドレス、データ数]
            string lstrData = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            // パラメータエリアType、読出し先始使アドレス、データ数チェック
            string lstrCheckData = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            // Any difference in the echoed area code, start address or item count means the reply
            // belongs to another request. It gives ANA_ERROR and no parsing.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CFltBlankingFunc DclFltBlankingFunc)
        {
            // 応答電文データ設定
            string lstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // 浮動ミューティング機能設定をクラスで保持
            DclFltBlankingFunc.RefreshData(lstrData);

            // IFUのデータ保持
            CIFUData.DstrFltBlankingFunc = string.Copy(lstrData);
        }

    }
}
