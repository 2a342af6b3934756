using System.Windows;
using System.Windows.Controls;

using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// SettingRecovery.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CSettingRecovery : UserControl
    {
        /// <summary>
        /// Constructing this panel again replaces the static view model, leaving older panels bound
        /// elsewhere.
        /// </summary>
        public CSettingRecovery()
        {
			InitializeComponent();

			// Data Contexts
			CMainWindowViewModel.DclVmSettingRecovery = new CSettingRecoveryViewModel();
			// Binds to the stored instance so changes made through the main window appear in this
			// panel.
			DataContext = CMainWindowViewModel.DclVmSettingRecovery;
		}
    }
}
