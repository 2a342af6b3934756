/*
 * Plots per-beam received-light levels for the selected channel, with lines drawn on one canvas
 * through a ChartGraph and the axis scale drawn on another through a ChartScale. The constructor
 * creates a new view model, stores it on CMainWindowViewModel and gives it three callbacks:
 * start/stop, redraw and peak-bottom reset. Live data comes from a static BackgroundWorker that
 * polls every 50 ms and runs each redraw on the UI thread through Dispatcher.Invoke. DrawGraph and
 * OnScrollChanged redraw from the current settings without fetching new data.
 */
namespace SDManager3.View {
  using System;
  using System.ComponentModel;
  using System.Threading;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Threading;
  using SDManager3.Common.Data;
  using SDManager3.Common.Settings;
  using SDManager3.Graph;
  using SDManager3.ViewModel;
  using SDManager3.ViewModel.Parameter;
  using ActiproSoftware.Windows;
  using System.Windows.Shell;

  /// <summary>
  /// IncidentLightChart.xaml の相互作用ロジック
  /// </summary>
  public partial class CIncidentLighChart : UserControl {
    /// <summary>
    /// Channel seen on the previous worker pass, starting at 15; when the selected channel differs,
    /// the worker resets peak/bottom hold for the new beam count.
    /// </summary>
    private int DiPreTarget;
    private ChartGraph _DclChartGraph;
    private ChartScale _DclChartScale;
    /// <summary>
    /// Minimum canvas size: before the first layout pass a ScrollViewer reports a viewport of 0, so
    /// the initial graph is 500 - 10 = 490 wide and 310 high.
    /// </summary>
    const double CANVAS_WIDTH = 500d;
    const double CANVAS_HEIGHT = 310d;
    /// <summary>
    /// Static, so StopWorker and IsWorking can reach it without an instance; each new control
    /// replaces it with a fresh worker.
    /// </summary>
    public static BackgroundWorker m_DclWorker;
    private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();
    /// <summary>
    /// Order matters here: the graph objects must exist and DataContext must be set before
    /// InitGraphSet runs, because it reads the view model and writes to the graph.
    /// </summary>
    public CIncidentLighChart() {
      this.DiPreTarget = 15;
      CMainWindowViewModel.DclVmIncidentLightChart = new CIncidentLighChartViewModel();
      InitializeComponent();
      CMainWindowViewModel.DclVmIncidentLightChart.StopMonitoringCallback = StartStopMonitoring;
      CMainWindowViewModel.DclVmIncidentLightChart.DrawGraphCallBack = DrawGraph;
      CMainWindowViewModel.DclVmIncidentLightChart.InitPeakBottomHoldCallBack = new CIncidentLighChartViewModel.InitPeakBottomHold(this.InitPeakBottomHold);
      this.DataContext = CMainWindowViewModel.DclVmIncidentLightChart;
      scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);
      double width = this.scrollViewer1.ViewportWidth;
      double height = this.scrollViewer1.ViewportHeight;
      if (width < CANVAS_WIDTH) {
        width = CANVAS_WIDTH;
      }
      if (height < CANVAS_HEIGHT) {
        height = CANVAS_HEIGHT;
      }
      // The graph gets the viewport width less 10, while the scale has a fixed width of 60 and the
      // same height.
      _DclChartGraph = new ChartGraph(this.cvsChart, width - 10, height);
      _DclChartScale = new ChartScale(this.cvsChartS, 60, height);

      InitGraphSet();

      m_DclWorker = new BackgroundWorker();
      m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
      m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
      m_DclWorker.WorkerSupportsCancellation = true;
    }

