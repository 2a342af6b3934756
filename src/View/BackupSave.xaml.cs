/*
 * Code-behind for a backup window whose view model supplies the backup folder and file name.
 * Clicking the link opens Explorer with the backup file selected, or just the folder if the file
 * is missing. Either button only closes the window.
 */
namespace SDManager3.View
{
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Navigation;

    using ActiproSoftware.Windows.Themes;

    using SDManager3.ViewModel;

    /// <summary>
    /// Backupsave.xaml の相互作用ロジック
    /// </summary>
    public partial class BackupSave : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BackupSave()
        {
            this.InitializeComponent();
            // Each window builds its own CBackupSaveViewModel, and the link handler casts
            // DataContext back to that type.
            this.DataContext = new CBackupSaveViewModel();
        }

        /// <summary>
        /// フォルダリンク押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void txtFolder_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                var viewModel = (CBackupSaveViewModel)this.DataContext;
                var backupFolder = viewModel.BackupFolder;
                var file = Path.Combine(backupFolder, viewModel.FileName);
                // The file is preferred; if neither the file nor the folder exists, nothing opens.
                // Exceptions, such as a null folder or name passed to Path.Combine, are caught and
                // ignored.
                if (File.Exists(file))
                {
                    // open Explorer and select the file.
                    string cmd = string.Format("/select,\"{0}\"", file);
                    // The path is quoted so spaces survive, and "/select," makes Explorer open the
                    // containing folder with the file highlighted.
                    Process.Start("explorer.exe", cmd);
                }
                else if (Directory.Exists(backupFolder))
                {
                    var folder = string.Format("\"{0}\"", backupFolder);
                    Process.Start("explorer.exe", folder);
                }

                // Reached only when no exception occurred; it stops the navigation event from
                // routing further.
                e.Handled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// キャンセル、OKボタン押下
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CancelOK_Click(object sender, RoutedEventArgs e)
        {
            // Close sets no DialogResult, so Cancel and OK behave the same.
            Close();
        }
    }
}
