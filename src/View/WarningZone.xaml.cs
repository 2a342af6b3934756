#define LINE2
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using SDManager3.ViewModel;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.Graph;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Controls.Grids.PropertyData;


namespace SDManager3.View {
    /// <summary>
    /// WarningZone.xaml の相互作用ロジック
    /// </summary>
    public partial class CWarningZone : UserControl
    {
        private ChartGraph DclChartGraph;
        private ChartScale DclChartScale;

        private const double CANVAS_WIDTH = 500;
        private const double CANVAS_HEIGHT = 310;

        public static BackgroundWorker m_DclWorker      = null;                             //  マルチスレッド

        private bool m_DbIsDrag = false;

        private int LINE1 = 1;

        private const int HistValue = 5;
        private double m_DdChartPoint1 = 0;
        private int m_DiDrawLineNum = 0;
        private int m_DiLineNum1 = 0;

        private List<string> DlstTeachInArea = new List<string>();
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningZone() {

            InitializeComponent();
            CMainWindowViewModel.DclVmWarningZone = new CWarningZoneViewModel();

            // DataContextにViewModelを渡す
            this.DataContext = CMainWindowViewModel.DclVmWarningZone;

            CMainWindowViewModel.DclVmWarningZone.LocalizeCategory = new CWarningZoneViewModel.Localization( LocalizeCategoryHandler );
            CMainWindowViewModel.DclVmWarningZone.DrawGraphCallBack = new CWarningZoneViewModel.DrawGraph( DrawGraph );
            CMainWindowViewModel.DclVmWarningZone.GetTeachInAreaCallback = new CWarningZoneViewModel.TeachInArea( GetTeachInArea );
            CMainWindowViewModel.DclVmWarningZone.UpdateInitDelegate = new CWarningZoneViewModel.UpdateInit( StartReceivingLight );

            m_DclWorker = new BackgroundWorker();
            // Setting Start Method.
            m_DclWorker.DoWork += new DoWorkEventHandler( OnDoWorkChart );
            // Setting End Method.
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( OnRunWorkerCompletedChart );
            // Setting cancel.
            m_DclWorker.WorkerSupportsCancellation = true;

            scrollViewer1.ScrollChanged += new ScrollChangedEventHandler( OnScrollChanged );

            double DbhsWidth = scrollViewer1.ViewportWidth;
            double DbhsHeight = scrollViewer1.ViewportHeight;

            if( DbhsWidth < CANVAS_WIDTH ) {
                DbhsWidth = CANVAS_WIDTH;
            }

            if( DbhsHeight < CANVAS_HEIGHT ) {
                DbhsHeight = CANVAS_HEIGHT;
            }

            DclChartGraph = new ChartGraph( cvsChart, DbhsWidth - 10, DbhsHeight );                         // 描画関係のオブジェクトを生成
            DclChartScale = new ChartScale( cvsChartS, 60, DbhsHeight );

            InitGraphSet();

            makeShowBeamsList();

            int DiBeamsNum = getShowBeamsNum();

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
            DclChartGraph.CreateGraph( DiBeams, DiBeamsNum );                                       // 入光量評価データを描画
            DclChartScale.CreateGraph();

            // レイアウト読込用にドッキング情報を保存しておくための準備
            CMainWindowViewModel.DclVmWarningZone.SerializeCallBack = new CWarningZoneViewModel.SerializeContent( SerializeHandler );
            CMainWindowViewModel.DclVmWarningZone.LayoutResetCallBack += LayoutResetHandler;
            SDManager3.Common.Serialization.DefaultLayout.WarningZone = new DockSiteLayoutSerializer().SaveToString( DockSideInside );
            string DstLayoutFile = SDManager3.Common.Serialization.CurrentLayout.WarningZone;

            if( DstLayoutFile != null ) {
                new DockSiteLayoutSerializer().LoadFromString( DstLayoutFile, DockSideInside );
            }

            // 最初の列幅を調整
            //   どのようにしてXAML側で指定したらよいかわからないため・・・
            ( propGrid as TreeListView ).Columns[0].Width = new GridLength( 180 );
        }

