/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// 遅延機能設定
    /// </summary>
    public enum EDelaySetting
    {
        /// <summary>
        /// Implicit values 0 to 2.
        /// </summary>
        NO_DELAY,               //遅延無し
        ON_DELAY,               //投入遅延
        OFF_DELAY               //遮断遅延
    }
}
