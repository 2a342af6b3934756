namespace SDManager3.IFU
{
    using SDManager3.Common.Settings;

    internal class CAnalyzeExitCode
    {
        /// <summary>
        /// Translates a two-character exit code string into an EErrorCode. The string switch
        /// compares exactly and case-sensitively, so the input must match a case label character
        /// for character.
        /// </summary>
        public static SDManager3.Common.Settings.EErrorCode AnalyzeExitCode(string DstrExitCode)
        {
            SDManager3.Common.Settings.EErrorCode errorCode;
            switch (DstrExitCode)
            {
                // "00" is the only code that yields NORMAL; every other input yields an error
                // value or the default.
                case "00":
                    errorCode = EErrorCode.NORMAL;
                    break;
                // Only the uppercase form matches here; "0f" falls through to the default.
                case "0F":
                    errorCode = EErrorCode.IFU_EXIT_CD_FINS_CMD_ERROR;
                    break;
                case "10":
                    errorCode = EErrorCode.IFU_EXIT_CD_PARITY_ERROR;
                    break;
                case "11":
                    errorCode = EErrorCode.IFU_EXIT_CD_FARMING_ERROR;
                    break;
                case "12":
                    errorCode = EErrorCode.IFU_EXIT_CD_OVERRUN_ERROR;
                    break;
                case "13":
                    errorCode = EErrorCode.IFU_EXIT_CD_BCC_ERROR;
                    break;
                case "14":
                    errorCode = EErrorCode.IFU_EXIT_CD_FORMAT_ERROR;
                    break;
                case "16":
                    errorCode = EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR;
                    break;
                case "18":
                    errorCode = EErrorCode.IFU_EXIT_CD_FARM_LENGTH_ERROR;
                    break;
                // Unlisted codes such as "15" or "17", as well as null or an empty string, all map
                // to IFU_EXIT_CD_NONE rather than throwing.
                default:
                    errorCode = EErrorCode.IFU_EXIT_CD_NONE;
                    break;
            }
            return errorCode;
        }
    }
}
