/*
 * Holds one reset-input time choice and converts it to and from an 8-character hex text whose
 * first byte is the choice and whose other three bytes are zero. GetDataText and RefreshData use
 * the same code table, and IsEqual compares the encoded text with the copy kept in CIFUData. Codes
 * 00 to 04 stand for TIME_100 through TIME_500.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CResetInputSpiltTimeSetting : CDataAddrress
    {
        /// <summary>
        /// Default used by every new instance; it encodes as "00".
        /// </summary>
        private static EResetInputSpiltTime CeInitResetInputSpiltTime = EResetInputSpiltTime.TIME_100;

        private EResetInputSpiltTime DeResetInputSpiltTime;

        public CResetInputSpiltTimeSetting()
        {
            DeResetInputSpiltTime = CeInitResetInputSpiltTime;
        }

        public EResetInputSpiltTime GetResetInputSpiltTimeSetting()
        {
            return DeResetInputSpiltTime;
        }

        public void SetResetInputSpiltTimeSetting(EResetInputSpiltTime DeData)
        {
            DeResetInputSpiltTime = DeData;
        }

        /// <summary>
        /// Maps TIME_200 to TIME_500 to "01" to "04"; TIME_100 and any unlisted value give "00".
        /// For example TIME_300 gives "02000000".
        /// </summary>
        public string GetDataText()
        {
            string DstrData = "";

            if (DeResetInputSpiltTime == EResetInputSpiltTime.TIME_200)
            {
                DstrData = "01";
            }
            else if (DeResetInputSpiltTime == EResetInputSpiltTime.TIME_300)
            {
                DstrData = "02";
            }
            else if (DeResetInputSpiltTime == EResetInputSpiltTime.TIME_400)
            {
                DstrData = "03";
            }
            else if (DeResetInputSpiltTime == EResetInputSpiltTime.TIME_500)
            {
                DstrData = "04";
            }
            else
            {
                DstrData = "00";
            }

            // Pads with three zero bytes so the text is always eight characters.
            DstrData = DstrData + "000000";


            return DstrData;
        }

        /// <summary>
        /// Case-sensitive ordinal comparison with CIFUData.DstrResetInputSpiltTime.
        /// </summary>
        public bool IsEqual()
        {
            return CIFUData.DstrResetInputSpiltTime.Equals(GetDataText());
        }

        /// <summary>
        /// Reads only the first field; the padding is ignored, and any code other than "01" to "04"
        /// falls back to TIME_100.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiStartIndex = 0;
            string DstrDevidedData;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiResetInputSpiltTimeSelect);
            if (DstrDevidedData == "01")
            {
                DeResetInputSpiltTime = EResetInputSpiltTime.TIME_200;
            }
            else if (DstrDevidedData == "02")
            {
                DeResetInputSpiltTime = EResetInputSpiltTime.TIME_300;
            }
            else if (DstrDevidedData == "03")
            {
                DeResetInputSpiltTime = EResetInputSpiltTime.TIME_400;
            }
            else if (DstrDevidedData == "04")
            {
                DeResetInputSpiltTime = EResetInputSpiltTime.TIME_500;
            }
            else
            {
                DeResetInputSpiltTime = EResetInputSpiltTime.TIME_100;
            }

        }
    }
}
