namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum ESynchronizationMethod
    {
        /// <summary>
        /// Optical = 0.
        /// </summary>
        Optical,    //光同期方式
        Wired       //配線同期方式
    }
}
