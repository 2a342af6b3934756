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

        /// <summary>Whether the user may close the window; its tab shows a close button while it is true.</summary>
        public bool CanClose
        {
            get { return (bool)GetValue(CanCloseProperty); }
            set { SetValue(CanCloseProperty, value); }
        }

        /// <summary>Size wanted for the window when it pops up from auto-hide; kept only.</summary>
        public Size ContainerAutoHideSize { get; set; }

        /// <summary>
        /// Raises <see cref="Docking.DockSite.WindowsClosing"/> for this window and hides it unless a
        /// handler cancels.
        /// </summary>
        public void Close()
        {
            DockingWindowsEventArgs args = new DockingWindowsEventArgs(DockSite.WindowsClosingEvent, new DockingWindow[] { this });
            RaiseEvent(args);
            if (!args.Cancel)
            {
                Visibility = Visibility.Collapsed;
            }
        }
    }
}
