/*
 * Holds the range-selection settings: forced disabling, long or short range, and a configuration
 * option. It converts them to and from an 8-character hex text of four one-byte fields.
 * GetDataText writes the fields in the same order that RefreshData reads them, and IsEqual
 * compares the encoded text with the text kept in CIFUData. Three other methods return fixed texts
 * that do not depend on the current fields.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CRangeSelectionFuncSetting : CDataAddrress
    {
        /// <summary>
        /// With these defaults GetDataText returns "01010200": forced on, LONG,
        /// NO_LOCKOUT_OPEN_LONG and a reserve byte.
        /// </summary>
        private bool DbInitForcedDisabling = true;                                               //Default is ON
        private ERangeSelctionFuncSetting DeInitRangeSelectionFuncSetting = ERangeSelctionFuncSetting.LONG;   //default is LONG
        private EConfigurationOptions DeInitConfigurationOptions = EConfigurationOptions.NO_LOCKOUT_OPEN_LONG;
        
        private bool DbForcedDisabling;
        private ERangeSelctionFuncSetting DeRangeSelectionFuncSetting;
        private EConfigurationOptions DeConfigurationOptions;

        public CRangeSelectionFuncSetting()
        {
            DbForcedDisabling = DbInitForcedDisabling;
            DeRangeSelectionFuncSetting = DeInitRangeSelectionFuncSetting;
            DeConfigurationOptions = DeInitConfigurationOptions;
        }

        public bool GetForcedDisabling()
        {
            return DbForcedDisabling;
        }

        public void SetForcedDisabling(bool DclData)
        {
            DbForcedDisabling = DclData;
        }

        public ERangeSelctionFuncSetting GetRangeSelectionFuncSetting()
        {
            return DeRangeSelectionFuncSetting;
        }

        public void SetRangeSelectionFuncSetting(ERangeSelctionFuncSetting DclData)
        {
            DeRangeSelectionFuncSetting = DclData;
        }

        public EConfigurationOptions GetConfigurationOptions()
        {
            return DeConfigurationOptions;
        }

        public void SetConfigurationOptions(EConfigurationOptions DclData)
        {
            DeConfigurationOptions = DclData;
        }

        /// <summary>
        /// Fixed text that decodes as forced on, LONG and option "03", which RefreshData reads as
        /// WITH_LOCKOUT_LONG; the current fields are ignored.
        /// </summary>
        public string GetDataTextForBodyLong()
        {

            string DstrData = "01010300";
            return DstrData;
        }
        /// <summary>
        /// Fixed text that decodes as forced on, SHORT and option "03".
        /// </summary>
        public string GetDataTextForBodyShort()
        {

            string DstrData = "01000300";
            return DstrData;
        }

        /// <summary>
        /// Fixed text equal to what GetDataText returns for the default settings.
        /// </summary>
        public string GetDataTextForBodyAP()
        {

            string DstrData = "01010200";
            return DstrData;
        }
        /// <summary>
        /// Builds forced-disabling, range, option and a "00" reserve byte in that order; for
        /// example forced off, SHORT and WITH_LOCKOUT_LONG gives "00000300".
        /// </summary>
        public string GetDataText()
        {
            string DstrData = "";

            if (DbForcedDisabling == true)
            {
                DstrData = "01";
            }
            else
            {
                DstrData = "00";
            }

            // Every value other than LONG is written as "00", which RefreshData reads back as
            // SHORT.
            if (DeRangeSelectionFuncSetting == ERangeSelctionFuncSetting.LONG)
            {
                DstrData += "01";
            }
            else
            {
                DstrData += "00";
            }

            // WITH_LOCKOUT and any other unlisted value fall through to "00"; RefreshData maps
            // "00" and any unknown code back to WITH_LOCKOUT.
            if (DeConfigurationOptions == EConfigurationOptions.NO_LOCKOUT_OPEN_SHORT)
            {
                DstrData += "01";
            }
            else if (DeConfigurationOptions == EConfigurationOptions.NO_LOCKOUT_OPEN_LONG)
            {
                DstrData += "02";
            }
            else if (DeConfigurationOptions == EConfigurationOptions.WITH_LOCKOUT_LONG)
            {
                DstrData += "03";
            }
            else
            {
                DstrData += "00";
            }

            DstrData  += "00";


            return DstrData;
        }

        /// <summary>
        /// Exact, case-sensitive ordinal comparison with the text stored in
        /// CIFUData.DstrRangeSelectionFunction.
        /// </summary>
        public bool IsEqual()
        {
            return CIFUData.DstrRangeSelectionFunction.Equals(GetDataText());
        }

        /// <summary>
        /// Reads the first three fields using the inherited widths and never reads the reserve
        /// byte; text that is too short makes Substring throw.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiStartIndex = 0;
            string DstrDevidedData;
            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiForcedDisabling);
            // Only "01" turns forced disabling on; any other value turns it off.
            if (DstrDevidedData == "01")
            {
                DbForcedDisabling = true;
            }
            else
            {
                DbForcedDisabling = false;
            }
            DiStartIndex += CiForcedDisabling;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiRangeSelectionFunc);
            // "01" means LONG and anything else means SHORT.
            if (DstrDevidedData == "01")
            {
                DeRangeSelectionFuncSetting = ERangeSelctionFuncSetting.LONG;
            }
            else
            {
                DeRangeSelectionFuncSetting = ERangeSelctionFuncSetting.SHORT;
            }
            DiStartIndex += CiRangeSelectionFunc;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiConfigurationOptions);
            // Only the exact strings "01" to "03" select a specific option; every other string,
            // including lowercase variants, falls back to WITH_LOCKOUT.
            if (DstrDevidedData == "01")
            {
                DeConfigurationOptions = EConfigurationOptions.NO_LOCKOUT_OPEN_SHORT;
            }
            else if (DstrDevidedData == "02")
            {
                DeConfigurationOptions = EConfigurationOptions.NO_LOCKOUT_OPEN_LONG;
            }
            else if (DstrDevidedData == "03")
            {
                DeConfigurationOptions = EConfigurationOptions.WITH_LOCKOUT_LONG;
            }
            else
            {
                DeConfigurationOptions = EConfigurationOptions.WITH_LOCKOUT;
            }
        }


    }
}
