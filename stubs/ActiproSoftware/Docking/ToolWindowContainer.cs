// Stand-in for the commercial control library: a tabbed container of tool windows.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>
    /// Shows its tool windows as tabs headed by their titles and, while a window can be closed, a
    /// close button; a collapsed window hides its tab.
    /// </summary>
    public class ToolWindowContainer : TabControl
    {
        /// <inheritdoc/>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is TabItem tab && item is ToolWindow window)
            {
                TextBlock title = new TextBlock();
                title.SetBinding(TextBlock.TextProperty,
                    new Binding { Source = window, Path = new PropertyPath(DockingWindow.TitleProperty) });
                Button close = new Button { Content = "×", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0) };
                close.SetBinding(VisibilityProperty,
                    new Binding { Source = window, Path = new PropertyPath(ToolWindow.CanCloseProperty), Converter = new BooleanToVisibilityConverter() });
                close.Click += (sender, e) => window.Close();
                tab.Header = new StackPanel { Orientation = Orientation.Horizontal, Children = { title, close } };
                tab.SetBinding(VisibilityProperty,
                    new Binding { Source = window, Path = new PropertyPath(VisibilityProperty) });
            }
        }
    }
}
