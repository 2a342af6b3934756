/// <summary>
/// IFUのVersion
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ESensorVer
    {
        /// <summary>
        /// OTHER means not connected.
        /// </summary>
        V100,               // 1.0.0
        OTHER               // 未接続
    }
}
