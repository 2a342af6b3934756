/*
 * Runs the given action on a BackgroundWorker as soon as the dialog is constructed, and keeps the
 * window open until that work finishes. The completed handler records success in isComplete, sets
 * workDone and then closes the window, and OnClosing cancels every close attempted before that.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SDManager3.View
{
	public partial class CDlgWaiting : Window
	{
		public bool isComplete { get; private set; }

		//Action 대리자 선언.  (변수임)
		private Action action;
		private BackgroundWorker m_DclWorker = new BackgroundWorker();
		private bool workDone = false;

		// Dialog 생성자
		public CDlgWaiting(string title, Action action)
		{
			InitializeComponent();
			label.Content = title;
			this.action = action;
			isComplete = false;

			m_DclWorker.DoWork += new DoWorkEventHandler(progressDoWork);
			m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(progressOnCompleted);
			m_DclWorker.RunWorkerAsync();
		}

		private void progressDoWork(object sender, DoWorkEventArgs e)
		{
			if(action != null)
			{
				// action, 메소드의 주소값을 참조함.
				action();
			}
		}

		private void progressOnCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if(m_DclWorker.IsBusy)
			{
				m_DclWorker.Dispose();
			}

			// An exception thrown by the action arrives here as e.Error, so the caller sees
			// isComplete set to false instead of the exception.
			isComplete = e.Error == null;
			workDone = true;
			Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if(!workDone)
			{
				e.Cancel = true;
			}
		}
	}
}
