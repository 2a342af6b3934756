/*
 * Provides two commands that simply run a delegate, one passing the raw parameter and one
 * converting it to T first; CanExecute always returns true, so neither command can be disabled.
 */
using System;
using System.Windows.Input;

namespace SDManager3.Common
{
    /// <summary>
    /// 処理をそのまま実行するコマンド (always executable)
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        public RelayCommand(Action execute)
        {
            // The parameterless action is wrapped so that Execute has one call path, and the
            // parameter is dropped.
            this.execute = parameter => execute();
        }

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Handlers are not stored, since the answer of CanExecute never changes.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

    /// <summary>
    /// 型付きパラメータで処理を実行するコマンド (a XAML string parameter is converted to T)
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public RelayCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Example: a XAML parameter "3" with T int becomes 3 through ChangeType, and null
            // gives default(T), which is 0 for int; a text that ChangeType cannot convert throws.
            execute(parameter is T value ? value : parameter == null ? default(T) : (T)Convert.ChangeType(parameter, typeof(T)));
        }
    }
}
