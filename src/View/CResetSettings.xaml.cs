/*
 * Sets up the reset-settings control and binds it to a new CResetSettingsViewModel, which also
 * replaces the instance held in static CMainWindowViewModel.DclVmResetSettings.
 */
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// CResetSettings.xaml の相互作用ロジック
	/// </summary>
	public partial class CResetSettings : UserControl
	{
		public CResetSettings() 
		{
			this.InitializeComponent();

            CMainWindowViewModel.DclVmResetSettings = new CResetSettingsViewModel();
            this.DataContext = CMainWindowViewModel.DclVmResetSettings;
		}

	}
}
