/*
 * Flags values combine, e.g. Maximize | Minimize gives 3.
 */
using System;

namespace SDManager3.Common
{
    [Flags]
    public enum ControlBoxes
    {
        None = 0,
        Maximize = 1,
        Minimize = 2,
        Control = 4
    }
}
