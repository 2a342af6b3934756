/*
 * Pairs a CInterferenceResistanceFunc with an EErrorCode so one object carries both the settings
 * and a status. The settings start as a default-initialised instance and the status starts as
 * NORMAL.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CInterferenceResistanceFuncInfo
    {
        private CInterferenceResistanceFunc DclInterferenceResistanceFunc = new CInterferenceResistanceFunc();
        private EErrorCode DeErrorCode;

        public CInterferenceResistanceFuncInfo()
        {
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held instance itself, so edits made through it change this wrapper's
        /// settings.
        /// </summary>
        public CInterferenceResistanceFunc GetInterferenceResistanceFunc()
        {
            return DclInterferenceResistanceFunc;
        }

        /// <summary>
        /// Replaces the reference as given, without copying and without a null check.
        /// </summary>
        public void SetInterferenceResistanceFunc(CInterferenceResistanceFunc DclInData)
        {
            DclInterferenceResistanceFunc = DclInData;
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
