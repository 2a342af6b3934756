/*
 * Builds request strings for the end cap lamp parameter area, which holds a red, an orange and a
 * green section, and checks and parses the replies. A write request joins the three sections' data
 * text after the header in red, orange, green order, the same order DataAnalyze reads them back.
 * AnalyzeResCommand checks the prefix, the response code and, for reads, the repeated header. It
 * then cuts the data part into three 32-character pieces and refreshes each lamp object held
 * inside the returned CEndCapLampInfo. Each raw piece is also copied into its own static field of
 * CIFUData.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System;

namespace SDManager3.IFU.Command
{
    public class CExternalIndicatorEndCapLampCmd : CParamAreaCmd
    {
        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8030";
        /// <summary>
        /// 読出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 赤系の開始位置
        /// </summary>
        private static int CiEndCapLampRedStart = 0;
        /// <summary>
        /// 赤系のデータ長
        /// </summary>
        private static int CiEndCapLampRedLength = 32;
        /// <summary>
        /// 橙系の開始位置
        /// </summary>
        private static int CiEndCapLampOrangeStart = 32;
        /// <summary>
        /// 橙系のデータ長
        /// </summary>
        private static int CiEndCapLampOrangeLength = 32;
        /// <summary>
        /// 緑系の開始位置
        /// </summary>
        private static int CiEndCapLampGreenStart = 64;
        /// <summary>
        /// 緑系のデータ長
        /// </summary>
        private static int CiEndCapLampGreenLength = 32;

        /// <summary>
        /// 要求コマンドを作成する
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclEndCapLampInfo">赤系、橙系、緑系のエンドキャップランプの色を定義したクラス</param>
        /// <returns>作成した要求コマンド</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CEndCapLampInfo DclEndCapLampInfo)
        {
            // A read request uses only the header, so DclEndCapLampInfo is not dereferenced.
            if (false == DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // The three sections are written back to back, matching the read offsets 0, 32 and
                // 64. A null info object or a null lamp getter result throws to the caller, since
                // there is no exception handling here.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt +
                    DclEndCapLampInfo.GetEndCapLampRed().GetDataText() + DclEndCapLampInfo.GetEndCapLampOrange().GetDataText() + DclEndCapLampInfo.GetEndCapLampGreen().GetDataText();
            }
        }

        /// <summary>
        /// 応答コマンドを解析
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DsResCommand">解析対象コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>解析結果オブジェクト</returns>
        public static CEndCapLampInfo AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            // Here one object holds both the status and the lamp data. DataAnalyze writes into its
            // lamp objects directly, and no separate setter is called.
            CEndCapLampInfo DclEndCapLampInfo = new CEndCapLampInfo();

            // Both branches set the error code on the same object, so the caller reads status and
            // data from one place.
            if (false == DbWMode)
            {
                try
                {
                    // Each check overwrites the error code, and the next one runs only while the
                    // code is still NORMAL. The returned code is therefore the first failure
                    // found.
                    DclEndCapLampInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclEndCapLampInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclEndCapLampInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (DclEndCapLampInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DclEndCapLampInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (DclEndCapLampInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // Lamp data is parsed only after the prefix, the response code and
                                // the repeated header have all passed.
                                DataAnalyze(DsResCommand, ref DclEndCapLampInfo);
                            }
                        }
                    }
                }
                catch
                {
                    // If DataAnalyze throws after red or orange was parsed, those sections stay
                    // refreshed, both in this object and in CIFUData, while the error code reports
                    // the failure.
                    DclEndCapLampInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    DclEndCapLampInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclEndCapLampInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // A write reply is checked for its prefix and response code only, and the
                        // lamp objects keep whatever the constructor gave them.
                        DclEndCapLampInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclEndCapLampInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return DclEndCapLampInfo;
        }
        /// <summary>
        /// MRC/SRCのチェック処理を行う
        /// </summary>
        /// <param name="DbWMode">Write.true:Write, false:Read</param>
        /// <param name="DstrCommand">確認対象のコマンド文字列</param>
        /// <returns>EErrorCode内のエラーコード</returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            string DstrMrcSrcExpect = "";

            // 比較対象チェック文字を決定
            if (false == DbWMode)
            {
                DstrMrcSrcExpect = CstrMrcSrcRead;
            }
            else
            {
                DstrMrcSrcExpect = CstrMrcSrcWrite;
            }

            // MRC/SRCチェック
            string DstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            // The comparison is ordinal and exact. A reply with the wrong prefix for the requested
            // mode gives the analysis error code.
            if (false == DstrMrcSrc.Equals(DstrMrcSrcExpect))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// 応答コマンドが正常応答か、異常応答かをチェックする
        /// </summary>
        /// <param name="DstrCommand">チェック対象のコマンド文字列</param>
        /// <returns>チェック結果(EErrorCode内のエラーコードが返却される)</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // The response code is read from its fixed position, and CAnalyzeResCode maps it to an
            // EErrorCode.
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }
        /// <summary>
        /// 応答コマンドのパラメータ種別・開始アドレス・項目数をチェックする
        /// </summary>
        /// <param name="DstrCommand">チェック対象の応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>EErrorCode内のエラーコード</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // The span length is the type length counted twice plus the item-count length,
            // matching type, start address and item count only while the address field is as long
            // as the type field.
            string DstrResCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // Any change to the request header in GetRequestCommand must be made here too, or
            // every read reply fails this check.
            string DstrCmpCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (false == DstrResCmd.Equals(DstrCmpCmd))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }

        /// <summary>
        /// エンドキャップランプ応答コマンドデータ部を解析
        /// </summary>
        /// <param name="DstrCommand">エンドキャップランプ応答コマンド</param>
        /// <param name="DclEndCapLampInfo">取得データ格納用変数</param>
        private static void DataAnalyze(string DstrCommand, ref CEndCapLampInfo DclEndCapLampInfo)
        {
            // Offsets are relative to CiReadResCmdDataStart. With data start D, red is D to D+31,
            // orange is D+32 to D+63 and green is D+64 to D+95. A reply shorter than D+96
            // characters throws while green is read.
            string DstrExtractData = "";

            // 赤系を取得
            DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart + CiEndCapLampRedStart, CiEndCapLampRedLength);
            // RefreshData acts on the red object held inside DclEndCapLampInfo, so the ref
            // parameter itself is never reassigned.
            DclEndCapLampInfo.GetEndCapLampRed().RefreshData(DstrExtractData);
            // Each raw section is copied into CIFUData right after its lamp object is refreshed. A
            // later failure therefore leaves the earlier copies already updated.
            CIFUData.DstrEndCapLampRed = string.Copy(DstrExtractData);
            // 橙系を取得
            DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart + CiEndCapLampOrangeStart, CiEndCapLampOrangeLength);
            // The orange piece starts 32 characters after red, directly after the red section's 32
            // characters.
            DclEndCapLampInfo.GetEndCapLampOrange().RefreshData(DstrExtractData);
            CIFUData.DstrEndCapLampOrange = string.Copy(DstrExtractData);
            // 緑系を取得
            DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart + CiEndCapLampGreenStart, CiEndCapLampGreenLength);
            // Green is the last piece read. Any characters past D+95 are ignored.
            DclEndCapLampInfo.GetEndCapLampGreen().RefreshData(DstrExtractData);
            // The green text is stored last, so all three CIFUData fields hold new text only when
            // every Substring call has succeeded.
            CIFUData.DstrEndCapLampGreen = string.Copy(DstrExtractData);
        }
    }
}