    /// <summary>
    /// Worker loop on a background thread: on each pass it reads the selected channel, its beam
    /// count and the latest light data, then hands drawing to the UI thread. The loop checks for
    /// cancellation only after the update, so one more redraw can happen after CancelAsync.
    /// </summary>
    private void OnDoWorkChart( object DclSender, DoWorkEventArgs DclEvent ) {
      EErrorCode DeReturn = EErrorCode.NORMAL;

      int DiTarget = 0;
      int DiBeams = 0;
      CIncidentLightLv DclIncidentLightLv = null;
      //受光量の開始
      CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
      while ( true ) {
        //アクティブチャンネルから表示を切り換えるか否かを判断する
        DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
        DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;
        DclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv( DiTarget );

        if ( DiTarget != this.DiPreTarget ) {
          //ピークボトムホールドのためのデータを初期化する (on the UI thread, which draws from them)
          Dispatcher.Invoke( DispatcherPriority.Normal, (Action)( () => _DclChartGraph.InitPeakBottom( DiBeams ) ) );
          this.DiPreTarget = DiTarget;
        }
        DeReturn = DclIncidentLightLv.GetErrorCode();
        if ( DeReturn == EErrorCode.NORMAL ) {
          //表示内容の更新
          Dispatcher.Invoke( DispatcherPriority.Normal, (Action)( () => {
            _DclChartGraph.SetIncidentLightData( DclIncidentLightLv );//受光量データの設定
            int DiSelectedBeam;
            // A non-numeric selection falls back to all beams and is written back, e.g. "" with 16
            // beams becomes "16".
            if ( !int.TryParse( ( this.DataContext as CIncidentLighChartViewModel ).SelectedGraphBeam, out DiSelectedBeam ) ) {
              DiSelectedBeam = DiBeams;
              ( this.DataContext as CIncidentLighChartViewModel ).SelectedGraphBeam = DiSelectedBeam.ToString( "D" );
            }
            // The tooltip shows only while the main window is active and the pointer is inside the
            // viewport; otherwise any open tooltip is closed.
            if ( IsToolTipView() ) {
              Point DclMousePoint = Mouse.GetPosition( this.cvsChart );
              ChartGraph.ToolTipInfo DclInfo = new ChartGraph.ToolTipInfo();

              if ( _DclChartGraph.GetToolTipInfo( DclMousePoint.X, DclInfo ) ) {
                DclTooTip.ViewToolTip( DclMousePoint, DclInfo );
              }
            }
            else {
              DclTooTip.IsClose();
            }
            // Beam lines are drawn first, then the scale is redrawn with the same settings.
            _DclChartGraph.CreateGraph( DiBeams, DiSelectedBeam );  //受光量グラフ上に線を描画
            _DclChartScale.CreateGraph( );//グラフ目盛り上に文字・線を描画
          } ) );
        }
        // On cancellation the device is asked to stop output, and the loop exits without another
        // pause.
        if ( m_DclWorker.CancellationPending ) {
          //受光量の終了
          DeReturn = CMainWindowViewModel.DclIFU.RequestOutputaStop();
          break;
        }
        // The 50 ms pause limits polling to about 20 passes per second.
        Thread.Sleep( 50 );
      }
    }

    private void OnRunWorkerCompletedChart( object DclSend, RunWorkerCompletedEventArgs DclEvent ) {
      if ( m_DclWorker.IsBusy ) {
        m_DclWorker.Dispose( );
      }
      // Closes any tooltip left open by the last live update.
      DclTooTip.IsClose();
    }
    /// <summary>
    /// 画面更新
    /// </summary>
    private void DrawGraph() {

      this.SetXAxis( );//X軸(センサ個数 or ON/OFF距離)
      this.SetYAxis( );//Y軸(パーセント or レベル)

      //ビーム数
      int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
      int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

      //メカピッチ
      ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).GetPitch( );
      this.SetPitch( DeSensorPitch );

