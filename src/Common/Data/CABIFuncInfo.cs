/*
 * Pairs one CABIFunc with an error code so that the two travel together.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// CABIFuncInfo class
    /// </summary>
    public class CABIFuncInfo
    {
        ///<summary>ABI機能クラス</summary>
        private CABIFunc DclABIFunc = new CABIFunc();

        //Error code define
        private EErrorCode DeErrorCode = EErrorCode.NORMAL;

        public CABIFunc GetABIFunc()
        {
            return this.DclABIFunc;
        }

        /// <summary>
        /// Replaces the held object; a reference got earlier from GetABIFunc keeps pointing at the
        /// old one.
        /// </summary>
        public void SetABIFunc(CABIFunc DclABIFunc)
        {
            this.DclABIFunc = DclABIFunc;
        }

        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
