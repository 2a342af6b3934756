using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SDManager3.Common.Behaviors
{
    /// <summary>
    /// Gives a Selector (combo box) the command a button has: Command runs after the user changes
    /// the selection, once the bound SelectedItem / SelectedValue / Text has reached the view model.
    /// Selections made by the view model itself, and the first selection when the list is loaded,
    /// do not run it, and a selection changed while the command runs does not run it again.
    /// </summary>
    public static class CSelectorBehaviors
    {
        /// <summary>
        /// Command run after a selection change made by the user.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(CSelectorBehaviors), new UIPropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// True while the command of a selector runs, so that the selections it makes do not run it
        /// again.
        /// </summary>
        private static bool DbIsExecuting;

        [AttachedPropertyBrowsableForType(typeof(Selector))]
        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(Selector))]
        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        private static void OnCommandChanged(DependencyObject DclSender, DependencyPropertyChangedEventArgs DclEventArgs)
        {
            Selector DclSelector = DclSender as Selector;
            if (DclSelector == null) return;

            // Removed first, so that setting the command again does not attach the handler twice.
            DclSelector.SelectionChanged -= OnSelectionChanged;
            if (DclEventArgs.NewValue != null)
            {
                DclSelector.SelectionChanged += OnSelectionChanged;
            }
        }

        private static void OnSelectionChanged(object DclSender, SelectionChangedEventArgs DclEventArgs)
        {
            Selector DclSelector = DclSender as Selector;
            // SelectionChanged bubbles: a selector inside this one is not this one's change.
            if (DclSelector == null || DclEventArgs.OriginalSource != DclSender || DbIsExecuting) return;

            // The user changes the selection through the open drop-down or the keyboard, both of
            // which leave the keyboard focus within the selector.
            ComboBox DclComboBox = DclSelector as ComboBox;
            bool DbByUser = DclSelector.IsKeyboardFocusWithin || (DclComboBox != null && DclComboBox.IsDropDownOpen);
            if (!DbByUser) return;

            ICommand DclCommand = GetCommand(DclSelector);
            if (DclCommand == null || !DclCommand.CanExecute(null)) return;

            // Run once the combo box has finished its change: a Text binding is written back only
            // after SelectionChanged.
            DclSelector.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                DbIsExecuting = true;
                try
                {
                    DclCommand.Execute(null);
                }
                finally
                {
                    DbIsExecuting = false;
                }
            }));
        }
    }
}
