namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using SDManager3.Common;

    /// <summary>
    ///  パスワード設定画面クラス
    /// </summary>
    public partial class CPasswordChange : Window
    {
        #region constructor / destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPasswordChange()
        {
            // InitializeComponentはXAMLで定義したコンポーネントの初期化関数
            InitializeComponent();
            
            this.DataContext = new ViewModel.CPasswordChangeViewModel();
        }
        #endregion

        #region private methods

        /// <summary>
        /// PasswordBoxKeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void password_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CPasswordFunc clsPasswordFunc = new CPasswordFunc();

            // PreviewKeyDown runs before the box processes the key, so a rejected key never
            // reaches any of the three boxes sharing this handler.
            if (clsPasswordFunc.IsValidKey(e.Key)) 
            {
                e.Handled = false;
            }
            else
            {
                // Marking the key handled keeps it from being typed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// PasswordChangedイベント: a PasswordBox has no command and its Password cannot be bound,
        /// so each box hands itself to its view-model command whenever its password changes.
        /// </summary>
        private void pbxOldPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ViewModel.CPasswordChangeViewModel)this.DataContext).Cmd_OldPasswordChangedCommand.Execute(sender);
        }

        private void pbxNewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ViewModel.CPasswordChangeViewModel)this.DataContext).Cmd_NewPasswordChangedCommand.Execute(sender);
        }

        private void pbxConfirmPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ViewModel.CPasswordChangeViewModel)this.DataContext).Cmd_ConfirmPasswordChangedCommand.Execute(sender);
        }
        #endregion
    }
}