      this.SetZone( );
      //閾値
      _DclChartGraph.OnThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetONThreshold( ) );
      _DclChartGraph.OffThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetOFFThreshold( ) );
      _DclChartGraph.SetPeakBottom( ( this.DataContext as CIncidentLighChartViewModel ).IsShowChecked );

      // Example: worker busy in SETTING_ADMIN gives !(true && true) || true, which is true, so it
      // redraws; busy in another non-user mode gives false, so it skips.
      if ( !( m_DclWorker.IsBusy && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER ) || ( CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN ) ) {
        //表示ビーム数
        int DiSelectedBeam;
        if ( !int.TryParse( CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam, out DiSelectedBeam ) ) {
          DiSelectedBeam = DiBeams;
        }
        // Clamps an oversized selection, e.g. "40" with 32 beams draws 32 and resets the view
        // model to "32".
        if ( DiSelectedBeam > DiBeams ) {
          //Beam数以上が設定されていた場合は最大値で画面更新
          DiSelectedBeam = DiBeams;
          CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam = DiBeams.ToString( "D" );
        }
        _DclChartGraph.CreateGraph( DiBeams, DiSelectedBeam ); //受光量グラフ上に線を描画
        _DclChartScale.CreateGraph( );//グラフ目盛り上に文字・線を描画
      }
    }

    /// <summary>
    /// Called by the view model; it sizes the peak/bottom hold data to the current channel's beam
    /// count.
    /// </summary>
    private void InitPeakBottomHold() {
      int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
      int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;
      _DclChartGraph.InitPeakBottom( DiBeams );
    }

    /// <summary>
    /// Passes blanking, reduced-resolution, warning, MUT and specified-beam zones for the selected
    /// channel to the graph. When the read state is INIT and no file has been read, each feature's
    /// setting is turned off before use, so a new session shows none of these zones. Only the scale
    /// is redrawn here; the beam lines are redrawn by the caller.
    /// </summary>
    private void SetZone() {

      int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
      int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

      //fix-blanking
      CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc( );
      if ( ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT ) && ( CMainWindowViewModel.DclAppInfo.IsFileRead == false ) ) {
        //基本設定値を入れる
        DclFixBlankingFunc.SetFixBlankingFunc( false );
      }
      Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0( DiTarget );
      Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1( DiTarget );
      Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2( DiTarget );
      _DclChartGraph.SetFixBlankZone( DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2 );

      //flt-blanking
      CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc( );
      Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0( DiTarget );
      // The floating-blanking zone is enabled when either the floating or the reduced-resolution
      // flag is set for this channel; both arrays are indexed by channel.
      if ( CMainWindowViewModel.DbFltFunc[DiTarget] || CMainWindowViewModel.DbReducedFunc[DiTarget] ) {
        DclFltBlanking_0.SetFuncSetting( true );
      }
      else {
        DclFltBlanking_0.SetFuncSetting( false );
      }
      if ( ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT ) && ( CMainWindowViewModel.DclAppInfo.IsFileRead == false ) ) {
        //基本設定値を入れる
        DclFltBlankingFunc.SetFltBlankingFunc( false );
      }
      _DclChartGraph.SetFltBlankZone( DclFltBlankingFunc, DclFltBlanking_0 );

      //reduced resolution
      _DclChartGraph.SetReducedResolutionZone( CMainWindowViewModel.DbReducedFunc[DiTarget] );

      //warning zone
      CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc( DiTarget );
      if ( ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT ) && ( CMainWindowViewModel.DclAppInfo.IsFileRead == false ) ) {
        //基本設定値を入れる
        DclWarningZoneFunc.SetWarningZoneType(EWarningZoneType.DISABLED);
      }
      _DclChartGraph.SetWarningZone( DclWarningZoneFunc, DiBeams );

      //MUT
      CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
      if ( ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT ) && ( CMainWindowViewModel.DclAppInfo.IsFileRead == false ) ) {
        //基本設定値を入れる
        DclMutFunc.DbMutSetting = false;
      }
      CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone( DiTarget );
      _DclChartGraph.SetMutZone( DclMutFunc, DclMutZone );

      //指定ビーム
      CSpecifiedBeamSetting DclBSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting( DiTarget );
      if ( ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.INIT ) && ( CMainWindowViewModel.DclAppInfo.IsFileRead == false ) ) {
        //基本設定値を入れる
        DclBSetting.SetFuncSetting( false );
      }
      _DclChartGraph.SetDesignatedBeam( DclBSetting );

      _DclChartScale.CreateGraph();
    }

    /// <summary>
    /// Each listed pitch sets DiPitch_mm and a CiLengthOffset_mm of 10. The default case sets only
    /// the pitch, so the offset keeps its previous value.
    /// </summary>
    private void SetPitch( ESensorPitch DeSensorPitch ) {
      switch ( DeSensorPitch ) {
        case ESensorPitch.MOS14:
          _DclChartGraph.DiPitch_mm = 10;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.MOS25:
          _DclChartGraph.DiPitch_mm = 20;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.MOS45:
          _DclChartGraph.DiPitch_mm = 40;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.MOS85:
          _DclChartGraph.DiPitch_mm = 80;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.BODY300:
          _DclChartGraph.DiPitch_mm = 305;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.BODY400:
          _DclChartGraph.DiPitch_mm = 405;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        case ESensorPitch.BODY500:
          _DclChartGraph.DiPitch_mm = 505;
          _DclChartGraph.CiLengthOffset_mm = 10;
          break;
        default:
          _DclChartGraph.DiPitch_mm = 10;
          break;
      }
    }
    /// <summary>
    /// Y軸(パーセント or レベル)を設定する
    /// </summary>
    private void SetYAxis() {
      //表示設定
      if ( ( this.DataContext as CIncidentLighChartViewModel ).SelectGraphYAxisType.Equals( EGraphYAxisType.YAXIS_PERCENT ) ) {
        //受光量(%)
        _DclChartGraph.IsParcent = true;
        _DclChartScale.IsParcent = true;
        ( this.DataContext as CIncidentLighChartViewModel ).IsVisiblePar = Visibility.Visible;
        ( this.DataContext as CIncidentLighChartViewModel ).IsVisibleLevel = Visibility.Hidden;
      }
      else {
        //受光量(レベル)
        _DclChartGraph.IsParcent = false;
        _DclChartScale.IsParcent = false;
        ( this.DataContext as CIncidentLighChartViewModel ).IsVisiblePar = Visibility.Hidden;
        ( this.DataContext as CIncidentLighChartViewModel ).IsVisibleLevel = Visibility.Visible;
      }
    }
    /// <summary>
    /// X軸(センサ個数 or ON/OFF距離)を設定する
    /// </summary>
    private void SetXAxis() {
      //Beam数
      if ( ( this.DataContext as CIncidentLighChartViewModel ).SelectGraphViewType.Equals( EGraphViewType.WIDTH_BEAM ) ) {
        _DclChartGraph.IsBeams = true;
      }
      else {
        _DclChartGraph.IsBeams = false;
      }
    }

    /// <summary>
    /// Sets the startup display to beam X axis, percent Y axis and thresholds from the operating
    /// range, then loads the zones. The combo index is the beam count less 1, e.g. 24 beams selects
    /// index 23; 0 beams gives -1, which clears the selection.
    /// </summary>
    private void InitGraphSet() {

      int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
      int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

      //Beam数ON/OFF距離  
      _DclChartGraph.IsBeams = true;
      //(%)レベル    
      _DclChartGraph.IsParcent = true;
      //チャートUCからの表示（受光量表示）
      _DclChartGraph.IsFromGraph = false;

      _DclChartGraph.OnThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetONThreshold( ) );
      _DclChartGraph.OffThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetOFFThreshold( ) );

      //初期値選択
      CbBeams.SelectedIndex = DiBeams - 1;//SelectedIndexに値を渡しているだけ
      this.SetZone();
      //動作範囲
      _DclChartGraph.SetPeakBottom( ( this.DataContext as CIncidentLighChartViewModel ).IsShowChecked );
    }

    //Monitor開始
    private void StartMonitoring() {
      EErrorCode _DeReturn = EErrorCode.NORMAL;

      _DclChartGraph.OnThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetONThreshold( ) );
      _DclChartGraph.OffThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange( ).GetOFFThreshold( ) );

      _DeReturn = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();  //受光量返信リクエスト
      if ( _DeReturn == EErrorCode.NORMAL ) {
        m_DclWorker.RunWorkerAsync();
      }
    }


    //受光量の取得を開始/停止する
    private void StartStopMonitoring() {
      if ( m_DclWorker.IsBusy ) {
        m_DclWorker.CancelAsync(); //受光量の取得を終了
      }
      else {
        if ( !( CMainWindowViewModel.DclAppInfo.DbIsMonitoring ) ) {
          CMainWindowViewModel.UpdateMonitorFuncDelegate( ); //connect
        }
        if ( CMainWindowViewModel.DclAppInfo.DbIsMonitoring ) {
          this.StartMonitoring(); //受光量の取得を開始
        }
      }
      
    }

    /// <summary>
    /// Resizes the graph to the viewport width less 1 and the scale to the viewport height, then
    /// redraws. An unparsable selection draws all beams, but unlike the worker it is not written
    /// back.
    /// </summary>
    private void OnScrollChanged( object sender, ScrollChangedEventArgs e ) {
      double width = this.scrollViewer1.ViewportWidth;
      double height = this.scrollViewer1.ViewportHeight;

      int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
      int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

      //表示ビーム数
      int DiSelectedBeam;
      if ( !int.TryParse( CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam, out DiSelectedBeam ) ) {
        DiSelectedBeam = DiBeams;
      }

      _DclChartGraph.DdDefaultWidth = width - 1;
      _DclChartGraph.DdDefaultHeight = height;
      _DclChartGraph.CreateGraph( DiBeams, DiSelectedBeam ); //受光量グラフ上に線を描画

      _DclChartScale.DdDefaultHeight = height;
      _DclChartScale.CreateGraph();//グラフ目盛り上に文字・線を描画
    }
    /// <summary>
    /// Only requests cancellation; the loop stops at its next check, so the worker may still be
    /// busy when this returns.
    /// </summary>
    public static void StopWorker() {
      if ( m_DclWorker != null ) {
        if ( m_DclWorker.IsBusy ) {
          m_DclWorker.CancelAsync();
        }
      }
    }

    /// <summary>
    /// True only when a worker exists and is running.
    /// </summary>
    public static bool IsWorking() {
      bool DbRet = false;
      if ( m_DclWorker != null ) {
        if ( m_DclWorker.IsBusy ) {
          DbRet = true;
        }
      }
      return DbRet;
    }

    /// <summary>
    /// Edges count as outside: a pointer at X = 0 or X = ViewportWidth returns false, as for Y.
    /// </summary>
    private bool IsToolTipView() {
      if ((Application.Current.MainWindow == null) || (Application.Current.MainWindow.IsActive == false)) {
        return false;
      }

      Point DclMousePoint = Mouse.GetPosition(scrollViewer1);
      if ( ( DclMousePoint.X <= 0 ) || ( DclMousePoint.Y <= 0 )
        || ( scrollViewer1.ViewportWidth <= DclMousePoint.X ) || ( scrollViewer1.ViewportHeight <= DclMousePoint.Y ) ) {
        return false;
      }
      return true;
    }
  }
}
