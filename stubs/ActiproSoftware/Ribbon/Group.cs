// Stand-in for the commercial control library: a group of controls on a ribbon tab.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Shows its controls one above the other.</summary>
    public class Group : HeaderedItemsControl
    {
    }
}
