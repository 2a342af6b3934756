/// <summary>
/// 特殊仕様
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ESensorSpecial
    {
        /// <summary>
        /// OTHER means not connected.
        /// </summary>
        STANDARD,             //STANDARD
        KOREA_S_MAEK,         //KOREA_S_MAEK
        BRASATRO,             //BRASATRO
        SELROZO,               //SELROZO
        OTHER                 //未接続
    }
}
