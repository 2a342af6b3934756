/// <summary>
/// 設定値
/// </summary>
namespace SDManager3.Common.Settings
{

    /// <summary>
    /// ABI色設定
    /// </summary>
    public enum EABIColorSetting
    {
        /// <summary>
        /// Values are implicit, from RED = 0 to GREEN = 2.
        /// </summary>
        RED,                                //赤
        ORANGE,                             //橙
        GREEN                               //緑
    }
}
