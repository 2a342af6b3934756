// Stand-in for the commercial control library: a tabbed container of tool windows.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>Shows its tool windows as tabs headed by their titles; a collapsed window hides its tab.</summary>
    public class ToolWindowContainer : TabControl
    {
        /// <inheritdoc/>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is TabItem tab && item is DockingWindow window)
            {
                tab.SetBinding(HeaderedContentControl.HeaderProperty,
                    new Binding { Source = window, Path = new PropertyPath(DockingWindow.TitleProperty) });
                tab.SetBinding(VisibilityProperty,
                    new Binding { Source = window, Path = new PropertyPath(VisibilityProperty) });
            }
        }
    }
}
