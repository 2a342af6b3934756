/*
 * Pairs one counter-log detail object with an error code so a caller can pass both back together.
 * The constructor starts with an empty detail and EErrorCode.NORMAL. The accessors read or replace
 * either value with no checking, and the getter returns the held object itself, so changes made
 * through it are seen here.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CLoadOpenCloseCntLogDtlInfo
    {
        private CLoadOpenCloseCntLogDtl DclLoadOpenCloseCntLogDtl;
        private EErrorCode DeErrorCode;

        public CLoadOpenCloseCntLogDtlInfo()
        {
            // Built at construction, so the getter returns an object before any setter call.
            DclLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtl();
            DeErrorCode = EErrorCode.NORMAL;
        }

    /// <summary>
    /// ロード遮断履歴情報を取得
    /// </summary>
    /// <returns>ロード遮断履歴情報</returns>
    public CLoadOpenCloseCntLogDtl GetLoadOpenCloseCntLogDtl()
        {
            return DclLoadOpenCloseCntLogDtl;
        }

        /// <summary>
        /// ロード遮断履歴情報を格納
        /// </summary>
        public void SetLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInLoadOpenCloseCntLogDtl)
        {
            DclLoadOpenCloseCntLogDtl = DclInLoadOpenCloseCntLogDtl;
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
