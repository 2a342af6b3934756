using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;                        // DeferrableContent
using System.Xml;                                   // XmlTextReader
using System.ComponentModel;                        // PropertyDescription
using System.Globalization;                         // CultureInfo
using SDManager3.ViewModel;
using SDManager3.Common;


namespace SDManager3.View
{
    /// <summary>
    /// CLogin.xaml の相互作用ロジック
    /// </summary>
    public partial class CLogin : Window
    {
        public CLogin()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            this.DataContext = new CLoginViewModel();
        }


        #region プレビューキーダウンでキーイベント関数
        /// <summary>
        /// 入力キーが ASCII 文字列の数値だけを有効にする（'0' ～ '9'）
        /// Shift + 数値のキーは無効
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbxPassword_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var mCommon = new CPasswordFunc();
            // IsValidKey alone decides which keys the password box accepts.
            if (mCommon.IsValidKey(e.Key))
            {
                e.Handled = false;
            }
            else
            {
                // Marking the key handled in PreviewKeyDown stops it before the PasswordBox sees
                // it, so rejected keys never reach the password.
                e.Handled = true;
            }
        }
        #endregion

    }
}
