/*
 * Pairs a CMomentaryStopLog with an EErrorCode so one object carries both the log and a status. A
 * new instance holds an empty log and NORMAL.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CMomentaryStopLogInfo
    {
        private CMomentaryStopLog DclMomentaryStopLog;
        private SDManager3.Common.Settings.EErrorCode DeErrorCode;

        public CMomentaryStopLogInfo()
        {
            DclMomentaryStopLog = new CMomentaryStopLog();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held log itself, so changes made to its entry list are seen through this
        /// wrapper.
        /// </summary>
        public CMomentaryStopLog GetMomentaryStopLog()
        {
            return DclMomentaryStopLog;
        }

        /// <summary>
        /// Replaces the log reference as given; no copy is made and null is not rejected.
        /// </summary>
        public void SetMomentaryStopLog(CMomentaryStopLog DclInMSOLog)
        {
            DclMomentaryStopLog = DclInMSOLog;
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
