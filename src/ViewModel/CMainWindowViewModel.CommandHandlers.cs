/*
 * Command handlers and helpers for the main window view model. Menu and key commands open modal
 * dialogs such as login, password change or clear, about and the setting list, and several of them
 * are refused while DclAppInfo.DeReadState is still INIT. The sensor helpers switch modes through
 * DclIFU, find which receiver and emitter units answer, store their basic info in
 * DclSettingParameter, and store the counts in DclAppInfo and DclIFU. The normalizing helpers
 * rewrite function settings and copy each setting's data text into static CIFUData fields. The
 * read methods set DclAppInfo.DiConnection, which later helpers use as their loop bound, so a read
 * must run before them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Common.TreeModel;
using SDManager3.IFU;
using SDManager3.Properties;
using SDManager3.View;
using SDManager3.ViewModel.Parameter;
using Microsoft.Win32;

namespace SDManager3.ViewModel
{
	public partial class CMainWindowViewModel : CViewModelBase
	{
		/// <summary>
		/// 終了
		/// </summary>
		public ICommand ExitCommand
		{
			// Creates the RelayCommand on first access and returns that same instance on every
			// later access.
			get
			{
				if (_exitCommand == null)
					_exitCommand = new RelayCommand(ExitExe);

				return _exitCommand;
			}
		}

		private void SafetyDistanceCalcCommandExecute()
		{
			// Assumes the running application object is App; the calculation view model is created
			// fresh on each call, so it keeps no state between openings.
			App app = Application.Current as App;
			app.ShowModalView(new CSafetyDistanceCalculationViewModel());
		}

		/// <summary>
		/// ログインイベントハンドラ
		/// </summary>
		private void Cmd_LoginExecute()
		{
			// ShowDialog blocks until the login window closes, so PassWord is read only after the
			// user has finished.
			CLogin w = new CLogin();
			w.ShowDialog();
			string passWord = (w.DataContext as CLoginViewModel).PassWord;
			// An empty PassWord leaves the held admin password unchanged. Any other value replaces
			// it and is later used by ChangeToAdminModeNoPassword.
			if (passWord != "")
			{
				this.DstrAdminPassword = passWord;
			}
		}

		/// <summary>
		/// トップページイベントハンドラ
		/// </summary>
		private void Cmd_TopPageExecute()
		{
			// The first child of the first menu root is selected before the view is switched to
			// "CTopPage".
			MenuSelectedItem = MenuModel[0].Children[0];
			ChangeViewCommandExecute("CTopPage");
		}

		/// <summary>
		/// バージョン情報
		/// </summary>
		private void Cmd_AboutExecute()
		{
			CAbout w = new CAbout();
			w.ShowDialog();
		}

		/// <summary>
		/// パスワード変更
		/// </summary>
		private void Cmd_PwChangeExecute()
		{
			CPasswordChange w = new CPasswordChange();
			w.ShowDialog();
			// After a successful change the held admin password is the new one, as after a login.
			string passWord = (w.DataContext as CPasswordChangeViewModel).ChangedPassword;
			// An empty ChangedPassword keeps the current held password.
			if (passWord != "")
			{
				this.DstrAdminPassword = passWord;
			}
		}

		/// <summary>
		/// パスワード初期化
		/// </summary>
		private void Cmd_PwClearExecute()
		{
			// Clearing is refused before any data is read (INIT) and in the read-only monitor
			// state. Every other read state opens the clear dialog.
			switch (DclAppInfo.DeReadState)
			{
				case ReadState.INIT:
				case ReadState.READ_COMP_MONITOR: // 閲覧専用状態
					DclVmWarningMessage.SetWarningMessage(Resources.ClearPW_ReadingPromotion);
					return;
				default:
					// 完了状態
					break;
			}
			// パスワード初期化
			CPasswordClear temppasswordClear = new CPasswordClear();
			temppasswordClear.ShowDialog();
		}

		/// <summary>
		/// ファイル新規作成Keyイベントハンドラ
		/// </summary>
		private void NewFileCreateKeyExe()
		{
			// A shortcut does nothing while the matching enable flag is false, so it cannot create
			// a file while the action is disabled.
			if (IsEnableFileNew)
			{
				NewFileCreate();
			}
		}

		/// <summary>
		/// ファイル開くkeyイベントハンドラ
		/// </summary>
		private void OpenFileKey()
		{
			if (IsEnableFileOpen)
			{
				OpenFile();
			}
		}

		/// <summary>
		/// 保存file変更Keyイベントハンドラ
		/// </summary>
		private void SaveFileKey(Boolean DbSaveAs)
		{
			// DbSaveAs is passed through unchanged to SaveFile, which handles both plain save and
			// save-as.
			if (IsEnableSave)
			{
				SaveFile(DbSaveAs);
			}
		}

		/// <summary>
		/// 終了イベントハンドラ
		/// </summary>
		private void ExitExe()
		{
			// Setting true and then back to false leaves the flag false afterwards, so every exit
			// command raises it to true again.
			CloseWindow = true;
			CloseWindow = false;
		}

		/// <summary>
		/// 言語とSub画面をアップデート
		/// </summary>
		public void UpdateMenu()
		{
			// Language switching is locked while any of the five chart, list or analysis workers
			// is running.
			if (CIncidentLighChart.IsWorking() ||
				CIncidentLighList.IsWorking() ||
				CInterferenceLightChart.IsWorking() ||
				CInterferenceLightList.IsWorking() ||
				CMutSixSigmaAnalyze.IsWorking())
			{
				// If a worker is busy but there is no current view model, IsEnableLang keeps
				// whatever value it had.
				if (CurrentViewModel != null)
				{
					IsEnableLang = false;
				}
				return;
			}
			else
			{
				IsEnableLang = true;
			}
		}

		/// <summary>
		/// トップページかどうか
		/// </summary>
		public Boolean IsVisibillityOthePage()
		{
			Boolean DbRes = false;
			// Only Visibility.Visible counts; both Hidden and Collapsed give false.
			if (this.isOtherVisibility == Visibility.Visible)
			{
				DbRes = true;
			}

			return DbRes;
		}

		/// <summary>
		/// 現在画面と一致しているかどうか
		/// </summary>
		public Boolean IsSettingCurrentView(String type)
		{
			Boolean DbRes = false;

			// Compares the simple runtime type name without its namespace, for example
			// "CTopPage"-style names. A null current view model gives false.
			if ((this._currentViewModel != null) &&
				(this._currentViewModel.GetType().Name == type))
			{
				DbRes = true;
			}

			return DbRes;
		}

		/// <summary>
		/// 管理者モードに変更　パスワードなし
		/// </summary>
		public EErrorCode ChangeToAdminModeNoPassword()
		{
			// Goes into admin mode in two steps. It first enters SETTING_USER with an empty
			// password, then enters SETTING_ADMIN with the held password. The second step runs
			// only if the first returns NORMAL, so the result is either the first failure or the
			// second call's result.
			EErrorCode DeRes = DclIFU.SetSensorMode(ESensorMode.SETTING_USER, DclAppInfo.DeSensorMode, "");//管理者モード
			if (DeRes == EErrorCode.NORMAL)
			{
				DeRes = DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, DclAppInfo.DeSensorMode, this.DstrAdminPassword);//管理者モード
			}

			return DeRes;
		}

		/// <summary>
		/// Teachinモードに変更
		/// </summary>
		public EErrorCode ChangeToTeachInMode()
		{
			//Teach-Inモードに切り換える
			EErrorCode DeRes = EErrorCode.NORMAL;
			// On failure a communication warning is shown, and the error code is still returned to
			// the caller.
			DeRes = DclIFU.SetSensorMode(ESensorMode.TEACHING_TOOL, DclAppInfo.DeSensorMode, "");//Teachingモード

			if (DeRes != EErrorCode.NORMAL)
			{
				DclVmWarningMessage.SetWarningMessage(Resources.WarMess_CommunicationFail);
			}
			return DeRes;
		}

		/// <summary>
		/// 画面状態制御(Teach-inモードでは実際のセンサー側データへの反映処理を行わない)
		/// </summary>
		public void UpdateControlState(Boolean DbIsTeachinMode)
		{
			// The view is always refreshed first. The input values are then sent to the sensor
			// only outside teach-in mode.
			this.UpdateView(true);

			//画面更新時に、入力情報をセンサーへ送信する。
			//Teach-inモードの場合は 送信しない
			if (DbIsTeachinMode == false)
			{
				SetSensorMode();
			}
		}

		// 2012.05.30 Teach-Inボタン追加 
		public Boolean IsCheckedTeachiIn()
		{
			Boolean IsCheck = false;
			if (this._currentViewModel != null)
			{

				// Selects by runtime type name. Only these four view models carry IsSetTeach, and
				// any other view, or no view at all, gives false.
				switch (this._currentViewModel.GetType().Name)
				{
					case "CMutOverrideViewModel":
						IsCheck = (this.CurrentViewModel as CMutOverrideViewModel).IsSetTeach;
						break;
					case "CWarningZoneViewModel":
						IsCheck = (this.CurrentViewModel as CWarningZoneViewModel).IsSetTeach;
						break;
					case "CFixBlankingViewModel":
						IsCheck = (this.CurrentViewModel as CFixBlankingViewModel).IsSetTeach;
						break;
					case "CAuxEndCapLampViewModel":
						IsCheck = (this.CurrentViewModel as CAuxEndCapLampViewModel).IsSetTeach;
						break;
					default:
						break;
				}
			}
			return IsCheck;
		}

		/// <summary>
		/// 年、月、日取得
		/// </summary>
		/// <returns>String</returns>
		public static String GetYearMonthDate()
		{
			String DstrRes;
			//日付の取得
			DateTime DtimNowDate = DateTime.Now;
			// The year is not padded, but month and day are padded to two digits, so month 3 and
			// day 7 give "03" and "07" after the year.
			String DstrYear = DtimNowDate.Year.ToString();
			String DstrMonth = DtimNowDate.Month.ToString("D2");
			String DstrDate = DtimNowDate.Day.ToString("D2");

			DstrRes = DstrYear + DstrMonth + DstrDate;
			return DstrRes;
		}

		// 表示終了の通知
		private void stopChildWorker()
		{
			// These five workers are stopped unconditionally. The four views below are stopped
			// only when their static worker field is non-null.
			CIncidentLighChart.StopWorker();
			CIncidentLighList.StopWorker();
			CInterferenceLightChart.StopWorker();
			CInterferenceLightList.StopWorker();
			CMutSixSigmaAnalyze.StopWorker();
			if (CMutOverride.m_DclWorker != null)
			{ 
				CMutOverride.StopWorkerThred();
			}
			if (View.CFixBlanking.m_DclWorker != null)
			{
				View.CFixBlanking.StopWorkerThred();
			}
			if (CWarningZone.m_DclWorker != null)
			{
				CWarningZone.StopWorkerThred();
			}
			if (CAuxEndCapLamp.m_DclWorker != null)
			{
				CAuxEndCapLamp.StopWorkerThred();
			}
		}

		// データの書き込みボタンが押されたときの処理を実行する
		private void DataWriteFunc()
		{
			// Writing needs data that has already been read. In INIT state a warning is shown and
			// no dialog opens.
			switch (DclAppInfo.DeReadState)
			{
				case ReadState.INIT:
					DclVmWarningMessage.SetWarningMessage(Resources.Msg_Please_Load_Data);
					return;
				default:
					// Uses the same CSettingList dialog as DataListFunc; the only difference is
					// the Visibility.Visible argument.
					CSettingList settingWriteWin = new CSettingList(DclSettingParameter, Visibility.Visible);
					settingWriteWin.ShowDialog();
					break;
			}
			
		}

		// 設定リストボタンが押されたときの処理を実行する
		private void DataListFunc()
		{
			switch (DclAppInfo.DeReadState)
			{
				case ReadState.INIT:
					DclVmWarningMessage.SetWarningMessage(Resources.Msg_Please_Load_Data);
					return;
				default:
					// Uses the same dialog as the write path but passes Visibility.Hidden.
					CSettingList settingListWin = new CSettingList(
						DclSettingParameter, Visibility.Hidden);
					settingListWin.ShowDialog();
					break;
			}
		}

		/// <summary>
		/// 現在の画面名を取得する。
		/// </summary>
		/// <returns>(String)現在の画面名</returns>
		private String GetCurrentViewName()
		{
			String DstrRes = "";

			// Requires a non-null current view model, because GetType is called on it directly.
			DstrRes = GetViewNameFromViewModelName(this._currentViewModel.GetType().Name);

			return DstrRes;
		}

		/// <summary>
		/// 通信情報を取得
		/// </summary>
		private void SetComInfo()
		{
			ESensorMode DeMode = DclAppInfo.DeSensorMode;
			// In NONE mode the label shows only the offline text. Otherwise it shows the online
			// text, four spaces and "COM:" followed by the port name from DclIFU.
			if (DeMode == ESensorMode.NONE)
			{
				ComInfo = Resources.Com_Offline + "    ";
				return;
			}

			ComInfo = Resources.Com_Online + "    ";
			ComInfo += "COM:" + DclIFU.GetPortName();
		}

		/// <summary>
		/// メニュー表示更新
		/// </summary>
		public static Double GetOpacity(Boolean inDbIsEnable)
		{
			// Returns one of the two opacity constants, chosen by the enable flag.
			Double DdbRes = .0;
			if (inDbIsEnable)
			{
				//メニューの表示有効
				DdbRes = ENABLE_OPACITY_VALUE;
			}
			else
			{
				//メニューの表示無効
				DdbRes = DISABLE_OPACITY_VALUE;
			}
			return DdbRes;
		}

		#region ユーティリティ メソッド
		/// <summary>
		/// 使用機能ビームの初期化
		/// </summary>
		private void InitUIFloating()
		{
			// Resets the floating and reduced flags for three unit slots, matching the three units
			// the read methods can find.
			for (int i = 0; i < 3; i++)
			{
				CMainWindowViewModel.DbFltFunc[i] = false;
				CMainWindowViewModel.DbReducedFunc[i] = false;
			}
		}
		/// <summary>
		/// 履歴情報の初期化
		/// </summary>
		private void InitErrorWarningLog()
		{
			for (int i = 0; i < 3; i++)
			{
				// Puts a new log object in each of the three unit slots for all five log kinds.
				CMainWindowViewModel.DclErrorLog[i] = new CErrorLog();
				CMainWindowViewModel.DclWarningLog[i] = new CWarningLog();
				CMainWindowViewModel.DclPowerOnTimeLog[i] = new CPowerOnTimeLog();
				CMainWindowViewModel.DclLoadOpenCloseCntLog[i] = new CLoadOpenCloseCntLog();
				CMainWindowViewModel.DclMomentaryStopLog[i] = new CMomentaryStopLog();
			}
		}
		//機能仕様No.10-2a.5.8 2012.07.23 追加
		private void ReadRatedResponseTime()
		{
			EErrorCode DeEerRes = EErrorCode.NORMAL;
			//サーバーに接続されていない場合は、　初期化する
			if (DclAppInfo.IsOffline == false)
			{
				// Offline always gives an empty string. In a setting mode, the rated response time
				// query is used. In any other online mode, the response time from the sensor
				// status info is used. Any error code other than NORMAL also gives an empty
				// string.
				if (DclAppInfo.DeSensorMode.Equals(ESensorMode.SETTING_ADMIN) ||
				    DclAppInfo.DeSensorMode.Equals(ESensorMode.SETTING_USER))
				{
					CRatedResponseTimeInfo tempInfo = new CRatedResponseTimeInfo();
					if (DeEerRes == EErrorCode.NORMAL)
					{
						tempInfo = DclIFU.GetRatedResponseTime();
						DeEerRes = tempInfo.GetErrorCode();
					}
					if (DeEerRes == EErrorCode.NORMAL)
					{
						DstrRatedResponseTime = string.Copy(tempInfo.GetRatedResponseTime().GetRatedResponseTimeMs());
					}
					else
					{
						DstrRatedResponseTime = "";
					}
				}
				else
				{
					CSensorSttsInfo tempInfo = new CSensorSttsInfo();
					if (DeEerRes == EErrorCode.NORMAL)
					{
						tempInfo = DclIFU.GetSenserStatusInfo();
						DeEerRes = tempInfo.GetErrorCode();
					}
					if (DeEerRes == EErrorCode.NORMAL)
					{
						DstrRatedResponseTime = string.Copy(tempInfo.GetResponseTimeMs());
					}
					else
					{
						DstrRatedResponseTime = "";
					}
				}
			}
			else
			{
				DstrRatedResponseTime = "";
			}
			return;
		}

		/// <summary>
		/// センサー情報を読み込み
		/// </summary>
		private EErrorCode ReadSensorInfo()
		{
			EErrorCode DeEerRes = EErrorCode.NORMAL;
			// Picks the read path by mode. The setting modes query each destination directly, and
			// every other mode uses the monitor basic info request.
			if (DclAppInfo.DeSensorMode.Equals(ESensorMode.SETTING_ADMIN) ||
			    DclAppInfo.DeSensorMode.Equals(ESensorMode.SETTING_USER))
			{
				//ダイアログを突破して設定集に戻った場合
				DeEerRes = ReadSensorInfoBySettingMode();
			}
			else
			{
				//切断から始めて
				DeEerRes = ReadSensorInfoByNormalMode();
			}
			return DeEerRes;
		}

		/// <summary>
		/// 設定集にてセンサー情報を読み込み
		/// </summary>
		private EErrorCode ReadSensorInfoBySettingMode()
		{	// ただし、発光器はReceiverで取れた情報を使う
			EErrorCode DeEerRes = EErrorCode.NORMAL;

			// アクティブな伝達先を探す。

			// スレーブ
			CSensorBasicInfo DclSlaveReceiverInfo = new CSensorBasicInfo();
			Dictionary<Int32, EDestination> DicReceiverDest = new Dictionary<int, EDestination>()
			{
				{0, EDestination.PRIMARY_RECEIVER},
				{1, EDestination.SECOND_RECEIVER},
				{2, EDestination.THIRD_RECEIVER},
			};
			// Asks three receiver destinations at once. The returned result array is indexed by
			// the same keys 0 to 2 as the dictionary.
			EErrorCode[] DdeResConditionReceiver = DclIFU.GetSenserBasicInfo(
				DicReceiverDest, ref DclSlaveReceiverInfo);

			// スレーブ
			CSensorBasicInfo DclSlaveEmitterInfo = new CSensorBasicInfo();
			Dictionary<Int32, EDestination> DicEmitterDest = new Dictionary<int, EDestination>()
			{
				{0, EDestination.PRIMARY_EMITTER},
				{1, EDestination.SECOND_EMITTER},
				{2, EDestination.THIRD_EMITTER},
			};
			// The emitters are queried the same way. Their results are indexed by the same keys,
			// so index i of both arrays refers to unit i.
			EErrorCode[] DdeResConditionEmitter = DclIFU.GetSenserBasicInfo(
				DicEmitterDest, ref DclSlaveEmitterInfo);

			DclIFU.DbIsReceiver = false;
			DclIFU.DbIsEmitter = false;
			DclIFU.IsReceiver = new Boolean[3];
			DclIFU.IsEmitter = new Boolean[3];
			Int32 reTotal = 0;
			Int32 emTotal = 0;
			Boolean DbTapFlag = false;

			// 初期化
			for (Int32 i = 0; i < 3; i++)
			{
				// All three basic info slots are first replaced with fresh CSensorBasic objects,
				// so any slot not found below keeps its blank entry.
				DclSettingParameter.SetSensorBasic(new CSensorBasic(i));
			}

			foreach (Int32 DiKey in DicReceiverDest.Keys)
			{
				DbTapFlag = false;
				// Each unit is judged on its own here, and DbTapFlag only records whether unit
				// DiKey's receiver answered. Receiver data wins. Emitter data fills a slot only
				// when that slot has no receiver.
				if (DdeResConditionReceiver[DiKey] == EErrorCode.NORMAL)
				{
					DbTapFlag = true;
					DclIFU.DbIsReceiver = true;
					DclIFU.IsReceiver[DiKey] = true;
					reTotal++;
					DclSettingParameter.SetSensorBasic(
						DclSlaveReceiverInfo.GetSensorBasic(DiKey));
				}

				if (DdeResConditionEmitter[DiKey] == EErrorCode.NORMAL)
				{
					DclIFU.DbIsEmitter = true;
					DclIFU.IsEmitter[DiKey] = true;
					emTotal++;
					if (DbTapFlag == false)
					{
						DclSettingParameter.SetSensorBasic(
							DclSlaveEmitterInfo.GetSensorBasic(DiKey));
					}
				}
			}

			// The connection count is the larger of the two totals. For example, 2 receivers and 3
			// emitters give 3, with slot 2 taken from emitter data.
			DclAppInfo.DiConnection = (reTotal < emTotal) ? emTotal : reTotal;
			DclIFU.DiConnectionR = reTotal;
			DclIFU.DiConnectionE = emTotal;
			// IsOnlyTAP is true only when no receiver and no emitter answered.
			DclIFU.IsOnlyTAP = (DclAppInfo.DiConnection > 0) ? false : true;

			// Returns NORMAL whatever the per-unit results were, so callers judge what was found
			// from the counts and flags instead.
			return DeEerRes;
		}

		/// <summary>
		/// 切断状態でDB読込監視を行う。
		/// </summary>
		private EErrorCode ReadSensorInfoByNormalMode()
		{
			EErrorCode DeEerRes = EErrorCode.NORMAL;

			// 基本構成情報
			// ２面すべてのマッチング情報を取るけど、UIに表示するのは、１面目のみ。
			CSensorBasicInfo[] DcaSensorBasicInfos = new CSensorBasicInfo[] {
				new CSensorBasicInfo(), new CSensorBasicInfo()};
			// The Get call runs only if the Request call returned NORMAL. On failure, no units are
			// counted and the error code is returned.
			DeEerRes = DclIFU.RequestMonitorSensorBasicInfo();
			if (DeEerRes == EErrorCode.NORMAL)
			{
				DeEerRes = DclIFU.GetMonitorSensorBasicInfo(ref DcaSensorBasicInfos);
			}

			DclIFU.DbIsReceiver = false;
			DclIFU.DbIsEmitter = false;
			DclIFU.IsReceiver = new Boolean[3];
			DclIFU.IsEmitter = new Boolean[3];
			Int32 reTotal = 0;
			Int32 emTotal = 0;
			Boolean DbTapFlag = false;

			// 初期化
			for (int i = 0; i < 3; i++)
			{
				DclSettingParameter.SetSensorBasic(new CSensorBasic(i));
			}

			String strBuf = "";
			// A data text equal to 24 '0' characters marks a unit slot as absent.
			String strErr = "".PadRight(24, '0');
			// 24個の0

			// 正常なら
			if (DeEerRes == EErrorCode.NORMAL)
			{
				// 0-R, 1-R, 2-Rの順に格納。数が少なくなったら終了
				Int32 DiKey = 0;

				// Face 0 holds receiver data and face 1 holds emitter data; the UI uses one face
				// for each side.
				strBuf = DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey).GetDataText();
				// Unit 0 must be present before units 1 and 2 are counted. Units 1 and 2 are each
				// checked only against that gate, so unit 2 still counts when unit 1 is absent.
				if (strBuf != strErr)
				{
					DbTapFlag = true;
					DclIFU.DbIsReceiver = true;
					DclIFU.IsReceiver[DiKey] = true;
					reTotal++;
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));

				}
				DiKey = 1;
				strBuf = DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey).GetDataText();
				if (DbTapFlag && strBuf != strErr)
				{
					DclIFU.DbIsReceiver = true;
					DclIFU.IsReceiver[DiKey] = true;
					reTotal++;
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));
				}
				DiKey = 2;
				strBuf = DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey).GetDataText();
				if (DbTapFlag && strBuf != strErr)
				{
					DclIFU.DbIsReceiver = true;
					DclIFU.IsReceiver[DiKey] = true;
					reTotal++;
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));
				}

				// 0-E, 1-E, 2-Eの順に格納。数が少なくなったら終了
				DbTapFlag = false;
				DiKey = 0;

				// The emitter side repeats the same chain with its own gate, which was reset
				// above. Its data is written into a slot only when no receiver was recorded for
				// that slot.
				strBuf = DcaSensorBasicInfos[1].GetSensorBasic(DiKey).GetDataText();
				if (strBuf != strErr)
				{
					DbTapFlag = true;
					DclIFU.DbIsEmitter = true;
					DclIFU.IsEmitter[DiKey] = true;
					emTotal++;
					if (!DclIFU.IsReceiver[DiKey])
					{
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
					}
				}
				DiKey = 1;
				strBuf = DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey).GetDataText();
				if (DbTapFlag && strBuf != strErr)
				{
					DclIFU.DbIsEmitter = true;
					DclIFU.IsEmitter[DiKey] = true;
					emTotal++;
					if (!DclIFU.IsReceiver[DiKey])
					{
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
					}
				}
				DiKey = 2;
				strBuf = DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey).GetDataText();
				if (DbTapFlag && strBuf != strErr)
				{
					DclIFU.DbIsEmitter = true;
					DclIFU.IsEmitter[DiKey] = true;
					emTotal++;
					if (!DclIFU.IsReceiver[DiKey])
					{
					DclSettingParameter.SetSensorBasic(
						DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
					}
				}
			}

			// For example, receivers 0 and 1 plus emitters 0 to 2 give reTotal 2, emTotal 3 and a
			// DiConnection of 3.
			DclAppInfo.DiConnection = (reTotal < emTotal) ? emTotal : reTotal;

			DclIFU.DiConnectionR = reTotal;
			DclIFU.DiConnectionE = emTotal;

			// Receiverがつながっていなければタップ
			DclIFU.IsOnlyTAP = (DclAppInfo.DiConnection > 0) ? false : true;

			return DeEerRes;
		}

		// ------------------ 接続に失敗したら使う
		// 切断から接続してSensorInfo.DbIsReceiverの値を設定し、切断する。
		public EErrorCode ReadConnectedConfig()
		{
			EErrorCode DeEerRes = EErrorCode.NORMAL;

			CSensorBasicInfo[] DcaSensorBasicInfos = new CSensorBasicInfo[] {
				new CSensorBasicInfo(),  new CSensorBasicInfo()};

			// 初期化
			for (Int32 i = 0; i < 3; i++)
			{
				// Clears the three basic info slots, then rebuilds the IsReceiver and IsEmitter
				// arrays. DbIsReceiver and DbIsEmitter are not reset here; they are only set to
				// true when a unit is found.
				DclSettingParameter.SetSensorBasic(new CSensorBasic(i));
			}

			DclIFU.IsReceiver = new Boolean[3];
			DclIFU.IsEmitter = new Boolean[3];
			Int32 reTotal = 0;
			Int32 emTotal = 0;
			Boolean DbTapFlag = false;

			if (DeEerRes == EErrorCode.NORMAL)
			{
				// マッチング情報を取る。"FF00FF0005FF00FFFFFF-0001"もNGをだす
				DclIFU.GetConnectedConfigration(ref DcaSensorBasicInfos);

				String strBuf = "";
				String strErr = "".PadRight(24, '0');
				// Besides the all-zero text, this fixed text also marks a slot as absent.
				String stgErrDef = "FF00FF0005FF00FFFFFF-0001";
				// 24個の0

				if (DeEerRes == EErrorCode.NORMAL)
				{
					// 0-R, 1-R, 2-Rの順に格納。数が少なくなったら終了
					Int32 DiKey = 0;
					strBuf = DcaSensorBasicInfos[0 /*face*/]
						.GetSensorBasic(DiKey).GetDataText();
					// Uses the same chain as ReadSensorInfoByNormalMode: unit 0 gates units 1 and
					// 2 on each side, and receiver data has priority in each slot.
					if (strBuf != strErr && strBuf != stgErrDef)
					{
						DbTapFlag = true;
						DclIFU.DbIsReceiver = true;
						DclIFU.IsReceiver[DiKey] = true;
						reTotal++;
						DclSettingParameter.SetSensorBasic(
							DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));

					}
					DiKey = 1;
					strBuf = DcaSensorBasicInfos[0 /*face*/]
						.GetSensorBasic(DiKey).GetDataText();
					if (DbTapFlag && strBuf != strErr && strBuf != stgErrDef)
					{
						DclIFU.DbIsReceiver = true;
						DclIFU.IsReceiver[DiKey] = true;
						reTotal++;
						DclSettingParameter.SetSensorBasic(
							DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));
					}
					DiKey = 2;
					strBuf = DcaSensorBasicInfos[0 /*face*/]
						.GetSensorBasic(DiKey).GetDataText();
					if (DbTapFlag && strBuf != strErr && strBuf != stgErrDef)
					{
						DclIFU.DbIsReceiver = true;
						DclIFU.IsReceiver[DiKey] = true;
						reTotal++;
						DclSettingParameter.SetSensorBasic(
							DcaSensorBasicInfos[0 /*face*/].GetSensorBasic(DiKey));
					}

					// 0-E, 1-E, 2-Eの順に格納。数が少なくなったら終了
					DbTapFlag = false;
					DiKey = 0;
					strBuf = DcaSensorBasicInfos[1 /*face*/]
						.GetSensorBasic(DiKey).GetDataText();
					if (strBuf != strErr && strBuf != stgErrDef)
					{
						DbTapFlag = true;
						DclIFU.DbIsEmitter = true;
						DclIFU.IsEmitter[DiKey] = true;
						emTotal++;
						if (!DclIFU.IsReceiver[DiKey])
						{
						DclSettingParameter.SetSensorBasic(
							DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
						}
					}
					DiKey = 1;
					strBuf = DcaSensorBasicInfos[1 /*face*/].
						GetSensorBasic(DiKey).GetDataText();
					if (DbTapFlag && strBuf != strErr && strBuf != stgErrDef)
					{
						DclIFU.DbIsEmitter = true;
						DclIFU.IsEmitter[DiKey] = true;
						emTotal++;
						if (!DclIFU.IsReceiver[DiKey])
						{
						DclSettingParameter.SetSensorBasic(
							DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
						}
					}
					DiKey = 2;
					strBuf = DcaSensorBasicInfos[1 /*face*/]
						.GetSensorBasic(DiKey).GetDataText();
					if (DbTapFlag && strBuf != strErr && strBuf != stgErrDef)
					{
						DclIFU.IsEmitter[DiKey] = true;
						DclIFU.DbIsEmitter = true;
						emTotal++;
						if (!DclIFU.IsReceiver[DiKey])
						{
							DclSettingParameter.SetSensorBasic(
								DcaSensorBasicInfos[1 /*face*/].GetSensorBasic(DiKey));
						}
					}
				}
			}

			// Sets IsConnectedConfig instead of IsOnlyTAP, so it is true when at least one unit
			// was found.
			DclAppInfo.DiConnection = (emTotal < reTotal) ? reTotal : emTotal;

			DclIFU.DiConnectionR = reTotal;
			DclIFU.DiConnectionE = emTotal;

			DclIFU.IsConnectedConfig = (DclAppInfo.DiConnection > 0) ? true : false;

			return DeEerRes;
		}
		
			
		/// <summary>
		///編集可能状態チェック(USERモードで)
		/// </summary>
		private EErrorCode CheckEditMode()
		{
			EErrorCode DeRes = EErrorCode.NORMAL;


			// The mode starts editable and becomes false if any connected unit reports
			// PARAMETER_READONLY. With DiConnection 0, it stays true. The method always returns
			// NORMAL.
			IsEditableMode = true;
			for (int i = 0; i < DclAppInfo.DiConnection; i++)
			{
				//中継か輝度調整の場合
				ESensorParameterEditable DeSensorEditable = DclSettingParameter.GetSensorBasic(i).DeSensorEditable;
				if (DeSensorEditable == ESensorParameterEditable.PARAMETER_READONLY)
				{
					//編集不可
					IsEditableMode = false;								
				}
			}
			return DeRes;
		}

		/// <summary>
		/// 言語の選択設定
		/// </summary>
		private void InitViewLang()
		{
			// Runs only when no resource culture has been set yet.
			if(SDManager3.Properties.Resources.Culture == null)
			{
				//ファイルClassの地図を作る
				if (DclToolSetting == null)
				{
					// Creates the tool setting object if needed. When its language is NONE,
					// English is chosen; otherwise DeViewLangType is used as it already stands.
					DclToolSetting = new CToolSettingFile();
				}
				//同のファイルClassの地図を作る
				if (DclToolSetting.GetLangType().Equals(ELangType.NONE))
				{
					//DefualtはINITLから始まる　そしてDefultはEnglishにする
					DeViewLangType = ELangType.EN;
				}
				// DeViewLangType must be a key of CdicTypeCulturesMap, or the lookup throws.
				CCultureResources.ChangeCulture(
					CultureInfo.GetCultureInfo(CdicTypeCulturesMap[DeViewLangType]));
			}
		}

		/// <summary>
		/// トップページへ遷移する
		/// </summary>
		private void MoveTopPage()
		{
			// 読込中判定
			if (this.DbIsReading == true)
			{
				// 読込中は神地に移動を行わない
			}
			else
			{
				// 画面拡張
				UpdateView(false);

				// While a read is in progress nothing happens. Otherwise the view is refreshed,
				// and the top page is shown when the current view is not enabled.
				if (!this.IsEnableCurrentView())
				{
					// トップページに移動
					TopPageFunc();
				}
			}
		}

		// SD3_1005 不具合対応②修正要件定義書 ③F-8
		// 機能ビームの数を、条件を元に描画し判定する
		private void SetFloatingParamForUI(Boolean DbIsFileOpen, int DiTarget)
		{
			// Loops over the connected units only, so DiConnection must not exceed the three slots
			// of the flag arrays.
			int TotalSensor = DclAppInfo.DiConnection;
			CFltBlankingFunc fltBlankingFunc = DclSettingParameter.GetFltBlankingFunc();
			// When the floating blanking function flag is off, every unit is reset to no floating
			// and no reduced beams. The flag is then set to true, and its text is copied into
			// CIFUData.
			if (!fltBlankingFunc.DbFltBlankingFunc)
			{
				for (int i = 0; i < TotalSensor; i++)
				{
					Common.Data.CFltBlanking FltBlanking = DclSettingParameter.GetFltBlanking_0(i);
					DbFltFunc[i] = false;
                    DstrFltBeams[i] = FltBlanking.GetBeamsNum();
                    DbReducedFunc[i] = false;
					DstrReducedBeams[i] = "1";
				}
				fltBlankingFunc.SetFltBlankingFunc(true);
				CIFUData.DstrFltBlankingFunc = string.Copy(
					fltBlankingFunc.GetDataText());

			}
			else
			{
				for (int i = 0; i < TotalSensor; i++)
				{
					// 読込の場合は、iが開いた対象と違えば、このループは実行されない
					if (DbIsFileOpen == false || (DbIsFileOpen == true && i == DiTarget))
					{
						Common.Data.CFltBlanking FltBlanking = DclSettingParameter.GetFltBlanking_0(i);
						if (FltBlanking.GetFuncSetting() == false)
						{
							DbFltFunc[i] = false;
                            DstrFltBeams[i] = FltBlanking.GetBeamsNum();
                            DbReducedFunc[i] = false;
							DstrReducedBeams[i] = "1";
						}
						else
						{
							// SEQ_BEAM turns on the floating flag. Any other mode turns on the
							// reduced flag and uses the beam count for the reduced beams. When the
							// function is off, the reduced beam text is "1".
							if (FltBlanking.GetFuncMode() == EFuncMode.SEQ_BEAM)
							{
								DbFltFunc[i] = true;
                                DstrFltBeams[i] = FltBlanking.GetBeamsNum();
                                DbReducedFunc[i] = false;
								DstrReducedBeams[i] = "1";
							}
							else
							{
								DbFltFunc[i] = false;
                                DstrFltBeams[i] = FltBlanking.GetBeamsNum();
                                DbReducedFunc[i] = true;
                                DstrReducedBeams[i] = FltBlanking.GetBeamsNum();
                            }
						}
					}
				}
			}
		}
		// SD3_1005 不具合対応②修正要件定義書 ③F-11
		private void AdjustFixedBlankingParam()
		{
			int TotalSensor = DclAppInfo.DiConnection;
			CFixBlankingFunc fixBlankingFunc = DclSettingParameter.GetFixBlankingFunc();
			// Changes nothing when the fixed blanking function flag is already on.
			if (!fixBlankingFunc.GetFixBlankingFunc())
			{
				for (int i = 0; i < TotalSensor; i++)
				{
					//固定無効対象のビーム数を0に設定する
					Common.Data.CFixBlanking FixBlanking0 = DclSettingParameter.GetFixBlanking_0(i);
					Common.Data.CFixBlanking FixBlanking1 = DclSettingParameter.GetFixBlanking_1(i);
					Common.Data.CFixBlanking FixBlanking2 = DclSettingParameter.GetFixBlanking_2(i);
					// All three fixed blanking settings of each connected unit are switched off,
					// and their texts are copied into the per-unit CIFUData arrays.
					FixBlanking0.SetFuncSetting(false);
					FixBlanking1.SetFuncSetting(false);
					FixBlanking2.SetFuncSetting(false);
					CIFUData.DstrFixBlanking0[i] = string.Copy(FixBlanking0.GetDataText());
					CIFUData.DstrFixBlanking1[i] = string.Copy(FixBlanking1.GetDataText());
					CIFUData.DstrFixBlanking2[i] = string.Copy(FixBlanking2.GetDataText());
				}
				for (int i = 0; i < DclAppInfo.DiConnection; i++)
				{
					// Each unit overwrites the function text, so the last connected unit decides.
					// For example, unit 0 "BODY" followed by unit 1 without it ends with the flag
					// true and the ordinary GetDataText.
					if (DclSettingParameter.GetSensorBasic(i).DePitch.ToString().Contains("BODY"))
					{
						fixBlankingFunc.SetFixBlankingFunc(false);
						CIFUData.DstrFixBlankingFunc = string.Copy(fixBlankingFunc.GetDataTextForBody());
					}
					else
					{
						fixBlankingFunc.SetFixBlankingFunc(true);
						CIFUData.DstrFixBlankingFunc = string.Copy(fixBlankingFunc.GetDataText());
					}
				}

			}
		}
		// SD3_1005 不具合対応② 修正要件定義書 ① No.12
		private void SetAuxEndCapOpeMode()
		{
			CAuxiliaryOutput DclAuxiliary = DclSettingParameter.GetAuxiliaryOutput();
			CEndCapLampInfo DclEndCapLampInfo = DclSettingParameter.GetEndCapLampInfo();
			CEndCapLamp DclOrange = DclEndCapLampInfo.GetEndCapLampOrange();
			CEndCapLamp DclRed = DclEndCapLampInfo.GetEndCapLampRed();
			CEndCapLamp DclGreen = DclEndCapLampInfo.GetEndCapLampGreen();
			// An output whose function is off has its mode set to inhibit. Every flashing cycle is
			// set to "1" whatever the function state.
			if (DclAuxiliary.GetFuncSetting() == false)
			{
				DclAuxiliary.SetOutputModeStts((int)EOutputModeAux.AUX_INHIBIT);
			}
			if (DclAuxiliary.GetMuteFuncSetting() == false)
			{
				DclAuxiliary.SetMuteOutputModeStts((int)EOutputModeAux.AUX_INHIBIT);
			}
			DclAuxiliary.SetFlashingCycle("1");
			DclAuxiliary.SetMuteFlashingCycle("1");
			CIFUData.DstrAuxiliaryOutput = String.Copy(DclAuxiliary.GetDataText());

			// The red, orange and green lamps follow the same rule as the auxiliary output. Each
			// one checks its normal and muting function against ENABLE separately.
			if (DclRed.GetEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclRed.SetOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			if (DclRed.GetMuteEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclRed.SetMuteOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			DclRed.SetFlashingCycle("1");
			DclRed.SetMuteFlashingCycle("1");
			CIFUData.DstrEndCapLampRed = string.Copy(DclRed.GetDataText());

			if (DclOrange.GetEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclOrange.SetOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			if (DclOrange.GetMuteEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclOrange.SetMuteOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			DclOrange.SetFlashingCycle("1");
			DclOrange.SetMuteFlashingCycle("1");
			CIFUData.DstrEndCapLampOrange = string.Copy(DclOrange.GetDataText());

			if (DclGreen.GetEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclGreen.SetOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			if (DclGreen.GetMuteEndCapLampFunc() != EEndCapLampFunc.ENABLE)
			{
				DclGreen.SetMuteOutputModeStts((int)EOutputModeEndcap.ENDCAP_INHIBIT);
			}
			DclGreen.SetFlashingCycle("1");
			DclGreen.SetMuteFlashingCycle("1");
			CIFUData.DstrEndCapLampGreen = string.Copy(DclGreen.GetDataText());
		}
		//機能仕様No.10-2a.5.2.1 使用する
		//応答時間 2012.07.23追加
		private void SetResponseTime()
		{
			// Only copies the current response time selection text into CIFUData; nothing else is
			// changed.
			CIFUData.DstrResponseTimeSelectionSetting = string.Copy(DclSettingParameter.GetResponseTimeSelectionSetting().GetDataText());
		}
		// SD3_1005 不具合対応②修正要件定義書 ③F-12　-----
		private void SetMutingZoneForUI()
		{
			// ミューティングゾーン 2012.10.05 すでに読込で取ったデータを使う
			Boolean DbMutFunc = DclSettingParameter.GetMutFunc().DbMutSetting;
			for (int i = 0; i < DclAppInfo.DiConnection; i++)
			{
				List<String> gosaMutZoneLst = DclSettingParameter.GetMutZone(i).DlstSettingBeamMutFunc;

				// When muting is off, each connected unit's beam list is cleared and refilled with
				// 256 "0" entries before its data text is copied.
				if (DbMutFunc == false)
				{
					gosaMutZoneLst.Clear();
					for (int j = 0; j < 256; j++)
					{
						gosaMutZoneLst.Add("0");
					}
				}
				CIFUData.DstrMutZone[i] = String.Copy(DclSettingParameter.GetMutZone(i)
					.GetDataText());
				// これ以降、何もしない
			}
		}
		// SD3_1005 不具合対応②修正要件定義書 ③F-13　----- 
		// 選択されているチャンネルにおける特定ビーム設定機能の有効・無効を参照。

		private void SetDesignatedZoneForUI()
		{
			//機能仕様No.10-2a.5.2.1 使用する
			//特定ビーム機能の取得値の初期化 2012.07.23追加
			Int32 DiSelChan = DclAppInfo.DISelectChannel;
			// Only the currently selected channel is handled. When the function is off, its beam
			// list is replaced with 256 "0" entries.
			Boolean DbSptBeamSetting = DclSettingParameter.GetSpecifiedBeamSetting(DiSelChan)
				.GetFuncSetting();
			List<String> gosaSpecifiedLst = DclSettingParameter.GetSpecifiedBeamSetting(DiSelChan)
				.GetBeamSpecified();
			if (DbSptBeamSetting == false)
			{
				gosaSpecifiedLst.Clear();
				for (int i = 0; i < 256; i++)
				{
					gosaSpecifiedLst.Add("0");
				}
			}

			// DiSelChan is also used as the index into the CIFUData array, so it must fall within
			// that array.
			CIFUData.DstrSpecifiedBeamSetting[DiSelChan] = String.Copy(
				DclSettingParameter.GetSpecifiedBeamSetting(DiSelChan).GetDataText());
		}

		//** **************************************************************************
		// @brief     WindowClosing        画面が閉じる処理
		// @return    false：処理完了、　true：キャンセルを意味します
		// @exception なし
		// @date      2012/07/09 新規作成
		// @date      2012/12/25 生産邦人不具合修正① No.6
		//** **************************************************************************
		public Boolean WindowClosing()
		{
			// The return value means cancel: true keeps the window open.
			Boolean DbCancel = false;
		
			// データ確認ダイアログを表示・選択結果を取得
			// センサ側データが初期値の時は実行しない。SD3_1005 修正要件７－２
			if (DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER)
			{
				//ファイル保存のチェック
				if ((IsEnableSaveAs == true) || (IsEnableSave == true))
				{
					CConfirmExit window = new CConfirmExit();
					//0：閉じるボタン、　1：はい（保存）、　2：いいえ（保存しない）、　3：キャンセル
					bool? bChkWindowRes = window.ShowDialog();
					// A dialog result of false counts as cancel. A null or true result falls
					// through to the choice stored in DiRes.
					if (bChkWindowRes.HasValue && bChkWindowRes.Value == false)
					{
						DbCancel = true; // キャンセル（閉じるボタン）
					}
					else if (window.DiRes == CConfirmExit.RES_YES)
					{
						// Only "Yes" can still cancel the close, via the save result;
						// other choices just let the window close.
						DbCancel = ClosingSaveFile();// 名前を付けて保存
					}
				}
			}

			if (DbCancel == false)
			{
				// ツールの各種設定を保管する 2012.07.06
				DclToolSetting.SaveFile();

				// Opens the application's key under the current user's registry hive for writing.
				// OpenSubKey returns null when the key does not exist, and in that case the
				// language is not stored.
				RegistryKey DclReg01 = Microsoft.Win32.Registry.CurrentUser.
					OpenSubKey("SOFTWARE\\OMRON\\SD Manager 3", true);
				ELangType DclLang = DclToolSetting.GetLangType();
				// The culture name that is stored comes from the same map InitViewLang uses, keyed
				// by the saved language type.
				String DstrLang = CdicTypeCulturesMap[DclLang];

				if (DclReg01 != null)
				{
					DclReg01.SetValue("Language", DstrLang);
					DclReg01.Close();
				}
			}
			return DbCancel;
		}
		#endregion
	}
}
