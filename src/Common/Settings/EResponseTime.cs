namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EResponseTime
    {
        /// <summary>
        /// The response time multiplier is 2 to the power of the value, for example TIMES_4 = 2
        /// gives 2².
        /// </summary>
        NORMAL,       //通常
        TIMES_2,      //2倍
        TIMES_4,      //4倍
        TIMES_8       //8倍
    }
}
