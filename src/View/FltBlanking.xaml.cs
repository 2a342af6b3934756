/*
 * Runs the floating-blanking page: a beam chart with a scale beside it, a property grid and a dock
 * layout. The constructor creates a view model on CMainWindowViewModel and hands it delegates for
 * redrawing, rebuilding the grid and saving or resetting the layout. It then builds both charts.
 * Every redraw reads the selected channel's beam count and zone settings again from the shared
 * setting parameters, so the chart follows whichever channel is currently selected. Scrolling
 * resizes the charts, and changing the range combo box redraws them.
 */
using System.Windows;
using System.Windows.Controls;
using SDManager3.Graph;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;

namespace SDManager3.View
{
	/// <summary>
	/// CFltBlanking.xaml の相互作用ロジック
	/// </summary>
	public partial class CFltBlanking : UserControl
	{
		/// <summary>
		/// Created once in the constructor and then reused: each redraw sets its properties and
		/// calls CreateGraph again instead of making a new chart.
		/// </summary>
		private SDManager3.Graph.ChartGraph DclChartGraph;
		/// <summary>
		/// Draws the scale on cvsChartS at a fixed width of 60; only its height follows the scroll
		/// viewer.
		/// </summary>
		private SDManager3.Graph.ChartScale DclChartScale;

		private const double CANVAS_WIDTH = 500;   //Canvasの幅(スクロールバー非表示時を考慮)
		private const double CANVAS_HEIGHT = 310;  //Canvasの高さ(スクロールバー非表示時を考慮)

		/// <summary>
		/// 画面レイアウト初期化処理
		/// </summary>
		private void LayoutResetHandler()
		{
			// Restores the layout that the constructor saved before any stored layout was applied,
			// so a reset returns to the arrangement built by InitializeComponent.
			new ActiproSoftware.Windows.Controls.Docking.Serialization.DockSiteLayoutSerializer().LoadFromString(SDManager3.Common.Serialization.DefaultLayout.FltBlanking, this.DockSideInside);
		}

		/// <summary>
		/// DockSite シリアライズ化
		/// </summary>
		private void SerializeHandler()
		{
			// Reached through the view model's SerializeCallBack when the main window closes. It
			// only stores the string; the main window writes every layout to disk afterwards in
			// one call.
			SDManager3.Common.Serialization.CurrentLayout.FltBlanking = new ActiproSoftware.Windows.Controls.Docking.Serialization.DockSiteLayoutSerializer().SaveToString(this.DockSideInside);
		}

		/// <summary>
		/// DockSite Autohide発生時のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void InsideAutoHideHandler(object sender, ActiproSoftware.Windows.Controls.Docking.DockingWindowsAutoHidingEventArgs e)
		{
			Size size = new Size();
			foreach (ActiproSoftware.Windows.Controls.Docking.DockingWindow window in e.Windows)
			{
				// Only the window named Property gets a popup size: 300 wide and as tall as the
				// dock site. Only the first two tool windows are searched, so Property must be one
				// of them.
				if (window.Name == "Property")
				{
					size.Width = 300;
					size.Height = (sender as ActiproSoftware.Windows.Controls.Docking.DockSite).ActualHeight;

					for (int i = 0; i < 2; i++)
					{
						if ((sender as ActiproSoftware.Windows.Controls.Docking.DockSite).ToolWindows[i].Name ==
							"Property")
						{
							(sender as ActiproSoftware.Windows.Controls.Docking.DockSite).ToolWindows[i].ContainerAutoHideSize = size;
						}
					}
				}
			}
		}

