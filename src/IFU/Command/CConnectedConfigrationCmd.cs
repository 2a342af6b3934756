/*
 * Reads and writes a block of six sensor-basic records spread across two CSensorBasicInfo entries.
 * The request builder and the parser both walk the records in the same interleaved order: entry 1
 * then entry 0, for indexes 0, 1 and 2. AnalyzeResCommand checks the destination prefix and the
 * response code, and for reads also the echoed header. It then refreshes the caller's records in
 * place and returns only an EErrorCode.
 */
using System;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 連結機種情報
    /// </summary>
    public class CConnectedConfigrationCmd : CParamAreaCmd
    {
        #region Constant Value
        /// <summary>
        /// Item count, sent in the request and expected back in the response echo.
        /// </summary>
        private static string CstrItemCnt = "8048";
        /// <summary>
        /// Start address, used in both the request header and the expected echo.
        /// </summary>
        private static string CstrReadStartAddr = "0000";
        #endregion Constant Value


        /// <summary>
        /// 連結機種情報のリクエストコマンド作成
        /// </summary>
        /// <param name="DbWMode"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="SensorBasicInfoList"></param>
        /// <returns></returns>
        public static string GetRequestCommand(bool DbWMode, ECommandType DeCommandType, CSensorBasicInfo[] SensorBasicInfoList)
        {
            // A read request is only the header: read prefix + type code + "0000" + "8048".
            if (!DbWMode)
            {
                return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            }
            else
            {
                // The write body is the concatenated GetDataText of six records.
                string strSenWrtDataList = "";

                // The order is [1](0), [0](0), [1](1), [0](1), [1](2), [0](2). It must match the
                // slice order in DataAnalyze. There is no try block here, so an array with fewer
                // than two entries throws to the caller.
                strSenWrtDataList = SensorBasicInfoList[1].GetSensorBasic(0).GetDataText();
                strSenWrtDataList += SensorBasicInfoList[0].GetSensorBasic(0).GetDataText();
                strSenWrtDataList += SensorBasicInfoList[1].GetSensorBasic(1).GetDataText();
                strSenWrtDataList += SensorBasicInfoList[0].GetSensorBasic(1).GetDataText();
                strSenWrtDataList += SensorBasicInfoList[1].GetSensorBasic(2).GetDataText();
                strSenWrtDataList += SensorBasicInfoList[0].GetSensorBasic(2).GetDataText();

                // Header plus the six-record body built above.
                return CstrMrcSrcWrite + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt + strSenWrtDataList;
            }
        }

        /// <summary>
        /// レスポンスコマンド解析
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <param name="DeCommandType"></param>
        /// <param name="SensorBasicInfoList"></param>
        /// <returns></returns>
        public static EErrorCode AnalyzeResCommand(bool DbWMode, string DsResCommand, ECommandType DeCommandType, ref CSensorBasicInfo[] SensorBasicInfoList)
        {
            // Parsed data is not returned. It is written into the objects the caller passed in.
            EErrorCode ErrorCode = EErrorCode.NORMAL;

            // Read mode: staged checks, each done only while the previous result is NORMAL.
            if (!DbWMode)
            {
                try
                {
                    //通信先（Mrc/Src）チェック
                    ErrorCode = CheckMrcSrc(DbWMode, DsResCommand);

                    //エラーがない時FAIL/PASSチェック
                    if (ErrorCode.Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        ErrorCode = CheckResponseCode(DsResCommand);

                        // The header echo is verified only after the device's response code
                        // passes.
                        if (ErrorCode.Equals(EErrorCode.NORMAL))
                        {
                            //コマンドチェック
                            ErrorCode = CheckResCommand(DsResCommand, DeCommandType);

                            //エラーがない時
                            if (ErrorCode.Equals(EErrorCode.NORMAL))
                            {
                                //データ文解析
                                DataAnalyze(DsResCommand, ref SensorBasicInfoList);
                            }
                        }
                    }
                }
                catch
                {
                    // An exception partway through DataAnalyze leaves the records refreshed before
                    // the throw updated and the rest unchanged. The caller sees only this error
                    // code.
                    ErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
                }
            }
            else
            {
                // Write responses get only the prefix and response-code checks, and nothing is
                // parsed.
                try
                {
                    //通信先（Mrc/Src）チェック
                    ErrorCode = CheckMrcSrc(DbWMode, DsResCommand);

                    //エラーがない時FAIL/PASSチェック
                    if (ErrorCode.Equals(EErrorCode.NORMAL))
                    {
                        //レスポンスチェック
                        ErrorCode = CheckResponseCode(DsResCommand);
                    }
                }
                catch
                {
                    ErrorCode = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
                }
            }

            // NORMAL means every check applicable to the mode passed.
            return ErrorCode;
        }

        /// <summary>
        /// 通信先対象（Mrc/Src）チェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns>
        /// EErrorCode
        /// </returns>
        private static EErrorCode CheckMrcSrc(bool DbWMode, string DstrCommand)
        {
            EErrorCode rtn = EErrorCode.NORMAL;

            string strOrgMrcSrc = "";

            // The expected prefix depends on the mode, so a response from the other mode fails.
            if (!DbWMode)
            {
                strOrgMrcSrc = CstrMrcSrcRead;
            }
            else
            {
                strOrgMrcSrc = CstrMrcSrcWrite;
            }

            // The prefix is sliced at the base-class offsets CiMrcSrcStart/CiMrcSrcLen.
            string strResMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            //チェック
            if (!strResMrcSrc.Equals(strOrgMrcSrc))
            {
                rtn = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rtn;
        }

        /// <summary>
        /// レスポンスチェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns></returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // CAnalyzeResCode alone decides how the response-code slice maps to an EErrorCode.
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }

        /// <summary>
        /// コマンドチェック
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns>
        /// EErrorCode
        /// </returns>
        private static EErrorCode CheckResCommand(string DstrCommand, ECommandType DeCommandType)
        {
            // Returns the analysis error code when the echoed header differs from the expected
            // one.
            EErrorCode rtn = EErrorCode.NORMAL;

            //コマンド
            string strResCommand = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            //元コマンドを生成
            string strOrgCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;

            //データチェック
            if (!strResCommand.Equals(strOrgCommand))
            {
                rtn = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return rtn;
        }

        /// <summary>
        /// データ解析
        /// </summary>
        /// <param name="DstrCommand"></param>
        private static void DataAnalyze(string DstrCommand, ref CSensorBasicInfo[] SensorBasicInfoList)
        {
            // Six 24-character slices at fixed offsets 20, 44, 68, 92, 116 and 140. The last ends
            // at character 164, so a shorter response throws and is turned into the exception
            // error code.
            string strSensorBasicInfo = DstrCommand.Substring(20, 24);

            // Each slice goes to the same record position used when writing, for example offset 20
            // to [1](0) and offset 44 to [0](0).
            SensorBasicInfoList[1].GetSensorBasic(0).RefreshData(strSensorBasicInfo);

            strSensorBasicInfo = DstrCommand.Substring(44, 24);

            SensorBasicInfoList[0].GetSensorBasic(0).RefreshData(strSensorBasicInfo);

            strSensorBasicInfo = DstrCommand.Substring(68, 24);

            SensorBasicInfoList[1].GetSensorBasic(1).RefreshData(strSensorBasicInfo);

            strSensorBasicInfo = DstrCommand.Substring(92, 24);

            SensorBasicInfoList[0].GetSensorBasic(1).RefreshData(strSensorBasicInfo);

            strSensorBasicInfo = DstrCommand.Substring(116, 24);

            SensorBasicInfoList[1].GetSensorBasic(2).RefreshData(strSensorBasicInfo);

            strSensorBasicInfo = DstrCommand.Substring(140, 24);

            // The final slice, 140 to 164, fills [0](2).
            SensorBasicInfoList[0].GetSensorBasic(2).RefreshData(strSensorBasicInfo);
        }
    }
}
