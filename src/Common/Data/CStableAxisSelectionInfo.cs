/*
 * Pairs a CStableAxisSelection with an EErrorCode so one object carries both the settings and a
 * status. A new instance holds default settings and NORMAL.
 */
namespace SDManager3.Common.Data
{
    public class CStableAxisSelectionInfo
    {
        private CStableAxisSelection DclStableAxisSelection;
        private SDManager3.Common.Settings.EErrorCode DeErrorCode;

        public CStableAxisSelectionInfo()
        {
            DclStableAxisSelection = new CStableAxisSelection();
            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns the held settings object itself, not a copy.
        /// </summary>
        public CStableAxisSelection GetStableAxisSelectionSetting()
        {
            return DclStableAxisSelection;
        }

        /// <summary>
        /// Stores the reference as given; null is not rejected.
        /// </summary>
        public void SetStableAxisSelectionSetting(CStableAxisSelection DclInStableAxisSelection)
        {
            DclStableAxisSelection = DclInStableAxisSelection;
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