		/// <summary>
		/// Empties the property grid and re-adds the same entries in the same order, so the grid
		/// rebuilds them. The copy is needed because the grid's own collection is cleared before
		/// re-adding. The view model calls this through its LocalizeCategory delegate.
		/// </summary>
		void LocalizeCategoryHandler()
		{
			ActiproSoftware.Windows.Controls.Grids.PropertyData.PropertyModelCollection cProps = new ActiproSoftware.Windows.Controls.Grids.PropertyData.PropertyModelCollection();
			for (int i = 0; i < propGrid.Properties.Count; i++)
			{
				cProps.Add(propGrid.Properties[i]);
			}
			propGrid.Properties.Clear();
			for (int i = 0; i < cProps.Count; i++)
			{
				propGrid.Properties.Add(cProps[i]);
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CFltBlanking()
		{
			// The view model is stored on CMainWindowViewModel before InitializeComponent. Other
			// code reaches this instance there, and the main window calls its SerializeCallBack on
			// close.
			SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking = new SDManager3.ViewModel.CFltBlankingViewModel();

			InitializeComponent();

			//データソースの作成
			this.DataContext = SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking;

			// Lets the view model ask for a redraw through DrawGraph, for example after settings
			// change.
			SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.DrawGraphCallBack = new SDManager3.ViewModel.CFltBlankingViewModel.DrawGraph(DrawGraph);

			SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.LocalizeCategory = new SDManager3.ViewModel.CFltBlankingViewModel.Localization(LocalizeCategoryHandler);

			this.scrollViewer1.ScrollChanged += OnScrollChanged;

			//スクロールバー非表示時は、あらかじめ決められているCanvasサイズを使用する
			double width = this.scrollViewer1.ViewportWidth;
			// Before the first layout pass the scroll viewer reports a zero viewport, so the fixed
			// minimums apply. A width of 0 becomes 500, and the chart is built 490 wide (ten less
			// than the viewport) and 310 high.
			double height = this.scrollViewer1.ViewportHeight;
			if (width < CANVAS_WIDTH)
			{
				width = CANVAS_WIDTH;
			}
			if (height < CANVAS_HEIGHT)
			{
				height = CANVAS_HEIGHT;
			}

			DclChartGraph = new SDManager3.Graph.ChartGraph(cvsChart, width - 10, height);

			// The scale keeps a fixed width of 60 and takes the same height as the chart.
			DclChartScale = new SDManager3.Graph.ChartScale(cvsChartS, 60, height);

			// InitGraphSet sets properties on both charts, so it can only run after both have been
			// constructed.
			InitGraphSet();

			int iSelectCh = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int diBeamsNum = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;

			// Passes the beam count and that count minus one; with 32 beams the second argument is
			// 31. Later DrawGraph and OnScrollChanged pass the selected beam number in that
			// position instead.
			DclChartGraph.CreateGraph(diBeamsNum, (diBeamsNum - 1));
			DclChartScale.CreateGraph();

			//シリアライズ初期処理
			SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.SerializeCallBack += new SDManager3.ViewModel.CFltBlankingViewModel.SerializeContent(SerializeHandler);
			SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.LayoutResetCallBack += new SDManager3.ViewModel.CFltBlankingViewModel.SerializeContent(LayoutResetHandler);
			//このタイミングでシリアライズしておくことで、初期のレイアウトを保存しておく
			SDManager3.Common.Serialization.DefaultLayout.FltBlanking = new ActiproSoftware.Windows.Controls.Docking.Serialization.DockSiteLayoutSerializer().SaveToString(DockSideInside);
			//ここでデシリアライズを行う（一回もシリアライズしていない場合はNULLになっているため、エラーになる
			if (SDManager3.Common.Serialization.CurrentLayout.FltBlanking != null)
			{
				new ActiproSoftware.Windows.Controls.Docking.Serialization.DockSiteLayoutSerializer().LoadFromString(SDManager3.Common.Serialization.CurrentLayout.FltBlanking, this.DockSideInside);
			}

			//プロパティグリッドのキー名列 幅調整
			propGrid.Columns[0].Width = (new System.Windows.GridLength(180));
		}

		/// <summary>
		/// ゾーン描画
		/// </summary>
		private void SetZone()
		{
			//最大ビーム数を取得
			int iSelectCh = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
			// Zone settings are read for the selected channel, while the fixed-blanking,
			// floating-blanking and MUT function settings are read without a channel.
			int diBeamsNum = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;

			//固定ブランキング1～3のゾーン計算・描画
			CFixBlankingFunc cFixBlankingFunc = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
			Common.Data.CFixBlanking cFixBlanking1 = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iSelectCh);
			Common.Data.CFixBlanking cFixBlanking2 = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iSelectCh);
			Common.Data.CFixBlanking cFixBlanking3 = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iSelectCh);
			DclChartGraph.SetFixBlankZone(cFixBlankingFunc, cFixBlanking1, cFixBlanking2, cFixBlanking3);

