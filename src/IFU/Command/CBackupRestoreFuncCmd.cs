/*
 * Builds the request frame for reading or writing the backup/restore operation parameter and
 * checks the device's reply, turning a successful read reply into a CBackupRestoreFunc.
 * GetRequestCommand joins the MRCSRC prefix from CParamAreaCmd, the code looked up in
 * CdicParameterType, and a fixed start address and item count. In write mode it also appends the
 * object's data text. AnalyzeResCommand must be called with the same mode and command type as the
 * request, because its checks rebuild those pieces and compare them with the reply. A parsed read
 * reply is also kept as raw text in the static CIFUData.DstrBackupRestoreFunc.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// バックアップ/リストア操作情報要求／応答 要求／応答コマンド
    /// </summary>
    public class CBackupRestoreFuncCmd : CParamAreaCmd
    {
        /// <summary>
        /// 応答コマンド電文の文字列データ位置：アイテム数データ
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// Both values go into the request and are expected back unchanged by CheckResCommand, so
        /// editing either one changes what is sent and which replies are accepted.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        /// <summary>
        /// 要求コマンド電文の取得を行う
        /// </summary>
        /// <returns>送信する電文情報</returns>
        public static string GetRequestCommand(Boolean DbWMode, ECommandType DeCommandType, CBackupRestoreFunc CBackupRestoreFunc)
        {
            // In read mode the object argument is never touched and may be null. In write mode it
            // is dereferenced for GetDataText, and nothing in this method catches an exception.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + CBackupRestoreFunc.GetDataText();
        }

        /// <summary>
        /// 受信した電文をIFUデータのクラスにセットする
        /// </summary>
        /// <param name="DsResCommand">応答コマンド情報</param>
        /// <returns>処理結果情報（IFUデータ）</returns>
        public static CBackupRestoreFuncInfo AnalyzeResCommand(Boolean DbWMode, string DsResCommand, ECommandType DeCommandType)
        {
            CBackupRestoreFuncInfo infor = new CBackupRestoreFuncInfo();
            CBackupRestoreFunc clsBackupRestoreFunc = new CBackupRestoreFunc();

            if (!DbWMode)
            {
                // Each check runs only when the previous one left NORMAL, so infor keeps the first
                // failing code, and the parsed object is attached only after all three pass.
                try
                {
                    //MRCSRC部チェック
                    infor.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //応答コードチェック
                        infor.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            //応答コマンドチェック
                            infor.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                //データ解析
                                DataAnalyze(DsResCommand, ref clsBackupRestoreFunc);
                                infor.SetBackupRestoreFunc(clsBackupRestoreFunc);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception is reported as EX_ERROR rather than thrown to the caller, for
                    // example Substring running past the end of a reply shorter than the
                    // base-class offsets.
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else
            {
                // A write reply is checked only for the write prefix and the response code. No
                // echo check or parsing runs, so infor never receives a data object on this path.
                try
                {
                    //MRCSRC部チェック
                    infor.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (infor.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        //応答コードチェック
                        infor.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    infor.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }

            return infor;
        }

        /// <summary>
        /// MRCSRC部チェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <returns>判定結果</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, string DstrCommand)
        {
            EErrorCode enumRet = EErrorCode.NORMAL;

            string strMrcSrc = "";
            // The expected prefix follows the mode, so passing the wrong DbWMode makes an
            // otherwise valid reply fail with ANA_ERROR.
            if (!DbWMode)
            {
                strMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strMrcSrc = CstrMrcSrcWrite;
            }
            string strCheckData = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            if (!strCheckData.Equals(strMrcSrc))
            {
                enumRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return enumRet;
        }

        /// <summary>
        /// 応答コードチェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <returns>処理結果</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strErrorCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(strErrorCode);
        }

        /// <summary>
        /// 応答コマンドチェック
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <param name="DeCommandType">コマンドタイプ</param>
        /// <returns>判定結果</returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode enumRet = EErrorCode.NORMAL;

            // Slices the echoed parameter code, start address and item count. The comparison
            // succeeds only if this slice matches strDef character for character, so its length
            // must equal that concatenation's length.
            string strRes = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            string strDef = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            if (!strRes.Equals(strDef))
            {
                enumRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return enumRet;
        }

        /// <summary>
        /// 読込データの解析を行う
        /// </summary>
        /// <param name="DstrCommand">応答電文</param>
        /// <param name="DclBackupRestoreFunc">すでに生成済みのバックアップ／リストア操作情報クラス</param>
        private static void DataAnalyze(string DstrCommand, ref CBackupRestoreFunc DclBackupRestoreFunc)
        {
            //変数の作成
            string strData = "";
            // Everything from CiReadResCmdDataStart to the end of the reply is the data. It is
            // parsed into the caller's object and also stored as a new string instance in the
            // static CIFUData field, which stays set even if infor is discarded.
            strData = DstrCommand.Substring(CiReadResCmdDataStart);

            //バックアップ／リストア操作情報クラスを解析
            DclBackupRestoreFunc.RefreshData(strData);

            //バックアップ／リストア操作情報の表示更新用の定数にセットする
            CIFUData.DstrBackupRestoreFunc = string.Copy(strData);
        }
    }
}
