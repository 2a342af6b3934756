using System.Windows;
using System.Windows.Controls;

using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// PreReset.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class CPreReset : UserControl
	{
    	/// <summary>
    	/// Each construction overwrites the static registration with a fresh view model.
    	/// </summary>
    	public CPreReset() {
			InitializeComponent();

			// Data Contexts
			CMainWindowViewModel.DclVmPreReset = new CPreResetViewModel();
			// Binds to the registered instance, so the main window and this panel share one view
			// model.
			DataContext = CMainWindowViewModel.DclVmPreReset;
		}
	}
}
