/*
 * Pairs one CExternalTestFunc object with an error code so the two travel together. A fresh
 * CExternalTestFunc is created with the holder and the error code starts as NORMAL; both can be
 * read back or replaced.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// CExternalTestFuncInfoクラス
    /// </summary>
    public class CExternalTestFuncInfo
    {
        ///<summary>CExternalTestFuncクラス</summary>
        private CExternalTestFunc DeExTestFunc = new CExternalTestFunc();

        //Define error code
        private EErrorCode DeErrorCode;
        public CExternalTestFuncInfo()
        {
            // The code stays NORMAL until a caller passes another value to SetErrorCode; no other
            // member here writes it.
            DeErrorCode = EErrorCode.NORMAL;
        }

        ///--------------------------------------------------------------------------
        ///<summary>getExternal test function</summary>
        ///<returns>Result CExTestFunc</returns>
        ///--------------------------------------------------------------------------
        public CExternalTestFunc GetExternalTestFunc()
        {
            // Returns the held reference rather than a copy, so edits made through the result
            // change the state this holder reports.
            return this.DeExTestFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>setExternal test function</summary>
        ///<param name="DeInExTestFunc">Param CExternalTestFunc DeInExTestFunc</param>
        ///--------------------------------------------------------------------------
        public void SetExternalTestFunc(CExternalTestFunc DeInExTestFunc)
        {
            // Stores the caller's object as given, with no null check, so after this call the
            // caller and this holder share one instance.
            this.DeExTestFunc = DeInExTestFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>getError code</summary>
        ///<returns>Result EErrorCode</returns>
        ///--------------------------------------------------------------------------
        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>setError code</summary>
        ///<param name="DeInErrorCode">Param EErrorCode DeInErrorCode</param>
        ///--------------------------------------------------------------------------
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
