/*
 * Builds read and write request strings for the interference resistance function setting and
 * parses the replies into a CInterferenceResistanceFuncInfo. A request joins the base class's
 * MRC/SRC prefix, the parameter type for the command type, a fixed start address and item count,
 * plus the function's data text in write mode. Reply parsing checks MRC/SRC, then the response
 * code, then for reads the echoed parameter fields, stopping at the first failure. On success the
 * whole data tail is loaded into a new CInterferenceResistanceFunc, which is attached to the
 * result and also copied into a static CIFUData field.
 */
using System;

using SDManager3.Common.Data;
using SDManager3.Common.Settings;
namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 干渉対策機能設定の通信コマンド
    /// </summary>
    public class CInterferenceResistanceFunctionCmd : CParamAreaCmd
    {
        #region メンバー変数
        /// <summary>
        /// 読み込み開始アドレス
        /// </summary>
        private static String CstrReadStartAddr = "0000";

        /// <summary>
        /// 読み込み項目数
        /// </summary>
        private static String CstrItemCnt = "800C";

        #endregion

        #region メンバーメソッド
        /// <summary>
        /// 干渉対策機能設定に関する通信コマンド生成要求メソッド
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <param name="DclInInterferenceResistanceFunc">[In]干渉対策機能データ</param>
        ///<returns>コマンド文字列</returns>
        public static String GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CInterferenceResistanceFunc DclInInterferenceResistanceFunc)
        {
            String rstrRequestCommand;

            // DclInInterferenceResistanceFunc is used only in write mode; a read request never
            // touches it.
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
                                    + DclInInterferenceResistanceFunc.GetDataText();
            }

            return rstrRequestCommand;
        }

        /// <summary>
        /// 干渉対策機能設定に関する通信レスポンスコマンド解析メソッド読込み用
        /// </summary>
        /// <param name="DbWMode">[In]モード種別(読み込み用と書き込み用(Y方向直列時)のコマンド生成に使用)</param>
        /// <param name="DsResCommand">[Out]レスポンスコマンド</param>
        /// <param name="DeCommandType">[Out]コマンド種別</param>
        /// <returns>センサー機器基本情報(通信エラー時、ブランク)</returns>
        public static CInterferenceResistanceFuncInfo AnalyzeResCommand(Boolean DbWMode, String DsResCommand, ECommandType DeCommandType)
        {
            CInterferenceResistanceFuncInfo rclInterferenceResistanceFuncInfo = new CInterferenceResistanceFuncInfo();
            // The function object is filled separately and attached to the result only after every
            // check passes and DataAnalyze returns. A failed parse or a write-mode parse leaves
            // the result's function as its constructor set it.
            CInterferenceResistanceFunc lclInterferenceResistanceFunc = new CInterferenceResistanceFunc();

            if (DbWMode == false)
            {//読み込み
                try
                {//"000000000000000C0F0400000048000001FF0000010001"
                    //MRC=00, SRC=00, PPP=00000000000000, NNN=0C, 0000000000000048000001, PPPPPPPP=FF000001, 00010001
                    rclInterferenceResistanceFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    // Each check overwrites the error code, and the next runs only while it is
                    // NORMAL, so the reported code is the first failure.
                    if (rclInterferenceResistanceFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclInterferenceResistanceFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (rclInterferenceResistanceFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            rclInterferenceResistanceFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (rclInterferenceResistanceFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                DataAnalyze(DsResCommand, ref lclInterferenceResistanceFunc);
                                rclInterferenceResistanceFuncInfo.SetInterferenceResistanceFunc(lclInterferenceResistanceFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Exceptions from Substring on a short or null reply, or thrown inside
                    // RefreshData, all become IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR.
                    rclInterferenceResistanceFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {//書き込み
                // Write replies are checked only for MRC/SRC and response code, and no data is
                // parsed from them.
                try
                {//"0280F040000040400000008639000103"
                    //MRC=02, SRC=80, PPP=F0400000008030, NNNN=40, PPPP=4000, EE=00, XXX=8639, N=000103
                    rclInterferenceResistanceFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (rclInterferenceResistanceFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        rclInterferenceResistanceFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    rclInterferenceResistanceFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }


            return rclInterferenceResistanceFuncInfo;
        }

        /// <summary>
        /// 干渉対策機能設定に関する通信レスポンスコマンドのMRC/SRCチェック
        /// </summary>
        /// <param name="DbWMode">[In]モード種別</param>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, String DstrCommand)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            String lstrMrcSrcCheck;
            if (DbWMode == false)
            {//読み込み
                lstrMrcSrcCheck = CstrMrcSrcRead;
            }
            else
            {//書き込み
                lstrMrcSrcCheck = CstrMrcSrcWrite;
            }
            // The expected prefix depends on the mode, so a reply of the other direction is
            // reported as IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR.
            String lstrDataMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!lstrDataMrcSrc.Equals(lstrMrcSrcCheck))
            {
                rerrErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }
            return rerrErrorCode;
        }
        /// <summary>
        /// 干渉対策機能設定に関する通信レスポンスコードチェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            String lstrDataResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(lstrDataResCode);
        }

        /// <summary>
        /// 干渉対策機能設定に関する通信レスポンスコマンドのパラメータ種別チェック
        /// </summary>
        /// <param name="DstrCommand">[In]解析するコマンド</param>
        /// <param name="DeCommandType">[In]コマンド種別</param>
        /// <returns>ERROR CODE</returns>
        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode rerrErrorCode = EErrorCode.NORMAL;
            // This compares CiParamTypeLen twice plus CiItemCntLen characters against the
            // parameter type, start address and item count joined in that order. Any difference in
            // the echo fails the read.
            String lstrDataResCmdParam = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String lstrCmdParam = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!lstrDataResCmdParam.Equals(lstrCmdParam))
            {
                rerrErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rerrErrorCode;
        }

        /// <summary>
        /// 干渉対策機能設定データを解析する
        /// </summary>
        /// <param name="DstrCommand">[In]通信コマンド</param>
        /// <param name="DclInterferenceResistanceFunc">[OUT]干渉対策機能データ</param>
        private static void DataAnalyze(String DstrCommand, ref CInterferenceResistanceFunc DclInterferenceResistanceFunc)
        {
            // This takes every character from CiReadResCmdDataStart to the end of the reply, with
            // no length limit. Any characters after the setting data are passed to RefreshData and
            // stored in CIFUData as well, and how the text is split is left to RefreshData.
            String lstrDataStableAxisSelection = DstrCommand.Substring(CiReadResCmdDataStart);

            DclInterferenceResistanceFunc.RefreshData(lstrDataStableAxisSelection);

            // String.Copy stores a separate instance in the static field, which holds the latest
            // read text after this call returns.
            CIFUData.DstrInterferenceResistanceFunc = String.Copy(lstrDataStableAxisSelection);
        }
        #endregion
    }
}
