/*
 * Builds read and write request strings for the stable axis selection setting and parses replies
 * into a CStableAxisSelectionInfo. A request is the base class's MRC/SRC prefix, the parameter
 * type for the command type, a fixed start address and item count, plus the setting's data text
 * when writing. Read replies pass the MRC/SRC, response code and parameter echo checks in turn.
 * DataAnalyze then loads the data tail into a new CStableAxisSelection, which is attached to the
 * result and copied to a static CIFUData field. Write replies get only the first two checks.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;
namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 光軸安定化功能選択設定の通信コマンド
    /// </summary>
    public class CStableAxisSelectionCmd : CParamAreaCmd
    {
        #region メンバー変数
        /// <summary>
        /// 読み込み開始アドレス
        /// </summary>
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// 読み込み項目数
        /// </summary>
        private static String CstrItemCnt = "8008";

        /// <summary>
        /// 機能開始位置(機能設定)
        /// </summary>
        private static Int32 CiFuncStart = 0;
        /// <summary>
        /// 機能データ長(機能設定)
        /// </summary>
        private static Int32 CiFunSettingLength = 1;

        /// <summary>
        /// 機能開始位置(グループ1光軸数)
        /// </summary>
        private static Int32 CiGroup1AxisNumStart = 1;
        /// <summary>
        /// 機能データ長(グループ1光軸数)
        /// </summary>
        private static Int32 CiGroup1AxisNumLength = 1;

        /// <summary>
        /// 機能開始位置(グループ2光軸数)
        /// </summary>
        private static Int32 CiGroup2AxisNumStart = 2;
        /// <summary>
        /// 機能データ長(グループ2光軸数)
        /// </summary>
        private static Int32 CiGroup2AxisNumLength = 1;

        /// <summary>
        /// 機能開始位置(T1時間)
        /// </summary>
        private static Int32 CiT1TimeStart = 3;
        /// <summary>
        /// 機能データ長(T1時間)
        /// </summary>
        private static Int32 CiTiTimeLength = 1;

        /// <summary>
        /// 機能開始位置(許容光軸ズレ時間(T2))
        /// </summary>
        private static Int32 CiAcceptableStart = 4;

        /// <summary>
        /// 機能データ長(許容光軸ズレ時間(T2))
        /// </summary>
        private static Int32 CiAcceptableLength = 1;

        #endregion

        #region メンバーメソッド
        /// <summary>
        /// 光軸安定化功能選択設定に関する通信コマンド生成要求メソッド
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <param name="DclStableAxisSelection">[In]機能データ</param>
        ///<returns>コマンド文字列</returns>
        public static String GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CStableAxisSelection DclStableAxisSelection)
        {
            String rstrRequestCommand;

            // DclStableAxisSelection is read only in write mode, where its data text is appended
            // after the item count.
            if (DbWMode == false)
            {//読み込み
                rstrRequestCommand = CstrMrcSrcRead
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
                                    + DclStableAxisSelection.GetDataText();
            }

            return rstrRequestCommand;
        }

        /// <summary>
        /// 光軸安定化功能選択設定に関する通信レスポンスコマンド解析メソッド読込み用
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DsResCommand">[Out]レスポンスコマンド</param>
        /// <param name="DeCommandType">[Out]コマンド種別</param>
        /// <returns>センサー機器基本情報(通信エラー時、ブランク)</returns>
        public static CStableAxisSelectionInfo AnalyzeResCommand(Boolean DbWMode, String DsResCommand, ECommandType DeCommandType)
        {
            CStableAxisSelectionInfo rclStableAxisSelectionInfo = new CStableAxisSelectionInfo();
            // The setting is filled separately and handed to the result only after all read checks
            // pass and DataAnalyze returns. On any failure the result keeps whatever setting its
            // constructor set up.
            CStableAxisSelection lclStableAxisSelection = new CStableAxisSelection();

            if (DbWMode == false)
            {//読み込み
                try
                {//"000000000000000C0F0400000048000001ABFF0103010012"
                    //MRC=00, SRC=00, PPP=00000000000000, NNN=0C, 0000000000000048000001, PPPPPPPP=ABFF0103, 01, 0012(このデータ取得なし)
                    rclStableAxisSelectionInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // Each check replaces the error code and the next runs only while it is
                    // NORMAL, so the first failing check decides the returned code.
                    if (rclStableAxisSelectionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclStableAxisSelectionInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (rclStableAxisSelectionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            rclStableAxisSelectionInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (rclStableAxisSelectionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref lclStableAxisSelection);
                                rclStableAxisSelectionInfo.SetStableAxisSelectionSetting(lclStableAxisSelection);
                            }
                        }
                    }
                }
                catch
                {
                    // A reply too short for any Substring, a null reply, or an exception from
                    // RefreshData is reported as IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR instead of
                    // being thrown to the caller.
                    rclStableAxisSelectionInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {//書き込み
                // For writes, only the MRC/SRC prefix and response code are checked; the reply's
                // remaining fields are not examined.
                try
                {//"0280F040000040400000008639000103"
                    //MRC=02, SRC=80, PPP=F0400000008030, NNNN=40, PPPP=4000, EE=00, XXX=8639, N=000103
                    rclStableAxisSelectionInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (rclStableAxisSelectionInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclStableAxisSelectionInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    rclStableAxisSelectionInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }


            return rclStableAxisSelectionInfo;
        }

        /// <summary>
        /// 光軸安定化功能選択設定に関する通信レスポンスコマンドのMRC/SRCチェック
        /// </summary>
        /// <param name="DbWMode">[In]モード種別</param>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, String DstrCommand)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            String lstrMrcSrcCheck;
            // The expected prefix follows the mode, so parsing a reply with the wrong DbWMode
            // fails with IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR.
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
        /// 光軸安定化功能選択設定に関する通信レスポンスコードチェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            String lstrDataResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(lstrDataResCode);
        }

        /// <summary>
        /// 光軸安定化功能選択設定に関する通信レスポンスコマンドのパラメータ種別チェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            // This compares CiParamTypeLen twice plus CiItemCntLen characters with the parameter
            // type, start address and item count in that order. A read reply must echo exactly
            // what GetRequestCommand sent.
            String lstrDataResCmdParam = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String lstrCmdParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!lstrDataResCmdParam.Equals(lstrCmdParam))
            {
                rerrErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rerrErrorCode;
        }

        /// <summary>
        /// 光軸安定化功能選択設定データを解析する
        /// </summary>
        /// <param name="DstrCommand">[In]通信コマンド</param>
        /// <param name="DclStableAxisSelection">[OUT]機能データ</param>
        private static void DataAnalyze(String DstrCommand, ref CStableAxisSelection DclStableAxisSelection)
        {
            // Everything from CiReadResCmdDataStart to the end of the reply goes to RefreshData.
            // Slicing into individual fields happens inside RefreshData, not in this method.
            String lstrDataStableAxisSelection = DstrCommand.Substring(CiReadResCmdDataStart);

            DclStableAxisSelection.RefreshData(lstrDataStableAxisSelection);

            // String.Copy puts a separate instance in the static CIFUData field, which keeps the
            // latest read text beyond this call.
            CIFUData.DstrStableAxisSelection = String.Copy(lstrDataStableAxisSelection);
        }
        #endregion
    }
}
