// Stand-in for the commercial control library: base of the windows a DockSite holds.
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>A titled content window that lives in a <see cref="Docking.DockSite"/>.</summary>
    public abstract class DockingWindow : ContentControl
    {
        /// <summary>Identifies <see cref="Title"/>.</summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(DockingWindow));

        /// <summary>Text shown on the window's tab.</summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>Docked or auto-hidden; a loaded layout sets it.</summary>
        public DockingWindowState State { get; internal set; }

        /// <summary>The nearest dock site above this window, or null.</summary>
        public DockSite DockSite
        {
            get
            {
                for (DependencyObject node = DockSite.GetParent(this); node != null; node = DockSite.GetParent(node))
                {
                    if (node is DockSite site)
                    {
                        return site;
                    }
                }
                return null;
            }
        }

        /// <summary>Shows the window, brings its tab to the front, focuses it and makes it the site's active window.</summary>
        public void Activate()
        {
            Visibility = Visibility.Visible;
            if (Parent is ToolWindowContainer container)
            {
                container.SelectedItem = this;
            }
            DockSite site = DockSite;
            if (site != null)
            {
                site.ActiveWindow = this;
            }
            Focus();
        }
    }
}
