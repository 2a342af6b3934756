/*
 * Builds the top page view and gives it a new CTopPageViewModel as its data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static SDManager3.Common.Serialization;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using ActiproSoftware.Windows.Controls.Docking;

namespace SDManager3.View {
    /// <summary>
    /// CTopPage.xaml の相互作用ロジック
    /// </summary>
    public partial class CTopPage : UserControl {
        public CTopPage() {
            InitializeComponent();

            // The view model is stored in the main window's static field so that other views can
            // reach it; each new page replaces the one stored there.
            SDManager3.ViewModel.CMainWindowViewModel.DclVmTopPage = new SDManager3.ViewModel.CTopPageViewModel();

            //データソースの作成
            this.DataContext = (SDManager3.ViewModel.CMainWindowViewModel.DclVmTopPage);
        }
    }
}
