/*
 * Builds the warning-message control and binds it to a view model read from CMainWindowViewModel's
 * static member.
 */
using SDManager3.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace SDManager3.View
{
    public partial class CWarningMessage : UserControl
    {
        public CWarningMessage()
        {
            InitializeComponent();

            // Each instance binds to whatever that member holds at construction time.
            this.DataContext = CMainWindowViewModel.DclVmWarningMessage;
        }
    }
}
