using System.Windows;
using SDManager3.Common.Settings;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// Graph the type of Y-axis reference
    /// Y axis contraction is suitable to the reference
    /// In the latest model, referring to [%], the old model is based on the Level
    /// </summary>
    public enum EGraphYAxisType
    {
        /// <summary>[%] of Reference</summary>
        YAXIS_PERCENT,

        /// <summary>Reference standard Level</summary>
        YAXIS_LEVEL
    }

    /// <summary>
    /// Values come from position, not the hex in each name: ID_0x02 is 1, ID_0x1C is 11.
    /// </summary>
    public enum EOutOpeMode
    {
        ID_0x00,
        ID_0x02,
        ID_0x03,
        ID_0x04,
        ID_0x05,
        ID_0x06,
        ID_0x09,
        ID_0x0A,
        ID_0x0B,
        ID_0x17,
        ID_0x18,
        ID_0x1C,
        ID_0x1D,
        ID_0x1F,
        ID_0x20,
        ID_0x2C,
        ID_0x30,
        ID_0x34,
        /// <summary>
        /// Names are not in hex order; inserting or moving a member renumbers all later ones.
        /// </summary>
        ID_0x31,
        ID_0x33,
        ID_0x40,
        ID_0x48,
        ID_0x50,
        ID_0x37,
        ID_0x16,
        ID_0x1B,
        ID_0x38,
        ID_0x39,
        ID_0x3A,
        ID_0xFF,
    }
}
