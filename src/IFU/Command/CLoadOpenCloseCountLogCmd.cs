/*
 * Builds the read request for the open/close count log area and parses the device's reply into a
 * CLoadOpenCloseCntLogDtlInfo. Only reading is supported: there is no mode flag, and the header
 * check accepts only the read header. AnalyzeResCommand checks the header, response code and echo
 * in that order, stopping at the first result that is not NORMAL. It then takes a fixed
 * 16-character data field, and any exception becomes EX_ERROR.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// IFU パラメータエリア開閉回数ログ管理 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得する。</remarks>
    class CLoadOpenCloseCountLogCmd : CParamAreaCmd
    {
        /// <summary>
        /// データ数
        /// </summary>
        static private string CstrItemCnt = "8008";

        /// <summary>
        /// 開始アドレス
        /// </summary>
        static private string CstrReadStartAddr = "0000";

        #region メソッド

        /// <summary>
        /// 開閉回数ログ領域の読出し要求
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // Request text: read header, area code for the command type, start address and item
            // count.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType]
                                  + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 開閉回数ログ領域の応答要求
        /// </summary>
        static public CLoadOpenCloseCntLogDtlInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // Returned in every case; its detail object is set only when all checks pass.
            CLoadOpenCloseCntLogDtlInfo lclLoadOpenCloseCntLogDtlInfo = new CLoadOpenCloseCntLogDtlInfo();

            try
            {
                // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                lclLoadOpenCloseCntLogDtlInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                // Later checks run only while the error code is still NORMAL, so the reported code
                // is the first failure.
                if (lclLoadOpenCloseCntLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // レスポンスコードチェック
                    lclLoadOpenCloseCntLogDtlInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (lclLoadOpenCloseCntLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 電文受信エラーチェック
                        lclLoadOpenCloseCntLogDtlInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        // The fixed data offset is used only after the echo shows the reply is for
                        // this area.
                        if (lclLoadOpenCloseCntLogDtlInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // データ解析処理
                            DataAnalyze(DsResCommand, ref lclLoadOpenCloseCntLogDtlInfo);
                        }
                    }
                }
            }
            catch
            {
                // A reply too short for the header, response code, echo or 16-character data slice
                // throws, and the exception is recorded here as EX_ERROR.
                lclLoadOpenCloseCntLogDtlInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return lclLoadOpenCloseCntLogDtlInfo;
        }

        /// <summary>
        /// 要求/発行チェック
        /// </summary>
        static private EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode lclErrorCode = EErrorCode.NORMAL;

            string lstrData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // Only the read header is valid for this area; anything else is ANA_ERROR.
            if (!lstrData.Equals(CstrMrcSrcRead))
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
            string lstrData = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            // The error code from CAnalyzeResCode is returned as is.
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
            // The echoed area code, start address and item count must equal the values this class
            // sent.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CLoadOpenCloseCntLogDtlInfo DclLoadOpenCloseCntLogDtlInfo)
        {
            string lstrData;
            // A new detail object is made for each reply, so nothing from an earlier read carries
            // over.
            CLoadOpenCloseCntLogDtl lclLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtl();

            // 読出し応答電文データ設定
            lstrData = DstrCommand.Substring(CiReadResCmdDataStart, 16);
            // Exactly 16 characters are parsed. A shorter data section makes Substring throw,
            // which AnalyzeResCommand reports as EX_ERROR, and any characters after the 16 are
            // ignored.
            lclLoadOpenCloseCntLogDtl.RefreshData(lstrData);
            // The filled detail object is wrapped in the info object the caller receives.
            DclLoadOpenCloseCntLogDtlInfo.SetLoadOpenCloseCntLogDtl(lclLoadOpenCloseCntLogDtl);
        }
        #endregion
    }
}
