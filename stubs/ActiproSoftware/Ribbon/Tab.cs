// Stand-in for the commercial control library: a ribbon tab.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Shows its caption above its groups, which stand side by side; the groups are hidden while the ribbon is minimised.</summary>
    public class Tab : HeaderedItemsControl
    {
        static Tab()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(typeof(Tab)));
            ItemsPanelProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(Ribbon.HorizontalPanel));
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Header") is UIElement header)
            {
                header.MouseLeftButtonDown += OnHeaderMouseLeftButtonDown;
            }
        }

        // A double click on the caption minimises the ribbon or brings it back.
        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2 && ItemsControlFromItemContainer(this) is Ribbon ribbon)
            {
                ribbon.SetCurrentValue(Ribbon.IsMinimizedProperty, !ribbon.IsMinimized);
                e.Handled = true;
            }
        }
    }
}
