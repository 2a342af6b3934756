/*
 * Builds the read or write request for the light reception area and checks the device's reply. The
 * request from GetRequestCommand and the later AnalyzeResCommand call must use the same mode flag
 * and command type, because the reply checks compare against the request's header, area code,
 * start address and item count. On a read that passes the header, response code and echo checks in
 * turn, the data section is handed to a CLightReception as ASCII bytes. A write reply is only
 * checked for header and response code.
 */
namespace SDManager3.IFU.Command
{
    using SDManager3.Common.Data;
    using SDManager3.Common.Settings;

    /// <summary>
    /// IFU パラメータエリア受光管理 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得、IFUパラメータエリアへデータ設定する。</remarks>
    class CLightReceptionCmd : CParamAreaCmd
    {
        /// <summary>
        /// データ数
        /// </summary>
        static private string CstrItemCnt = "8004";

        /// <summary>
        /// 開始アドレス
        /// </summary>
        static private string CstrReadStartAddr = "0000";
        #region コンストラクタ

        /// <summary>
        /// Empty constructor; the class is used through static members.
        /// </summary>
        public CLightReceptionCmd()
        {
        }
        #endregion


        /// <summary>
        /// 受光管理領域の読出し、書込み要求
        /// </summary>
        static public string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CLightReception DclLightReception)
        {
            // A read has no data section: header, area code for the command type, start address
            // and item count.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // A write appends the text from GetDataText after the same area code, address and
                // item count a read uses.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclLightReception.GetDataText();
            }
        }

        /// <summary>
        /// 受光管理領域の読出し、書込み応答要求
        /// </summary>
        static public CLightReceptionInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // The info object is always returned; the reception data is attached only after a read
            // passes every check.
            CLightReceptionInfo lclCLightReceptionInfo = new CLightReceptionInfo();
            CLightReception lclCLightReception = new CLightReception();

            // Reads get the full chain of checks and parsing. Writes stop after the response code,
            // so no reception data is attached on that path.
            if (!DbWMode)
            {
                try
                {
                    // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                    lclCLightReceptionInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // Each step runs only while the error code is still NORMAL, so the first
                    // failure is the one reported.
                    if (lclCLightReceptionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // レスポンスコードチェック
                        lclCLightReceptionInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (lclCLightReceptionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // 電文受信エラーチェック
                            lclCLightReceptionInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            // Parsing starts only after the echo confirms this reply is for this
                            // area, address and item count.
                            if (lclCLightReceptionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // データ解析処理
                                DataAnalyze(DsResCommand, ref lclCLightReception);
                                // DataAnalyze has refreshed lclCLightReception from the reply's
                                // data bytes. Unlike the interlock and floating blanking commands,
                                // nothing is stored in CIFUData for this area.
                                lclCLightReceptionInfo.SetLightReception(lclCLightReception);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception, such as slicing a reply shorter than the fixed offsets, is
                    // reported as EX_ERROR.
                    lclCLightReceptionInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                    lclCLightReceptionInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // Write replies end here whatever follows the response code in the reply.
                    if (lclCLightReceptionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // レスポンスコードチェック
                        lclCLightReceptionInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    lclCLightReceptionInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return lclCLightReceptionInfo;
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
            // The fixed header slice must equal the read or write header chosen by DbWMode, or the
            // result is ANA_ERROR.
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
            // The response code slice is judged by CAnalyzeResCode, and that error code is
            // returned unchanged.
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
            // The expected text is built exactly like the request prefix, so a mismatch in area
            // code, address or item count means ANA_ERROR.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CLightReception DclLightReception)
        {
            // 応答電文データ設定
            string lstrData = DstrCommand.Substring(CiReadResCmdDataStart);
            // All text from CiReadResCmdDataStart to the end is passed as bytes, one per
            // character, using ASCII encoding. Any character outside ASCII would arrive as '?'.
            DclLightReception.RefreshData(System.Text.Encoding.ASCII.GetBytes(lstrData));
        }
    }
}