			//フローティングブランキングのゾーン計算・描画
			CFltBlankingFunc cFltBlankingFunc = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
			Common.Data.CFltBlanking cFltBlanking = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectCh);
			// If either the floating function or the reduced-resolution function is on for this
			// channel, the floating-blanking setting is switched to true before it is drawn;
			// otherwise it is switched to false.
			if (SDManager3.ViewModel.CMainWindowViewModel.DbFltFunc[iSelectCh] == true || SDManager3.ViewModel.CMainWindowViewModel.DbReducedFunc[iSelectCh] == true)
			{
				//表示切り替え  true : 分解能　強制
				cFltBlanking.SetFuncSetting(true);
			}
			else
			{
				//表示切り替え  false: 放射状 
				cFltBlanking.SetFuncSetting(false);
			}
			DclChartGraph.SetFltBlankZone(cFltBlankingFunc, cFltBlanking);

			//分解能アップ時のゾーン計算・描画
			DclChartGraph.SetReducedResolutionZone(SDManager3.ViewModel.CMainWindowViewModel.DbReducedFunc[iSelectCh]);

			//ウォーニングゾーン1～3のゾーン計算・描画
			CWarningZoneFunc cWarningZoneFunc = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iSelectCh);
			// Of the zone setters, only the warning zones also receive the beam count.
			DclChartGraph.SetWarningZone(cWarningZoneFunc, diBeamsNum);

			//MUTゾーン1～3のゾーン計算・描画
			CMutFunc cMutFunc = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetMutFunc();
			CMutZone cMutZone = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetMutZone(iSelectCh);
			DclChartGraph.SetMutZone(cMutFunc, cMutZone);

			//該当ビーム設定
			CSpecifiedBeamSetting cSpecifiedBeamSetting = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(iSelectCh);
			DclChartGraph.SetDesignatedBeam(cSpecifiedBeamSetting);

		}

		/// <summary>
		/// グラフ描画
		/// </summary>
		private void DrawGraph()
		{
			//最大ビーム数を取得
			int iSelectCh = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int diBeamsNum = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;

			//Xセット
			SetXAxis();

			//SensorPitch
			ESensorPitch cpSensorPitch = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).GetPitch();
			// Axis mode, pitch and zones are all set before CreateGraph below, which draws with
			// them.
			SetPitch(cpSensorPitch);

			//ゾーン描画
			SetZone();

			bool ret = false;
			int iGraphBeamNum = 0;

			ret = int.TryParse(SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.SelectedGraphBeam, out iGraphBeamNum);
			if (ret == true)	//対象ビーム取得成功の場合
			{
				if (iGraphBeamNum == 0)
				{
					// A selection of 0 is replaced by the full beam count and written back. With
					// 48 beams, "0" draws with 48 and the view model then holds "48". If
					// SelectedGraphBeam is not an integer, the axis, pitch and zones are updated
					// but neither chart is rebuilt.
					iGraphBeamNum = diBeamsNum;
					SDManager3.ViewModel.CMainWindowViewModel.DclVmFltBlanking.SelectedGraphBeam = diBeamsNum.ToString("D");
				}
				DclChartGraph.CreateGraph(diBeamsNum, iGraphBeamNum);
				DclChartScale.CreateGraph();
			}
		}

		/// <summary>
		/// グラフ初期設定
		/// </summary>
		private void InitGraphSet()
		{
			//最大ビーム数を取得
			int iSelectCh = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int diBeamsNum = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;

			//Xセット
			SetXAxis();

			// These are set after SetXAxis, so during initialisation IsBeams is true whatever the
			// selected view type; later DrawGraph calls follow SetXAxis.
			DclChartGraph.IsBeams = true;
			DclChartGraph.IsParcent = true;
			DclChartScale.IsParcent = true;
			DclChartGraph.IsFromGraph = false;

			// int.Parse throws FormatException if the stored ON or OFF threshold text is not an
			// integer, and the exception would escape the constructor.
			DclChartGraph.OnThreshold = int.Parse(SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
			DclChartGraph.OffThreshold = int.Parse(SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

			//ゾーン描画
			SetZone();

			DclChartGraph.SetPeakBottom(false);
		}

		/// <summary>
		/// Xセット
		/// </summary>
		private void SetXAxis()
		{
			// The cast throws if DataContext holds another type, and a null DataContext leaves
			// IsBeams unchanged. Only WIDTH_BEAM turns IsBeams on; every other view type turns it
			// off.
			SDManager3.ViewModel.CFltBlankingViewModel clViewModel = (SDManager3.ViewModel.CFltBlankingViewModel)this.DataContext;
			if (clViewModel != null)
			{
				if (clViewModel.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
				{
					DclChartGraph.IsBeams = true;
				}
				else
				{
					DclChartGraph.IsBeams = false;
				}
			}
		}

		/// <summary>
		/// スクロールサイズ取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// The charts follow the viewport on each scroll change, including viewport size
			// changes. Here the chart is one less than the viewport width, whereas the constructor
			// used ten less.
			double width = this.scrollViewer1.ViewportWidth;
			double height = this.scrollViewer1.ViewportHeight;

			int iSelectCh = SDManager3.ViewModel.CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int diBeamsNum = SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectCh).DiBeamsNum;
			// Takes the beam count from the combo box selection, or 0 when nothing usable is
			// selected.
			int iShowBeamsNum = getShowBeamsNum();

			this.DclChartGraph.DdDefaultWidth = width - 1;
			this.DclChartGraph.DdDefaultHeight = height;
			this.DclChartGraph.CreateGraph(diBeamsNum, iShowBeamsNum);

			this.DclChartScale.DdDefaultHeight = height;
			this.DclChartScale.CreateGraph();
		}

		/// <summary>
		/// ビーム間隔設定
		/// </summary>
		/// <param name="_DeSensorPitch"></param>
		private void SetPitch(ESensorPitch _DeSensorPitch)
		{
			// Each known pitch sets a spacing and an offset of 10; MOS25, for example, gives
			// DiPitch_mm 20. An unlisted value sets the spacing to 10 and leaves CiLengthOffset_mm
			// as it was.
			switch (_DeSensorPitch)
			{
				//MOS mm
				case ESensorPitch.MOS14:
					DclChartGraph.DiPitch_mm = 10;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				case ESensorPitch.MOS25:
					DclChartGraph.DiPitch_mm = 20;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				case ESensorPitch.MOS45:
					DclChartGraph.DiPitch_mm = 40;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				case ESensorPitch.MOS85:
					DclChartGraph.DiPitch_mm = 80;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				//Body
				case ESensorPitch.BODY300:
					DclChartGraph.DiPitch_mm = 305;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				case ESensorPitch.BODY400:
					DclChartGraph.DiPitch_mm = 405;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				case ESensorPitch.BODY500:
					DclChartGraph.DiPitch_mm = 505;
					DclChartGraph.CiLengthOffset_mm = 10;
					break;
				default:
					DclChartGraph.DiPitch_mm = 10;
					break;
			}
		}

		/// <summary>
		/// ビューから最大ビーム数を返す
		/// </summary>
		/// <returns></returns>
		private int getShowBeamsNum()
		{
			SDManager3.ViewModel.CFltBlankingViewModel clViewModel = (SDManager3.ViewModel.CFltBlankingViewModel)this.DataContext;
			int iSelectBeaamNum = 0;

			bool ret = false;
			int iGraphBeamNum = 0;

			// SelectedIndex is -1 when nothing is selected, so ListBeams is only indexed for a
			// real selection, and the index must match ListBeams. A non-numeric entry returns 0.
			if (CbBeams.SelectedIndex >= 0)	//コンボボックスにデータ表示時
			{
				ret = int.TryParse(clViewModel.ListBeams[CbBeams.SelectedIndex], out iGraphBeamNum);
				if (ret == true)
				{
					iSelectBeaamNum = iGraphBeamNum;
				}
			}
			return iSelectBeaamNum;
		}

		/// <summary>
		/// Xレンジ変更時
		/// </summary>
		/// <param name="DclSender"></param>
		/// <param name="DclEvent"></param>
		private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
		{
			// The combo box is bound, so it first selects when the DataContext is set, before the
			// constructor has created the chart; there is nothing to redraw yet.
			if (DclChartGraph == null) return;
			// Redraws through the same path the view model's DrawGraphCallBack uses.
			DrawGraph();
		}
    }
}
