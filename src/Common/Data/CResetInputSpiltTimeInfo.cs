/*
 * Pairs a CResetInputSpiltTimeSetting with an EErrorCode so one object carries both the setting
 * and a status. The setting starts at its default and the status starts as NORMAL.
 */
namespace SDManager3.Common.Data
{
    public class CResetInputSpiltTimeInfo
    {
        private CResetInputSpiltTimeSetting DclResetInputSpiltTime = new CResetInputSpiltTimeSetting();
        private SDManager3.Common.Settings.EErrorCode DeErrorCode;

        public CResetInputSpiltTimeInfo()
        {
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held setting object itself, so edits made through it affect this wrapper.
        /// </summary>
        public CResetInputSpiltTimeSetting GetResetInputSpiltTime()
        {
            return DclResetInputSpiltTime;
        }

        /// <summary>
        /// Replaces the reference as given, without copying or a null check.
        /// </summary>
        public void SetResetInputSpiltTime(CResetInputSpiltTimeSetting DclData)
        {
            DclResetInputSpiltTime = DclData;
        }

        public Settings.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(Settings.EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
