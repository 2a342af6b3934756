/*
 * Tracks the sizes of a main Window and of a docked tool window named SpaceE through attached
 * properties. The Observe flag on a Window and the ObserveESpace flag on a ToolWindow both
 * subscribe the same SizeChanged handler. When the Window resizes, the handler stores its size in
 * ObserveWidth and ObserveHeight, then looks up SpaceE and stores that tool window's size too.
 * When the ToolWindow resizes, the handler walks up from its dock site to that same window and
 * stores only the SpaceE size. Either path keeps ObserveESpaceWidth and ObserveESpaceHeight on the
 * window current.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using System.Windows.Controls;

namespace SDManager3.Common
{
    /// <summary>
    /// ToolWindow のリサイズイベントを拾うためのクラス
    /// </summary>
    public static class SizeObserverWindow
    {
        /// <summary>
        /// Window 用
        /// </summary>
        public static readonly DependencyProperty ObserveProperty = DependencyProperty.RegisterAttached(
            "Observe",
            typeof(bool),
            typeof(SizeObserverWindow),
            new UIPropertyMetadata(false, OnObserveChanged));

        /// <summary>
        /// ActiproControl 用
        /// (SpaceE に特化しなきゃ使い物にならんので、エレメント指定形にした。
        /// </summary>
        public static readonly DependencyProperty ObserveESpaceProperty = DependencyProperty.RegisterAttached(
            "ObserveESpace",
            typeof(bool),
            typeof(SizeObserverWindow),
            new UIPropertyMetadata(false, OnObserveESpaceChanged));

        public static bool GetObserve(Window elem)
        {
            return (bool)elem.GetValue(ObserveProperty);
        }

        public static void SetObserve(Window elem, bool value)
        {
            elem.SetValue(ObserveProperty, value);
        }

        public static bool GetObserveESpace(ToolWindow elem)
        {
            return (bool)elem.GetValue(ObserveESpaceProperty);
        }

        public static void SetObserveESpace(ToolWindow elem, bool value)
        {
            elem.SetValue(ObserveESpaceProperty, value);
        }

        public static readonly DependencyProperty ObserveWidthProperty = DependencyProperty.RegisterAttached(
            "ObserveWidth",
            typeof(double),
            typeof(SizeObserverWindow),
            new UIPropertyMetadata(0.0));

        /// <summary>
        /// Written on the Window, not on the ToolWindow whose size it holds. It stays at 0.0 until
        /// the first resize of either element.
        /// </summary>
        public static readonly DependencyProperty ObserveESpaceWidthProperty = DependencyProperty.RegisterAttached(
            "ObserveESpaceWidth",
            typeof(double),
            typeof(SizeObserverWindow),
            new UIPropertyMetadata(0.0));


        public static double GetObserveWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveWidthProperty);
        }

        public static void SetObserveWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveWidthProperty, value);
        }

        public static double GetObserveESpaceWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveESpaceWidthProperty);
        }

        public static void SetObserveESpaceWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveESpaceWidthProperty, value);
        }

        public static readonly DependencyProperty ObserveHeightProperty = DependencyProperty.RegisterAttached(
           "ObserveHeight",
           typeof(double),
           typeof(SizeObserverWindow),
           new UIPropertyMetadata(0.0));

        public static readonly DependencyProperty ObserveESpaceHeightProperty = DependencyProperty.RegisterAttached(
            "ObserveESpaceHeight",
            typeof(double),
            typeof(SizeObserverWindow),
            new UIPropertyMetadata(0.0));

        public static double GetObserveHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveHeightProperty);
        }

        public static void SetObserveHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveHeightProperty, value);
        }

        public static double GetObserveESpaceHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ObserveESpaceHeightProperty);
        }

        public static void SetObserveESpaceHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ObserveESpaceHeightProperty, value);
        }

        private static void OnObserveChanged(
            DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            // Only a Window may carry this flag. On any other element the cast is null and the
            // subscription throws.
            Window window = depObj as Window;

            if ((bool)e.NewValue)
                window.SizeChanged += OnSizeChanged;
            else
                window.SizeChanged -= OnSizeChanged;
        }

        private static void OnSizeChanged(object sender, RoutedEventArgs e)
        {
            // The handler is shared, so the source type decides the branch: a ToolWindow takes the
            // else branch and a Window takes the first.
            ToolWindow s = e.OriginalSource as ToolWindow;
            if (s == null)
            {
                Window w = e.OriginalSource as Window;
                // Nothing is written when the source is neither a Window nor a ToolWindow.
                if (w != null)
                {
                    // window リサイズ
                    SetObserveWidth(w, w.ActualWidth);
                    SetObserveHeight(w, w.ActualHeight);

                    // MainWindow リサイズ
                    DockPanel Panel2 = w.Content as DockPanel;
                    // Relies on the window content being a DockPanel whose third child is the
                    // DockSite. Any other layout leaves a null or an out-of-range index, and the
                    // handler throws.
                    DockSite site3 = Panel2.Children[2] as DockSite;
                    // FindName searches the name scope. If no SpaceE is found, the window's ESpace
                    // size keeps its last value.
                    object spaceE = site3.FindName("SpaceE");
                    if (spaceE != null)
                    {
                        ToolWindow space = spaceE as ToolWindow;
                        SetObserveESpaceWidth(w, space.ActualWidth);
                        SetObserveESpaceHeight(w, space.ActualHeight);
                    }
                }
            }
            else
            {
                ToolWindow space = e.OriginalSource as ToolWindow;
                // Going two steps up, from DockSite to DockPanel to that panel's parent, reaches
                // the element whose content has the layout the Window branch expects. Both
                // branches therefore write the ESpace size to the same place.
                SetObserveESpaceWidth((space.DockSite.Parent as DockPanel).Parent, space.ActualWidth);
                SetObserveESpaceHeight((space.DockSite.Parent as DockPanel).Parent, space.ActualHeight);
            }
        }

        private static void OnObserveESpaceChanged(
            DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {

            // Only a ToolWindow may carry this flag. Its resizes take the else branch of the
            // shared handler.
            ToolWindow window = depObj as ToolWindow;

            if ((bool)e.NewValue)
                window.SizeChanged += OnSizeChanged;
            else
                window.SizeChanged -= OnSizeChanged;


        }



    }
}
