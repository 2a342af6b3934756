/*
 * Holds the interface unit version number reported for a controller, together with the error code
 * of the exchange that read it.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class ControllerInformationInfo
    {
        private int nInterfaceUnitVersion;
        private EErrorCode DeErrorCode;

        public ControllerInformationInfo()
        {
            // Starts at 0 alongside NORMAL, so an unset version cannot be told apart from a
            // reported 0.
            nInterfaceUnitVersion = 0;
            DeErrorCode = EErrorCode.NORMAL;
        }

        public int GetInterfaceUnitVersion()
        {
            return nInterfaceUnitVersion;
        }

        /// <summary>
        /// Stores any int as given, without a range check.
        /// </summary>
        public void SetInterfeceUnitVersion(int nVer)
        {
            nInterfaceUnitVersion = nVer;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
