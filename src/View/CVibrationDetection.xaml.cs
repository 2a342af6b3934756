/*
 * Sets up the vibration detection control and binds it to a new CVibrationDetectionViewModel,
 * which also replaces the instance held in static CMainWindowViewModel.DclVmVibDetect.
 */
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// CVibrationDetection.xaml の相互作用ロジック
	/// </summary>
	public partial class CVibrationDetection : UserControl
	{
		public CVibrationDetection() 
		{
			//　初期化します。
			this.InitializeComponent();

            // 振動検出 ViewModel のインスタンスを取得
            CMainWindowViewModel.DclVmVibDetect = new CVibrationDetectionViewModel();
            this.DataContext = CMainWindowViewModel.DclVmVibDetect;
		}
	}
}
