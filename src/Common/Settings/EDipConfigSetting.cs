/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// DIP・コンフィグレーション
    /// </summary>
    public enum EDipConfigSetting
    {
        /// <summary>
        /// DIP = 0, CONFIG = 1.
        /// </summary>
        DIP,           //DIP
        CONFIG         //コンフィグレーション
    }
}
