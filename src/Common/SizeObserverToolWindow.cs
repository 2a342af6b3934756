/*
 * Lets XAML set a bool attached flag on a ToolWindow so that its SizeChanged event is watched. The
 * window's actual width and height are then mirrored into two double attached properties that
 * bindings can read. Setting the flag to true subscribes the handler, and setting it back to false
 * removes it.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;

namespace SDManager3.Common
{
    /// <summary>
    /// ToolWindow のリサイズイベントを拾うためのクラス
    /// </summary>
    public static class SizeObserverToolWindow
    {
        /// <summary>
        /// WPF calls the change callback only when the value actually changes, so setting true
        /// twice does not add the handler twice.
        /// </summary>
        public static readonly DependencyProperty ObserveToolWindowProperty = DependencyProperty.RegisterAttached(
            "ObserveToolWindow", 
            typeof(bool),
            typeof(SizeObserverToolWindow),
            new UIPropertyMetadata(false, OnObserveToolWindowChanged));

        /// <summary>
        /// ToolWindow の大きさが変更された観測フラグなのでWIndow
        /// でやっていること同様（Window か ToolWindow か）。
        /// </summary>
        public static bool GetObserveToolWindow(ToolWindow elem)
        {
            return (bool)elem.GetValue(ObserveToolWindowProperty);
        }
        /// <summary>
        /// ToolWindow の大きさが変更された観測フラグなのでWIndow
        /// でやっていること同様（Window か ToolWindow か）。
        /// </summary>
        public static void SetObserveToolWindow(ToolWindow elem, bool value)
        {
            elem.SetValue(ObserveToolWindowProperty, value);
        }

        /// <summary>
        /// Starts at 0.0 and keeps that value until the first SizeChanged after the flag is set.
        /// </summary>
        public static readonly DependencyProperty ObserveToolWindowWidthProperty = DependencyProperty.RegisterAttached(
            "ObserveToolWindowWidth",
            typeof(double),
            typeof(SizeObserverToolWindow),
            new UIPropertyMetadata(0.0));

        public static double GetObserveToolWindowWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveToolWindowWidthProperty);
        }

        public static void SetObserveToolWindowWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveToolWindowWidthProperty, value);
        }

        public static readonly DependencyProperty ObserveToolWindowHeightProperty = DependencyProperty.RegisterAttached(
           "ObserveToolWindowHeight",
           typeof(double),
           typeof(SizeObserverToolWindow),
           new UIPropertyMetadata(0.0));

        public static double GetObserveToolWindowHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveToolWindowHeightProperty);
        }

        public static void SetObserveToolWindowHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveToolWindowHeightProperty, value);
        }

        private static void OnObserveToolWindowChanged(
            DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // The flag is meant only for a ToolWindow. On any other element the cast yields null
            // and the subscription throws.
            ToolWindow window = depObj as ToolWindow;

            if ((bool)e.NewValue)
                window.SizeChanged += OnSizeChanged;
            else
                window.SizeChanged -= OnSizeChanged;
        }

        private static void OnSizeChanged(object sender, RoutedEventArgs e)
        {
            // The values are written onto the resized ToolWindow itself, so bindings to its
            // attached width and height pick up the new size.
            ToolWindow s = e.OriginalSource as ToolWindow;

            SetObserveToolWindowWidth(s, s.ActualWidth);
            SetObserveToolWindowHeight(s, s.ActualHeight);
        }
    }
}
