/*
 * Bundles one CBackupRestoreFunc object with an error code so both can be passed around together.
 * The contained object is created with the holder, so GetBackupRestoreFunc returns null only if a
 * caller has set null, and the error code starts as NORMAL.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// CBackupRestoreFuncInfo class
    /// </summary>
    public class CBackupRestoreFuncInfo
    {
        ///<summary>BackupRestore functionクラス</summary>
        private CBackupRestoreFunc DclBackupRestoreFunc = new CBackupRestoreFunc();

        //Error code define
        private EErrorCode DeErrorCode;

        ///<summary>CBackupRestoreFuncInfos</summary>
        public CBackupRestoreFuncInfo()
        {
            // Starts in the NORMAL state; only SetErrorCode changes the code in this class.
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        ///--------------------------------------------------------------------------
        ///<summary>get BackupRestore function</summary>
        ///<returns>Result CBackupRestoreFunc</returns>
        ///--------------------------------------------------------------------------
        public CBackupRestoreFunc GetBackupRestoreFunc()
        {
            // Returns the held object itself, not a copy, so a change made through the result,
            // such as SetBackupRestoreFunc(true), is seen by later callers of this method.
            return this.DclBackupRestoreFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>Assignment BackupRestore function</summary>
        ///<param name="DclBackupRestoreFunc">Param CBackupRestoreFunc DclBackupRestoreFunc</param>
        ///--------------------------------------------------------------------------
        public void SetBackupRestoreFunc(CBackupRestoreFunc DclBackupRestoreFunc)
        {
            // Replaces the reference with the caller's object as given, with no null check; the
            // caller and this holder then share the same instance.
            this.DclBackupRestoreFunc = DclBackupRestoreFunc;
        }

        ///--------------------------------------------------------------------------
        ///<summary>Get error code</summary>
        ///<returns>Result EErrorCode</returns>
        ///--------------------------------------------------------------------------
        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        ///--------------------------------------------------------------------------
        ///<summary>Assignment error code</summary>
        ///<param name="DeInErrorCode">Param EErrorCode DeInErrorCode</param>
        ///--------------------------------------------------------------------------
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
