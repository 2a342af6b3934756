/*
 * Builds the read and write request strings for the per-area beam indicator allocation parameter
 * and parses the matching replies. A request is the base class's read or write MRC/SRC prefix, the
 * parameter type looked up for the command type, a fixed start address and item count, and in
 * write mode the red, orange and green allocation data. AnalyzeResCommand runs CheckMrcSrc,
 * CheckResponseCode and, for reads, CheckResCommand in that order, stopping at the first
 * non-NORMAL result. DataAnalyze then splits the data into three 32-character colour blocks and
 * stores each both in the returned info and in static CIFUData fields.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;
namespace SDManager3.IFU.Command
{
    /// <summary>
    /// エリア別ビーム表示設定関連通信コマンド
    /// </summary>
    public class CAreaBeamIndicatorsAllocationCmd : CParamAreaCmd
    {
        #region メンバー変数
        /// <summary>
        /// 読み込み開始アドレス
        /// </summary>
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// 読み込み項目数
        /// </summary>
        private static String CstrItemCnt = "8030";


        /// <summary>
        /// エリア別ビーム表示設定(赤)情報開始位置
        /// </summary>
        private static Int32 CiABIAllocationRedStart = 0;

        /// <summary>
        /// エリア別ビーム表示設定(赤)情報データ長
        /// </summary>
        private static Int32 CiABIAllocationRedLength = 32;

        /// <summary>
        /// エリア別ビーム表示設定(橙)情報開始位置
        /// </summary>
        private static Int32 CiABIAllocationOrangeStart = 32;

        /// <summary>
        /// エリア別ビーム表示設定(橙)情報データ長
        /// </summary>
        private static Int32 CiABIAllocationOrangeLength = 32;

        /// <summary>
        /// エリア別ビーム表示設定(緑)情報開始位置
        /// </summary>
        private static Int32 CiABIAllocationGreenStart = 64;

        /// <summary>
        /// エリア別ビーム表示設定(緑)情報データ長
        /// </summary>
        private static Int32 CiABIAllocationGreenLength = 32;
        #endregion

        #region メンバーメソッド
        /// <summary>
        /// エリア別ビーム表示設定に関する通信コマンド生成要求メソッド
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <param name="DclABIAllocationInfo">[In]エリア別ビーム表示設定情報</param>
        ///<returns>コマンド文字列</returns>
        public static String GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CABIAllocationInfo DclABIAllocationInfo)
        {
            String rstrRequestCommand;

            // In read mode DclABIAllocationInfo is not read at all. In write mode the colour
            // blocks are appended red, orange, green, the same order DataAnalyze reads them back.
            if (DbWMode==false)
            {//読み込み
                rstrRequestCommand =  CstrMrcSrcRead
                                    + CdicParameterType[DeCommandType]
                                    + CstrReadStartAddr
                                    + CstrItemCnt;
            }
            else
            {//書き込み
                rstrRequestCommand = CstrMrcSrcWrite
                                    + CdicParameterType[DeCommandType]
                                    + CstrReadStartAddr
                                    + CstrItemCnt
                                    + DclABIAllocationInfo.GetABIAllocationRed().GetDataText()
                                    + DclABIAllocationInfo.GetABIAllocationOrange().GetDataText()
                                    + DclABIAllocationInfo.GetABIAllocationGreen().GetDataText();
            }

            return rstrRequestCommand;
        }

        /// <summary>
        /// エリア別ビーム表示設定に関する通信レスポンスコマンド解析メソッド読込み用
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DsResCommand">[Out]レスポンスコマンド</param>
        /// <param name="DeCommandType">[Out]コマンド種別</param>
        /// <returns>エリア別ビーム表示設定情報(通信エラー時、ブランク)</returns>
        public static CABIAllocationInfo AnalyzeResCommand(Boolean DbWMode, String DsResCommand, ECommandType DeCommandType)
        {
            // A new result object is created on each call. On failure it is returned with its
            // colour data as constructed, apart from any blocks DataAnalyze had already refreshed.
            CABIAllocationInfo rclABIAllocationInfo = new CABIAllocationInfo();

            if (DbWMode == false)
            {//読み込み
                // Each check overwrites the error code, and the next one runs only while it is
                // still NORMAL. The returned code is therefore the first failure found, and
                // DataAnalyze runs only when all three checks pass.
                try
                {//"00000000000000410F040000008030001581BEFF000000000000000000000000967C6C6B6300000000000000009676666300000000000000009B8B808000000000000000009685724C49BFF70F110101AB51FF"
                    //MRC=00, SRC=00, PPP=00000000000000, NNN=41, 0000000000000000000000009676666300000000000000009B8B808000000000000000009685724C49, PPPPPPPP=BFF70F11, 0101=01, AB=AB, 51=51, FF=FF
                    rclABIAllocationInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (rclABIAllocationInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclABIAllocationInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (rclABIAllocationInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            rclABIAllocationInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (rclABIAllocationInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref rclABIAllocationInfo);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception lands here, such as an ArgumentOutOfRangeException from
                    // Substring on a reply shorter than the expected layout, or a
                    // NullReferenceException on a null reply. It is reported as
                    // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                    rclABIAllocationInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {//書き込み
                // A write reply is checked only for its MRC/SRC and response code. No parameter
                // echo or data is parsed from it.
                try
                {//"0280F040000040400000008639000103"
                    //MRC=02, SRC=80, PPP=F0400000008030, NNNN=40, PPPP=4000, EE=00, XXX=8639, N=000103
                    rclABIAllocationInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (rclABIAllocationInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclABIAllocationInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    rclABIAllocationInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return rclABIAllocationInfo;
        }

        /// <summary>
        /// エリア別ビーム表示設定に関する通信レスポンスコマンドのMRC/SRCチェック
        /// </summary>
        /// <param name="DbWMode">[In]モード種別</param>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, String DstrCommand)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            String lstrMrcSrcCheck;
            // The expected prefix is chosen by mode, so a write reply parsed in read mode, or the
            // reverse, yields IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR.
            if (DbWMode == false)
            {//読み込み
                lstrMrcSrcCheck = CstrMrcSrcRead;
            }
            else
            {//書き込み
                lstrMrcSrcCheck = CstrMrcSrcWrite;
            }

            String lstrDataMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!lstrDataMrcSrc.Equals(lstrMrcSrcCheck))
            {
                rerrErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return rerrErrorCode;
        }
        /// <summary>
        /// エリア別ビーム表示設定に関する通信レスポンスコードチェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            String lstrDataResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            // Delegating to CAnalyzeResCode means any code not listed there comes back as
            // IFU_RES_CD_NONE rather than NORMAL.
            return CAnalyzeResCode.AnalyezResCode(lstrDataResCode);
        }

        /// <summary>
        /// エリア別ビーム表示設定に関する通信レスポンスコマンドのパラメータ種別チェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            // The slice is CiParamTypeLen counted twice plus CiItemCntLen characters long. It is
            // compared with the parameter type, start address and item count joined in that order,
            // so a read reply passes only if it echoes the same three fields this class sent.
            String lstrDataResCmdParam = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String lstrCmdParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!lstrDataResCmdParam.Equals(lstrCmdParam))
            {
                rerrErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rerrErrorCode;
        }

        /// <summary>
        /// エリア別ビーム表示設定データを解析する
        /// </summary>
        /// <param name="DstrCommand">[In]通信コマンド</param>
        /// <param name="DclABIAllocationInfo">[OUT]エリア別ビーム表示設定情報</param>
        private static void DataAnalyze(String DstrCommand, ref CABIAllocationInfo DclABIAllocationInfo)
        {
            // Blocks are cut and stored one at a time in red, orange, green order. If a later
            // Substring throws, the earlier blocks are already written into the info object and
            // CIFUData before the caller's catch sets the exception code.
            String lstrChanelData = "";

            //エリア別ビーム表示設定データ(赤) 解析処理　開始
            lstrChanelData = DstrCommand.Substring(CiReadResCmdDataStart + CiABIAllocationRedStart, CiABIAllocationRedLength);
            DclABIAllocationInfo.GetABIAllocationRed().RefreshData(lstrChanelData);
            // String.Copy places a separate string instance in the static CIFUData field, which
            // keeps the latest read value after this call returns.
            CIFUData.DstrABIAllocationRed = String.Copy(lstrChanelData);
            //エリア別ビーム表示設定データ(赤) 解析処理　終了

            //エリア別ビーム表示設定データ(橙) 解析処理　開始
            lstrChanelData = DstrCommand.Substring(CiReadResCmdDataStart + CiABIAllocationOrangeStart, CiABIAllocationOrangeLength);
            DclABIAllocationInfo.GetABIAllocationOrange().RefreshData(lstrChanelData);
            CIFUData.DstrABIAllocationOrange = String.Copy(lstrChanelData);
            //エリア別ビーム表示設定データ(橙) 解析処理　終了

            //エリア別ビーム表示設定データ(緑) 解析処理　開始
            lstrChanelData = DstrCommand.Substring(CiReadResCmdDataStart + CiABIAllocationGreenStart, CiABIAllocationGreenLength);
            DclABIAllocationInfo.GetABIAllocationGreen().RefreshData(lstrChanelData);
            CIFUData.DstrABIAllocationGreen = String.Copy(lstrChanelData);
            //エリア別ビーム表示設定データ(緑) 解析処理　終了
        }
        #endregion
    }
}
