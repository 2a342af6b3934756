/*
 * Pairs a CDipConfig with the error code of the exchange that produced it, so callers can check
 * the error code before using the configuration.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// DIPコンフィグ情報クラス
    /// </summary>
    public class CDipConfigInfo
    {
        /// <summary>
        /// Starts as a new CDipConfig, so the getter does not return null unless null is passed to
        /// the setter.
        /// </summary>
        private CDipConfig DclDipConfig;
        private EErrorCode DeErrorCode;                     // エラーコード

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDipConfigInfo()
        {
            DclDipConfig = new CDipConfig();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// DIPコンフィグ取得
        /// </summary>
        /// <returns>DIPコンフィグ</returns>
        public CDipConfig GetDipConfig()
        {
            return DclDipConfig;
        }

        /// <summary>
        /// DIPコンフィグ設定
        /// </summary>
        /// <param name="DclInDipConfig">DIPコンフィグ</param>
        public void SetDipConfig(
            CDipConfig DclInDipConfig)
        {
            // Stores the given reference without copying it, so later changes made through the
            // caller's object show up here.
            DclDipConfig = DclInDipConfig;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
