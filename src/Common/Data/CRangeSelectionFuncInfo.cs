/*
 * Pairs a CRangeSelectionFuncSetting with an EErrorCode so one object carries both the settings
 * and a status. The settings start at their defaults and the status starts as NORMAL.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CRangeSelectionFuncInfo
    {
        private CRangeSelectionFuncSetting DclRangeSelectionFunc = new CRangeSelectionFuncSetting();
        private EErrorCode DeErrorCode;

        public CRangeSelectionFuncInfo()
        {
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held settings object itself, not a copy.
        /// </summary>
        public CRangeSelectionFuncSetting GetRangeSelectionFunc()
        {
            return DclRangeSelectionFunc;
        }

        /// <summary>
        /// Stores the reference as given, with no null check.
        /// </summary>
        public void SetRangeSelectionFunc(CRangeSelectionFuncSetting DclData)
        {
            DclRangeSelectionFunc = DclData;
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
