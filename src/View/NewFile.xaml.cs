/*
 * Dialog for creating a new file. It binds a fresh CNewFileViewModel as its DataContext and closes
 * through the two click handlers, which set DialogResult so the caller of ShowDialog gets true for
 * OK and false for Cancel.
 */
namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using SDManager3.Common;

    /// <summary>
    ///  新規ファイル画面クラス
    /// </summary>
    public partial class CNewFile : Window
    {
        #region constructor / destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CNewFile()
        {
            // InitializeComponentはXAMLで定義したコンポーネントの初期化関数
            this.DataContext = new ViewModel.CNewFileViewModel();
            InitializeComponent();

            // Enterキー、Escキー用の設定を行う。
            btnOK.IsDefault = true;
            // With these flags, Enter presses OK and Esc presses Cancel from anywhere in the
            // window.
            btnCancel.IsCancel = true;
        }
        #endregion

        #region public methods

        /// <summary>
        /// ＯＫボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it and returns this value from
            // ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        #endregion
    }
}
