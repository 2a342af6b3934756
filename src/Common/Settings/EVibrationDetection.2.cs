using System;

namespace SDManager3.Common.Settings
{
    /// <summary>
    /// vibration detection Type of Settings
    /// </summary>
    public enum EVibrationDetection
    {
        /// <summary>
        /// Enable is value 0, so an unassigned field reads as Enable.
        /// </summary>
        Enable,
        Disable
    }
}
