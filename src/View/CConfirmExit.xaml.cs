/*
 * Exit confirmation dialog that records in DiRes which button closed it; DiRes stays RES_NONE
 * until a button is clicked.
 */
using System.Windows;

namespace SDManager3.View
{
	public partial class CConfirmExit : Window
	{
		public const int RES_NONE = 0;
		public const int RES_YES = 1;
		public const int RES_NO = 2;
		public const int RES_CANCEL = 3;

		public int DiRes = RES_NONE;

		public CConfirmExit()
		{
			this.InitializeComponent();
		}

		private void OnClickYes(object DclSender, RoutedEventArgs DclEvent)
		{
			DialogResult = true;
			DiRes = RES_YES;
			Close();
		}

		private void OnClickNo(object DclSender, RoutedEventArgs DclEvent)
		{
			// No returns DialogResult true, like Yes, and only Cancel gives false, so callers must
			// read DiRes to tell Yes from No.
			DialogResult = true;
			DiRes = RES_NO;
			Close();
		}

		private void OnClickCancel(object DclSender, RoutedEventArgs DclEvent)
		{
			// 취소시 닫은 현재의 윈도우 취소가 됨으로 다른 작업 계속 진행 가능
			DialogResult = false;
			DiRes = RES_CANCEL;
			Close();
		}
	}
}
