/*
 * Pairs one CAutoRestoreFunc with an error code, which starts at NORMAL, so that a read result and
 * its status travel together.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.Common.Settings;

    /// <summary>
    /// CAutoRestoreFuncInfo class
    /// </summary>
    public class CAutoRestoreFuncInfo
    {
        ///<summary>自動移行機能クラス</summary>
        private CAutoRestoreFunc DclAutoRestoreFunc = new CAutoRestoreFunc();

        //Error code define
        private EErrorCode DeErrorCode = EErrorCode.NORMAL;

        public CAutoRestoreFunc GetAutoRestoreFunc()
        {
            return this.DclAutoRestoreFunc;
        }

        /// <summary>
        /// Swaps the whole object; callers that got the previous one from GetAutoRestoreFunc keep
        /// the old instance.
        /// </summary>
        public void SetAutoRestoreFunc(CAutoRestoreFunc DclAutoRestoreFunc)
        {
            this.DclAutoRestoreFunc = DclAutoRestoreFunc;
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
