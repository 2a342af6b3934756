using System.Windows;
using System.Windows.Controls;

using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// ReducedResolution.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class CReducedResolution : UserControl
	{
		/// <summary>
		/// A new view model is made per panel and overwrites the previous static registration.
		/// </summary>
		public CReducedResolution() {
			InitializeComponent();

			// Data Contexts
			CMainWindowViewModel.DclVmReducedResolution = new CReducedResolutionViewModel();
			// Binds to the stored instance, so this panel and the main window share one view
			// model.
			DataContext = CMainWindowViewModel.DclVmReducedResolution;
		}
	}
}
