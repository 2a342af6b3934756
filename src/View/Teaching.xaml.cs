namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using SDManager3.Common;

    /// <summary>
    ///  ティーチング　コントロールクラス
    /// </summary>
    public partial class CTeaching : UserControl
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTeaching()
        {
            // コンポーネント初期化
            InitializeComponent();

            // マスタデータクラスにインスタンスを設定する。
            ViewModel.CMainWindowViewModel.DclVmTeachingMethod = new ViewModel.CTeachingMethodViewModel();

            // GUIクラスのプロパティにデータクラスプロパティをバインドする。
            this.DataContext = ViewModel.CMainWindowViewModel.DclVmTeachingMethod;
        }
		
        #endregion
    }
}
