/*
 * Builds the read or write request for the interlock setting area and checks the device's reply.
 * GetRequestCommand and AnalyzeResCommand must be given the same mode flag and command type,
 * because the reply checks rebuild the request's header, area code, start address and item count.
 * In read mode, three checks run in sequence, each only if the one before left NORMAL, before the
 * data is parsed. The parsed text is kept both in the returned info object and in the shared
 * CIFUData.DstrInterlockSetting. Write mode only verifies the header and response code.
 */
namespace SDManager3.IFU.Command
{
    using SDManager3.Common.Data;
    using SDManager3.Common.Settings;

    /// <summary>
    /// IFU パラメータエリアインターロック設定 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得、IFUパラメータエリアへデータ設定する。</remarks>
    class CInterlockSettingCmd : CParamAreaCmd
    {
        /// <summary>
        /// 開始アドレス
        /// </summary>
        static private string CstrReadStartAddr = "0000";

        /// <summary>
        /// データ数
        /// </summary>
        static private string CstrItemCnt = "8008";
        #region コンストラクタ

        /// <summary>
        /// Does nothing; every member is static.
        /// </summary>
        public CInterlockSettingCmd()
        {
        }
        #endregion


        /// <summary>
        /// インターロック設定領域の読出し要求
        /// </summary>
        static public string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CInterlockSetting DclInterlockSetting)
        {
            // Read: header, area code for the command type, start address and item count, with no
            // data section.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // Write: the same prefix as a read with the read header replaced by the write
                // header, followed by the settings text from GetDataText.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclInterlockSetting.GetDataText();
            }
        }

        /// <summary>
        /// インターロック設定領域の応答要求
        /// </summary>
        static public CInterlockSettingInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // lclInfo is always returned; lclData is attached to it only after a read passes every
            // check.
            CInterlockSettingInfo lclInfo = new CInterlockSettingInfo();
            CInterlockSetting lclData = new CInterlockSetting();

            // The branch decides how much of the reply is checked. Reads verify header, response
            // code and echo, then parse. Writes verify only header and response code.
            if (!DbWMode)
            {
                try
                {
                    // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                    lclInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // A failed check leaves its error code in place and skips every later step, so
                    // the result names the first failure.
                    if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // レスポンスコードチェック
                        lclInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // 電文受信エラーチェック
                            lclInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            // The echoed area code, address and item count must match before the
                            // data offset is trusted for parsing.
                            if (lclInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // データ解析処理
                                DataAnalyze(DsResCommand, ref lclData);
                                // DataAnalyze has filled lclData from the text after
                                // CiReadResCmdDataStart and copied that text into
                                // CIFUData.DstrInterlockSetting. Attaching lclData passes the
                                // parsed settings to the caller.
                                lclInfo.SetInterlockSetting(lclData);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions from slicing a short reply or from parsing become EX_ERROR
                    // instead of propagating.
                    lclInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // Write replies are not echo-checked or parsed. A write result therefore never
                // carries an interlock setting object.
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
            // The caller reads the error code first; the setting is present only after a
            // successful read.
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
            // The header is taken from a fixed slice and compared with the header for the mode
            // given. A mismatch, including a read reply checked in write mode, gives ANA_ERROR.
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
            // The response code slice is judged by CAnalyzeResCode, and its result is returned as
            // is.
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
            // The expected echo is built exactly like the request prefix, so any change to the
            // area code, address or item count must be made in both places.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CInterlockSetting DclInterlockSetting)
        {
            // 応答電文データ設定
            string lstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // インターロック設定をクラスで保持
            DclInterlockSetting.RefreshData(lstrData);

            // IFUのデータ保持
            CIFUData.DstrInterlockSetting = string.Copy(lstrData);
        }

    }
}
