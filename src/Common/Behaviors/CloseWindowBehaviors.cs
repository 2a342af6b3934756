/*
 * Attached Close flag that closes a window when set to true. It works whether it sits on the
 * Window itself or on an element inside one, which is located with Window.GetWindow.
 */
using System.Windows;

namespace SDManager3.Common.Behaviors
{
    public class CloseWindowBehaviors
    {
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached(
                "Close",
                typeof(bool),
                typeof(CloseWindowBehaviors),
                new PropertyMetadata(false, OnCloseChanged));

        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window ?? Window.GetWindow(d);

            // Only a true value acts; resetting the flag to false does nothing.
            if (GetClose(d))
            {
                window.Close();
            }
        }
    }
}
