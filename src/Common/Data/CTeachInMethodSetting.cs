/*
 * Holds the teach-in method choice and converts it to and from an 8-character hex text whose first
 * byte is the method code. GetDataText encodes it, RefreshData decodes it, and IsEqual compares
 * the encoded text with the copy kept in CIFUData.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CTeachInMethodSetting : CDataAddrress
    {
        private static ETeachInMethodSetting CeInitTeachInMethodSetting = ETeachInMethodSetting.TEACH_IN_SW;

        private ETeachInMethodSetting DeTeachInMethodSetting;

        public CTeachInMethodSetting()
        {
            DeTeachInMethodSetting = CeInitTeachInMethodSetting;
        }

        public ETeachInMethodSetting GetTeachInMethodSetting()
        {
            return DeTeachInMethodSetting;
        }

        public void SetTeachInMethodSetting(ETeachInMethodSetting DeData)
        {
            DeTeachInMethodSetting = DeData;
        }

        /// <summary>
        /// Fixed all-zero text that does not depend on the current setting.
        /// </summary>
        public string GetDataTextForBody()
        {
            string DstrData;

            DstrData = "00000000";

            return DstrData;
        }

        public string GetDataText()
        {
            string DstrData = "";

            switch (DeTeachInMethodSetting)
            {
                case ETeachInMethodSetting.TEACH_IN_SW:
                case ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED:
                    // Writes the enum member's underlying integer as two decimal digits; an
                    // underlying value of 2 would give "02". This matches RefreshData only as far
                    // as those values line up with its "01" and "02".
                    DstrData = ((int)DeTeachInMethodSetting).ToString("D2");
                    break;

                default:
                    // DISABLE and any other value encode as "00".
                    DstrData = "00";
                    break;
            }

            DstrData = DstrData + "000000";


            return DstrData;
        }

        /// <summary>
        /// Case-sensitive ordinal comparison with CIFUData.DstrTeachInMethodSetting.
        /// </summary>
        public bool IsEqual()
        {
            return CIFUData.DstrTeachInMethodSetting.Equals(GetDataText());
        }

        /// <summary>
        /// Reads only the first field; any code other than "01" or "02" becomes DISABLE.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiStartIndex = 0;
            string DstrDevidedData;

            DstrDevidedData = DstrDataText.Substring(DiStartIndex, CiTeachInMethod);
            if (DstrDevidedData == "01")
            {
                DeTeachInMethodSetting = ETeachInMethodSetting.TEACH_IN_SW;
            }
            else if (DstrDevidedData == "02")
            {
                DeTeachInMethodSetting = ETeachInMethodSetting.TEACH_IN_SW_AND_WIRED;
            }
            else
            {
                DeTeachInMethodSetting = ETeachInMethodSetting.DISABLE;
            }

        }
    }
}