        /// <summary>
        /// ピッチの設定
        /// </summary>
        /// <param name="DeSensorPitch"></param>
        private void SetPitch( ESensorPitch DeSensorPitch ) {
            switch( DeSensorPitch ) {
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
        /// 入光量評価の開始
        /// </summary>
        public void StartReceivingLight() {

            if( CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL ) {
                if( !m_DclWorker.IsBusy ) {
                    // ６２Ｈ（入光量レベル取得）をコマンド送信
                    EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if( DeErrorCode == EErrorCode.NORMAL ) {
                        int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
 #if LINE2
                        InitTeachInAreaList( DiBeams );
 #endif
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// 入光量評価データ取得処理
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnDoWorkChart( Object DclSender, DoWorkEventArgs DclEvent ) {

            System.Threading.Thread.Sleep( 1000 );

            // キャンセル要求が出るまで回り続ける
            while( !m_DclWorker.CancellationPending ) {

                int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

                  // ６２Ｈ（入光量レベル取得）のデータ取得
                  CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                  EErrorCode DeErrorCode = GetIncidentLightLv( out DclIncidentLightLv );

                  if( DeErrorCode == EErrorCode.NORMAL ) {
                      this.Dispatcher.Invoke( DispatcherPriority.Normal, (Action)( () => {

                          DclChartGraph.SetIncidentLightData( DclIncidentLightLv ); // 入光量評価データを描画

                          // ToolTip表示
                          if( IsToolTipView() ) {
                              Point DclMousePoint = Mouse.GetPosition( cvsChart );
                              ChartGraph.ToolTipInfo DclInfo = new ChartGraph.ToolTipInfo();
                              if( DclChartGraph.GetToolTipInfo( DclMousePoint.X, DclInfo ) ) {
                                  DclTooTip.ViewToolTip( DclMousePoint, DclInfo );
                              }
                          } else {
                              DclTooTip.IsClose();
                          }

                          int DiSelectedGraphBeam = 0;
                          bool DbFlg = int.TryParse( ( this.DataContext as CWarningZoneViewModel ).SelectedGraphBeam, out DiSelectedGraphBeam );
                          if( !DbFlg ) {
                              DiSelectedGraphBeam = DiBeams; ;
                              ( this.DataContext as CWarningZoneViewModel ).SelectedGraphBeam = DiSelectedGraphBeam.ToString( "D" );
                          }

                          DclChartGraph.CreateGraph( DiBeams, DiSelectedGraphBeam );                // 入光量評価データを描画
                          DclChartScale.CreateGraph();

 #if LINE2
                          if( ( this.DataContext as CWarningZoneViewModel ).isDesignateChart ) {

                              if( ( this.DataContext as CWarningZoneViewModel ).SelectWarningZoneType
                                    != EWarningZoneType.ENABLED_UPPER ) {

                                  DclChartGraph.CreateLineForChartOfBeamNum(
                                            m_DiLineNum1 + 1, LINE1, DiBeams
                                  );
                              } else {
                                  DclChartGraph.CreateLineForChartOfBeamNum(
                                             m_DiLineNum1, LINE1, DiBeams
                                  );
                              }
                          }
 #endif
                      } ) );
                  }
                System.Threading.Thread.Sleep( 50 );
            }
        }


        /// <summary>
        /// 入光量評価データ取得
        /// </summary>
        /// <param name="outDclIncidentLightLv"></param>
        /// <returns></returns>
        private EErrorCode GetIncidentLightLv( out CIncidentLightLv outDclIncidentLightLv ) {
            EErrorCode DeErrorCode;

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

            // ６２Ｈ（入光量レベル取得）のデータ取得
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv( DiSelectChannel );
            DeErrorCode = outDclIncidentLightLv.GetErrorCode();

            if( DeErrorCode == EErrorCode.NORMAL ) {

                COperatingRange  DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();

                int DiBeamsNum = 0;
                int[] DiLightLv = new int[250];         // 入光量判定値を変換したデータ
                DiLightLv = outDclIncidentLightLv.GetIncidentLightLv();

            #if LINE2
              lock( DlstTeachInArea ) {
                if( DlstTeachInArea.Count != DiBeams ) {
                    InitTeachInAreaList( DiBeams );
                }

                // 入光量判定値を変換
                for( DiBeamsNum = 0; DiBeamsNum < DiBeams; DiBeamsNum++ ) {

                    if( ( DiLightLv[DiBeamsNum] <= int.Parse( DclOperatingRange.GetOFFThreshold() ) ) ) {

                        DlstTeachInArea.RemoveAt( DiBeamsNum );
                        DlstTeachInArea.Insert( DiBeamsNum, "1" );
                    }

                    if( ( DiLightLv[DiBeamsNum] > int.Parse( DclOperatingRange.GetOFFThreshold() ) ) ) {

                        DlstTeachInArea.RemoveAt( DiBeamsNum );
                        DlstTeachInArea.Insert( DiBeamsNum, "0" );
                    }
                }
              }
             #endif
            }

            return DeErrorCode;
        }

        private void InitTeachInAreaList( int DiBeams ) {
            lock( DlstTeachInArea ) {
                if( DlstTeachInArea != null ) {
                    DlstTeachInArea.Clear();
                }
                for( int i = 0; i < DiBeams; i++ ) {
                    DlstTeachInArea.Add( "0" );
                }
            }
        }

        /// <summary>
        /// 入光量評価正常終了
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnRunWorkerCompletedChart( Object DclSender, RunWorkerCompletedEventArgs DclEvent ) {

            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;
            if( m_DclWorker.IsBusy ) {
                m_DclWorker.Dispose();
            }

            DclWarningZoneViewModel.IsSetManual = true;  // 手動による入切設定のみ可（読み出しボタンを可にする）
            DclWarningZoneViewModel.IsSetTeach = false;  // 教示による入切設定不可（読み出しボタンを不可にする）
            DclTooTip.IsClose();
        }

        /// <summary>
        /// ゾーンの描画
        /// </summary>
        private void DrawZone() {

            // 選択チャンネル取得
            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
            // 固定ブランキングゾーンに関する情報のDB取得
            CFixBlankingFunc DclFixBlankint = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            Common.Data.CFixBlanking DclFixBlanking0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0( DiSelectChannel );
            Common.Data.CFixBlanking DclFixBlanking1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1( DiSelectChannel );
            Common.Data.CFixBlanking DclFixBlanking2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2( DiSelectChannel );

            // 固定ブランキングゾーンの描画
            DclChartGraph.SetFixBlankZone( DclFixBlankint, DclFixBlanking0, DclFixBlanking1, DclFixBlanking2 );

            // フローティングブランキングゾーンに関する情報のDB取得
            CFltBlankingFunc DclFltBlankandFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0( DiSelectChannel );

            if( CMainWindowViewModel.DbFltFunc[DiSelectChannel] ||
                CMainWindowViewModel.DbReducedFunc[DiSelectChannel] ) {
                DclFltBlanking.SetFuncSetting( true );
            } else {
                DclFltBlanking.SetFuncSetting( false );
            }

            // フローティングブランキングゾーンの描画
            DclChartGraph.SetFltBlankZone( DclFltBlankandFunc, DclFltBlanking );

            // 分解能低減ゾーンの描画
            DclChartGraph.SetReducedResolutionZone(
                CMainWindowViewModel.DbReducedFunc[DiSelectChannel]
            );

            // 存在検知ゾーンに関する情報のDB取得
            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc( DiSelectChannel );

            // 存在検知ゾーンの描画
            DclChartGraph.SetWarningZone( DclWarningZoneFunc, DiBeamsNum );

            // ミューティングゾーンに関する情報のDB取得
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone( DiSelectChannel );

            // ミューティングゾーンの描画
            DclChartGraph.SetMutZone( DclMutFunc, DclMutZone );

            // 指定光軸オフセット出力設定に関する情報のDB取得
            CSpecifiedBeamSetting  DclSpecifiedBeamsSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting( DiSelectChannel );

            // 指定光軸オフセット出力ぞーんの描画
            DclChartGraph.SetDesignatedBeam( DclSpecifiedBeamsSetting );
        }

        /// <summary>
        /// 指定チャートの描画
        /// </summary>
        private void DrawGraph() {

            // 選択チャンネル取得
            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;

            // ピッチに関する情報のDB取得
            ESensorPitch DePitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).GetPitch();
            // ピッチの設定
            SetPitch( DePitch );


            // ゾーン描画
            DrawZone();

            // 入光量評価データを描画
            bool DbFlg = false;
            int DiSelectedGraphBeam = 0;
            DbFlg = int.TryParse( DclWarningZoneViewModel.SelectedGraphBeam, out DiSelectedGraphBeam );
            if( DbFlg ) {
                if( DiSelectedGraphBeam == 0 ) {
                    DiSelectedGraphBeam = DiBeams;
                    DclWarningZoneViewModel.SelectedGraphBeam = DiBeams.ToString( "D" );
                }
                DclChartGraph.CreateGraph( DiBeams, DiSelectedGraphBeam );
                DclChartScale.CreateGraph();

                if( m_DclWorker.IsBusy ) {
                    InitTeachInAreaList( DiBeams );

                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeErrorCode = GetIncidentLightLv( out DclIncidentLightLv );

                    if( DeErrorCode == EErrorCode.NORMAL ) {
                        DclChartGraph.SetIncidentLightData( DclIncidentLightLv ); // 入光量評価データを描画
                        int DiBeamsNum = getShowBeamsNum();
                        DclChartGraph.CreateGraph( DiBeams, DiBeamsNum );
                    }

                }

            }
           #if LINE2
            if( CMainWindowViewModel.DclVmWarningZone.IsDesignateChart && ( DclWarningZoneViewModel.SelectWarningZoneType != EWarningZoneType.DISABLED ) ) {

                if( DclWarningZoneViewModel.SelectWarningZoneType != EWarningZoneType.ENABLED_UPPER ) {

                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                        int.Parse( DclWarningZoneViewModel.SelectedTopBeam ) + 1, LINE1, DiBeams );
                    m_DiLineNum1 = int.Parse( DclWarningZoneViewModel.SelectedTopBeam );
                } else {
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                        int.Parse( DclWarningZoneViewModel.SelectedBottomBeam ), LINE1, DiBeams );
                    m_DiLineNum1 = int.Parse( DclWarningZoneViewModel.SelectedBottomBeam );
                }
            } else {
                DclChartGraph.RemoveLineForChart( LINE1 );
            }
        #endif            
        }

        /// <summary>
        /// グラフの初期設定
        /// </summary>
        private void InitGraphSet() {

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

            SetXAxis();

            DclChartGraph.IsBeams = true;

            SetYAxis();

            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;

            DclChartGraph.IsFromGraph = false;

            // ON/OFF閾値
            DclChartGraph.OnThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold() );
            DclChartGraph.OffThreshold = int.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold() );

            // ゾーン描画
            DrawZone();

            DclChartGraph.SetPeakBottom( false );
        }

        #region 教示エリア格納用Delegate
        /// <summary>
        /// 教示エリアの取得
        /// </summary>
        /// <returns></returns>
        private List<string> GetTeachInArea() {
            lock( DlstTeachInArea ) {
                return new List<string>( DlstTeachInArea );
            }
        }
        #endregion

        /// <summary>
        /// 指定光軸オフセット出力機能　有 選択時
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void onDesigneChartChecked( object DclSender, EventArgs DclEvent ) {

            // 選択チャンネル取得
            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;



            if( DclWarningZoneViewModel.SelectWarningZoneType == EWarningZoneType.ENABLED_UPPER ) {
                if( DclWarningZoneViewModel.SelectedBottomBeam == null ) {
                    DclWarningZoneViewModel.SelectedBottomBeam = "0";
                }

                int DiListNum = int.Parse( DclWarningZoneViewModel.SelectedBottomBeam );
                if( DiListNum == 0 ) {
                    DclWarningZoneViewModel.SelectedBottomBeam = DiBeams.ToString();
                    DiListNum = DiBeams;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum( DiListNum , LINE1, DiBeams );
                m_DiLineNum1 = DiListNum;
            } else {
                if( DclWarningZoneViewModel.SelectedTopBeam == null ) {
                    DclWarningZoneViewModel.SelectedTopBeam = "0";
                }

                int DiListNum = int.Parse( DclWarningZoneViewModel.SelectedTopBeam );

                if( DiListNum == 0 ) {
                    DclWarningZoneViewModel.SelectedTopBeam = "1";
                    DiListNum = 1;
                }

                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum( DiListNum + 1, LINE1, DiBeams );
                m_DiLineNum1 = DiListNum;
            }

            if( int.Parse( DclWarningZoneViewModel.SelectedGraphBeam ) <= 0 ) {
                DclWarningZoneViewModel.SelectedGraphBeam = "1";
            }
        }

        /// <summary>
        /// 指定光軸オフセット出力機能　無 選択時
        /// </summary>
        /// <param name="DclObject"></param>
        /// <param name="DclEvent"></param>
        private void onDesigneChartUnchecked(Object DclObject, EventArgs DclEvent ) {
            DclChartGraph.RemoveLineForChart( LINE1 );
        }


        private void onChangedBeamsNum( object DclObject, SelectionChangedEventArgs DclEvent ) {
            // The combo box is bound, so it first selects when the DataContext is set, before the
            // constructor has created the chart; there is nothing to redraw yet.
            if( DclChartGraph == null ) return;

            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;
            int DiBeamsNum = getShowBeamsNum();

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

            DclChartGraph.CreateGraph( DiBeams, DiBeamsNum );                // 入光量評価データを描画
            DclChartScale.CreateGraph();
            CreateDesignatedLine();
        }

        /// <summary>
        /// チャートのレンジ切り替え
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void onSelectRangeX( object DclSender, SelectionChangedEventArgs DclEvent ) {
            // The combo box is bound, so it first selects when the DataContext is set, before the
            // constructor has created the chart; there is nothing to redraw yet.
            if( DclChartGraph == null ) return;

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

            // Ｘ軸の設定
            SetXAxis();

            int DiBeamsNum = getShowBeamsNum();
            DclChartGraph.CreateGraph( DiBeams, DiBeamsNum );                // 入光量評価データを描画
            DclChartScale.CreateGraph();
            CreateDesignatedLine();
        }

        /// <summary>
        /// Ｘ軸の設定
        /// </summary>
        private void SetXAxis() {
            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;

            if( DclWarningZoneViewModel != null ) {
                if( DclWarningZoneViewModel.SelectGraphViewType == EGraphViewType.WIDTH_BEAM ) {
                    DclChartGraph.IsBeams = true;
                    DclChartGraph.bIsAreaChanged = true;
                } else {
                    DclChartGraph.IsBeams = false;
                    DclChartGraph.bIsAreaChanged = true;
                }
            }

        }

        /// <summary>
        /// Ｙ軸の設定
        /// </summary>
        private void SetYAxis() {

            DclChartGraph.IsParcent = false;
            DclChartScale.IsParcent = false;

        }

        /// <summary>
        /// 描画光軸数プルダウンの作成
        /// </summary>
        private void makeShowBeamsList() {
            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;
            List<string> DlstCBBeams = new List<string>();
            int i;

            for( i = 1; i <= DiBeams; i++ ) {
                DlstCBBeams.Add( i.ToString() );
            }

            DclWarningZoneViewModel.ListBeams = DlstCBBeams;
        }

        /// <summary>
        /// 描画光軸数の取得
        /// </summary>
        /// <returns></returns>
        private int getShowBeamsNum() {
            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;
            int Index;

            bool DiRet = false;
 
            int DiBeamsNum = 0;

            if( CbBeams.SelectedIndex >= 0 ) {
                DiRet = int.TryParse( DclWarningZoneViewModel.ListBeams[CbBeams.SelectedIndex], out Index );
                if( DiRet ) {
                    DiBeamsNum = Index;
                } else {
                    DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(
                        CMainWindowViewModel.DclAppInfo.DISelectChannel
                    ).DiBeamsNum;
                }
            } else {
                DiBeamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(
                    CMainWindowViewModel.DclAppInfo.DISelectChannel
                ).DiBeamsNum;
            }
        
            CbBeams.SelectedIndex = DiBeamsNum - 1;

            return DiBeamsNum;
        }

        /// <summary>
        /// チャートの大きさを可変させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScrollChanged( object sender, ScrollChangedEventArgs e ) {

            // チャートのWidthを変更
            double dbWidth = scrollViewer1.ViewportWidth;
            double dbHeight = scrollViewer1.ViewportHeight;

            int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

            int DiBeamsNum = getShowBeamsNum();

            DclChartGraph.DdDefaultWidth = dbWidth - 1;
            DclChartGraph.DdDefaultHeight = dbHeight;
            DclChartGraph.CreateGraph( DiBeams, DiBeamsNum );                // 入光量評価データを描画

            DclChartScale.DdDefaultHeight = dbHeight;
            DclChartScale.CreateGraph();

            CreateDesignatedLine();
        }
        #region ドッキングパネル＆レイアウト
        /// <summary>
        /// レイアウトの初期化を行うハンドラメソッド
        /// </summary>
        private void LayoutResetHandler() {

            new DockSiteLayoutSerializer().LoadFromString( SDManager3.Common.Serialization.DefaultLayout.WarningZone, DockSideInside );
        }

        /// <summary>
        /// レイアウト情報のシリアライズを行うハンドラメソッド
        /// </summary>
        private void SerializeHandler() {

            DockSiteLayoutSerializer DclDockSiteLayoutSerializer = new DockSiteLayoutSerializer();
            DclDockSiteLayoutSerializer.SerializationBehavior = DockSiteSerializationBehavior.ToolWindowsOnly;

            SDManager3.Common.Serialization.CurrentLayout.WarningZone = new DockSiteLayoutSerializer().SaveToString( DockSideInside );
        }

        /// <summary>
        /// ドッキングウィンドウが自動非表示化されるときに呼び出されるハンドラメソッドです。
        /// </summary>
        /// <remarks>
        /// 自動非表示になっているツールウィンドウの非表示時のサイズを設定します。
        /// </remarks>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントに関する情報を格納している DockingWindowsAutoHidingEventArgs</param>
        private void InsideAutoHideHandler( object sender, DockingWindowsAutoHidingEventArgs e ) {
            Size DclSize = new Size();

            foreach( DockingWindow dockingWindow in e.Windows ) {

                if( dockingWindow.Name == "Property" ) {
                    DclSize.Width = 300;
                    DclSize.Height = ( ( sender as DockSite ).ActualHeight );
                    for( int i = 0; i < 2; i++ ) {
                        if( ( sender as DockSite ).ToolWindows[i].Name == "Property" ) {
                            ( sender as DockSite ).ToolWindows[i].ContainerAutoHideSize = DclSize;
                        }
                    }

                }
            }
        }
        #endregion ドッキングパネル＆レイアウト

        /// <summary>
        /// プロパティ名の和訳化
        /// </summary>
        private void LocalizeCategoryHandler() {

            PropertyModelCollection DclPropertyModelCollection = new PropertyModelCollection();

            for( int i = 0; i < propGrid.Properties.Count; i++ ) {
                DclPropertyModelCollection.Add( propGrid.Properties[i] );
            }

            propGrid.Properties.Clear();

            for( int i = 0; i < DclPropertyModelCollection.Count; i++ ) {
                propGrid.Properties.Add( DclPropertyModelCollection[i] );
            }
        }

        /// <summary>
        /// キャンバス内でMouseDownイベントが発生した際のハンドラ
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseDown( object DclSender, MouseEventArgs DclMouseEvent ) {

            if( CMainWindowViewModel.DclVmWarningZone.IsDesignateChart ) {

                Canvas DclTempCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition( DclTempCanvas );

                if( ( DclPoint.X - m_DdChartPoint1 < 5 ) && ( DclPoint.X - m_DdChartPoint1 > -5 ) ) {
                    DclTempCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclPoint.X;
                    m_DiDrawLineNum = LINE1;
                }

                if( ( DclSender as Canvas != null ) && CMainWindowViewModel.DclVmWarningZone.IsDesignateChart ) {
                    m_DbIsDrag = true;
                    ( DclSender as Canvas ).CaptureMouse();
                }
            }
        }

        /// <summary>
        /// キャンバス内でMouseUpイベントが発生した際のハンドラ
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseUp( object DclSender, MouseEventArgs DclMouseEvent ) {

            if( CMainWindowViewModel.DclVmWarningZone.IsDesignateChart ) {

                int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

                CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;


                Canvas DclTempCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition( DclTempCanvas );

                if( m_DbIsDrag ) {
                    if( m_DiDrawLineNum == LINE1 ) {
                        int DiBeamsNum = DclChartGraph.GetCreateLineForChartNum( DclPoint.X, DiBeams );

                        switch( CMainWindowViewModel.DclVmWarningZone.SelectWarningZoneType ) {
                        case EWarningZoneType.ENABLED_UPPER:
                            if( DiBeamsNum < DiBeams ) {
                                DiBeamsNum++;
                            }
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                                DiBeamsNum, LINE1, DiBeams );
                            m_DiLineNum1 = DiBeamsNum;
                            break;
                        case EWarningZoneType.ENABLED_LOWER:
                            if( DiBeamsNum == 0 ) {
                                DiBeamsNum = 1;
                            }
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                                DiBeamsNum + 1, LINE1, DiBeams );
                            m_DiLineNum1 = DiBeamsNum;
                            break;
                        }
                    }
                    switch( CMainWindowViewModel.DclVmWarningZone.SelectWarningZoneType ) {
                    case EWarningZoneType.ENABLED_UPPER:
                        CMainWindowViewModel.DclVmWarningZone.SelectedBottomBeam = m_DiLineNum1.ToString(); break;
                    case EWarningZoneType.ENABLED_LOWER:
                        CMainWindowViewModel.DclVmWarningZone.SelectedTopBeam = m_DiLineNum1.ToString(); break;
                    }
                    m_DiDrawLineNum = 0;
                    DclTempCanvas.ReleaseMouseCapture();
                    DclTempCanvas.Cursor = null;
                    m_DbIsDrag = false;
                }
            }
        }

