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
        OTHER,              // 未接続
        VerR2               // a version with the response-time selection (412C); not reported by any unit today
    }
}
