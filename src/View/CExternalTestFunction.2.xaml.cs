/*
 * Builds the external test view model, stores it in the static
 * CMainWindowViewModel.DclVmExtTestFuction and binds it as DataContext, so each new instance
 * replaces the stored one.
 */
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// 外部テスト機能
    /// </summary>
    public partial class CExternalTestFunction : UserControl
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        public CExternalTestFunction()
        {
            CMainWindowViewModel.DclVmExtTestFuction = new CExternalTestFunctionViewModel();
            InitializeComponent();
            this.DataContext = CMainWindowViewModel.DclVmExtTestFuction;
        }
    }
}
