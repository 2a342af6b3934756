/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// PSDI機能設定
    /// </summary>
    public enum EPsdiFuncSetting
    {
        /// <summary>
        /// DISABLE = 0, then single break and double break.
        /// </summary>
        DISABLE,         //無効回路
        SINGLE_BREAK,    //PSDI単断
        DOUBLE_BREAK     //PSDI重断
    }
}
