namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EMutType
    {
        /// <summary>
        /// The first two members match EMutTypeStandard in name and order, but they are separate
        /// types.
        /// </summary>
        STANDARD_1_CLOSS,               //規定1:クロス方式
        STANDARD_2_PARALLEL,            //規定2:パラレル方式
        EXIT_ONLY,                      //退出のみ方式
        POSITION_DETECTION,             //位置特定方式
    }
}
