namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EMutTypeStandard
    {
        /// <summary>
        /// CLOSS = 0, PARALLEL = 1.
        /// </summary>
        CLOSS,                  //規定1:クロス方式
        PARALLEL,               //規定2:パラレル方式
    }
}
