using System.Windows;
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// AreaBeamIndications.xaml の相互作用ロジック
	/// </summary>
	public partial class CAreaBeamIndications : UserControl
	{
		/// <summary>
		/// The new view model replaces the shared one on the main window view model, so the latest
		/// panel is the one others see.
		/// </summary>
		public CAreaBeamIndications()
		{
			this.InitializeComponent();

			// エリアビーム表示灯 ViewModel のインスタンスを取得
			CMainWindowViewModel.DclVmAreaBeamInd = new CAreaBeamIndicationsViewModel();
			// Binding uses the same instance that was just stored.
			this.DataContext = CMainWindowViewModel.DclVmAreaBeamInd;
		}

		/// <summary>
		/// A lamp's Zone button (enabled only while that lamp's status output mode is the
		/// designated zone information): the designated zone is edited on the aux/end-cap page's
		/// designated-beam panel. With IsAux false, the main window opens that panel for this page
		/// (ShowCurrentView "CAuxEndCapLamp"), and its Close returns here
		/// (CAuxEndCapLampViewModel.Cmd_CloseExe). ShowCurrentView sets IsAux back to true; it is
		/// set again here for the case where the switch was cancelled.
		/// </summary>
		private void OnClickedZone(object sender, RoutedEventArgs e)
		{
			if (CMainWindowViewModel.DclVmEndCapLamp == null || CMainWindowViewModel.DclVmTopPage.MenuChange == null)
			{
				return;
			}

			CMainWindowViewModel.DclVmEndCapLamp.IsAux = false;
			CMainWindowViewModel.DclVmTopPage.MenuChange("CAuxEndCapLamp");
			CMainWindowViewModel.DclVmEndCapLamp.IsAux = true;
		}
	}
}
