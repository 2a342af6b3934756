/*
 * Builds the fixed read request for the user equipment name and parses the reply into a
 * CUserEquipmentNameMonitorInfo. The reply goes through the header, response code and echoed
 * command checks in order, and each check runs only while the previous one returned NORMAL. When a
 * reply passes all three, its data is stored as the name.
 */
using System;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// CUserEquipmentNameMonitorCmd
    /// </summary>
    /// <since>1.20.0</since>
    /// <classSpecifications>
    /// <summary>Class of command group (User Equipment Name Monitor Cmd ).</summary>
    /// [Creation date]  2022/02/08 [Version] 1.20.0
    /// </classSpecifications>
    public class CUserEquipmentNameMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// 要求コマンド取得
        /// </summary>
        /// <returns>要求コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // For a given command type the request never varies: the read header, the parameter
            // code, start address "0000" and the fixed item count.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// 応答コマンド解析
        /// </summary>
        /// <param name="DsResCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>ユーザ機器名称モニタ情報</returns>
        public static CUserEquipmentNameMonitorInfo AnalyzeResCommand(String DsResCommand, ECommandType DeCommandType)
        {
            // Each call returns a new info object. Any exception is caught and recorded as
            // IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR, for example a reply shorter than a checked
            // field.
            CUserEquipmentNameMonitorInfo clUsrEqNameMonInfo = new CUserEquipmentNameMonitorInfo();
            try
            {
                clUsrEqNameMonInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (clUsrEqNameMonInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    clUsrEqNameMonInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (clUsrEqNameMonInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        clUsrEqNameMonInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (clUsrEqNameMonInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DataAnalyze(DsResCommand, ref clUsrEqNameMonInfo);
                        }
                    }
                }
            }
            catch
            {
                clUsrEqNameMonInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }
            return clUsrEqNameMonInfo;
        }

        /// <summary>
        /// 読出コマンドのチェック
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常: 規定値 異常: 規定値</returns>
        private static EErrorCode CheckMrcSrc(String DstrCommand)
        {
            EErrorCode eErrorCode = EErrorCode.NORMAL;
            // The header at the base class's fixed position must exactly match the read header.
            string src = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!src.Equals(CstrMrcSrcRead))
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
            // The response code slice goes to the shared analyzer, and its code is returned
            // unchanged.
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
            // The echoed parameter code, start address and item count must match what
            // GetRequestCommand built, so a reply to another command type gets the analysis error
            // code.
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
        /// <returns>ユーザ機器名称（40バイト）</returns>
        private static void DataAnalyze(String DstrCommand, ref CUserEquipmentNameMonitorInfo DclUsrEqNameMonInfo)
        {
            // ユーザ機器名称
            string usrEqName = DstrCommand.Substring(CiReadResCmdDataStart);
            // The name is everything from the data start to the end of the reply, with no trimming
            // or length check in this code, so padding in the reply stays part of the name. A
            // reply that ends exactly at the data start gives an empty name.
            DclUsrEqNameMonInfo.SetUserEquipmentName(usrEqName);
        }

        /// <summary>
        /// 項目数
        /// </summary>
        private static string CstrItemCnt = "8014";

        /// <summary>
        /// 読出開始アドレス
        /// </summary>
        private static string CstrReadStartAddr = "0000";
    }
}
