using System.Windows;
using System.Windows.Controls;

using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// SlowResponse.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CSlowResponse : UserControl
    {
        /// <summary>
        /// Every construction stores a new view model statically, overwriting any earlier panel's
        /// instance.
        /// </summary>
        public CSlowResponse()
        {
			InitializeComponent();

			// Data Contexts
			CMainWindowViewModel.DclVmSlowResponse = new CSlowResponseViewModel();
			// Binds to the instance just stored, keeping this panel and the main window on the
			// same view model object.
			DataContext = CMainWindowViewModel.DclVmSlowResponse;
		}
    }
}
