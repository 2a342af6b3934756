// Stand-in for the commercial control library: a tool window.
using System.Windows;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>A docking window placed in a <see cref="ToolWindowContainer"/>.</summary>
    public class ToolWindow : DockingWindow
    {
        /// <summary>Identifies <see cref="CanClose"/>.</summary>
        public static readonly DependencyProperty CanCloseProperty = DependencyProperty.Register(
            nameof(CanClose), typeof(bool), typeof(ToolWindow), new PropertyMetadata(true));

        /// <summary>Whether the user may close the window; kept, the stand-in offers no close command.</summary>
        public bool CanClose
        {
            get { return (bool)GetValue(CanCloseProperty); }
            set { SetValue(CanCloseProperty, value); }
        }

        /// <summary>Size wanted for the window when it pops up from auto-hide; kept only.</summary>
        public Size ContainerAutoHideSize { get; set; }
    }
}
