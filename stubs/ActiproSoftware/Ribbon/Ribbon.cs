// Stand-in for the commercial control library: a ribbon bar.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>
    /// Shows its quick access toolbar items in a row above or below its tabs. Minimised, its tabs
    /// show only their captions; the user toggles this by double-clicking a tab's caption.
    /// </summary>
    public class Ribbon : HeaderedItemsControl
    {
        /// <summary>Identifies <see cref="IsMinimized"/>.</summary>
        public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register(
            nameof(IsMinimized), typeof(bool), typeof(Ribbon),
            new FrameworkPropertyMetadata(false, (d, e) => ((Ribbon)d).IsMinimizedChanged?.Invoke(d, EventArgs.Empty)));

        /// <summary>Identifies <see cref="QuickAccessToolBarLocation"/>.</summary>
        public static readonly DependencyProperty QuickAccessToolBarLocationProperty = DependencyProperty.Register(
            nameof(QuickAccessToolBarLocation), typeof(QuickAccessToolBarLocation), typeof(Ribbon),
            new FrameworkPropertyMetadata(QuickAccessToolBarLocation.Above));

        static Ribbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        /// <summary>Creates a ribbon with an empty quick access toolbar.</summary>
        public Ribbon()
        {
            Header = new ItemsControl { ItemsSource = QuickAccessToolBarItems, ItemsPanel = HorizontalPanel };
        }

        /// <summary>Raised after <see cref="IsMinimized"/> has changed, by the user or through a binding.</summary>
        public event EventHandler IsMinimizedChanged;

        /// <summary>Whether the tabs show only their captions.</summary>
        public bool IsMinimized
        {
            get { return (bool)GetValue(IsMinimizedProperty); }
            set { SetValue(IsMinimizedProperty, value); }
        }

        /// <summary>Whether the quick access toolbar sits above or below the tabs.</summary>
        public QuickAccessToolBarLocation QuickAccessToolBarLocation
        {
            get { return (QuickAccessToolBarLocation)GetValue(QuickAccessToolBarLocationProperty); }
            set { SetValue(QuickAccessToolBarLocationProperty, value); }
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
