/*
 * Log information panel whose data context is a new CLogInfoViewModel built at construction.
 */
using System.Windows.Controls;
using SDManager3.ViewModel;

namespace SDManager3.View
{
 
    /// <summary>
    /// ログ情報
    /// </summary>
    public partial class CLogInfo : UserControl
    {
      
        /// <summary>
        /// 初期化処理
        /// </summary>
        public CLogInfo()
        {
        
            InitializeComponent();
            // Each new panel overwrites the static DclVmLogInfo, so it holds the view model of the
            // most recently built panel.
            CMainWindowViewModel.DclVmLogInfo = new CLogInfoViewModel();
            this.DataContext = CMainWindowViewModel.DclVmLogInfo;

        }

    }
}
