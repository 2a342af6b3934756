/*
 * Window for safety distance calculation that loads its XAML and binds a new
 * CSafetyDistanceCalculationViewModel.
 */
namespace SDManager3.View
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// SafetyDistanceCalculation.xaml の相互作用ロジック
    /// </summary>
    public partial class CSafetyDistanceCalculation : Window
    {
        public CSafetyDistanceCalculation()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.CSafetyDistanceCalculationViewModel();
        }
    }
}
