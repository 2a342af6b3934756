// Stand-in for the commercial control library: the root of a docking layout.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>
    /// Shows its content (a tree of split containers and tool window containers) and keeps track
    /// of the tool windows in it. Of the docking events below, only <see cref="WindowsClosing"/> is
    /// raised (by a tool window's close button); the stand-in has no docking menus or auto-hide.
    /// </summary>
    public class DockSite : ContentControl
    {
        /// <summary>Identifies <see cref="MenuOpening"/>.</summary>
        public static readonly RoutedEvent MenuOpeningEvent = EventManager.RegisterRoutedEvent(
            nameof(MenuOpening), RoutingStrategy.Bubble, typeof(EventHandler<DockingMenuEventArgs>), typeof(DockSite));

        /// <summary>Identifies <see cref="WindowsClosing"/>.</summary>
        public static readonly RoutedEvent WindowsClosingEvent = EventManager.RegisterRoutedEvent(
            nameof(WindowsClosing), RoutingStrategy.Bubble, typeof(EventHandler<DockingWindowsEventArgs>), typeof(DockSite));

        /// <summary>Identifies <see cref="WindowsAutoHiding"/>.</summary>
        public static readonly RoutedEvent WindowsAutoHidingEvent = EventManager.RegisterRoutedEvent(
            nameof(WindowsAutoHiding), RoutingStrategy.Bubble, typeof(EventHandler<DockingWindowsAutoHidingEventArgs>), typeof(DockSite));

        /// <summary>Identifies <see cref="WindowAutoHidePopupOpened"/>.</summary>
        public static readonly RoutedEvent WindowAutoHidePopupOpenedEvent = EventManager.RegisterRoutedEvent(
            nameof(WindowAutoHidePopupOpened), RoutingStrategy.Bubble, typeof(EventHandler<DockingWindowEventArgs>), typeof(DockSite));

        /// <summary>Creates an empty site.</summary>
        public DockSite()
        {
            AddHandler(Keyboard.GotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(OnGotKeyboardFocusWithin), true);
        }

        /// <summary>Raised before a window's docking menu opens.</summary>
        public event EventHandler<DockingMenuEventArgs> MenuOpening
        {
            add { AddHandler(MenuOpeningEvent, value); }
            remove { RemoveHandler(MenuOpeningEvent, value); }
        }

        /// <summary>Raised before windows close; they stay open when a handler sets Cancel.</summary>
        public event EventHandler<DockingWindowsEventArgs> WindowsClosing
        {
            add { AddHandler(WindowsClosingEvent, value); }
            remove { RemoveHandler(WindowsClosingEvent, value); }
        }

        /// <summary>Raised before windows go to auto-hide.</summary>
        public event EventHandler<DockingWindowsAutoHidingEventArgs> WindowsAutoHiding
        {
            add { AddHandler(WindowsAutoHidingEvent, value); }
            remove { RemoveHandler(WindowsAutoHidingEvent, value); }
        }

        /// <summary>Raised after an auto-hidden window has popped up.</summary>
        public event EventHandler<DockingWindowEventArgs> WindowAutoHidePopupOpened
        {
            add { AddHandler(WindowAutoHidePopupOpenedEvent, value); }
            remove { RemoveHandler(WindowAutoHidePopupOpenedEvent, value); }
        }

        /// <summary>The window last activated or focused, or null.</summary>
        public DockingWindow ActiveWindow { get; internal set; }

        /// <summary>The tool windows of this site (not of sites nested in them), in document order.</summary>
        public ReadOnlyCollection<ToolWindow> ToolWindows
        {
            get
            {
                List<ToolWindow> windows = new List<ToolWindow>();
                Collect(this, windows);
                return windows.AsReadOnly();
            }
        }

        /// <summary>The logical parent of a node, or its visual parent when it has none.</summary>
        internal static DependencyObject GetParent(DependencyObject node)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(node);
            if (parent == null && node is Visual)
            {
                parent = VisualTreeHelper.GetParent(node);
            }
            return parent;
        }

        private static void Collect(DependencyObject node, List<ToolWindow> windows)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(node))
            {
                if (child is ToolWindow window)
                {
                    windows.Add(window);
                }
                else if (child is DependencyObject element && !(child is DockSite))
                {
                    Collect(element, windows);
                }
            }
        }

        private void OnGotKeyboardFocusWithin(object sender, KeyboardFocusChangedEventArgs e)
        {
            for (DependencyObject node = e.OriginalSource as DependencyObject; node != null && node != this; node = GetParent(node))
            {
                if (node is DockingWindow window && window.DockSite == this)
                {
                    ActiveWindow = window;
                    return;
                }
            }
        }
    }
}
