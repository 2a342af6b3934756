/*
 * Builds request strings for the floating blanking parameter area and turns a read reply into four
 * CFltBlankingInfo results for one channel. A write request adds the data text of four
 * CFltBlanking objects in the order 0 to 3. A read reply is cut into four CiAreaSize-long blocks
 * in that same order. The checks report status only through element 0 of the returned array, and
 * elements 1 to 3 receive a CFltBlanking only when parsing succeeds. Each parsed block is also
 * copied into the matching per-channel array of CIFUData, indexed by the channel number passed in.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System;

namespace SDManager3.IFU.Command
{
    public class CFloatingBlankingCmd : CParamAreaCmd
    {
        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8020";
        /// <summary>
        /// 読出し開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 1エリアのデータ長
        /// </summary>
        private static int CiAreaSize = 16;

        /// <summary>
        /// 要求コマンドを作成する
        /// </summary>
        /// <param name="DbWMode">データ操作モード(false:Read, true:Write)</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <param name="DclFltBlanking0">フローティングブランキング条件のインスタンス0</param>
        /// <param name="DclFltBlanking1">フローティングブランキング条件のインスタンス1</param>
        /// <param name="DclFltBlanking2">フローティングブランキング条件のインスタンス2</param>
        /// <param name="DclFltBlanking3">フローティングブランキング条件のインスタンス3</param>
        /// <param name="DiChannel">CH_No.</param>
        /// <returns>作成した要求コマンド</returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CFltBlanking DclFltBlanking0, CFltBlanking DclFltBlanking1, CFltBlanking DclFltBlanking2, CFltBlanking DclFltBlanking3, int DiChannel)
        {
            // A read request is only the header, so the four blanking objects are not touched.
            if (false == DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // The four blocks are joined in order 0 to 3, matching offsets 0, 16, 32 and 48 in
                // DataAnalyze. A null object throws to the caller, since there is no try/catch
                // here.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt +
                    DclFltBlanking0.GetDataText() + DclFltBlanking1.GetDataText() + DclFltBlanking2.GetDataText() + DclFltBlanking3.GetDataText();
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
        public static CFltBlankingInfo[] AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // Exactly four results are made up front, so the caller always gets four non-null
            // elements, even after a failed check or a caught exception.
            CFltBlankingInfo[] DclFltBlankingInfo = new CFltBlankingInfo[4];
            for (int NoMax = 0; NoMax < 4; NoMax++)
            {
                DclFltBlankingInfo[NoMax] = new CFltBlankingInfo();
            }
            // All four objects carry the channel number given to AnalyzeResCommand and are
            // attached only after DataAnalyze completes.
            CFltBlanking DclFltBlanking0 = new CFltBlanking(DiChannel);
            CFltBlanking DclFltBlanking1 = new CFltBlanking(DiChannel);
            CFltBlanking DclFltBlanking2 = new CFltBlanking(DiChannel);
            CFltBlanking DclFltBlanking3 = new CFltBlanking(DiChannel);

            if (false == DbWMode)
            {
                try
                {
                    // Every error code is written to element 0 only. Callers must take the status
                    // from there, since this method never sets it on elements 1 to 3.
                    DclFltBlankingInfo[0].SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFltBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFltBlankingInfo[0].SetErrorCode(CheckResponseCode(DsResCommand));
                        if (DclFltBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DclFltBlankingInfo[0].SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (DclFltBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // All four objects are filled in one call. If any block fails,
                                // none of them is attached.
                                DataAnalyze(DsResCommand, ref DclFltBlanking0, ref DclFltBlanking1, ref DclFltBlanking2, ref DclFltBlanking3, DiChannel);
                                DclFltBlankingInfo[0].SetFltBlanking(DclFltBlanking0);
                                DclFltBlankingInfo[1].SetFltBlanking(DclFltBlanking1);
                                DclFltBlankingInfo[2].SetFltBlanking(DclFltBlanking2);
                                // The objects are attached by position, so block n always ends up
                                // in element n.
                                DclFltBlankingInfo[3].SetFltBlanking(DclFltBlanking3);
                            }
                        }
                    }
                }
                catch
                {
                    // An exception during DataAnalyze can leave CIFUData for this channel partly
                    // updated, with the earlier blocks new and the later ones old, while no
                    // blanking object is attached to the array.
                    DclFltBlankingInfo[0].SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                try
                {
                    // A write reply gets only the prefix and response-code checks, and no element
                    // receives blanking data.
                    DclFltBlankingInfo[0].SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (DclFltBlankingInfo[0].GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFltBlankingInfo[0].SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    DclFltBlankingInfo[0].SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return DclFltBlankingInfo;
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
            // The response code sits at a fixed position, and CAnalyzeResCode maps it to an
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

            // The type length is counted twice plus the item-count length, which lines up with the
            // expected header only while the address field is as long as the type field.
            string DstrResCmd = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            // This must match the read header built in GetRequestCommand. Otherwise every read
            // reply fails with the analysis error.
            string DstrCmpCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (false == DstrResCmd.Equals(DstrCmpCmd))
            {
                DeErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return DeErrorCode;
        }
        /// <summary>
        /// フローティングブランキング関連応答コマンドデータ部を解析
        /// </summary>
        /// <param name="DstrCommand">フローティングブランキング関連応答コマンド</param>
        /// <param name="DclFltBlanking0">取得したデータ格納用変数0</param>
        /// <param name="DclFltBlanking1">取得したデータ格納用変数1</param>
        /// <param name="DclFltBlanking2">取得したデータ格納用変数2</param>
        /// <param name="DclFltBlanking3">取得したデータ格納用変数3</param>
        /// <param name="DiChannel">CH_No.</param>
        private static void DataAnalyze(string DstrCommand, ref CFltBlanking DclFltBlanking0, ref CFltBlanking DclFltBlanking1, ref CFltBlanking DclFltBlanking2, ref CFltBlanking DclFltBlanking3, int DiChannel)
        {
            // The data part is everything after CiReadResCmdDataStart. With CiAreaSize 16, the
            // four blocks need 64 characters: longer data is ignored, and shorter data throws in a
            // later Substring call.
            string DstrExtractData = DstrCommand.Substring(CiReadResCmdDataStart);

            // フローティングブランキング有効/無効を取得
            string DstrCreateData = DstrExtractData.Substring(0, CiAreaSize);
            // Block 0 is characters 0 to 15 of the data part.
            DclFltBlanking0.RefreshData(DstrCreateData);
            // DiChannel must be a valid index into each CIFUData array. An index out of range
            // throws after object 0 has been refreshed.
            CIFUData.DstrFltBlanking0[DiChannel] = string.Copy(DstrCreateData);
            // CH/ブランキング光線数の設定 を取得
            DstrCreateData = DstrExtractData.Substring(CiAreaSize, CiAreaSize);
            // Block 1 is characters 16 to 31, one area length in.
            DclFltBlanking1.RefreshData(DstrCreateData);
            // Each copy is written right after its own block is refreshed, so the four writes
            // succeed or fail one at a time.
            CIFUData.DstrFltBlanking1[DiChannel] = string.Copy(DstrCreateData);
            // CH/ブランキング有効列数の設定 を取得
            DstrCreateData = DstrExtractData.Substring(CiAreaSize * 2, CiAreaSize);
            // Block 2 starts at 2 × 16 = 32 and ends at 47.
            DclFltBlanking2.RefreshData(DstrCreateData);
            // The block 2 copy goes to the channel slot of its own CIFUData array.
            CIFUData.DstrFltBlanking2[DiChannel] = string.Copy(DstrCreateData);
            // CH/ブランキング有効列の設定 を取得
            DstrCreateData = DstrExtractData.Substring(CiAreaSize * 3, CiAreaSize);
            // Block 3 starts at 3 × 16 = 48 and ends at 63. This is the last slice, so a data part
            // shorter than 64 characters fails here.
            DclFltBlanking3.RefreshData(DstrCreateData);
            // This is the last CIFUData write. All four channel slots hold new text only once it
            // has run.
            CIFUData.DstrFltBlanking3[DiChannel] = string.Copy(DstrCreateData);
        }
    }
}
