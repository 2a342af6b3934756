// Stand-in for the commercial control library: a ribbon tab.
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Shows its groups side by side.</summary>
    public class Tab : HeaderedItemsControl
    {
        static Tab()
        {
            ItemsPanelProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(Ribbon.HorizontalPanel));
        }
    }
}
