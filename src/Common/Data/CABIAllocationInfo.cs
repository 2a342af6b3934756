/*
 * Groups the red, orange and green allocations of area 428A with an error code, and checks whether
 * all three still match the texts held in CIFUData. The colour objects are never replaced, so
 * callers change them in place through the getters.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// CABIAllocationInfo class (red, orange and green allocations of area 428A)
    /// </summary>
    public class CABIAllocationInfo
    {
        /// <summary>
        /// Each colour object is built once with its own colour and lives as long as this info
        /// object.
        /// </summary>
        private CABIAllocation DclABIAllocationRed = new CABIAllocation(EABIColorSetting.RED);
        private CABIAllocation DclABIAllocationOrange = new CABIAllocation(EABIColorSetting.ORANGE);
        private CABIAllocation DclABIAllocationGreen = new CABIAllocation(EABIColorSetting.GREEN);

        //Error code define
        private EErrorCode DeErrorCode = EErrorCode.NORMAL;

        public CABIAllocation GetABIAllocationRed()
        {
            return DclABIAllocationRed;
        }

        public CABIAllocation GetABIAllocationOrange()
        {
            return DclABIAllocationOrange;
        }

        public CABIAllocation GetABIAllocationGreen()
        {
            return DclABIAllocationGreen;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>IIFのデータ文字列と一致するか判定 (all three colours)</summary>
        ///--------------------------------------------------------------------------
        public bool IsEqual()
        {
            // Each comparison is ordinal and case-sensitive against the upper-case hex of
            // GetDataText, so a stored text in lower case counts as different; the check stops at
            // the first colour that differs.
            return CIFUData.DstrABIAllocationRed.Equals(DclABIAllocationRed.GetDataText())
                && CIFUData.DstrABIAllocationOrange.Equals(DclABIAllocationOrange.GetDataText())
                && CIFUData.DstrABIAllocationGreen.Equals(DclABIAllocationGreen.GetDataText());
        }
    }
}
