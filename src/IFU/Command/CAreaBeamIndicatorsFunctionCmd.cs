/*
 * Builds the request string that reads or writes the area beam indicator function setting, and
 * parses the device's reply into a CABIFuncInfo. A request is the read or write header, the
 * command type's parameter code, the fixed start address and the item count, with the setting's
 * data text added on writes. A reply goes through up to three checks in order: header, response
 * code and echoed command. Each check runs only while the error code is still NORMAL. A read reply
 * that passes all three is parsed, and its data text is also kept in the static CIFUData field.
 */
using System;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// CAreaBeamIndicatorsFunctionCmd
    /// </summary>
    /// <since>1.20.0</since>
    /// <classSpecifications>
    /// <summary>Class of command group (Area Beam Indicators Function).</summary>
    /// [Creation date]  2022/02/08 [Version] 1.20.0
    /// </classSpecifications>
    public class CAreaBeamIndicatorsFunctionCmd : CParamAreaCmd
    {
        /// <summary>
        /// 要求コマンド取得
        /// </summary>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(Boolean DbWMode,ECommandType DeCommandType, CABIFunc DclABIFunc)
        {
            // In read mode DclABIFunc is not used, so it may be null. In write mode its
            // GetDataText result follows the item count, and an exception from the lookup or from
            // that call reaches the caller, because nothing here catches it.
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + DclABIFunc.GetDataText();
            }
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エリアビームインジケータ機能情報</returns>
        public static CABIFuncInfo AnalyzeResCommand(Boolean DbWMode, String DsResCommand, ECommandType DeCommandType)
        {
            // Both modes return this object. The first failing check leaves its code here, and any
            // exception becomes IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR; one example is Substring on
            // a reply shorter than a checked field.
            CABIFuncInfo clABIFuncInfo = new CABIFuncInfo();
            CABIFunc DclABIFunc = new CABIFunc();
            if (!DbWMode)//書込以外
            {
                try
                {
                    clABIFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (clABIFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clABIFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                        if (clABIFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            clABIFuncInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                            if (clABIFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                            {
                                // This runs only when all three checks pass. If parsing throws,
                                // SetABIFunc is skipped and the catch sets the exception code.
                                DataAnalyze(DsResCommand, ref DclABIFunc);
                                clABIFuncInfo.SetABIFunc(DclABIFunc);
                            }
                        }
                    }
                }
                catch
                {
                    clABIFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            else//書込
            {
                try
                {
                    // A write reply is checked only for the write header and the response code. It
                    // has no echoed command check and no data, so this branch never sets the ABI
                    // function.
                    clABIFuncInfo.SetErrorCode(CheckMrcSrc(DbWMode, DsResCommand));
                    if (clABIFuncInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clABIFuncInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    }
                }
                catch
                {
                    clABIFuncInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
                }
            }
            return clABIFuncInfo;
        }

        /// <summary>
        /// 読出コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckMrcSrc(Boolean DbWMode, String DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            string strMrcSrc;
            if (!DbWMode)//書込以外
            {
                strMrcSrc = CstrMrcSrcRead;
            }
            else//書込
            {
                strMrcSrc = CstrMrcSrcWrite;
            }
            // The header is cut at the base class's fixed position and must exactly match the
            // header the mode selects, so a read reply checked with DbWMode true fails here.
            string src = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!src.Equals(strMrcSrc))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// 応答コードのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckResponseCode(String DstrCommand)
        {
            // The slice goes to the shared response code analyzer, and its result becomes this
            // check's code unchanged.
            string resCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(resCode);
        }

        /// <summary>
        /// 応答コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckResCommand(String DstrCommand, ECommandType DeCommandType)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // The segment starting at the parameter type position is compared with the parameter
            // code, start address and item count that GetRequestCommand sent, so a reply to
            // another command type gets the analysis error code.
            String command = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);
            String str = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            if (!command.Equals(str))
            {
                eErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return eErrorCode;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        private static void DataAnalyze(String DstrCommand, ref CABIFunc DclABIFunc)
        {
            // エリアビームインジケータ機能_機能
            string ABIFunc = DstrCommand.Substring(CiReadResCmdDataStart);
            // Everything from the data start to the end of the reply is the setting's text. It
            // fills the caller's object, and then a separate copy goes into the static CIFUData
            // field, which every successful read overwrites.
            DclABIFunc.RefreshData(ABIFunc);
            //通信主処理用に設定を保持する
            CIFUData.DstrABIFunc = String.Copy(ABIFunc);
        }

        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8004";

        /// <summary>
        /// 読出開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
    }
}
