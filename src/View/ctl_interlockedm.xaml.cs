/*
 * Creates a fresh interlock view model, shares it through a static slot, binds the panel to it and
 * configures the delay-time slider.
 */
using SDManager3.Common.Data;
using SDManager3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace SDManager3.View
{
    /// <summary>
    /// CInterlockEDM.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CInterlockEDM : UserControl
    {
        public CInterlockEDM()
        {
            InitializeComponent();

            // Every new panel overwrites this shared slot, so it points at the latest panel's view
            // model.
            ViewModel.CMainWindowViewModel.DclVmInterlock = new CInterlockEDMViewModel();

            this.DataContext = ViewModel.CMainWindowViewModel.DclVmInterlock;

            /* EDM Time Slider <<< */
            SldDelayTime.Maximum  = double.Parse(CEDMSetting.CstrExMaxDstrAllowDelayTime);
            // This parse and the Maximum parse above throw if a setting string isn't a number in
            // the current culture.
            SldDelayTime.Minimum  = double.Parse(CEDMSetting.CstrMinDstrAllowDelayTime);
            SldDelayTime.TickFrequency = 0.1;
            SldDelayTime.SmallChange   = 0.1;
            SldDelayTime.LargeChange   = 0.1;
            /* >>> EDM Time Slider  */

        }


    }
}
