using System.Windows.Controls;

namespace SDManager3.View
{
	/// <summary>
	/// CExternalTestFunction.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class CExternalTestFunction : UserControl
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public CExternalTestFunction()
		{
			// Each new control replaces the shared static view model before binding to it.
			ViewModel.CMainWindowViewModel.DclVmExtTestFuction = new ViewModel.CExternalTestFunctionViewModel();

			//생성시 초기 설정
			this.InitializeComponent();

			this.DataContext = ViewModel.CMainWindowViewModel.DclVmExtTestFuction;
		}
	}
}
