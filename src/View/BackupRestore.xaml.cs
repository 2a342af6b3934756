namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using SDManager3.Common;

    /// <summary>
    ///  バックアップ/リストア　コントロールクラス
    /// </summary>
    public partial class CBackupRestore : UserControl
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CBackupRestore()
        {
            // コンポーネント初期化
            InitializeComponent();

            // マスタデータクラスにインスタンスを設定する。
            ViewModel.CMainWindowViewModel.DclVmBackupRestore = new ViewModel.CBackupRestoreViewModel();

            // GUIクラスのプロパティにデータクラスプロパティをバインドする。
            this.DataContext = ViewModel.CMainWindowViewModel.DclVmBackupRestore;
        }
		
        #endregion
    }
}
