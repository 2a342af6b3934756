/*
 * Lets the user pick a slow response time and manages whether that choice can be edited. The
 * constructor fills the option list from CSlowResTimeInfo.Create. InitData reloads the list and
 * reads the current value from the shared DclSettingParameter through the SelectSlowResTime
 * setter, which writes any selection back into that same shared setting. InitData then sets
 * IsUiEnable from the application state in DclAppInfo.
 */
namespace SDManager3.ViewModel
{
    /// <summary>
    /// Class to control slow response time selection
    /// </summary>
    public class CSlowResponseViewModel : SDManager3.Common.CViewModelBase
    {
        //====================================================================
        // Internal members
        private System.Collections.Generic.IEnumerable<SDManager3.ViewModel.Parameter.CSlowResTimeInfo> _slowResTime;

        /// <summary>
        /// Bound enable flag for the selection control; InitData is the only place in this class
        /// that assigns it.
        /// </summary>
        private bool isUiEnable;

        private SDManager3.Common.Settings.EResponseTime selectSlowResTime;

        public System.Collections.Generic.IEnumerable<SDManager3.ViewModel.Parameter.CSlowResTimeInfo> SlowResTime
        {
            get
            {
                return _slowResTime;
            }
            set
            {
                _slowResTime = value;
                RaisePropertyChanged("SlowResTime");
            }
        }
        public bool IsUiEnable
        {
            get
            {
                return isUiEnable;
            }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }
        public SDManager3.Common.Settings.EResponseTime SelectSlowResTime
        {
            get
            {
                return selectSlowResTime;
            }
            set
            {
                selectSlowResTime = value;
                RaisePropertyChanged("SelectSlowResTime");
                // Every assignment forwards the value to the shared settings, including the one
                // made by InitData. Listeners are notified before the setting is written.
                SetSlowResPattern(selectSlowResTime);
            }
        }

        /// <summary>
        /// Writes to the response-time setting held statically on CMainWindowViewModel, so the
        /// selection takes effect outside this view model at once.
        /// </summary>
        private void SetSlowResPattern(SDManager3.Common.Settings.EResponseTime DeSlowResTime)
        {
            // Advanced setting value change
            SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetResponseTimeSelectionSetting().SetResponseTime(DeSlowResTime);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CSlowResponseViewModel() : base()
        {
            // Collection
            SlowResTime = SDManager3.ViewModel.Parameter.CSlowResTimeInfo.Create();
        }
        /// <summary>
        /// Initialize data
        /// </summary>
        public void InitData()
        {
            SlowResTime = SDManager3.ViewModel.Parameter.CSlowResTimeInfo.Create();
            // This goes through the property setter, so the value read here is passed straight
            // back to SetResponseTime.
            SelectSlowResTime = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime();

            int nSlot = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // When online, any sensor mode other than SETTING_ADMIN or TEACHING_TOOL disables the
            // control whatever channel is selected.
            if (SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.IsOffline == false
                && SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode != SDManager3.Common.Settings.ESensorMode.SETTING_ADMIN
                && SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode != SDManager3.Common.Settings.ESensorMode.TEACHING_TOOL)
            {
                IsUiEnable = false;
            }
            else
            {
                // When offline, or in either of those two modes, only channel 0 enables the
                // control. For example, DISelectChannel 2 leaves it disabled.
                if (nSlot == 0)
                {
                    IsUiEnable = true;
                }
                else
                {
                    IsUiEnable = false;
                }
            }
        }
    }
}
