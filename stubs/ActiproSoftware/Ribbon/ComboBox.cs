// Stand-in for the commercial control library: a ribbon combo box.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>
    /// A plain combo box for ribbon groups and the quick access toolbar. Its <see cref="Command"/>
    /// runs when the user picks an item.
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>Identifies the <see cref="Command"/> property.</summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(ComboBox));

        /// <summary>The command run when the user picks an item.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <inheritdoc/>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Only a pick by the user runs the command, not a selection set through a binding.
            if ((IsDropDownOpen || IsKeyboardFocusWithin) && Command != null && Command.CanExecute(SelectedItem))
            {
                Command.Execute(SelectedItem);
            }
        }
    }
}
