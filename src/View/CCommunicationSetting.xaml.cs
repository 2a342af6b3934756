/*
 * A WPF dialog for communication settings, bound to a CCommunicationSettingViewModel that is
 * created in the constructor. The offline and OK buttons close it with a true result, and cancel
 * closes it with false, sometimes after a modal backup-save prompt. Once ShowDialog returns, the
 * caller reads the chosen button and COM port name from the view model through the two getters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;                        // DeferrableContent
using System.Xml;                                   // XmlTextReader
using System.ComponentModel;                        // PropertyDescription
using System.Globalization;                         // CultureInfo
using SDManager3.ViewModel;
using SDManager3.Common;
using SDManager3.Common.Settings;

namespace SDManager3.View
{
    /// <summary>
    /// CCommunicationSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class CCommunicationSetting : Window
    {
        public static System.ComponentModel.BackgroundWorker m_DclWorker;

        public CCommunicationSetting()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            this.DataContext = new CCommunicationSettingViewModel();
        }


        #region オフラインボタンのクリックイベント
        /// <summary>
        /// オフラインボタンクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void OfflineButton_Click(object sender, RoutedEventArgs e)
        {
            // Offline and OK both yield true, so DialogResult alone cannot tell them apart;
            // GetSelectedButton reports which one was chosen.
            this.DialogResult = true;
        }
        #endregion


        #region OKボタンのクリックイベント
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        #endregion


        #region キャンセルボタンのクリックイベント
        /// <summary>
        /// キャンセルボタンのクリックイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The backup prompt appears only when the DbIsRaunch flag is true, the sensor mode is
            // not SETTING_USER, and at least one of save-as or overwrite-save is enabled.
            if (CMainWindowViewModel.DclAppInfo.DbIsRaunch == true)
            {
                // セッティングユーザー以外
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER)
                {
                    // 別名で保存・上書き保存が有効ならバックアップ枠を表示する
                    if ((CMainWindowViewModel.static_isEnableSaveAs == true) || (CMainWindowViewModel.static_isEnableSave == true))
                    {
                        // Setting the owner to this window keeps the prompt over the dialog, and
                        // ShowDialog blocks until the prompt closes.
                        var BackupSaveWindow    = new BackupSave();
                                            BackupSaveWindow.Owner  = this;
                                            BackupSaveWindow.ShowDialog();
                    }

                }
            }
            // This runs on every path, whatever the backup prompt returned.
            this.DialogResult = false;
        }
        #endregion

        /// <summary>
        /// 選択されたボタンを取得
        /// </summary>
        /// <returns>選択ボタン</returns>
        public ESelectedButton GetSelectedButton()
        {
            // Both getters rely on DataContext still being the view model set in the constructor;
            // any other value makes the cast null.
            return (this.DataContext as CCommunicationSettingViewModel).SelectedButton;
        }

        /// <summary>
        /// 選択されたCOMポート名を取得
        /// </summary>
        /// <returns>COMポート名</returns>
        public string GetSelectedCOMPortName()
        {
            return (this.DataContext as CCommunicationSettingViewModel).SelectedItem;
        }
    }
}
