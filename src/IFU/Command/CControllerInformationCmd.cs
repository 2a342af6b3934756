/*
 * Builds the controller-information request, which is only the MRC-SRC code, and extracts the
 * interface unit version from the reply as an integer. AnalyzeResCommand checks the MRC-SRC echo
 * first and the response code second, and reads the version only when both are NORMAL. Any
 * exception thrown while slicing or converting becomes IFU_CTRL_INFO_EX_ERROR.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    public class CControllerInformationCmd
    {
        #region 変数
        // General
        public static string CstrMrcSrc = "0501";
        private static int CiMrcSrcStart = 0;
        private static int CiMrcSrcLen = 4;

        private static int CiResCodeStart = 4;
        private static int CiResCodeLen = 4;

        private static int CiDataStart = 8;

        // Original
        // コントローラ情報
        private static int CiIfuVersionModelStart = 28;
        private static int CiIfuVersionModelLen = 20;
        private static int CiIfuVersionStart = 5;
        private static int CiIfuVersionLen = 5;
        #endregion 変数

        #region GetRequestCommand
        // リクエストコマンドの取得
        public static string GetRequestCommand()
        {
            return CstrMrcSrc;
        }
        #endregion GetRequestCommand

        #region AnalyzeResCommand
        public static ControllerInformationInfo AnalyzeResCommand(
            string DsResCommand)
        {
            ControllerInformationInfo dclControllerInformationInfo = new ControllerInformationInfo();

            try
            {
                // MRC-SRCチェック
                dclControllerInformationInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                // If the MRC-SRC check fails, the response code is never read, and the returned
                // info carries the analysis error with no version set.
                if (dclControllerInformationInfo.GetErrorCode() == EErrorCode.NORMAL)
                {
                    // レスポンスコードチェック
                    dclControllerInformationInfo.SetErrorCode(CheckResponseCode(DsResCommand));
                    if (dclControllerInformationInfo.GetErrorCode() == EErrorCode.NORMAL)
                    {
                        /* コントローラ情報 */
                        string strIfuVersionModel = DsResCommand.Substring(CiIfuVersionModelStart, CiIfuVersionModelLen);

                        // 制御部バージョン
                        string strIfuVersion = strIfuVersionModel.Substring(CiIfuVersionStart, CiIfuVersionLen);

                        // The version text is read as two digits, one skipped character, then two
                        // more digits. For "01.23" the major part is 1 and the minor part is 23,
                        // giving 1 * 100 + 23 = 123. Non-numeric digits make Convert throw, which
                        // is caught below as IFU_CTRL_INFO_EX_ERROR.
                        string strMajor = strIfuVersion.Substring(0, 2);
                        string strMinor = strIfuVersion.Substring(3, 2);
                        int iIfuVersion = System.Convert.ToInt32(strMajor, 10) * 100 + System.Convert.ToInt32(strMinor);

                        dclControllerInformationInfo.SetInterfeceUnitVersion(iIfuVersion);

                    }
                }
            }
            catch
            {
                dclControllerInformationInfo.SetErrorCode(EErrorCode.IFU_CTRL_INFO_EX_ERROR);
            }

            return dclControllerInformationInfo;
        }
        #endregion AnalyzeResCommand


        #region 多重チェック
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;

            string strMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);
            if (!strMrcSrc.Equals(CstrMrcSrc))
            {
                deErrorCode = EErrorCode.IFU_CTRL_INFO_ANA_ERROR;
            }
            return deErrorCode;
        }

        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            string strResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }
        #endregion 多重チェック

    }
}
