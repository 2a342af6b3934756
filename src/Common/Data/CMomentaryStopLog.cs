/*
 * Holds the list of CMomentaryStopLogDtl entries for one log.
 */
using System.Collections.Generic;

namespace SDManager3.Common.Data
{
    public class CMomentaryStopLog
    {
        private List<CMomentaryStopLogDtl> DlstMomentaryStopLogDtl;

        public CMomentaryStopLog()
        {
            DlstMomentaryStopLogDtl = new List<CMomentaryStopLogDtl>();
        }

        /// <summary>
        /// Returns the live list, so callers that add or remove entries change this log directly.
        /// </summary>
        public List<CMomentaryStopLogDtl> GetMomentaryStopLogDtl()
        {
            return DlstMomentaryStopLogDtl;
        }

        /// <summary>
        /// Takes the caller's list by reference; later changes to that list show up here.
        /// </summary>
        public void SetMomentaryStopLogDtl(List<CMomentaryStopLogDtl> DlstMomentaryStopLogDtl)
        {
            this.DlstMomentaryStopLogDtl = DlstMomentaryStopLogDtl;
        }
    }
}
