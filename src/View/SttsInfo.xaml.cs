using System.Windows;
using System.Windows.Controls;

using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// SttsInfo.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CSttsInfo : UserControl
    {
		/// <summary>
		/// Each new panel replaces the shared static reference, so the main view model always sees
		/// the latest instance.
		/// </summary>
		public CSttsInfo() {
			InitializeComponent();

			// Data Contexts
			CMainWindowViewModel.DclVmSttsInfo = new CSttsInfoViewModel();
			// Binding reads the registered instance, so this view and the main window share one
			// view model.
			DataContext = CMainWindowViewModel.DclVmSttsInfo;
		}
    }
}
