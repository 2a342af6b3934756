/*
 * Main window: it holds the dock site with the function tree and the page space, saves and
 * restores dock layouts, and sets the popup sizes of auto-hidden tool windows. When DbIsRaunch is
 * set, a BackgroundWorker polls the controller until it is cancelled. Each pass checks status and
 * sensor mode, reconnects the port when status fails or the mode is NONE, and fetches data for the
 * sub view on show, sending every view-model change to the UI thread with Dispatcher.Invoke. The
 * view model starts and stops the worker through delegates, and a power suspend stops polling
 * until resume reconnects.
 */
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using Microsoft.Win32;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Common.TreeModel;
using SDManager3.Properties;
using SDManager3.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SDManager3.View
{
	/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CMainWindow : Window
	{
		//******************************************************************
		// Member Variables
		//******************************************************************

		// ***** ワーカーインスタンス
		public static BackgroundWorker m_DclWorker;
		/// <summary>
		/// Sequence error flag from the previous MUT statistics poll; a change from nonzero to zero
		/// marks the T1, T4 and T5 measurements as done.
		/// </summary>
		private uint DuiLastSeqFlag = 0;
		/// <summary>
		/// Records which measurements have finished; it is cleared after each aggregated result
		/// goes to the six-sigma view model.
		/// </summary>
		private CMutStaticticsDataMeasuredFlags DclMutStaticticsMeasuredFlags = new CMutStaticticsDataMeasuredFlags();

		/// <summary>
		/// Running extremes over the MUT samples of one cycle. They start at values any reading can
		/// beat: 15 is the largest 4-bit lower channel and 0 the smallest upper one, so the first
		/// blocked sample replaces them. They are static and are reset after each result is handed
		/// over.
		/// </summary>
		private static uint LowerBeams = 256;
		private static uint UpperBeams = 0;
		private static uint LowerBlockedCh = 15;
		private static uint UpperBlockedCh = 0;

		// ***** その他定数
		private int THREAD_STOP_WAIT = 100;
		/// <summary>
		/// MainThreadStart sets this when the worker is still busy; OnRunWorkerCompletedChart then
		/// starts the worker again and clears the flag. MainThreadStop clears it so that a stop is
		/// not undone.
		/// </summary>
		private bool DbReStartWorkerthread = false; // ワーカースレッドリスタート指令(IFUアクセス中にスリープから復帰した場合のspin-lock対策)

		//******************************************************************
		// Public Method
		//******************************************************************
		// ************************************************ MainWindow
		// process		：コンストラクタ
		// argument		：なし
		// return		：なし(作成したコントロールへの参照)
		// memo			：なし
		// ************************************************ 
		public CMainWindow()
		{
			//-------------------------------------
			// 初期化
			//-------------------------------------
			InitializeComponent();		// 画面の初期化
			this.DataContext = new CMainWindowViewModel();

			//-------------------------------------
			// デリゲート
			//-------------------------------------
			((CMainWindowViewModel)DataContext).ResetLayoutCallBack += LayoutResetHandler;
			((CMainWindowViewModel)DataContext).FocusCallBack += FocusHandler;
			((CMainWindowViewModel)DataContext).AutoHideCallBack += AutoHideReizeHandler;

			// Without DbIsRaunch no worker is created, so m_DclWorker stays null; the start and
			// stop delegates and the power-mode handler are not attached either.
			if (!CMainWindowViewModel.DclAppInfo.DbIsRaunch)
			{
				// なにもしない
			}
			else
			{
				((CMainWindowViewModel)DataContext).MainThreadStopCallBack = new CMainWindowViewModel.MainThreadStop(MainThreadStop);
				((CMainWindowViewModel)DataContext).MainThreadStartCallBack = new CMainWindowViewModel.MainThreadStart(MainThreadStart);

				// SystemEvents is static, so this subscription lasts for the life of the process
				// unless it is removed.
				SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

				// ***** インスタンスの生成
				m_DclWorker = new BackgroundWorker();
				// DoWork runs on a thread-pool thread, which is why every UI or view-model change
				// in OnDoWorkChart goes through Dispatcher.Invoke; RunWorkerCompleted comes back
				// on the UI thread that started the worker.
				m_DclWorker.DoWork += OnDoWorkChart;
				m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
				// This is required because CancelAsync throws InvalidOperationException on a
				// worker that does not support cancellation.
				m_DclWorker.WorkerSupportsCancellation = true;

				// ***** WatchdogMonitor開始
				if (!m_DclWorker.IsBusy)
				{
					// RunWorkerAsync throws if the worker is already running, which is why every
					// start in this class checks IsBusy first.
					m_DclWorker.RunWorkerAsync();
				}
			}
		}

		// ************************************************ OnLoad
		// process		：ウィンドウロード
		// argument		：なし
		// return		：なし
		// memo			：初期レイアウトの保存と前回レイアウトの復元
		// ************************************************ 
		private void OnLoad(object sender, RoutedEventArgs e)
		{
			((CMainWindowViewModel)DataContext).ReturnFocusCallBack = new CMainWindowViewModel.ReturnFocusTree(ReturnFocusTreeExe);

			// 初期レイアウトの保存
			var DclDockSiteLayoutSerializer = new DockSiteLayoutSerializer();
			// ToolWindowsOnly keeps only the tool-window arrangement in the saved string.
			DclDockSiteLayoutSerializer.SerializationBehavior = DockSiteSerializationBehavior.ToolWindowsOnly;
			// The default is captured before the previous layout is restored, so
			// LayoutResetHandler returns to the arrangement built by InitializeComponent.
			Serialization.DefaultLayout.Main = DclDockSiteLayoutSerializer.SaveToString(dockSite);

			// 前回レイアウトの復元
			if (Serialization.CurrentLayout.Main != null)
			{
				new DockSiteLayoutSerializer().LoadFromString(Serialization.CurrentLayout.Main, dockSite);
			}

			// 各画面の初期化と処理デリゲートの設定 (the pages exist now)
			((CMainWindowViewModel)DataContext).CmdInitialize.Execute(null);
		}

		// ************************************************ OnSizeChanged
		// process		：ウィンドウのサイズ変更
		// memo			：サイズの記録 (SizeObserverWindow) の後で画面サイズを再計算する
		// ************************************************ 
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// The lambda reads DataContext when the queued call runs, not when SizeChanged fires.
			Dispatcher.BeginInvoke(new Action(() => ((CMainWindowViewModel)DataContext).Cmd_MainWindowSizeChanged.Execute(null)));
		}

		// ************************************************ OnRibbonMinimizedChanged
		// process		：リボンの最小化切替
		// memo			：利用者による切替のときだけ実行する (a change from the view model already matches it)
		// ************************************************ 
		private void OnRibbonMinimizedChanged(object sender, EventArgs e)
		{
			CMainWindowViewModel DclViewModel = DataContext as CMainWindowViewModel;
			// Comparing against RibbonIsMinimalized skips the command when the view model already
			// holds the new state, so a change the view model made is not sent back to it.
			if (DclViewModel != null && RibbonControl.IsMinimized != DclViewModel.RibbonIsMinimalized)
			{
				DclViewModel.Cmd_RibbonMinimizedChanged.Execute(null);
			}
		}

		// ************************************************ OnTreeLostFocus
		// process		：機能ツリーのフォーカス喪失 (the same node can be chosen again)
		// ************************************************ 
		private void OnTreeLostFocus(object sender, RoutedEventArgs e)
		{
			((CMainWindowViewModel)DataContext).Cmd_LostFocus.Execute(null);
		}

		// ************************************************ ReturnFocusTreeExe
		// process		：ツリーの対象ノードへフォーカスを戻す
		// argument		：param	ノードのタグ
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void ReturnFocusTreeExe(string param)
		{
			// Focus moves to the tree, and every item whose Tag equals param is selected. Items
			// are cast with as, so each one must be a TreeNodeModel.
			foreach (object DclItem in treeListBox.Items)
			{
				if ((DclItem as TreeNodeModel).Tag as string == param)
				{
					treeListBox.Focus();
					(DclItem as TreeNodeModel).IsSelected = true;
				}
			}
		}

		// ************************************************ FocusHandler
		// process		：SpaceEへのフォーカス
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void FocusHandler()
		{
			SpaceE.Focus();
		}

		// ************************************************ LayoutResetHandler
		// process		：初期レイアウトへ戻す
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void LayoutResetHandler()
		{
			// Uses the layout captured in OnLoad before the previous session's layout was applied.
			new DockSiteLayoutSerializer().LoadFromString(Serialization.DefaultLayout.Main, dockSite);
		}

		// ************************************************ ESpaceClosing
		// process		：ドッキングウィンドウのクローズ
		// argument		：なし
		// return		：なし
		// memo			：単独のウィンドウはクローズさせない
		// ************************************************ 
		private void ESpaceClosing(object sender, DockingWindowsEventArgs e)
		{
			// The windows are counted by walking e.Windows. With one window the close is cancelled
			// and the event is left unhandled; with several, Handled is set and the close goes
			// ahead.
			int DiWindowCount = 0;
			foreach (DockingWindow DclWindow in e.Windows)
			{
				DiWindowCount++;
			}

			if (DiWindowCount == 1)
			{
				e.Cancel = true;
				e.Handled = false;
				// The document space stays open; closing it shows the top page again.
				if (e.Windows[0] == SpaceE)
				{
					((CMainWindowViewModel)DataContext).Cmd_ESpaceClosed.Execute(null);
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		// ************************************************ AutoHidingHandler
		// process		：自動非表示時のサイズ設定
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void AutoHidingHandler(object sender, DockingWindowsAutoHidingEventArgs e)
		{
			// Each auto-hiding window is sized through AutoHideResize, which ignores names it does
			// not know.
			foreach (DockingWindow DclWindow in e.Windows)
			{
				AutoHideResize(DclWindow.Name, sender as DockSite);
			}
		}

		// ************************************************ AutoHideReizeHandler
		// process		：自動非表示中のウィンドウのサイズ再設定
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void AutoHideReizeHandler()
		{
			foreach (ToolWindow DclToolWindow in dockSite.ToolWindows)
			{
				if (DclToolWindow.State == DockingWindowState.AutoHide)
				{
					AutoHideResize(DclToolWindow.Name, dockSite);
				}
			}
		}

		// ************************************************ AutoHideResize
		// process		：自動非表示時のポップアップサイズ設定
		// argument		：Name		ウィンドウ名
		//				  docksite	ドックサイト
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void AutoHideResize(string Name, DockSite docksite)
		{
			// Only SpaceD1 (300 by 300), SpaceD2 (300 by 500) and SpaceF (proportional) get sizes.
			// Each search walks the first four tool windows of dockSite, so these windows must be
			// among them; the docksite argument only supplies the size for SpaceF.
			Size DclSize = default(Size);

			if (Name == "SpaceD1")
			{
				DclSize.Width = 300d;
				DclSize.Height = 300d;
				for (int DiIndex = 0; DiIndex < 4; DiIndex++)
				{
					if (dockSite.ToolWindows[DiIndex].Name == "SpaceD1")
					{
						dockSite.ToolWindows[DiIndex].ContainerAutoHideSize = DclSize;
					}
				}
			}

			if (Name == "SpaceD2")
			{
				DclSize.Width = 300d;
				DclSize.Height = 500d;
				for (int DiIndex = 0; DiIndex < 4; DiIndex++)
				{
					if (dockSite.ToolWindows[DiIndex].Name == "SpaceD2")
					{
						dockSite.ToolWindows[DiIndex].ContainerAutoHideSize = DclSize;
					}
				}
			}

			if (Name == "SpaceF")
			{
				// ドックサイトのサイズに比例させる
				double DdHeightRatio = 0.142045455;
				double DdHeightOffset = 9.090909091;
				// The size is linear in the dock site size. A 704-high site gives 0.142045455 *
				// 704 + 9.09 ≈ 109.1, and a 736-wide site gives 0.747282609 * 736 + 115.22 ≈
				// 665.2.
				DclSize.Height = DdHeightRatio * docksite.ActualHeight + DdHeightOffset;
				double DdWidthRatio = 0.747282609;
				double DdWidthOffset = 115.2173913;
				DclSize.Width = DdWidthRatio * docksite.ActualWidth + DdWidthOffset;
				for (int DiIndex = 0; DiIndex < 4; DiIndex++)
				{
					if (dockSite.ToolWindows[DiIndex].Name == "SpaceF")
					{
						dockSite.ToolWindows[DiIndex].ContainerAutoHideSize = DclSize;
					}
				}
			}
		}

		// ************************************************ AutoHideOpened
		// process		：自動非表示ポップアップのオープン
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void AutoHideOpened(object sender, DockingWindowEventArgs e)
		{
			DockSite DclDockSite = sender as DockSite;
			// When SpaceE is the active window as an auto-hide popup opens, SpaceE is activated
			// again.
			if ((DclDockSite.ActiveWindow != null) && (DclDockSite.ActiveWindow.Name == "SpaceE"))
			{
				SpaceE.Activate();
			}
		}

		// ************************************************ ContextMenuHandler
		// process		：ドッキングメニューの項目削除
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void ContextMenuHandler(object sender, DockingMenuEventArgs e)
		{
			// Only a docking menu with five items is trimmed. Index 2 is removed before index 0,
			// because removing index 0 first would shift the third item down to index 1.
			if (e.Menu.Items.Count == 5)
			{
				e.Menu.Items.RemoveAt(2);
				e.Menu.Items.RemoveAt(0);
			}
		}

		// ************************************************ MenuHandler
		// process		：コンテキストメニューのオープン
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void MenuHandler(object sender, ContextMenuEventArgs e)
		{
		}

		// ************************************************ OnDoWorkChart
		// process		：ワーカーイベントメソッド
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
		{
			// The cancel flag is checked once per pass, so a pass already running finishes,
			// including its Dispatcher.Invoke calls, before the loop ends.
			while (m_DclWorker.CancellationPending != true)
			{
				//-------------------------------------
				// IFUとの通信
				//-------------------------------------
				if (!CMainWindowViewModel.DclAppInfo.IsOffline)
				{
					EErrorCode DeGetErrorCode = EErrorCode.NORMAL;

					//------------------------------------------------
					//監視画面(SttsInfo)の通信スレッド
					//動作モード(動作中、ステータス、各種モード)の取得と判定
					//------------------------------------------------
					try
					{
						// The controller status is read on the worker thread; only the resulting
						// view-model updates go to the UI thread.
						CControllerSttsInfo DclControllerSttsInfo = CMainWindowViewModel.DclIFU.GetControllerStts();
						DeGetErrorCode = DclControllerSttsInfo.GetErrorCode();

						if (DeGetErrorCode == EErrorCode.NORMAL)
						{
							// 動作モードの判定
							if (CMainWindowViewModel.DclAppInfo.DeSensorMode != DclControllerSttsInfo.GetSensorMode())
							{
								// 動作モードの取得
								this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
									delegate
									{
										// Dispatcher.Invoke is synchronous, so the worker waits
										// here. The new mode is stored first because
										// DataReadByCase is given the stored mode. Entering
										// SETTING_ADMIN also switches to teach-in.
										CMainWindowViewModel.DclAppInfo.DeSensorMode = DclControllerSttsInfo.GetSensorMode();

										((CMainWindowViewModel)DataContext).SetSensorMode();

										((CMainWindowViewModel)DataContext).UpdateView(false);

										// 画面の移動
										CMainWindowViewModel.MoveTopPageFuncDelegate();

										DataReadByCase(CMainWindowViewModel.DclAppInfo.DeSensorMode);

										if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
										{
											((CMainWindowViewModel)DataContext).ChangeToTeachInMode();
										}
									}
								));
							}

							// Status確認
							if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NONE)
							{
								// Mode NONE after a good status read leads to a reconnect, carried
								// out entirely on the UI thread while the worker waits.
								this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
									delegate
									{
										// リセット
										CMainWindowViewModel.DclIFU.ClosePort();
										bool isConnected = false;
										// This makes one connection attempt per poll; a failed
										// attempt is retried on a later pass of the polling loop,
										// so the UI thread is released between attempts. The
										// per-view workers are stopped on each try so they do not
										// use the port during reinitialisation.
										if (!isConnected)
										{
											WorkerThreadStop();
											CMainWindowViewModel.InitCOMPortConnection("");
											string dummyStr = "";
											// The string passed by ref is not read afterwards;
											// only success decides whether the view is refreshed
											// or the port is closed again.
											if (CMainWindowViewModel.InitAppDelegate(ref dummyStr))
											{
												((CMainWindowViewModel)DataContext).UpdateView(false);
												isConnected = true;
											}
											else
											{
												CMainWindowViewModel.DclIFU.ClosePort();
											}
										}
									}
								));
							}
						}
						else
						{
							// A failed status read takes the same reconnect path as mode NONE.
							this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
								delegate
								{
									// リセット
									EErrorCode DeClosePortErrorCode = CMainWindowViewModel.DclIFU.ClosePort();
									bool isConnected = false;
									if (!isConnected)
									{
										WorkerThreadStop();
										CMainWindowViewModel.InitCOMPortConnection("");
										string dummyStr = "";
										if (CMainWindowViewModel.InitAppDelegate(ref dummyStr))
										{
											((CMainWindowViewModel)DataContext).UpdateView(false);
											isConnected = true;
										}
										else
										{
											CMainWindowViewModel.DclIFU.ClosePort();
										}
									}
								}
							));
						}

						// ***** 表示画面に対応したデータ取得/更新
						switch (CMainWindowViewModel.DstrSubViewName)
						{
							// ********************
							// セーフティステータス画面
							case "CSttsInfoViewModel":
								// Page data is fetched only in NORMAL, LOCKOUT or TEACHNG_DIP; the
								// UI thread may have just changed DeSensorMode above.
								if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP))
								{
									// The status read sits between a 50 ms and a 100 ms pause;
									// with the loop's own 50 ms sleep, a pass on this page takes
									// at least 200 ms.
									System.Threading.Thread.Sleep(50);
									// ***** Sesorステータスの取得
									CSensorSttsInfo DclSensorSttsInfo = CMainWindowViewModel.DclIFU.GetSenserStatusInfo();
									DeGetErrorCode = DclSensorSttsInfo.GetErrorCode();

									if (DeGetErrorCode == EErrorCode.NORMAL)
									{
										this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
											delegate
											{
												CMainWindowViewModel.DclSensorSttsInfo = DclSensorSttsInfo;
												CInterferenceResistanceFunc DclResistanceFunc = CMainWindowViewModel.DclSettingParameter.GetInterFerenceResistanceFunc();
												// Both CPU scan codes come from the same
												// interference-resistance setting.
												CMainWindowViewModel.DclSensorSttsInfo.SetCpuAScanCode(DclResistanceFunc.GetScanCode());
												CMainWindowViewModel.DclSensorSttsInfo.SetCpuBScanCode(DclResistanceFunc.GetScanCode());

												// ***** 画面の情報更新の有効化(Receiverスキャン)
												CMainWindowViewModel.DclVmSttsInfo.InitData();
											}
										));
									}
									System.Threading.Thread.Sleep(100);
								}
								break;

							// ********************
							// ログ・ヒストリー画面
							case "CLogsHistoryViewModel":
								if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP))
								{
									// The channel is read once, so the fetch and the stored-log
									// slot use the same index even if the selection changes in the
									// meantime.
									int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;// 対象chの設定
									CErrorLogInfo DclErrorLogInfo = new CErrorLogInfo();
									CWarningLogInfo DclWarningLogInfo = new CWarningLogInfo();

									// ***** エラーログの取得
									DclErrorLogInfo = CMainWindowViewModel.DclIFU.GetMonitorErrorLog(DiTarget);
									DeGetErrorCode = DclErrorLogInfo.GetErrorCode();

									// ***** ワーニングログの取得
									if (DeGetErrorCode == EErrorCode.NORMAL)
									{
										// The warning log is requested only after the error log
										// came back normal, and the view is updated only if both
										// did.
										DclWarningLogInfo = CMainWindowViewModel.DclIFU.GetMonitorWarningLog(DiTarget);
										DeGetErrorCode = DclWarningLogInfo.GetErrorCode();
									}

									if (DeGetErrorCode == EErrorCode.NORMAL)
									{
										this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
											delegate
											{
												// bDataCheck turns true at the first difference, and
												// each later '? : bDataCheck' keeps it true and
												// skips further comparisons. For each unit present
												// (receiver, emitter, ITP) it is also set when the
												// old and new lists are both empty, so empty logs
												// still cause an update. Otherwise differing counts
												// are checked, then the text of the first five
												// entries.
												bool bDataCheck = false;

												CErrorLog DclOldErrorLog = CMainWindowViewModel.DclErrorLog[DiTarget];
												CErrorLog DclNewErrorLog = DclErrorLogInfo.GetErrorLog();
												int iAmountErrLogMax = 5;

												if (CMainWindowViewModel.DclIFU.DbIsReceiver)
												{
													bDataCheck = ((DclNewErrorLog.GetAllErrorLogDtl_CPUA().Count == 0)
																	&& (DclOldErrorLog.GetAllErrorLogDtl_CPUA().Count == 0))
																	? true : bDataCheck;

													bDataCheck = (bDataCheck == false)
																	? ((DclNewErrorLog.GetAllErrorLogDtl_CPUA().Count != DclOldErrorLog.GetAllErrorLogDtl_CPUA().Count))
																		: bDataCheck;

													// 件数が同じだった場合はデータ比較
													if (bDataCheck == false)
													{
														// Receiver entries are compared on both CPU A and
														// CPU B, while the count check uses CPU A only. If
														// both CPU A lists hold 5 entries and slot 3
														// differs, the loop sets the flag at slot 3.
														for (int lErrLogCnt = 0; lErrLogCnt < iAmountErrLogMax; lErrLogCnt++)
														{
															bDataCheck = (bDataCheck == false)
																			? (DclOldErrorLog.GetErrorLogDtl_CPUA(lErrLogCnt).GetDataText() !=
																				DclNewErrorLog.GetErrorLogDtl_CPUA(lErrLogCnt).GetDataText())
																					: bDataCheck;

															bDataCheck = (bDataCheck == false)
																			? (DclOldErrorLog.GetErrorLogDtl_CPUB(lErrLogCnt).GetDataText() !=
																				DclNewErrorLog.GetErrorLogDtl_CPUB(lErrLogCnt).GetDataText())
																					: bDataCheck;
														}
													}
												}

												if (CMainWindowViewModel.DclIFU.DbIsEmitter)
												{
													bDataCheck = (bDataCheck == false)
																	? ((DclNewErrorLog.GetAllErrorLogDtl_EMT().Count == 0)
																		&& (DclOldErrorLog.GetAllErrorLogDtl_EMT().Count == 0))
																			: bDataCheck;

													bDataCheck = (bDataCheck == false)
																	? ((DclNewErrorLog.GetAllErrorLogDtl_EMT().Count != DclOldErrorLog.GetAllErrorLogDtl_EMT().Count))
																		: bDataCheck;

													// 件数が同じだった場合はデータ比較
													if (bDataCheck == false)
													{
														for (int lErrLogCnt = 0; lErrLogCnt < iAmountErrLogMax; lErrLogCnt++)
														{
															bDataCheck = (bDataCheck == false)
																			? (DclOldErrorLog.GetErrorLogDtl_EMT(lErrLogCnt).GetDataText() !=
																				DclNewErrorLog.GetErrorLogDtl_EMT(lErrLogCnt).GetDataText())
																					: bDataCheck;
														}
													}
												}

												if (CMainWindowViewModel.DclIFU.DbIsITP)
												{
													bDataCheck = (bDataCheck == false)
																	? ((DclNewErrorLog.GetAllErrorLogDtl_ITP().Count == 0)
																		&& (DclOldErrorLog.GetAllErrorLogDtl_ITP().Count == 0))
																			: bDataCheck;

													bDataCheck = (bDataCheck == false)
																	? ((DclNewErrorLog.GetAllErrorLogDtl_ITP().Count != DclOldErrorLog.GetAllErrorLogDtl_ITP().Count))
																		: bDataCheck;

													// 件数が同じだった場合はデータ比較
													if (bDataCheck == false)
													{
														for (int lErrLogCnt = 0; lErrLogCnt < iAmountErrLogMax; lErrLogCnt++)
														{
															bDataCheck = (bDataCheck == false)
																			? (DclOldErrorLog.GetErrorLogDtl_ITP(lErrLogCnt).GetDataText() !=
																				DclNewErrorLog.GetErrorLogDtl_ITP(lErrLogCnt).GetDataText())
																					: bDataCheck;
														}
													}
												}

												CWarningLog DclOldWarningLog = CMainWindowViewModel.DclWarningLog[DiTarget];
												CWarningLog DclNewWarningLog = DclWarningLogInfo.GetWarningLog();

												if (CMainWindowViewModel.DclIFU.DbIsReceiver)
												{
													bDataCheck = (bDataCheck == false)
																	? ((DclNewWarningLog.GetAllWarningLogDtl_CPUA().Count == 0)
																		&& (DclOldWarningLog.GetAllWarningLogDtl_CPUA().Count == 0))
																			: bDataCheck;

													bDataCheck = (bDataCheck == false)
																	? ((DclNewWarningLog.GetAllWarningLogDtl_CPUA().Count != DclOldWarningLog.GetAllWarningLogDtl_CPUA().Count))
																		: bDataCheck;

													// 件数が同じだった場合はデータ比較
													if (bDataCheck == false)
													{
														for (int lErrLogCnt = 0; lErrLogCnt < iAmountErrLogMax; lErrLogCnt++)
														{
															bDataCheck = (bDataCheck == false)
																			? (DclOldWarningLog.GetWarningLogDtl_CPUA(lErrLogCnt).GetDataText() !=
																				DclNewWarningLog.GetWarningLogDtl_CPUA(lErrLogCnt).GetDataText())
																					: bDataCheck;
														}
													}
												}

												if (CMainWindowViewModel.DclIFU.DbIsEmitter)
												{
													bDataCheck = (bDataCheck == false)
																	? ((DclNewWarningLog.GetAllWarningLogDtl_EMT().Count == 0)
																		&& (DclOldWarningLog.GetAllWarningLogDtl_EMT().Count == 0))
																			: bDataCheck;

													bDataCheck = (bDataCheck == false)
																	? ((DclNewWarningLog.GetAllWarningLogDtl_EMT().Count != DclOldWarningLog.GetAllWarningLogDtl_EMT().Count))
																		: bDataCheck;

													// 件数が同じだった場合はデータ比較
													if (bDataCheck == false)
													{
														for (int lErrLogCnt = 0; lErrLogCnt < iAmountErrLogMax; lErrLogCnt++)
														{
															bDataCheck = (bDataCheck == false)
																			? (DclOldWarningLog.GetWarningLogDtl_EMT(lErrLogCnt).GetDataText() !=
																				DclNewWarningLog.GetWarningLogDtl_EMT(lErrLogCnt).GetDataText())
																					: bDataCheck;
														}
													}
												}

												// Only on a change are this channel's stored logs
												// replaced and the view updated with true.
												if (bDataCheck)
												{
													CMainWindowViewModel.DclErrorLog[DiTarget] = DclErrorLogInfo.GetErrorLog();
													CMainWindowViewModel.DclWarningLog[DiTarget] = DclWarningLogInfo.GetWarningLog();

													CMainWindowViewModel.DclVmLogsHistory.UpdateView(true);
												}
											}));
									}
								}
								break;

							// ********************
							// Mut Six Sigma Analyze画面
							case "CMutSixSigmaAnalyzeViewModel":
								// Statistics are polled only while the six-sigma page's StartStop
								// text equals SixSigma_Stop.
								if (((CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP)) &&
									(CMainWindowViewModel.DclVmMutSixSigmaAnalyze.StartStop == SDManager3.Properties.Resources.SixSigma_Stop))
								{
									// ***** 定周期通信処理
									CMutStatisticsDataInfo DclStatisticsDataInfo = CMainWindowViewModel.DclIFU.GetMonitorMutStatisticsData();
									DeGetErrorCode = DclStatisticsDataInfo.GetErrorCode();

									if (DeGetErrorCode == EErrorCode.NORMAL)
									{
										var dataList = DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl();
										// The sequence flag is taken from the last detail, but the
										// blocked channel and beams come from the first.
										var lastData = dataList[dataList.Count - 1];
										var uiSeqFlagNow = lastData.GetSeqErrorFlag();
										uint lowerChannel = 0;
										uint upperChannel = 0;

										// A blocked channel of 0 leaves the extremes untouched.
										// Example 0x31 on a fresh cycle: lower 1 < 15, so
										// LowerBlockedCh becomes 1 and LowerBeams takes the bottom
										// axis number; upper 3 > 0, so UpperBlockedCh becomes 3
										// and UpperBeams takes the top one. A later sample on the
										// same channel only lowers LowerBeams or raises
										// UpperBeams.
										if(DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedChannel() != 0)
										{
											lowerChannel = GetLowerChannel(DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedChannel());
											upperChannel = GetUpperChannel(DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedChannel());

											if (lowerChannel < LowerBlockedCh)
											{
												LowerBlockedCh = lowerChannel;
												LowerBeams = DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedBottomAxisNum();
											}
											else if (lowerChannel == LowerBlockedCh)
											{
												if (LowerBeams > DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedBottomAxisNum())
												{
													LowerBeams = DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedBottomAxisNum();
												}
											}

											if (upperChannel > UpperBlockedCh)
											{
												UpperBlockedCh = upperChannel;
												UpperBeams = DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedTopAxisNum();
											}
											else if (upperChannel == UpperBlockedCh)
											{
												if (UpperBeams < DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedTopAxisNum())
												{
													UpperBeams = DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].GetBlockedTopAxisNum();
												}
											}
										}										

										// A fall of the sequence flag from nonzero to zero marks
										// T1, T4 and T5 as measured; the previous flag is updated
										// on every pass.
										if (uiSeqFlagNow == 0 && DuiLastSeqFlag != 0)
										{
											DclMutStaticticsMeasuredFlags.WasMeasuredT1 = true;
											DclMutStaticticsMeasuredFlags.WasMeasuredT4 = true;
											DclMutStaticticsMeasuredFlags.WasMeasuredT5 = true;
										}

										DuiLastSeqFlag = uiSeqFlagNow;

                                        // When the cycle is finished, the first detail is
                                        // overwritten with the extremes and its channels are
                                        // packed back into one value (3 and 1 give 0x31). It is
                                        // then given to the view model on the UI thread, and the
                                        // extremes and flags are reset for the next cycle.
                                        if (DclMutStaticticsMeasuredFlags.IsFinished())
                                        {
											this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
												delegate
												{
													DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].SetBlockedBottomAxisNum(LowerBeams);
													DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].SetBlockedTopAxisNum(UpperBeams);
													DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0].SetBlockedChannel(CombineChannel(UpperBlockedCh, LowerBlockedCh));

													CMainWindowViewModel.DclVmMutSixSigmaAnalyze.GetOneData(DclStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl()[0]);
												}
											));
											//最大ブロックデータのリセット
											LowerBeams = 256;
											UpperBeams = 0;
											LowerBlockedCh = 15;
											UpperBlockedCh = 0;

											DclMutStaticticsMeasuredFlags.Clear();
                                        }
                                    }
                                }
                                break;

							// *******************
							// Incident Light Chart
							case "CIncidentLighChartViewModel":
							// *******************
							// Incident Light List
							case "CIncidentLighListViewModel":
							// *******************
							// Interference Light Chart
							case "CInterferenceLightChartViewModel":
							// *******************
							// Interference Light List
							case "CInterferenceLightListViewModel":
								// ***** 光量データの取得
								if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT) ||
									(CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP))
								{
									// ***** MainMenuの更新
									this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
										delegate
										{
											((CMainWindowViewModel)DataContext).UpdateMenu();
										}
									));
								}
								// The four light pages share this body through stacked case labels
								// and only refresh the main menu; their own m_DclWorker instances
								// are the ones WorkerThreadStop cancels.
								break;
						}

						// While the top page is visible, the per-view workers are stopped on every
						// pass.
						this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
							delegate
							{
								if (((CMainWindowViewModel)DataContext).IsTopVisibility == Visibility.Visible)
								{
									WorkerThreadStop();
								}
							}
						));
					}
					catch
					{
						// なにもしない
					}
					// Exceptions in a pass are swallowed by the catch above, so a failure only
					// skips the rest of that pass; the 50 ms pause runs either way.
					System.Threading.Thread.Sleep(50);

				}
				else
				{
					// Offline nothing is polled; the loop only sleeps 100 ms per pass until it is
					// cancelled.
					System.Threading.Thread.Sleep(100);
				}
			}
		}

		/// <summary>
		/// Reads device data at most once per entry into user or admin setting mode: the Will flag
		/// is cleared after the read, so later passes in the same mode skip it. Other modes do
		/// nothing.
		/// </summary>
		private void DataReadByCase(ESensorMode inDeTargetSensorMode)
		{
			switch (inDeTargetSensorMode)
			{
				case ESensorMode.SETTING_USER:
					if (CMainWindowViewModel.DbWillDataReadUserMode)
					{
						CMainWindowViewModel.DataReadFuncDelegate();

						CMainWindowViewModel.DbWillDataReadUserMode = false;
					}
					break;
				case ESensorMode.SETTING_ADMIN:
					if (CMainWindowViewModel.DbWillDataReadAdminMode)
					{
						CMainWindowViewModel.DataReadFuncDelegate();

						CMainWindowViewModel.DbWillDataReadAdminMode = false;
					}
					break;
			}
		}

		// ************************************************ OnRunWorkerCompletedChart
		// process		：ワーカー終了イベントメソッド
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
		{
			// A restart requested while the worker was busy is carried out now that it has
			// completed.
			if (DbReStartWorkerthread)
			{
				// ワーカースレッド再起動
				MainThreadStart();
				DbReStartWorkerthread = false;
			}
			else
			{
				if (m_DclWorker.IsBusy)
				{
					// ***** インスタンスのクローズ
					m_DclWorker.Dispose();
				}
			}
		}

		// ************************************************ Window_Closing
		// process		：ウィンドウクローズ
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void Window_Closing(object DclSender, CancelEventArgs DclEvent)
		{
			//-------------------------------------
			// AppDomainイベント処理
			//-------------------------------------
			if (this.DataContext != null)
			{
				// The view model decides whether closing is cancelled, but the layouts below are
				// saved either way.
				DclEvent.Cancel = ((CMainWindowViewModel)DataContext).WindowClosing();

				// CurrentLayout.xmlに保存
				var DclDockSiteLayoutSerializer = new DockSiteLayoutSerializer();
				DclDockSiteLayoutSerializer.SerializationBehavior = DockSiteSerializationBehavior.ToolWindowsOnly;
				// The main layout and each page's layout string are collected first, then written
				// out together by SaveCurrentLayout.
				Serialization.CurrentLayout.Main = DclDockSiteLayoutSerializer.SaveToString(dockSite);
				
				// 各画面のシリアライズイベント
				CMainWindowViewModel.DclVmEndCapLamp.SerializeCallBack();
				CMainWindowViewModel.DclVmFixBlanking.SerializeCallBack();
				CMainWindowViewModel.DclVmFltBlanking.SerializeCallBack();
				CMainWindowViewModel.DclVmMutOverride.SerializeCallBack();
				CMainWindowViewModel.DclVmWarningZone.SerializeCallBack();

				Serialization.SaveCurrentLayout();
			}
		}

		// ************************************************ WorkerThreadStop
		// process		：各画面の定周期にて動いているワーカースレッドの停止

		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void WorkerThreadStop()
		{
			// CancelAsync only requests a stop. If any per-view worker was running, the thread
			// sleeps THREAD_STOP_WAIT (100 ms) to give the workers time to see the request; with
			// none running it returns at once. When called through Dispatcher.Invoke, this blocks
			// the UI thread for that time.
			var isIFUPolling = false;

			if ((CIncidentLighChart.m_DclWorker != null) &&
				(CIncidentLighChart.m_DclWorker.IsBusy))
			{
				CIncidentLighChart.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CIncidentLighList.m_DclWorker != null) &&
				(CIncidentLighList.m_DclWorker.IsBusy))
			{
				CIncidentLighList.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CInterferenceLightChart.m_DclWorker != null) &&
				(CInterferenceLightChart.m_DclWorker.IsBusy))
			{
				CInterferenceLightChart.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CInterferenceLightList.m_DclWorker != null) &&
				(CInterferenceLightList.m_DclWorker.IsBusy))
			{
				CInterferenceLightList.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CAuxEndCapLamp.m_DclWorker != null) &&
				(CAuxEndCapLamp.m_DclWorker.IsBusy))
			{
				CAuxEndCapLamp.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CFixBlanking.m_DclWorker != null) &&
				(CFixBlanking.m_DclWorker.IsBusy))
			{
				CFixBlanking.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CMutOverride.m_DclWorker != null) &&
				(CMutOverride.m_DclWorker.IsBusy))
			{
				CMutOverride.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}
			if ((CWarningZone.m_DclWorker != null) &&
				(CWarningZone.m_DclWorker.IsBusy))
			{
				CWarningZone.m_DclWorker.CancelAsync();
				isIFUPolling = true;
			}

			if (isIFUPolling)
			{
				System.Threading.Thread.Sleep(THREAD_STOP_WAIT);
			}

		}

		// ************************************************ SystemEvents_PowerModeChanged
		// process		：電源モード変更検知
		// argument		：なし
		// return		：なし
		// memo			：なし
		// ************************************************ 
		private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
		{
			switch (e.Mode)
			{
				// On suspend, the polling worker and every per-view worker are asked to stop and
				// nothing more happens until resume; other power modes are ignored.
				case Microsoft.Win32.PowerModes.Suspend:
					if (m_DclWorker.IsBusy)
					{
						m_DclWorker.CancelAsync();
					}
					WorkerThreadStop();
					return;
				case Microsoft.Win32.PowerModes.Resume:
					// 復帰処理へ
					break;
				default:
					return;
			}

			this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
				delegate
				{
					// Offline there is no port to reconnect (DclIFU is null); only the worker restarts.
					if (CMainWindowViewModel.DclAppInfo.IsOffline) return;
					// ***** ポートの再接続
					var preConnectedPortName = CMainWindowViewModel.DclIFU.GetPortName();
					// The port name is read before closing, so the reconnect tries the same port;
					// a failed attempt closes it again.
					EErrorCode DeClosePortErrorCode = CMainWindowViewModel.DclIFU.ClosePort();
					bool isConnected = false;
					if (!isConnected)
					{
						CMainWindowViewModel.InitCOMPortConnection(preConnectedPortName);
						string dummyStr = "";
						if (CMainWindowViewModel.InitAppDelegate(ref dummyStr))
						{
							((CMainWindowViewModel)DataContext).UpdateView(false);
							isConnected = true;
						}
						else
						{
							CMainWindowViewModel.DclIFU.ClosePort();
						}
					}
				}
			));
			// Restarted only when the worker is not still busy, since RunWorkerAsync throws on a
			// busy worker.
			if (!m_DclWorker.IsBusy)
			{
				m_DclWorker.RunWorkerAsync();
			}
		}

		private void MainThreadStop()
		{
			// Stopping also clears any pending restart request, so the cancelled worker is not
			// started again when it completes.
			if ((m_DclWorker != null) && (m_DclWorker.IsBusy))
			{
				m_DclWorker.CancelAsync();
				DbReStartWorkerthread = false;
			}
		}

		private void MainThreadStart()
		{
			// m_DclWorker is set only when DbIsRaunch was true; if the worker is busy or null, the
			// request is recorded in DbReStartWorkerthread instead.
			if ((m_DclWorker != null) && (!m_DclWorker.IsBusy))
			{
				m_DclWorker.RunWorkerAsync();
			}
			else
			{
				// スレッド再起動をVmが呼んだ場合の再起動指令
				DbReStartWorkerthread = true;
			}
		}

		/// <summary>
		/// Lower channel in bits 0–3, upper channel in bits 4–7. For example, 0x52 gives lower 2
		/// and upper 5, and CombineChannel(5, 2) gives 0x52 again. Bits above 7 are dropped by the
		/// masks.
		/// </summary>
		private uint GetLowerChannel(uint chData)
		{
			return chData & 0xF;
		}

		private uint GetUpperChannel(uint chData)
		{
			return (chData & 0xF0) >> 4;
		}

		private uint CombineChannel(uint upper, uint lower)
		{
			return (upper << 4) | lower;
		}
	}
}
