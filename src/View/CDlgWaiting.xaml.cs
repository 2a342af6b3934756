using System.ComponentModel;
using System.Windows;

namespace SDManager3.View
{
    /// <summary>
    /// 処理待ちの待機ダイアログ
    /// </summary>
    public partial class CDlgWaiting : Window
    {
        /// <summary>
        /// 処理終了したかどうか
        /// </summary>
        public bool isComplete { get; private set; } 

        BackgroundWorker m_DclWorker = new BackgroundWorker();

        private bool workDone = false;

        private System.Action action = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="title">待機ダイアログのタイトル</param>
        /// <param name="action">非同期で実行するアクション</param>
        public CDlgWaiting(string title,System.Action action)
        {
            InitializeComponent();
            this.label.Content = title;
            this.action = action;

            isComplete = false;

            // The worker starts inside the constructor, so the action begins before the dialog is
            // shown. It runs off the UI thread and must not touch controls directly.
            m_DclWorker.DoWork += progressDoWork;
            m_DclWorker.RunWorkerCompleted += progressOnCompleted;
            m_DclWorker.RunWorkerAsync();
        }

        /// <summary>
        /// プログレスバースレッド実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressDoWork(object sender, DoWorkEventArgs e)
        {
            // With a null action the worker finishes at once and the dialog closes.
            if (this.action != null)
            {
                this.action();
            }
        }

        /// <summary>
        /// プログレスバー実行完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressOnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_DclWorker.IsBusy == true)
            {
                m_DclWorker.Dispose();
            }
            // This must be set before Close, otherwise OnClosing cancels the close. An action
            // that threw does not count as complete.
            isComplete = e.Error == null;
            workDone = true;
            this.Close();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Blocks the title-bar close and Alt+F4 until the action has finished or thrown.
            if ( !workDone)
            {
                e.Cancel = true;
            }
        }
    }
}
