/*
 * Builds request strings for the fixed blanking parameter area and turns a read reply into three
 * CFixBlankingInfo results for one channel. A write request adds the data text of three
 * CFixBlanking objects in the order 0, 1, 2. A read reply is cut into three 16-character blocks in
 * that same order. Only element 0 of the returned array carries the status: every check writes its
 * code there, and elements 1 and 2 receive a CFixBlanking only on success. Parsed blocks are also
 * stored in the per-channel arrays of CIFUData, indexed by the channel number passed in.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System;

namespace SDManager3.IFU.Command
{
    public class CFixedBlankingCmd : CParamAreaCmd
    {
        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8018";
        /// <summary>
        /// 読出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";

        /// <summary>
        /// 要求コマンドを作成する
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclFixBlanking0">固定ブランキング条件のインスタンス0</param>
        /// <param name="DclFixBlanking1">固定ブランキング条件のインスタンス1</param>
        /// <param name="DclFixBlanking2">固定ブランキング条件のインスタンス2</param>
        /// <param name="DiChannel">CH_No.</param>
        /// <returns>作成した要求コマンド</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CFixBlanking DclFixBlanking0, CFixBlanking DclFixBlanking1, CFixBlanking DclFixBlanking2, int DiChannel)
        {
            // A read request uses only the header, so the three blanking objects are not touched.
            if (false == DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // The order 0, 1, 2 must match the block order DataAnalyze reads back at offsets
                // 0, 16 and 32 of the data part.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt +
                    DclFixBlanking0.GetDataText() + DclFixBlanking1.GetDataText() + DclFixBlanking2.GetDataText();
            }
        }
        /// <summary>
        /// 応答コマンドを解析
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DsResCommand">解析対象コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DiChannel">CH_No.</param>
        /// <returns>解析結果オブジェクト</returns>
        public static CFixBlankingInfo[] AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // Exactly three results are made up front. Callers get a non-null array with non-null
            // elements even when a check fails or an exception is caught.
            CFixBlankingInfo[] DclFixBlankingInfo = new CFixBlankingInfo[3];
            for (int NoMax = 0; NoMax < 3; NoMax++)
            {
                DclFixBlankingInfo[NoMax] = new CFixBlankingInfo();
            }
            // Each object takes the channel number given to AnalyzeResCommand. They reach the
            // array only if DataAnalyze completes.
            CFixBlanking DclFixBlanking0 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixBlanking1 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixBlanking2 = new CFixBlanking(DiChannel);

            if (false == DbWMode)
            {
                try
                {
                    // All error codes go to element 0. This method never sets a code on elements 1
                    // and 2, so callers must read the status from element 0.
                    DclFixBlankingInfo[0].SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFixBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFixBlankingInfo[0].SetErrorCode(CheckResponseCode(DsResCommand));
                        if (DclFixBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DclFixBlankingInfo[0].SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (DclFixBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // All three objects are filled in one call, before any of them is
                                // attached to the result.
                                DataAnalyze(DsResCommand, ref DclFixBlanking0, ref DclFixBlanking1, ref DclFixBlanking2, DiChannel);
                                // The objects are attached by position: block 0 goes to element 0,
                                // block 1 to element 1 and block 2 to element 2.
                                DclFixBlankingInfo[0].SetFixBlanking(DclFixBlanking0);
                                DclFixBlankingInfo[1].SetFixBlanking(DclFixBlanking1);
                                DclFixBlankingInfo[2].SetFixBlanking(DclFixBlanking2);
                            }
                        }
                    }
                }
                catch
                {
                    // If DataAnalyze threw part way, no CFixBlanking is attached to any element.
                    // The CIFUData entries for the earlier blocks of this channel may still
                    // already hold the new text.
                    DclFixBlankingInfo[0].SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply is checked for its prefix and response code only. Nothing is
                    // attached to any element.
                    DclFixBlankingInfo[0].SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFixBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFixBlankingInfo[0].SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclFixBlankingInfo[0].SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return DclFixBlankingInfo;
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
            // The comparison is ordinal and exact. A prefix that does not match the requested mode
            // gives the analysis error code.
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
            // The fixed-position response code is handed to CAnalyzeResCode, which maps it to an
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

            // The span covers type, start address and item count. It lines up only while the
            // address field is as long as the type field, since the type length is counted twice.
            string DstrResCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // The expected text is the same header a read request sends, so both places must
            // change together.
            string DstrCmpCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (false == DstrResCmd.Equals(DstrCmpCmd))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// 固定ブランキング関連応答コマンドデータ部を解析
        /// </summary>
        /// <param name="DstrCommand">固定ブランキング関連応答コマンド</param>
        /// <param name="DclFixBlanking0">取得したデータ格納用変数0</param>
        /// <param name="DclFixBlanking1">取得したデータ格納用変数1</param>
        /// <param name="DclFixBlanking2">取得したデータ格納用変数2</param>
        /// <param name="DiChannel">CH_No.</param>
        private static void DataAnalyze(string DstrCommand, ref CFixBlanking DclFixBlanking0, ref CFixBlanking DclFixBlanking1, ref CFixBlanking DclFixBlanking2, int DiChannel)
        {
            // The data part runs from CiReadResCmdDataStart to the end of the reply. Only its
            // first 48 characters are used: longer data is ignored, and shorter data makes one of
            // the Substring calls below throw.
            string DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart);

            // 固定ブランキング有効/無効を取得
            string DstrCreateData = DstrExtractData.Substring(0, 16);
            // The first block, characters 0 to 15 of the data part, goes to object 0.
            DclFixBlanking0.RefreshData(DstrCreateData);
            // DiChannel indexes the CIFUData array. A channel outside that array's bounds throws
            // after object 0 has been refreshed, and AnalyzeResCommand turns the exception into
            // its exception error code.
            CIFUData.DstrFixBlanking0[DiChannel] = string.Copy(DstrCreateData);

            // ブランキング光線数の設定を取得
            DstrCreateData = DstrExtractData.Substring(16, 16);
            // The second block is characters 16 to 31 of the data part.
            DclFixBlanking1.RefreshData(DstrCreateData);
            CIFUData.DstrFixBlanking1[DiChannel] = string.Copy(DstrCreateData);

            // ブランキング光線位置1~32を取得
            DstrCreateData = DstrExtractData.Substring(32, 16);
            // The third block is characters 32 to 47. Each block is refreshed first and then
            // copied into the matching channel slot.
            DclFixBlanking2.RefreshData(DstrCreateData);
            CIFUData.DstrFixBlanking2[DiChannel] = string.Copy(DstrCreateData);
        }
    }
}
