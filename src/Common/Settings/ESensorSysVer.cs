/// <summary>
/// IFUのシステムVersion
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ESensorSysVer
    {
        /// <summary>
        /// OTHER means not connected.
        /// </summary>
        V100,               //システム1.0.0未接続
        OTHER               //未接続
    }
}
