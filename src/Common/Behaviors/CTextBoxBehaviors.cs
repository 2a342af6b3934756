/*
 * Provides an attached IsNumeric flag for TextBox controls. Turning the flag on subscribes a
 * KeyDown filter and a TextChanged handler. The filter lets digit, editing and separator keys
 * through and marks every other key as handled, so the box never receives it. The change callback
 * always detaches both handlers before reattaching them, so switching the flag on repeatedly never
 * stacks subscriptions, and switching it off removes them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SDManager3.Common.Behaviors
{
    public class CTextBoxBehaviors
    {
        /// <summary>
        /// IsNumeric依存プロパティ
        /// </summary>
        public static readonly DependencyProperty IsNumericProperty =
            DependencyProperty.RegisterAttached("IsNumeric", typeof(bool), typeof(CTextBoxBehaviors), new UIPropertyMetadata(false, IsNumericChanged));

        /// <summary>
        /// The default is false, so the getter returns false for any element on which the flag was
        /// never set.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetIsNumeric(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNumericProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetIsNumeric(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNumericProperty, value);
        }

        /// <summary>
        /// IsNumeric変更時の処理
        /// </summary>
        private static void IsNumericChanged(DependencyObject DclSender, DependencyPropertyChangedEventArgs DclEventArgs)
        {
            TextBox DclTextBox = DclSender as TextBox;
            // Setting the flag on an element that is not a TextBox stores the value but wires
            // nothing.
            if (DclTextBox == null) return;

            // Removing first keeps exactly one subscription per handler; removing a handler that
            // was never added has no effect.
            DclTextBox.KeyDown -= OnKeyDown;
            DclTextBox.TextChanged -= OnTextChanged;

            bool DblTrueFalse = (bool)DclEventArgs.NewValue;
            if (DblTrueFalse) 
            {
                DclTextBox.KeyDown += OnKeyDown;
                DclTextBox.TextChanged += OnTextChanged;
            }
        }

        /// <summary>
        /// キー押下時処理
        /// </summary>
        private static void OnKeyDown(object DclSender, KeyEventArgs DclEventArgs)
        {
            TextBox DclTextBox = DclSender as TextBox;
            if (DclTextBox == null) return;

            // Digits pass only while both Shift keys are up, because Shift plus a top-row digit
            // types a symbol on common layouts. The range tests rely on D0–D9 and NumPad0–NumPad9
            // being consecutive Key values.
            if ((((Key.D0 <= DclEventArgs.Key) && (DclEventArgs.Key <= Key.D9)) || ((Key.NumPad0 <= DclEventArgs.Key) && (DclEventArgs.Key <= Key.NumPad9)))
                && DclEventArgs.KeyboardDevice.IsKeyUp(Key.LeftShift) && DclEventArgs.KeyboardDevice.IsKeyUp(Key.RightShift))
            {//0～9キー
                DclEventArgs.Handled = false;
            }
            else if (Key.Delete == DclEventArgs.Key || Key.Back == DclEventArgs.Key || Key.Decimal == DclEventArgs.Key
                || Key.Left == DclEventArgs.Key || Key.Right == DclEventArgs.Key || Key.Tab == DclEventArgs.Key)
            {//「Delete」キー、「BackSpace」キー、「Tab」キー、「テンキー」キー、「←」キー、「→」キーの場合
                DclEventArgs.Handled = false;
            }
            else if ((Key.OemPeriod == DclEventArgs.Key || Key.OemComma == DclEventArgs.Key)
                && DclEventArgs.KeyboardDevice.IsKeyUp(Key.LeftShift) && DclEventArgs.KeyboardDevice.IsKeyUp(Key.RightShift))
            {//「.」キー、「,」キーの場合
                DclEventArgs.Handled = false;
            }
            else
            {
                // Every other key is swallowed here, such as letters, Space, Enter, Home and End.
                DclEventArgs.Handled = true;
            }
        }

        /// <summary>
        /// テキスト入力時処理
        /// </summary>
        private static void OnTextChanged(object DclSender, TextChangedEventArgs DclEventArgs)
        {
            TextBox DclTextBox = DclSender as TextBox;
            if (DclTextBox == null) return;
        }
    }
}
