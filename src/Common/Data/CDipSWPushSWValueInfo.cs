/*
 * Pairs a CDipSWPushSWValue with an EErrorCode so one object carries both a value and the status
 * that goes with it. A new instance starts with a fresh value object and NORMAL.
 */
namespace SDManager3.Common.Data
{
    public class CDipSWPushSWValueInfo
    {
        private CDipSWPushSWValue DclDipSWPushSWValue;
        private SDManager3.Common.Settings.EErrorCode DeErrorCode;

        public CDipSWPushSWValueInfo()
        {
            DclDipSWPushSWValue = new CDipSWPushSWValue();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held reference itself, so changes made through it are seen by every later
        /// caller of this getter.
        /// </summary>
        public CDipSWPushSWValue GetDipSWPushSWValue()
        {
            return DclDipSWPushSWValue;
        }

        /// <summary>
        /// Replaces the held reference as given; nothing checks for null, so a later
        /// GetDipSWPushSWValue can return null.
        /// </summary>
        public void SetDipSWPushSWValue(CDipSWPushSWValue DclInDipSWPushSWValue)
        {
            DclDipSWPushSWValue = DclInDipSWPushSWValue;
        }

        public SDManager3.Common.Settings.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(SDManager3.Common.Settings.EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
