/*
 * Sets up the stable light threshold control and binds it to a new CStableLightThresholdViewModel,
 * which also replaces the instance held in static CMainWindowViewModel.DclVmStableLightTresh.
 */
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
	/// <summary>
	/// CStableLightThreshold.xaml の相互作用ロジック
	/// </summary>
	public partial class CStableLightThreshold : UserControl
	{

		public CStableLightThreshold() 
		{
			// この呼び出しはデザイナのために必要です。
			this.InitializeComponent();

            // スタブルライトしきい値ViewModelのインスタンスを取得
            CMainWindowViewModel.DclVmStableLightTresh = new CStableLightThresholdViewModel();
            this.DataContext = CMainWindowViewModel.DclVmStableLightTresh;

		}
	}
}
