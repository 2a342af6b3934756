// Stand-in for the commercial control library: a ribbon bar.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>Shows its quick access toolbar items in a row above its tabs.</summary>
    public class Ribbon : HeaderedItemsControl
    {
        /// <summary>Creates a ribbon with an empty quick access toolbar.</summary>
        public Ribbon()
        {
            Header = new ItemsControl { ItemsSource = QuickAccessToolBarItems, ItemsPanel = HorizontalPanel };
        }

        /// <summary>Controls of the quick access toolbar.</summary>
        public ObservableCollection<object> QuickAccessToolBarItems { get; } = new ObservableCollection<object>();

        /// <summary>A horizontal stack panel template for rows of controls.</summary>
        internal static ItemsPanelTemplate HorizontalPanel { get; } = CreateHorizontalPanel();

        private static ItemsPanelTemplate CreateHorizontalPanel()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanelTemplate template = new ItemsPanelTemplate(panel);
            template.Seal();
            return template;
        }
    }
}
