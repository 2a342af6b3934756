/*
 * Implicit values 0 to 3: the two lockout-free options are 1 and 2, and WITH_LOCKOUT_LONG follows
 * them as 3.
 */
namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EConfigurationOptions
    {
        WITH_LOCKOUT,                           //ロックアウトあり
        NO_LOCKOUT_OPEN_SHORT,                  //ロックアウト無しかつ短遮光
        NO_LOCKOUT_OPEN_LONG,                   //ロックアウト無しかつ長遮光
        WITH_LOCKOUT_LONG                       //ロックアウトありかつ長遮光
    }
}
