namespace SDManager3.Common.Settings
{
    /// <summary>
    /// TEACH-IN The type of TEACH-IN setting for the immediate restart time
    /// </summary>
    public enum ETeachInMethodSetting
    {
        /// <summary>
        /// DISABLE is value 0, so an unassigned field reads as DISABLE.
        /// </summary>
        DISABLE,
        TEACH_IN_SW,
        TEACH_IN_SW_AND_WIRED
    }
}
