/*
 * Login window that binds a new CLoginViewModel and filters keystrokes in the password box before
 * they are entered.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// Login Form
    /// </summary>
    public partial class CLogin : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CLogin()
        {
            InitializeComponent();

            CLoginViewModel _VM = new CLoginViewModel();
            this.DataContext = _VM;
        }

        /// <summary>
        /// パスワードTextBoxチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbxPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CPasswordFunc _PassFunc = new CPasswordFunc();
            // Marking PreviewKeyDown as handled stops the key from reaching the password box, so
            // only keys that CPasswordFunc.IsValidKey accepts can be typed.
            if (_PassFunc.IsValidKey(e.Key) == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
