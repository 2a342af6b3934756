// Stand-in for the commercial control library: a group of controls on a ribbon tab.
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Shows its controls side by side, with its caption below them.</summary>
    public class Group : HeaderedItemsControl
    {
        static Group()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(typeof(Group)));
            ItemsPanelProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(Ribbon.HorizontalPanel));
        }
    }
}
