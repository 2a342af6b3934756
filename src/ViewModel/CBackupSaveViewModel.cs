#region 名前空間取り込み
using System;
using System.IO;

using SDManager3.Common;
using SDManager3.Common.Settings;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// バックアップ保存通知 ビューモデルクラス.
    /// The notice (BackupSave window) is shown when the user cancels the communication dialog
    /// while save or save-as is available; the program then ends (Environment.Exit) without
    /// asking to save. So that the edited settings are not lost, constructing this view model
    /// saves the current setting parameter, with the program's own save routine, as a backup
    /// file into a folder under the user's local application data folder (beside the layout
    /// file), and the window links to that folder and file.
    /// </summary>
    public class CBackupSaveViewModel : CViewModelBase
    {
        #region 定数

        //----------
        /// <summary>Sub-folder of the program's data folder that holds the backups.</summary>
        //----------
        private const string CstrBackupSubFolder = "Backup";

        //----------
        /// <summary>Prefix of a backup file name.</summary>
        //----------
        private const string CstrBackupFilePrefix = "Backup_";

        #endregion

        #region メンバ変数

        //----------
        /// <summary>バックアップフォルダ</summary>
        //----------
        private string backupFolder;

        //----------
        /// <summary>バックアップファイル名</summary>
        //----------
        private string fileName;

        //----------
        /// <summary>バックアップ保存結果</summary>
        //----------
        private bool isBackupSaved;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ: writes the backup file</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CBackupSaveViewModel()
        {
            // The same folder as the layout file (see Common.Serialization), plus "Backup".
            BackupFolder = Path.Combine(Path.GetDirectoryName(Common.Serialization.path), CstrBackupSubFolder);
            FileName = CreateFileName();
            IsBackupSaved = SaveBackup();
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>バックアップフォルダ (full path)</summary>
        //--------------
        public string BackupFolder
        {
            get { return this.backupFolder; }
            private set
            {
                this.backupFolder = value;
                this.RaisePropertyChanged("BackupFolder");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>バックアップファイル名 (name only, inside BackupFolder)</summary>
        //--------------
        public string FileName
        {
            get { return this.fileName; }
            private set
            {
                this.fileName = value;
                this.RaisePropertyChanged("FileName");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>true when the backup file was written</summary>
        //--------------
        public bool IsBackupSaved
        {
            get { return this.isBackupSaved; }
            private set
            {
                this.isBackupSaved = value;
                this.RaisePropertyChanged("IsBackupSaved");
            }
        }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// File name: "Backup_" + date and time + "_&lt;form&gt;_chN" for each connected sensor +
        /// ".sdm3", the one extension the setting-file loader accepts, e.g.
        /// Backup_20240305_142530_FORMA_ch1.sdm3. The time keeps several backups of one day apart.
        /// </summary>
        //--------------
        private static string CreateFileName()
        {
            string DstrName = CstrBackupFilePrefix + CMainWindowViewModel.GetYearMonthDate() + "_" +
                                DateTime.Now.ToString("HHmmss");

            string[] DlstSensorForm = CMainWindowViewModel.DclAppInfo.DlstSensorForm;
            for (int i = 0; i < CMainWindowViewModel.DclAppInfo.DiConnection; i++)
            {
                // A missing form is left out; the channel number is always added.
                string DstrForm = ((DlstSensorForm != null) && (i < DlstSensorForm.Length) && (DlstSensorForm[i] != null))
                                    ? DlstSensorForm[i].Trim() : "";
                if (DstrForm.Length > 0)
                {
                    DstrName += "_" + DstrForm;
                }
                DstrName += "_ch" + (i + 1).ToString();
            }

            // Characters a file name cannot hold are replaced.
            foreach (char DcInvalid in Path.GetInvalidFileNameChars())
            {
                DstrName = DstrName.Replace(DcInvalid, '_');
            }

            return DstrName + ".sdm3";
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Saves the current setting parameter into BackupFolder\FileName with
        /// CSettingParameterCtrl.SaveFile, as the save menu does. No function-limitation or CRC
        /// check is made and no message is posted: the backup is a rescue copy of whatever is
        /// being left behind.
        /// </summary>
        //--------------
        /// <returns>true when the file was written</returns>
        //--------------
        private bool SaveBackup()
        {
            bool DbResult = false;
            try
            {
                Directory.CreateDirectory(BackupFolder);

                EErrorCode DeErrCode = CMainWindowViewModel.DclSettingParameterCtrl.SaveFile(
                                            Path.Combine(BackupFolder, FileName),
                                            CMainWindowViewModel.DclSettingParameter,
                                            CMainWindowViewModel.DclAppInfo.DiConnection);
                DbResult = (DeErrCode == EErrorCode.NORMAL);
            }
            catch (Exception)
            {
                // A folder that cannot be created leaves IsBackupSaved false; the window still
                // opens and its link then opens nothing.
            }
            return DbResult;
        }

        #endregion
    }
}
