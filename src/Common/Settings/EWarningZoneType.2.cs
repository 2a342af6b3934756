namespace SDManager3.Common.Settings
{
    /// <summary>
    /// Warning zone type classification
    /// </summary>
    public enum EWarningZoneType
    {
        /// <summary> Warning zone invalid</summary>
        DISABLED,
        /// <summary> At the maximum when the warning zone is valid is the upper</summary>
        ENABLED_UPPER,
        /// <summary> At the minimum when the warning zone is valid is the bottom</summary>
        ENABLED_LOWER
    }
}