        /// <summary>
        /// キャンバス内でMouseMoveイベントが発生した際のハンドラ
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseMove( object DclSender, MouseEventArgs DclMouseEvent ) {

            if( CMainWindowViewModel.DclVmWarningZone.IsDesignateChart ) {

                Canvas DclTempCanvas = DclSender as Canvas;
                Point DclMousePoint = DclMouseEvent.GetPosition( DclTempCanvas );

                if( !m_DbIsDrag ) {

                    if( ( DclMousePoint.X - m_DdChartPoint1 < 5 ) && ( DclMousePoint.X - m_DdChartPoint1 > -5 ) ) {
                        DclTempCanvas.Cursor = Cursors.Cross;
                    } else {
                        DclTempCanvas.Cursor = null;
                    }
                } else {

                    int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;

                    if( m_DiDrawLineNum == LINE1 ) {
                        int DiBeamsNum = DclChartGraph.GetCreateLineForChartNum( DclMousePoint.X, DiBeams );

                        switch( CMainWindowViewModel.DclVmWarningZone.SelectWarningZoneType ) {
                        case EWarningZoneType.ENABLED_UPPER:
                            if( DiBeamsNum < DiBeams ) {
                                DiBeamsNum++;
                            }
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                                DiBeamsNum, LINE1, DiBeams );
                            m_DiLineNum1 = DiBeamsNum;
                            break;
                        case EWarningZoneType.ENABLED_LOWER:
                            if( DiBeamsNum == 0 ) {
                                DiBeamsNum = 1;
                            }
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                                DiBeamsNum + 1, LINE1, DiBeams );
                            m_DiLineNum1 = DiBeamsNum;
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// ToolTipを表示する座標にマウスがあるか
        /// </summary>
        /// <returns></returns>
        private bool IsToolTipView() {
            if( Application.Current.MainWindow == null || !Application.Current.MainWindow.IsActive ) return false;

            Point DclPoint = Mouse.GetPosition( scrollViewer1 );

            if( DclPoint.X <= 0 ||
                DclPoint.Y <= 0 ||
                DclPoint.X >= scrollViewer1.ViewportWidth ||
                DclPoint.Y >= scrollViewer1.ViewportHeight ) {
                return false;
            } else {
                return true;
            }
        }

        private void CreateDesignatedLine() {
            if( CMainWindowViewModel.DclVmWarningZone.IsDesignateChart ) {

                int DiSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiSelectChannel ).DiBeamsNum;
                CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;

                if( DclWarningZoneViewModel.SelectWarningZoneType
                    != EWarningZoneType.ENABLED_UPPER ) {
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                        int.Parse( DclWarningZoneViewModel.SelectedTopBeam ) + 1, LINE1, DiBeams );
                    m_DiLineNum1 = int.Parse( DclWarningZoneViewModel.SelectedTopBeam );

                } else {
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(
                        int.Parse( DclWarningZoneViewModel.SelectedBottomBeam ), LINE1, DiBeams );
                    m_DiLineNum1 = int.Parse( DclWarningZoneViewModel.SelectedBottomBeam );
                }
            }
        }

        private void OnSelectWarningZoneType( object sender, SelectionChangedEventArgs e ) {

            CWarningZoneViewModel DclWarningZoneViewModel = (CWarningZoneViewModel)this.DataContext;

            DclWarningZoneViewModel.OnChangedFunc( CMainWindowViewModel.DclVmWarningZone.SelectWarningZoneType );
            DclWarningZoneViewModel.IsDesignateChart = false;
            DclWarningZoneViewModel.IsEnableAreaSetChart = true;
        }

        /// <summary>
        /// スレッドの停止
        /// </summary>
        public static void StopWorkerThred() {

            // 入光量レベルの取得停止コマンドを送信
            EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();

            // スレッドに終了を指示する
            m_DclWorker.CancelAsync();
        }
    }
}
