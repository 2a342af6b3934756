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
            // DataContext is set before InitializeComponent, so bindings already resolve against
            // the view model when the components are created.
            InitializeComponent();

            // Enterキー、Escキー用の設定を行う。
            btnOK.IsDefault = true;
            // With IsCancel, pressing Esc also closes the dialog with a false result.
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
            // Setting DialogResult closes the window, and is only valid when it was opened with
            // ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// 機種選択変更: a combo box has no command, so a change of a unit's model runs the view
        /// model's matching ChangeMOS command, which reloads that unit's beam list (and, for the
        /// first unit, the models offered for the cascaded units).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SensorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ViewModel.CNewFileViewModel)this.DataContext).ChangeMOSCommand.Execute(null);
        }

        private void SensorType_2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ViewModel.CNewFileViewModel)this.DataContext).ChangeMOSCommand_2nd.Execute(null);
        }

        private void SensorType_3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ViewModel.CNewFileViewModel)this.DataContext).ChangeMOSCommand_3rd.Execute(null);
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
