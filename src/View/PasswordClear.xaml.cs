/*
 * Dialog for clearing a password. It binds a new CPasswordClearViewModel and filters keystrokes in
 * the password box, passing each key to CPasswordFunc.IsValidKey and dropping any key it rejects.
 */
namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using SDManager3.Common;

    /// <summary>
    ///  パスワード解除画面クラス
    /// </summary>
    public partial class CPasswordClear : Window
    {
        #region constructor / destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPasswordClear()
        {
            // InitializeComponentはXAMLで定義したコンポーネントの初期化関数
            InitializeComponent();

            this.DataContext = new ViewModel.CPasswordClearViewModel();
        }
        #endregion

        #region private methods

        /// <summary>
        /// PasswordBoxKeyDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbxPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CPasswordFunc clsPasswordFunc = new CPasswordFunc();

            // PreviewKeyDown runs before the PasswordBox handles the key, so marking it handled
            // here keeps the key out of the box.
            if (clsPasswordFunc.IsValidKey(e.Key))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
