/*
 * Pairs a CLoadOpenCloseCntLog object with an error code so both can be passed back together. A
 * new instance holds a freshly built log and EErrorCode.NORMAL. The accessors read or replace
 * either value as given, with no null or consistency check, and the getter hands out the held
 * object itself rather than a copy.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CLoadOpenCloseCntLogInfo
    {
        private CLoadOpenCloseCntLog DclLoadOpenCloseCntLog;
        private EErrorCode DeErrorCode;

        public CLoadOpenCloseCntLogInfo()
        {
            DclLoadOpenCloseCntLog = new CLoadOpenCloseCntLog();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// ロード遮断履歴を取得
        /// </summary>
        /// <returns>ロード遮断履歴</returns>
        public CLoadOpenCloseCntLog GetLoadOpenCloseCntLog()
        {
            return DclLoadOpenCloseCntLog;
        }

        /// <summary>
        /// ロード遮断履歴を格納
        /// </summary>
        public void SetLoadOpenCloseCntLog(CLoadOpenCloseCntLog DclInLoadOpenCloseCntLog)
        {
            DclLoadOpenCloseCntLog = DclInLoadOpenCloseCntLog;
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコードを格納
        /// </summary>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
