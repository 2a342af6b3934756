// Stand-in for the commercial control library: arguments of the DockSite events.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>Arguments of an event about one docking window.</summary>
    public class DockingWindowEventArgs : RoutedEventArgs
    {
        internal DockingWindowEventArgs(RoutedEvent routedEvent)
            : base(routedEvent)
        {
        }
    }

    /// <summary>Arguments of a cancellable event about several docking windows.</summary>
    public class DockingWindowsEventArgs : RoutedEventArgs
    {
        internal DockingWindowsEventArgs(RoutedEvent routedEvent, IList<DockingWindow> windows)
            : base(routedEvent)
        {
            Windows = new ReadOnlyCollection<DockingWindow>(windows);
        }

        /// <summary>The windows concerned.</summary>
        public ReadOnlyCollection<DockingWindow> Windows { get; }

        /// <summary>Set to stop the action.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>Arguments of <see cref="DockSite.WindowsAutoHiding"/>.</summary>
    public class DockingWindowsAutoHidingEventArgs : DockingWindowsEventArgs
    {
        internal DockingWindowsAutoHidingEventArgs(RoutedEvent routedEvent, IList<DockingWindow> windows)
            : base(routedEvent, windows)
        {
        }
    }

    /// <summary>Arguments of <see cref="DockSite.MenuOpening"/>.</summary>
    public class DockingMenuEventArgs : RoutedEventArgs
    {
        internal DockingMenuEventArgs(RoutedEvent routedEvent, ContextMenu menu)
            : base(routedEvent)
        {
            Menu = menu;
        }

        /// <summary>The menu about to open; handlers may change its items.</summary>
        public ContextMenu Menu { get; }
    }
}
