/*
 * Shows a communication setting dialog whose state lives in a CCommunicationSettingViewModel
 * created for each window. OK and Offline both close it with DialogResult true, and Cancel closes
 * it with false. After ShowDialog returns, the caller reads GetSelectedButton and
 * GetSelectedCOMPortName, which both read back from that view model.
 */
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using SDManager3.ViewModel;
using SDManager3.Common;

namespace SDManager3.View
{
    /// <summary>
    /// Communication 設定画面
    /// </summary>
    public partial class CCommunicationSetting : System.Windows.Window
    {
        public static BackgroundWorker m_DclWorker = null;
        /// <summary>
        /// 初期化処理
        /// </summary>
        public CCommunicationSetting()
        {
            // コンポーネントを初期化
            InitializeComponent();

            SDManager3.ViewModel.CCommunicationSettingViewModel _VM = new ViewModel.CCommunicationSettingViewModel();
            // The two getters below cast DataContext back to this view model, so it must stay the
            // DataContext for as long as they are called.
            this.DataContext = _VM;

        }

        #region SDM-52対応

        /// <summary>
        /// Offlineを押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfflineButton_Click(object sender, RoutedEventArgs e)
        {
            // This gives the same result as OK, so only the view model's SelectedButton can tell
            // which of the two buttons closed the dialog.
            this.DialogResult = true;
        }

        #endregion

        /// <summary>
        /// OKを押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            #region SDM-52対応
            this.DialogResult = true;
            #endregion
        }

        /// <summary>
        /// Cancelを押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window, but WPF allows it only when the window was
            // opened with ShowDialog and otherwise throws InvalidOperationException.
            this.DialogResult = false;
        }

        /// <summary>
        /// 選択されたボタンを取得
        /// </summary>
        public SDManager3.ViewModel.ESelectedButton GetSelectedButton()
        {
            // If DataContext has been replaced by another type, the as cast yields null and the
            // member access throws NullReferenceException.
            return (this.DataContext as SDManager3.ViewModel.CCommunicationSettingViewModel).SelectedButton;
        }
        /// <summary>
        /// 接続ポートの名前を取得
        /// </summary>
        public string GetSelectedCOMPortName()
        {
            return (this.DataContext as SDManager3.ViewModel.CCommunicationSettingViewModel).SelectedItem;
        }
    }
}
