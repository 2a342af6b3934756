/*
 * Builds the read request for the interference light level area and converts the device's reply
 * into a CInterferenceLightLv holding 250 scaled values. No write path exists: GetRequestCommand
 * takes only the command type, and the header check accepts only the read header.
 * AnalyzeResCommand chains the header, response code and echo checks, each run only if the
 * previous result is NORMAL, before DataAnalyze decodes the data section. Any exception is caught
 * and recorded as EX_ERROR on the returned object.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// IFU パラメータエリア干渉レベル情報管理 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得する。</remarks>
    class CInterferenceLightLevelMonitorCmd : CParamAreaCmd
    {
        #region クラス・メンバ変数宣言

        /// <summary>
        /// データ数
        /// </summary>
        static private string CstrItemCnt = "80FA";

        /// <summary>
        /// 開始アドレス
        /// </summary>
        static private string CstrReadStartAddr = "0000";

        /// <summary>
        /// 干渉光レベル情報データ長
        /// </summary>
        static private int CiInterferenceLightLevelLength = 2;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Empty constructor; all work is done through static members.
        /// </summary>
        public CInterferenceLightLevelMonitorCmd()
        {
        }
        #endregion


        #region メソッド

        /// <summary>
        /// 干渉光レベル領域の読出し要求
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // The request is the read header, area code for the command type, start address and
            // item count, with no data section.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType]
                                  + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 干渉光レベル取得領域の応答要求
        /// </summary>
        static public CInterferenceLightLv AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // Returned in every case; the caller must test its error code before using the levels.
            CInterferenceLightLv lclCInterferenceLightLv = new CInterferenceLightLv();

            try
            {
                // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                lclCInterferenceLightLv.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (lclCInterferenceLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // レスポンスコードチェック
                    lclCInterferenceLightLv.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (lclCInterferenceLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 電文受信エラーチェック
                        lclCInterferenceLightLv.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        // Decoding happens only once the echoed area code, address and item count
                        // equal this request's values.
                        if (lclCInterferenceLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // データ解析処理
                            DataAnalyze(DsResCommand, ref lclCInterferenceLightLv);
                        }
                    }
                }
            }
            catch
            {
                // A reply shorter than the expected offsets, or a field with characters that are
                // not hex, throws. The exception is turned into EX_ERROR here rather than reaching
                // the caller.
                lclCInterferenceLightLv.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return lclCInterferenceLightLv;
        }

        /// <summary>
        /// 要求/発行チェック
        /// </summary>
        static private EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode lclErrorCode = EErrorCode.NORMAL;

            string lstrData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // The header slice must equal the read header; anything else is reported as ANA_ERROR.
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

            // The response code text is interpreted by CAnalyzeResCode, and that result becomes
            // the error code as is.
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
            // The expected echo is built the same way as the request, so the two must be changed
            // together.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CInterferenceLightLv DclInterferenceLightLv)
        {
            // 応答電文データ設定
            string lstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // 光量値16進2バイトデータを光量10進データに変換し格納
            string lstrLightData;
            // Temporary holder for one field's unscaled value, reused on every pass.
            int liInterferenceLightLvAve;

            int[] liInterferenceLightLv = new int[250];
            // The data section holds 250 two-character hex fields; field i sits at characters i*2
            // and i*2+1, so 500 characters are needed after CiReadResCmdDataStart. Each field
            // gives 0 to 255 and is stored times 16 at index i. For example, "0A" becomes 10 and
            // is stored as 160. The literal 2 in the offset agrees with
            // CiInterferenceLightLevelLength only while that field stays 2.
            for (int i = 0; i < 250; i++)
            {
                // 光量値16進2バイトデータ取得
                lstrLightData = lstrData.Substring(i * 2, CiInterferenceLightLevelLength);
                //16進テキストを10進数値へ変換
                liInterferenceLightLvAve = System.Convert.ToInt16(lstrLightData, 16);

                //変換済みを返却
                DclInterferenceLightLv.SetInterferenceLightLvAve(liInterferenceLightLvAve * 16, i);
            }
            DclInterferenceLightLv.SetInterferenceLightLv(liInterferenceLightLv);

        }
        #endregion
    }
}
