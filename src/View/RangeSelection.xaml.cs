namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;
    using SDManager3.Common;

    /// <summary>
    ///  レンジ選択　コントロールクラス
    /// </summary>
    public partial class CRangeSelection : UserControl
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CRangeSelection()
        {
            // コンポーネント初期化
            InitializeComponent();

            // マスタデータクラスにインスタンスを設定する。
            ViewModel.CMainWindowViewModel.DclVmRangeSelection = new ViewModel.CRangeSelectionViewModel();

            // GUIクラスのプロパティにデータクラスプロパティをバインドする。
            this.DataContext = ViewModel.CMainWindowViewModel.DclVmRangeSelection;
        }
		
        #endregion
    }
}
