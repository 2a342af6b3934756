/*
 * Builds the controller status request and turns the reply's status and mode fields into an
 * ESensorMode held in a CControllerSttsInfo. Both analysers run the same checks in order: the
 * MRC-SRC echo, then the response code, then the two-character status at offset 12 and the mode at
 * offset 14. AnalyzeResCommandFirst reports through its ref flag whether the status is "00", and
 * it decodes the mode in every case. AnalyzeResCommand takes a flag of that kind as input and
 * reports NONE when the status is "00" and the flag is false. Any exception, such as a reply
 * shorter than 16 characters, becomes IFU_CTRL_STTS_EX_ERROR.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CControllerSttsCmd
    {
        #region 変数
        // General
        public static string CstrMrcSrc = "0601";
        private static int CiMrcSrcStart = 0;
        private static int CiMrcSrcLen = 4;

        private static int CiResCodeStart = 4;
        private static int CiResCodeLen = 4;

        private static int CiDataStart = 8;

        // Original
        // コントローラー情報
        private static int CiSensorSttsStart = 12;
        private static int CiSensorSttsLen = 2;

        private static int CiSensorModeStart = 14;
        private static int CiSensorModeLen = 2;
        #endregion 変数

        #region AnalyzeResCommand
        public static CControllerSttsInfo AnalyzeResCommand(
            string DsResCommand,
            bool IsOnlyTAP)
        {
            CControllerSttsInfo dclControllerSttsInfo = new CControllerSttsInfo();

            try
            {
                // MRC-SRCチェック
                dclControllerSttsInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (dclControllerSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // レスポンスコードチェック
                    dclControllerSttsInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (dclControllerSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        /* コントローラー情報 */
                        // 通信ステータス
                        if(DsResCommand.Substring(CiSensorSttsStart, CiSensorSttsLen) == "00" && !IsOnlyTAP)
                        {
                            dclControllerSttsInfo.SetSensorMode(ESensorMode.NONE);  // Noneはあり得ない
                        }
                        else
                        {
                            // 動作モード
                            if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "01")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.NORMAL);   // Normalモードは受信しない
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "11")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.LOCKOUT);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "22")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_ADMIN);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "24")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_USER);
                            }

                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "2A")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_FACTORY);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "31")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_DEV);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "32")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.HW_CHECK);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "34")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.TEACHNG_DIP);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "35")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.TEACHING_TOOL);
                            }
                            else
                            {
                                // Every mode code not listed above is mapped to BACKUPANDRESTORE
                                // instead of being reported as an error.
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.BACKUPANDRESTORE);
                            }
                        }
                    }
                }
            }
            catch
            {
                dclControllerSttsInfo.SetErrorCode(EErrorCode.IFU_CTRL_STTS_EX_ERROR);
            }

            return dclControllerSttsInfo;
        }
        #endregion AnalyzeResCommand

        #region GetRequestCommand
        /// <summary>
        /// The request is the bare MRC-SRC code with no data after it.
        /// </summary>
        public static string GetRequestCommand()
        {
            return CstrMrcSrc;
        }
        #endregion GetRequestCommand

        #region 多重チェック
        /// <summary>
        /// Compares the first four reply characters with CstrMrcSrc. A mismatch gives the analysis
        /// error, and the caller then decodes nothing further.
        /// </summary>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            string strMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!strMrcSrc.Equals(CstrMrcSrc))
            {
                deErrorCode = EErrorCode.IFU_CTRL_STTS_ANA_ERROR;
            }

            return deErrorCode;
        }

        /// <summary>
        /// The four characters after the MRC-SRC are passed to CAnalyzeResCode, and its result is
        /// used unchanged as the error code.
        /// </summary>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }
        #endregion (多重)チェック

        /// <summary>
        /// 接続時コントローラステータスコマンド分析
        /// </summary>
        public static CControllerSttsInfo AnalyzeResCommandFirst(
            string DsResCommand,
            ref bool IsOnlyTAP)
        {
            CControllerSttsInfo dclControllerSttsInfo = new CControllerSttsInfo();

            try
            {
                // MRC-SRCチェック
                dclControllerSttsInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                if (dclControllerSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // レスポンスコードチェック
                    dclControllerSttsInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (dclControllerSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // The flag is reset only after both checks pass. If a check fails, or an
                        // exception is thrown before this point, the caller's value is left as it
                        // was.
                        IsOnlyTAP = false;

                        /* コントローラー情報 */
                        // 通信ステータス
                        if (DsResCommand.Substring(CiSensorSttsStart, CiSensorSttsLen) == "00")
                        {
                            // Status "00" only sets the flag. The braced block after this if is a
                            // plain block, not an else, so the mode is decoded whatever the status
                            // is.
                            IsOnlyTAP = true;
                        }
                        {
                            // 動作モード
                            if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "01")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.NORMAL);   // Normalモードは受信しない
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "11")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.LOCKOUT);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "22")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_ADMIN);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "24")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_USER);
                            }

                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "2A")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_FACTORY);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "31")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.SETTING_DEV);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "32")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.HW_CHECK);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "34")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.TEACHNG_DIP);
                            }
                            else if (DsResCommand.Substring(CiSensorModeStart, CiSensorModeLen) == "35")
                            {
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.TEACHING_TOOL);
                            }
                            else
                            {
                                // As in AnalyzeResCommand, unrecognised mode codes fall back to
                                // BACKUPANDRESTORE. This method never sets NONE.
                                dclControllerSttsInfo.SetSensorMode(ESensorMode.BACKUPANDRESTORE);
                            }
                        }
                    }
                }
            }
            catch
            {
                // An exception here leaves IsOnlyTAP at whatever value it held when the exception
                // was raised.
                dclControllerSttsInfo.SetErrorCode(EErrorCode.IFU_CTRL_STTS_EX_ERROR);
            }

            return dclControllerSttsInfo;
        }
    }
}
