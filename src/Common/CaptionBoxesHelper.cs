/*
 * Lets a window switch its minimize box, maximize box and system menu on or off through an
 * attached ControlBoxes value. When the value changes on a Window, the change handler applies it
 * at once if the window is already loaded, or defers it to the Loaded event. Applying it reads the
 * native window style with GetWindowLong, sets or clears one bit per flag, and writes the style
 * back only when a bit actually changed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace SDManager3.Common
{
    public static class CaptionBoxesHelper
    {
        /// <summary>
        /// The default is None, and the change callback runs only when the value differs from the
        /// current one, so explicitly setting None on a fresh window does not touch its style.
        /// </summary>
        public static readonly DependencyProperty ControlBoxesProperty =
            DependencyProperty.RegisterAttached("ControlBoxes", typeof(ControlBoxes),
                                                typeof(CaptionBoxesHelper),
                                                new PropertyMetadata(ControlBoxes.None, controlBoxesChanged));

        public static void SetControlBoxes(DependencyObject dp, ControlBoxes value)
        {
            dp.SetValue(ControlBoxesProperty, value);
        }

        public static ControlBoxes GetControlBoxes(DependencyObject dp)
        {
            return (ControlBoxes)dp.GetValue(ControlBoxesProperty);
        }

        /// <summary>
        /// Targets that are not a Window are ignored, so the property has no effect on other
        /// elements.
        /// </summary>
        private static void controlBoxesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Window window = o as Window;

            if (window == null)
                return;

            ControlBoxes cb = (ControlBoxes)e.NewValue;

            if (!window.IsLoaded) {
                // Each change made before loading attaches another Loaded handler holding that
                // change's value; they run in the order attached, so the last value set before
                // loading wins.
                window.Loaded += (sender, ea) => updateStyleOfWindow(cb, window);
            }
            else {
                updateStyleOfWindow(cb, window);
            }
        }

        private static void updateStyleOfWindow(ControlBoxes cb, Window window)
        {
            HwndSource hwndSource = PresentationSource.FromVisual(window) as HwndSource;
            IntPtr handle = hwndSource.Handle;
            // Only the three bits handled in updateFlags are altered; every other style bit read
            // here is written back unchanged.
            uint oldFlags = GetWindowLong(handle, GWL_STYLE);
            uint flags = updateFlags(cb, oldFlags);

            if (oldFlags != flags)
                SetWindowLong(handle, GWL_STYLE, flags);
        }

        /// <summary>
        /// Each flag is handled on its own: set if present in cb, cleared otherwise. For example,
        /// Minimize|Control sets WS_MINIMIZEBOX and WS_SYSMENU and clears WS_MAXIMIZEBOX.
        /// </summary>
        private static uint updateFlags(ControlBoxes cb, uint flags)
        {
            if (cb.HasFlag(ControlBoxes.Minimize))
                flags = flags | WS_MINIMIZEBOX;
            else
                flags = flags & ~WS_MINIMIZEBOX;

            if (cb.HasFlag(ControlBoxes.Maximize))
                flags = flags | WS_MAXIMIZEBOX;
            else
                flags = flags & ~WS_MAXIMIZEBOX;

            if (cb.HasFlag(ControlBoxes.Control))
                flags = flags | WS_SYSMENU;
            else
                flags = flags & ~WS_SYSMENU;

            return flags;
        }

        private const uint WS_SYSMENU = 0x00080000;
        private const uint WS_MINIMIZEBOX = 0x00020000;
        private const uint WS_MAXIMIZEBOX = 0x00010000;
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to address the window style value.
        /// </summary>
        private const int GWL_STYLE = -16;

        [DllImport("user32", EntryPoint = "GetWindowLong")]
        private static extern uint GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32", EntryPoint = "SetWindowLong")]
        private static extern uint SetWindowLong(IntPtr hWnd, int index, uint dwLong);
    }
}
