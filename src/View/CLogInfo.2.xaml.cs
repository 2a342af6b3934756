using System.Windows.Controls;

namespace SDManager3.View
{
	/// <summary>
	/// CLogInfo.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class CLogInfo : UserControl
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public CLogInfo()
		{
			this.InitializeComponent();
			////////VM 인스턴스 생성
			ViewModel.CMainWindowViewModel.DclVmLogInfo = new ViewModel.CLogInfoViewModel();

			// Binds to the static instance just replaced, discarding any earlier one.
			this.DataContext = ViewModel.CMainWindowViewModel.DclVmLogInfo;
		}
	}
}
