/*
 * Holds two open/close count log detail objects: one for the single log and one for the
 * integrated, whole-system log. Each has a getter and a setter that store and return the object
 * reference itself.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// 規制開放カウントログクラス
    /// </summary>
    public class CLoadOpenCloseCntLog
    {
        #region Field

        /// <summary>
        /// 規制開放カウント情報ログフィールド
        /// </summary>
        private CLoadOpenCloseCntLogDtl DclLoadOpenCloseCntLogDtl;

        /// <summary>
        /// 規制開放カウント情報ログ(全体統合)フィールド
        /// </summary>
        private CLoadOpenCloseCntLogDtl DclIntgLoadOpenCloseCntLogDtl;

        #endregion // Field

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLoadOpenCloseCntLog()
        {
            // Both are created here, so the getters return a usable object until a setter replaces
            // it.
            DclLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtl();
            DclIntgLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtl();
        }

        /// <summary>
        /// 規制開放カウント情報ログ取得
        /// </summary>
        /// <returns>規制開放カウント情報ログ</returns>
        public CLoadOpenCloseCntLogDtl GetLoadOpenCloseCntLogDtl()
        {
            return DclLoadOpenCloseCntLogDtl;
        }

        /// <summary>
        /// 規制開放カウント情報ログ設定
        /// </summary>
        /// <param name="DclInLoadOpenCloseCntLogDtl">規制開放カウント情報ログ</param>
        public void SetLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInLoadOpenCloseCntLogDtl)
        {
            // The reference is stored as passed. A caller that keeps the object and changes it
            // later also changes what this log returns.
            DclLoadOpenCloseCntLogDtl = DclInLoadOpenCloseCntLogDtl;
        }

        /// <summary>
        /// 規制開放カウント情報ログ取得(全体統合)
        /// </summary>
        /// <returns>規制開放カウント情報ログ(全体統合)</returns>
        public CLoadOpenCloseCntLogDtl GetIntgLoadOpenCloseCntLogDtl()
        {
            return DclIntgLoadOpenCloseCntLogDtl;
        }

        /// <summary>
        /// 規制開放カウント情報ログ設定(全体統合)
        /// </summary>
        /// <param name="DclInIntgLoadOpenCloseCntLogDtl">規制開放カウント情報ログ(全体統合)</param>
        public void SetIntgLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInIntgLoadOpenCloseCntLogDtl)
        {
            // The two setters are independent, so the single and integrated slots can even end up
            // holding the same object.
            DclIntgLoadOpenCloseCntLogDtl = DclInIntgLoadOpenCloseCntLogDtl;
        }
    }
}
