/*
 * Pairs a CTeachInMethodSetting with an EErrorCode so one object carries both the setting and a
 * status. A new instance starts at the default method and NORMAL.
 */
namespace SDManager3.Common.Data
{
    public class CTeachInMethodInfo
    {
        private CTeachInMethodSetting DclTeachInMethodSetting = new CTeachInMethodSetting();
        private SDManager3.Common.Settings.EErrorCode DeErrorCode;

        public CTeachInMethodInfo()
        {
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held setting object itself, so edits made through it affect this wrapper.
        /// </summary>
        public CTeachInMethodSetting GetTeachInMethod()
        {
            return DclTeachInMethodSetting;
        }

        /// <summary>
        /// Replaces the reference as given, with no null check.
        /// </summary>
        public void SetTeachInMethod(CTeachInMethodSetting DclData)
        {
            DclTeachInMethodSetting = DclData;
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
