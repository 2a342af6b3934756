/*
 * Builds the read request for the incident light level monitor area and turns the reply into a
 * CIncidentLightLv of 250 scaled level values. The area is only read: the request has no mode
 * flag, and the header check accepts only the read header. AnalyzeResCommand runs the header,
 * response code and echo checks in order, stopping at the first result that is not NORMAL. Only
 * then does DataAnalyze convert the data section. Any exception along the way becomes EX_ERROR on
 * the returned object.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// IFU パラメータエリア入光レベルモニタ領域管理 コマンド発行クラス。
    /// </summary>
    /// <remarks>IFUパラメータエリアからデータ取得する。</remarks>
    class CIncidentLightLevelMonitorCmd : CParamAreaCmd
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
        /// 入光レベル情報データ長
        /// </summary>
        static private int CiIncidentLightLevelLength = 2;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Nothing to set up: every member is static and is called on the class itself.
        /// </summary>
        public CIncidentLightLevelMonitorCmd()
        {
        }
        #endregion


        #region メソッド

        /// <summary>
        /// 入光レベルモニタ領域の読出し要求
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // Read request only: read header, area code for the command type, start address and
            // item count, with no data section.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType]
                                  + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 入光レベルモニタ領域の応答要求
        /// </summary>
        static public CIncidentLightLv AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // One object carries both the error code and, when every check passes, the converted
            // levels.
            CIncidentLightLv lclCIncidentLightLv = new CIncidentLightLv();

            try
            {
                // 電文Type(1桁目: A=発行、2桁目: r=正常、3桁目: b=異常)チェック
                lclCIncidentLightLv.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (lclCIncidentLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // レスポンスコードチェック
                    lclCIncidentLightLv.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (lclCIncidentLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // 電文受信エラーチェック
                        lclCIncidentLightLv.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        // Conversion runs only after the reply echoes this area's code, start
                        // address and item count, so the data section has the expected layout.
                        if (lclCIncidentLightLv.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // データ解析処理
                            DataAnalyze(DsResCommand, ref lclCIncidentLightLv);
                        }
                    }
                }
            }
            catch
            {
                // A reply too short for the fixed offsets, or a field that is not valid hex,
                // throws inside Substring or Convert.ToInt16. Either case ends up here as
                // EX_ERROR.
                lclCIncidentLightLv.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return lclCIncidentLightLv;
        }

        /// <summary>
        /// 要求/発行チェック
        /// </summary>
        static private EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode lclErrorCode = EErrorCode.NORMAL;

            string lstrData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // Only the read header is accepted, because this class never issues a write.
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
            // A mismatch in the echoed area code, start address or item count gives ANA_ERROR and
            // skips conversion.
            if (!lstrData.Equals(lstrCheckData))
            {
                lclErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return lclErrorCode;
        }

        /// <summary>
        /// データ解析処理
        /// </summary>
        static private void DataAnalyze(string DstrCommand, ref CIncidentLightLv DclIncidentLightLv)
        {
            // 応答電文データ設定
            string lstrData = DstrCommand.Substring(CiReadResCmdDataStart);

            // 光量値16進2バイトデータを光量10進データに変換し格納
            string lstrLightData;
            // Holds the unscaled value of the current field only; it is overwritten on each pass
            // of the loop.
            int liIncidentLightLvAve;

            int[] liIncidentLightLv = new int[250];
            // The data section is read as 250 fields of two hex characters, field i starting at
            // character i*2, so at least 500 characters must follow CiReadResCmdDataStart. Each
            // field converts to 0 to 255 and is stored multiplied by 16 at index i. For example,
            // "3F" gives 63 and is stored as 1008, and "FF" gives 255 and is stored as 4080. The
            // offset uses a literal 2, which matches CiIncidentLightLevelLength only while that
            // field stays 2.
            for (int i = 0; i < 250; i++)
            {
                // 光量値16進2バイトデータ取得
                lstrLightData = lstrData.Substring(i * 2, CiIncidentLightLevelLength);
                //16進テキストを10進数値へ変換
                liIncidentLightLvAve = System.Convert.ToInt16(lstrLightData, 16);

                //変換済みを返却
                DclIncidentLightLv.SetIncidentLightLvAve(liIncidentLightLvAve * 16, i);
            }
            DclIncidentLightLv.SetIncidentLightLv(liIncidentLightLv);
        }
        #endregion
    }
}
