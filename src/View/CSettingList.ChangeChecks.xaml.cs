/*
 * Builds the settings-list window's layout in code and holds the per-item checks that say whether
 * a setting differs between two sources. One source is a string kept in CIFUData, parsed by a
 * fresh CFixBlanking, CMutFunc, CMutZone, CWarningZoneFunc, CFltBlanking or CFltBlankingFunc. The
 * other is the matching value in the CSettingParameter passed in or, for two blanking items, a
 * static field of CMainWindowViewModel. Each check re-parses its string on every call and keeps no
 * state, so the checks can run in any order and any number of times. Each returns true only when
 * the two values differ.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SDManager3.Common.Settings;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;
using SDManager3.Common.Data;

namespace SDManager3.View
{
	/// <summary>
	/// 設定値一覧
	/// </summary>
	public partial class CSettingList : Window
	{
        /// <summary>
        /// Set on the first InitializeComponent call, so later calls return at once instead of
        /// rebuilding the grid and attaching each Click handler a second time.
        /// </summary>
        private bool _contentLoaded;
        /// <summary>
        /// Its four GridView columns bind DstrChannel, DstrFunc, DstrParameter and DstrValue, so
        /// each item placed in the list must expose those property names or its cells stay empty.
        /// </summary>
        internal ListView ListParam;
        /// <summary>
        /// OK, Save and Cancel in that order; all three are null until InitializeComponent has run,
        /// and only button1 carries bindings, which resolve against the window's DataContext.
        /// </summary>
        internal Button button1, button2, button3;

        /// <summary>
        /// 画面レイアウトを構築します
        /// </summary>
        public void InitializeComponent()
        {
            if ( _contentLoaded )
            {
                return;
            }
            _contentLoaded = true;

            Grid root = new Grid();
            root.RowDefinitions.Add( new RowDefinition() );
            root.RowDefinitions.Add( new RowDefinition { Height = GridLength.Auto } );

            ListParam = new ListView();
            GridView gridView = new GridView();
            gridView.Columns.Add( new GridViewColumn { Header = "Channel", DisplayMemberBinding = new System.Windows.Data.Binding( "DstrChannel" ) } );
            gridView.Columns.Add( new GridViewColumn { Header = "Function", DisplayMemberBinding = new System.Windows.Data.Binding( "DstrFunc" ) } );
            gridView.Columns.Add( new GridViewColumn { Header = "Parameter", DisplayMemberBinding = new System.Windows.Data.Binding( "DstrParameter" ) } );
            gridView.Columns.Add( new GridViewColumn { Header = "Value", DisplayMemberBinding = new System.Windows.Data.Binding( "DstrValue" ) } );
            ListParam.View = gridView;
            Grid.SetRow( ListParam, 0 );
            root.Children.Add( ListParam );

            StackPanel buttonPanel = new StackPanel();
            buttonPanel.Orientation = Orientation.Horizontal;
            buttonPanel.HorizontalAlignment = HorizontalAlignment.Right;
            Grid.SetRow( buttonPanel, 1 );

            button1 = new Button { Content = "OK", Margin = new Thickness( 4 ), MinWidth = 80 };
            button1.Click += OnClickOK;
            // OK writes: shown only for Write, enabled only when the view model allows the write.
            button1.SetBinding( Button.IsEnabledProperty, "IsWriteEnable" );
            button1.SetBinding( Button.VisibilityProperty, "IsWriteVisible" );
            buttonPanel.Children.Add( button1 );

            button2 = new Button { Content = "Save", Margin = new Thickness( 4 ), MinWidth = 80 };
            button2.Click += OnClickSave;
            buttonPanel.Children.Add( button2 );

            button3 = new Button { Content = "Cancel", Margin = new Thickness( 4 ), MinWidth = 80 };
            button3.Click += OnClickCancel;
            buttonPanel.Children.Add( button3 );

            root.Children.Add( buttonPanel );

            this.Content = root;
        }

        /// <summary>
        /// フィックスブランキング機能における最高照射レベルビーム番号を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiTarget">ミューティング・オーバーライドセンサタイプ</param>
        /// <param name="DiFixBlankingArea">Fixブランキングのエリア番号( 0 ～ 2 )</param>
        /// <returns>最高照射レベルビーム番号を変更した場合、trueを返す</returns>
        private bool IsChangedDFixBlankingUpperBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel,
                                                    int DiTarget, int DiFixBlankingArea )
        {
            // Compares one fix blanking area's highest-level beam from two sources: the CIFUData
            // string, parsed by a fresh CFixBlanking, and DclSettingParameter. DiTarget picks the
            // sensor entry and DiFixBlankingArea picks the area.
            bool bChanged = false;                      //配列変更フラグ

            string strSetFixBlankingHighest;                                     //フィックスブランキング機能における最高照射レベルビーム番号
            // Built for DiTarget on every call; it holds nothing useful until a case below passes
            // it a string through RefreshData.
            Common.Data.CFixBlanking fixBlank = new Common.Data.CFixBlanking( DiTarget );
            // Stays "" when DiFixBlankingArea is outside 0 to 2, because the default case neither
            // loads the parser nor reads DclSettingParameter; the result then depends on what an
            // unloaded CFixBlanking returns from GetHighestLvBeam.
            string fixBlankHighest = "";

            // ---------------------------------------------
            // Fixブランキング機能における最高照射レベルビーム番号
            // ---------------------------------------------
            switch ( DiFixBlankingArea )
            {
                // Each area number pairs its own CIFUData string (DstrFixBlanking0, 1 or 2) with
                // the matching GetFixBlanking_n getter, so both sides describe the same area; a
                // new area needs both halves added to its case.
                case 0:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking0[ DiTarget ] );
                    fixBlankHighest = ( DclSettingParameter.GetFixBlanking_0( DiTarget ).GetHighestLvBeam() );
                    break;
                case 1:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking1[ DiTarget ] );
                    fixBlankHighest = ( DclSettingParameter.GetFixBlanking_1( DiTarget ).GetHighestLvBeam() );
                    break;
                case 2:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking2[ DiTarget ] );
                    fixBlankHighest = ( DclSettingParameter.GetFixBlanking_2( DiTarget ).GetHighestLvBeam() );
                    break;
                default:
                    break;
            }

            // String != compares by value with ordinal rules, so "05" against "5" counts as a
            // change; both sources must use the same text format.
            strSetFixBlankingHighest = fixBlank.GetHighestLvBeam();
            if ( strSetFixBlankingHighest != fixBlankHighest )
            {
                bChanged = true;
            }

            return bChanged;
        }
        /// <summary>
        /// キュビクルモニタ機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiTarget">ミューティング・オーバーライドセンサタイプ</param>
        /// <param name="DiFixBlankingArea">Fixブランキングのエリア番号( 0 ～ 2 )</param>
        /// <returns>キュビクルモニタ機能設定を変更した場合、trueを返す</returns>
        private bool IsChangedDFixBlankingMonitor( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel,
                                                    int DiTarget, int DiFixBlankingArea )
        {
            // Same steps as the upper-beam check, but reads the cubicle monitor setting, an
            // EFixMonFuncSetting, for the selected fix blanking area.
            bool bChanged = false;                      //配列変更フラグ

            EFixMonFuncSetting setFixMonFuncSetting;                                     //フィックスブランキング機能のキュビクルモニタ機能設定
            Common.Data.CFixBlanking fixBlank = new Common.Data.CFixBlanking( DiTarget );
            // LOCKOUT is only the fallback for an area number outside 0 to 2, where no case runs
            // and the parser is never loaded.
            EFixMonFuncSetting fixMonFuncSetting = EFixMonFuncSetting.LOCKOUT;

            // ---------------------------------------------
            // Fixブランキング機能におけるキュビクルモニタ機能設定
            // ---------------------------------------------
            switch ( DiFixBlankingArea )
            {
                // Area 0 reads DstrFixBlanking0 and GetFixBlanking_0, and the other cases follow
                // the same pairing, so the stored and pending settings always come from the same
                // area.
                case 0:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking0[ DiTarget ] );
                    fixMonFuncSetting = ( DclSettingParameter.GetFixBlanking_0( DiTarget ).GetFixMonFuncSetting() );
                    break;
                case 1:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking1[ DiTarget ] );
                    fixMonFuncSetting = ( DclSettingParameter.GetFixBlanking_1( DiTarget ).GetFixMonFuncSetting() );
                    break;
                case 2:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking2[ DiTarget ] );
                    fixMonFuncSetting = ( DclSettingParameter.GetFixBlanking_2( DiTarget ).GetFixMonFuncSetting() );
                    break;
                default:
                    break;
            }

            // Any two different enum members count as a change; there is no partial match between
            // members.
            setFixMonFuncSetting = fixBlank.GetFixMonFuncSetting();
            if ( setFixMonFuncSetting != fixMonFuncSetting )
            {
                bChanged = true;
            }

            return bChanged;

        }

        /// <summary>
        /// フィックスブランキング機能における入力アップ（下側）ビームステータスエリア信号設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiTarget">ミューティング・オーバーライドセンサタイプ</param>
        /// <param name="DiFixBlankingArea">Fixブランキングのエリア番号( 0 ～ 2 )</param>
        /// <returns></returns>
        private bool IsChangedDFixBlankingAllowableLower( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel,
                                                    int DiTarget, int DiFixBlankingArea )
        {
            // Compares the lower-level allowable beam setting, an EAllowBeamSetting, of one fix
            // blanking area; it differs from the upper-level check below only in the getter called
            // on each side.
            bool bChanged = false;                      //配列変更フラグ

            EAllowBeamSetting setAllowBeam;                                     //フィックスブランキング機能の入力アップ（下側）ビームステータスエリア信号設定
            Common.Data.CFixBlanking fixBlank = new Common.Data.CFixBlanking( DiTarget );
            // ALLOW_BEAM_1 is kept only when DiFixBlankingArea falls outside 0 to 2; the parser
            // then stays unloaded.
            EAllowBeamSetting allowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1;

            // ---------------------------------------------
            // Fixブランキング機能における入力アップ（下側）ビームステータスエリア信号設定
            // ---------------------------------------------
            switch ( DiFixBlankingArea )
            {
                // Each case loads the parser from that area's CIFUData string and, in the same
                // step, reads the pending value for the same area.
                case 0:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking0[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_0( DiTarget ).GetLowerLvAllowBeamSetting() );
                    break;
                case 1:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking1[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_1( DiTarget ).GetLowerLvAllowBeamSetting() );
                    break;
                case 2:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking2[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_2( DiTarget ).GetLowerLvAllowBeamSetting() );
                    break;
                default:
                    break;
            }

            // Reads the lower-level value; it must stay paired with GetLowerLvAllowBeamSetting on
            // the pending side, or lower and upper settings would be compared against each other.
            setAllowBeam = fixBlank.GetLowerLvAllowBeamSetting();
            if ( setAllowBeam != allowBeamSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }
        /// <summary>
        /// フィックスブランキング機能における入力アップ（上側）ビームステータスエリア信号設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiTarget">ミューティング・オーバーライドセンサタイプ</param>
        /// <param name="DiFixBlankingArea">Fixブランキングのエリア番号( 0 ～ 2 )</param>
        /// <returns>入力アップ（上側 ）ビームステータスエリア信号設定を変更した場合、trueを返す</returns>
        private bool IsChangedDFixBlankingAllowableUpper( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel,
                                                    int DiTarget, int DiFixBlankingArea )
        {
            // Upper-level counterpart of the check above, comparing GetUpperLvAllowBeamSetting
            // from the parsed CIFUData string and from DclSettingParameter.
            bool bChanged = false;                      //配列変更フラグ

            EAllowBeamSetting setAllowBeam;                                     //フィックスブランキング機能の入力アップ（上側）ビームステータスエリア信号設定
            Common.Data.CFixBlanking fixBlank = new Common.Data.CFixBlanking( DiTarget );
            // Fallback used only for an area number outside 0 to 2.
            EAllowBeamSetting allowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1;

            // ---------------------------------------------
            // Fixブランキング機能における入力アップ（上側）ビームステータスエリア信号設定
            // ---------------------------------------------
            switch ( DiFixBlankingArea )
            {
                // Area 0 pairs DstrFixBlanking0 with GetFixBlanking_0; cases 1 and 2 follow the
                // same pattern for their own areas.
                case 0:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking0[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_0( DiTarget ).GetUpperLvAllowBeamSetting() );
                    break;
                case 1:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking1[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_1( DiTarget ).GetUpperLvAllowBeamSetting() );
                    break;
                case 2:
                    fixBlank.RefreshData( CIFUData.DstrFixBlanking2[ DiTarget ] );
                    allowBeamSetting = ( DclSettingParameter.GetFixBlanking_2( DiTarget ).GetUpperLvAllowBeamSetting() );
                    break;
                default:
                    break;
            }

            // Both sides use the upper-level getter; mixing it with the lower-level one would
            // report changes that are not there.
            setAllowBeam = fixBlank.GetUpperLvAllowBeamSetting();
            if ( setAllowBeam != allowBeamSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingFunc( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the muting on/off setting. Both sources take no channel or target argument
            // (CIFUData.DstrMutFunc and GetMutFunc()), so repeated calls with different
            // DstrChannel values compare the same pair each time.
            bool bChanged = false;                      //配列変更フラグ

            bool setFunc;                       //ミューティング機能設定
            CMutFunc analyzeMutFunc = new CMutFunc();
            // Boolean and bool are the same type; the initial false is always replaced before the
            // comparison.
            Boolean funcMut = false;


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //ミューティング機能設定
            setFunc = analyzeMutFunc.GetMutSetting();
            // Either direction, on to off or off to on, counts as a change.
            funcMut = DclSettingParameter.GetMutFunc().GetMutSetting();
            if ( setFunc != funcMut )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング動作モード設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingMode( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the muting operation mode, DeMutOpeMode, read as an EMutOpeMode from the
            // parsed DstrMutFunc string and from the pending CMutFunc.
            bool bChanged = false;                      //配列変更フラグ

            EMutOpeMode setMode;                        //ミューティング動作モード
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // The parsed value is only meaningful after the RefreshData call above, so that call
            // must stay ahead of this read.
            setMode = analyzeMutFunc.DeMutOpeMode;
            // Pending mode; any differing EMutOpeMode member is a change.
            EMutOpeMode mutOpeMode = DclSettingParameter.GetMutFunc().DeMutOpeMode;
            if ( setMode != mutOpeMode )
            {
                bChanged = true;
            }



            return bChanged;
        }

        /// <summary>
        /// 固定ミューティング・拡張ゾーンミューティング・動的ミューティングのそれぞれのゾーンが変更(ビームレベルに指定無しなども)
        /// した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiTarget">ミューティング・オーバーライドセンサタイプ</param>
        /// <returns>ゾーンが変更されていればtrue</returns>
        private bool IsChangedMutingArea( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiTarget )
        {
            // Compares the muting zone beam settings for one sensor type. DiTarget selects both
            // the stored string CIFUData.DstrMutZone[DiTarget] and the pending zone
            // GetMutZone(DiTarget).
            bool bChanged = false;                      //配列変更フラグ

            List<string> setArea;                       //ミューティング(標準検知用センサ)
            // The parser is always built with ESensorSpecial.STANDARD, whatever DiTarget is.
            CMutZone analyzeMutZone = new CMutZone( DiTarget, ESensorSpecial.STANDARD );        //一時変数



            //DIFUメモリ設定
            analyzeMutZone.RefreshData( CIFUData.DstrMutZone[ DiTarget ] );


            //標準検知用設定
            setArea = analyzeMutZone.GetSettingBeamMutFunc();
            // Pending zone list for the same DiTarget as the stored string.
            List<string> tmpMutZone = DclSettingParameter.GetMutZone( DiTarget ).GetSettingBeamMutFunc();
            // The list-against-list rule, such as how length or order differences count, is
            // decided in IsChangedArea; this method only supplies the two lists.
            bChanged = IsChangedArea( setArea, tmpMutZone );
            return bChanged;
        }

        /// <summary>
        /// ミューティング入力接続時間制限（最小値）設定が変更された場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns>設定が変更されていればtrue</returns>
        private bool IsChangedMutingInputimeLimMin( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the minimum muting input connection time. Both sides come from the single,
            // unindexed muting function record.
            bool bChanged = false;                      //配列変更フラグ

            string strMutInputTimeLimMin = "";          //キュビクルミューティング最小入力接続時間の格納変数
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // The stored value is a string field; it is set by the RefreshData call above.
            strMutInputTimeLimMin = analyzeMutFunc.DstrMutInputTimeLimMin;
            string MutInputTimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin;
            // Compared as text, so two spellings of the same number count as a change.
            if ( strMutInputTimeLimMin != MutInputTimeLimMin )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング入力接続時間制限（最大値）設定が変更された場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns>設定が変更されていればtrue</returns>
        private bool IsChangedMutingInputimeLimMax( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Maximum counterpart of the check above, reading DstrMutInputTimeLimMax on both
            // sides.
            bool bChanged = false;                      //配列変更フラグ

            string strMutInputTimeLimMax = "";          //キュビクルミューティング最大入力接続時間の格納変数
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Read from the freshly loaded parser; without the RefreshData call this would be
            // whatever a new CMutFunc holds.
            strMutInputTimeLimMax = analyzeMutFunc.DstrMutInputTimeLimMax;
            string MutInputTimeLimMax = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
            // An ordinal text comparison; null on one side and "" on the other also counts as a
            // change.
            if ( strMutInputTimeLimMax != MutInputTimeLimMax )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング制限時間制限設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingTimeLimit( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the muting time limit setting, DstrMutTimeLim, from the parsed
            // CIFUData.DstrMutFunc string and from the pending muting function.
            bool bChanged = false;                      //配列変更フラグ

            string strMutTimeLim = "";          //ミューティング制限時間制限設定
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Each call parses DstrMutFunc again, so a change to that string between calls is
            // picked up.
            strMutTimeLim = analyzeMutFunc.DstrMutTimeLim;
            string MutTimeLim = DclSettingParameter.GetMutFunc().DstrMutTimeLim;
            // Text comparison; true only when the strings differ.
            if ( strMutTimeLim != MutTimeLim )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング波動妨害継続時間上限値を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingWaveMaxTime( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the maximum wave disturbance duration for muting,
            // DstrMutInputWaveDistortionMaxTime, on both sides.
            bool bChanged = false;                      //配列変更フラグ

            string strMutInputWaveDistortionMaxTime = "";          //ミューティング波動妨害継続時間上限値
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // The parsed value reflects the DstrMutFunc string as it stood at the RefreshData call
            // above.
            strMutInputWaveDistortionMaxTime = analyzeMutFunc.DstrMutInputWaveDistortionMaxTime;
            string MutInputWaveDistortionMaxTime = DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime;
            // True only when the two strings differ by ordinal comparison.
            if ( strMutInputWaveDistortionMaxTime != MutInputWaveDistortionMaxTime )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング終了待ち時間（ミューティングの切替時間）設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingEndWaitTime( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the muting end wait time, DstrMutEndWaitTime, from the same single muting
            // function record on both sides.
            bool bChanged = false;                      //配列変更フラグ

            string strMutEndWaitTime = "";          //ミューティング終了待ち時間設定
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Stored value from the freshly loaded parser.
            strMutEndWaitTime = analyzeMutFunc.DstrMutEndWaitTime;
            string MutEndWaitTime = DclSettingParameter.GetMutFunc().DstrMutEndWaitTime;
            // Text comparison, so the same time written in two formats still counts as a change.
            if ( strMutEndWaitTime != MutEndWaitTime )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// Ｌ字型ミューティング用ディレイ時間を変更したかどうか
        /// true : 変更あり
        /// false : 変更なし
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingLshapedDelay( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the L-shaped muting delay time, DstrLShapedMutDelayTime, from the parsed
            // CIFUData string and from DclSettingParameter.
            bool bChanged = false;                      //配列変更フラグ

            string strLShapedMutDelayTime = "";          //Ｌ字型ミューティング用ディレイ時間の格納変数
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Stored delay string from the parser loaded above.
            strLShapedMutDelayTime = analyzeMutFunc.DstrLShapedMutDelayTime;
            string LShapedMutDelayTime = DclSettingParameter.GetMutFunc().DstrLShapedMutDelayTime;
            // Returns true on any text difference, including null against an empty string.
            if ( strLShapedMutDelayTime != LShapedMutDelayTime )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 動的ミューティング設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedDynamicMutingFunc( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the dynamic muting on/off flag, DbDynamicMutFunc, from both sources.
            bool bChanged = false;                      //配列変更フラグ

            bool setFunc;                       //動的ミューティング設定
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //動的ミューティング設定
            setFunc = analyzeMutFunc.DbDynamicMutFunc;
            // Pending flag; it is read from the same unindexed GetMutFunc() record as the other
            // muting checks.
            bool DynamicMutFunc = DclSettingParameter.GetMutFunc().DbDynamicMutFunc;
            // Any mismatch between the two bools is a change.
            if ( setFunc != DynamicMutFunc )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 動的床振動残留ミューティング遅れ時間設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedDynamicMutingMeasurementTime( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the dynamic muting measurement time, DstrDynamicMutMeasurementTime, as
            // text.
            bool bChanged = false;                      //配列変更フラグ

            string strDynamicMutMeasurementTime = "";          //動的床振動残留ミューティング遅れ時間
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Stored value from the parser loaded from CIFUData.DstrMutFunc above.
            strDynamicMutMeasurementTime = analyzeMutFunc.DstrDynamicMutMeasurementTime;
            string DynamicMutMeasurementTime = DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime;
            // Ordinal string comparison.
            if ( strDynamicMutMeasurementTime != DynamicMutMeasurementTime )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 動的ミューティング有効床振動残留時間設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedDynamicMutingAllowableBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares DstrDynamicMutAllowableBeam from the parsed CIFUData string and from the
            // pending muting function.
            bool bChanged = false;                      //配列変更フラグ

            string strDynamicMutAllowableBeam = "";          //動的ミューティング有効床振動残留時間
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );



            // Stored value from the parser loaded above.
            strDynamicMutAllowableBeam = analyzeMutFunc.DstrDynamicMutAllowableBeam;
            string DynamicMutAllowableBeam = DclSettingParameter.GetMutFunc().DstrDynamicMutAllowableBeam;
            // Text comparison; true only on a difference.
            if ( strDynamicMutAllowableBeam != DynamicMutAllowableBeam )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// ミューティング実施回数集計機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedMutingStatisticsRecordFunc( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the muting count statistics on/off flag, DbAnalysisDataFunc, from both
            // sources.
            bool bChanged = false;                      //配列変更フラグ

            bool setFunc;                       //ミューティング実施回数集計機能
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //ミューティング実施回数集計機能
            setFunc = analyzeMutFunc.DbAnalysisDataFunc;
            // Pending flag from the same muting function record.
            bool AnalysisDataFunc = DclSettingParameter.GetMutFunc().DbAnalysisDataFunc;
            // A change in either direction counts.
            if ( setFunc != AnalysisDataFunc )
            {
                bChanged = true;
            }

            return bChanged;
        }
        /// <summary>
        /// オーバーライド機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedOverrideFunc( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the override on/off flag, DbOvrdSetting. Override settings are held in the
            // same CMutFunc record as muting, so they are parsed from CIFUData.DstrMutFunc.
            bool bChanged = false;                      //配列変更フラグ

            bool setFunc;                   //オーバーライド機能設定の格納変数
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //オーバーライド機能設定
            setFunc = analyzeMutFunc.DbOvrdSetting;
            // Pending override flag from GetMutFunc().
            bool OvrdSetting = DclSettingParameter.GetMutFunc().DbOvrdSetting;
            // True when the two flags differ.
            if ( setFunc != OvrdSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }
        /// <summary>
        /// オーバーライド入力接続時間制限最大値設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedOverrideInputpluse( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the maximum override input connection time, DstrOvrdInputPulseWidth, as
            // text from both sources.
            bool bChanged = false;                      //配列変更フラグ

            string strOvrdInputPulseWidth = "";         //オーバーライド入力接続時間制限最大値の格納変数
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //オーバーライド入力接続時間制限最大値
            strOvrdInputPulseWidth = analyzeMutFunc.DstrOvrdInputPulseWidth;
            // Pending value from the same muting function record.
            string OvrdInputPulseWidth = DclSettingParameter.GetMutFunc().DstrOvrdInputPulseWidth;
            // Ordinal text comparison.
            if ( strOvrdInputPulseWidth != OvrdInputPulseWidth )
            {
                bChanged = true;
            }

            return bChanged;
        }
        /// <summary>
        /// ミューティング機能のオーバーライド制限時間制限設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <returns></returns>
        private bool IsChangedOverrideLimittime( CSettingParameter DclSettingParameter, 
                                                    bool DbMuting, string DstrChannel )
        {
            // Compares the override time limit, DstrOvrdTimeLim, parsed from the muting function
            // string, against the pending value.
            bool bChanged = false;                      //配列変更フラグ

            string strOvrdTimeLim = "";                 //ミューティング機能のオーバーライド制限時間制限設定
            CMutFunc analyzeMutFunc = new CMutFunc();


            //DIFUメモリ設定
            analyzeMutFunc.RefreshData( CIFUData.DstrMutFunc );


            //ミューティング機能のオーバーライド制限時間制限
            strOvrdTimeLim = analyzeMutFunc.DstrOvrdTimeLim;
            // Pending value from GetMutFunc().
            string OvrdTimeLim = DclSettingParameter.GetMutFunc().DstrOvrdTimeLim;
            // True on any text difference.
            if ( strOvrdTimeLim != OvrdTimeLim )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 警報ゾーン機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedWarningZoneFunc( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {

            // Compares the warning zone type for one channel. DiChannel (0 or 1) indexes both
            // CIFUData.DstrWarningZoneFunc and GetWarningZoneFunc, and is also passed to the
            // parser's constructor.
            bool bChanged = false;                      //配列変更フラグ

            EWarningZoneType setWarningZoneType;         //警報ゾーン機能設定
            // Built per call for this channel and loaded from that channel's string below.
            CWarningZoneFunc analyzeWarningZone = new CWarningZoneFunc( DiChannel );


            //DIFUメモリ設定
            analyzeWarningZone.RefreshData( CIFUData.DstrWarningZoneFunc[ DiChannel ] );

            // Read from the parser after RefreshData above.
            setWarningZoneType = analyzeWarningZone.GetWarningZoneType();
            // Pending type for the same channel.
            EWarningZoneType wzFuncType = DclSettingParameter.GetWarningZoneFunc( DiChannel ).GetWarningZoneType();
            // Any two different EWarningZoneType members count as a change.
            if ( setWarningZoneType != wzFuncType )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 警報ゾーン機能エリア切替え設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedWarningZoneArea( CSettingParameter DclSettingParameter, 
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the warning zone area switching setting for one channel, as a beam-number
            // string.
            bool bChanged = false;                      //配列変更フラグ

            string setWarningZoneBeamNum;                                     //警報ゾーン機能エリア切替え設定の格納変数
            // Per-channel parser; DiChannel must match the index used on
            // CIFUData.DstrWarningZoneFunc below.
            CWarningZoneFunc analyzeWarningZone = new CWarningZoneFunc( DiChannel );


            //DIFUメモリ設定
            analyzeWarningZone.RefreshData( CIFUData.DstrWarningZoneFunc[ DiChannel ] );


            //警報ゾーン機能エリア切替え設定
            setWarningZoneBeamNum = analyzeWarningZone.GetWarningZoneBeamNum();

            // Pending beam number for the same channel.
            string wznBeamNum = DclSettingParameter.GetWarningZoneFunc( DiChannel ).GetWarningZoneBeamNum();

            // Text comparison, so "3" against "03" counts as a change.
            if ( setWarningZoneBeamNum != wznBeamNum )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingBlankingFunction( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Decides whether floating blanking is on for one channel. The stored record in
            // DstrFltBlanking0 serves both floating blanking and reduced resolution, and its mode
            // tells them apart.
            bool bChanged = false;                      //配列変更フラグ

            bool setFuncSetting;                        //フローティングブランキング機能の機能設定の格納変数
            // Parser for record 0 of this channel; only record 0 is read by the floating blanking
            // checks here.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );

            // On in the stored record means one of the two functions is on; the mode check below
            // tells which one.
            setFuncSetting = analyzeFltBlank.GetFuncSetting();
            // The pending value comes from static CMainWindowViewModel.DbFltFunc rather than
            // DclSettingParameter, so that array must be filled for this channel before the call.
            bool funcSetting = CMainWindowViewModel.DbFltFunc[ DiChannel ];
            // Example: stored on with mode REDUCED_RESOLUTION becomes false here, so against
            // DbFltFunc false the result is no change, and against true it is a change.
            if ( setFuncSetting == true )
            {
                EFuncMode setMode = analyzeFltBlank.GetFuncMode();
                if ( EFuncMode.REDUCED_RESOLUTION == setMode )
                {
                    setFuncSetting = false;
                }
            }
            // Compares the adjusted stored flag with the pending one.
            if ( setFuncSetting != funcSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能におけるブロック数設定（下限レベルビーム）を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingLowestBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the lowest-level beam of floating blanking record 0 for one channel: the
            // parsed DstrFltBlanking0[DiChannel] against GetFltBlanking_0(DiChannel).
            bool bChanged = false;                      //配列変更フラグ

            string strFltBlanking0Lowest;                                     //フローティングブランキング機能の機能設定(下限レベルビーム)の格納変数
            // Fresh parser per call for this channel.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );



            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );



            //フローティングブランキング機能の機能設定(下限レベルビーム)の設定
            strFltBlanking0Lowest = analyzeFltBlank.GetLowestLvBeam();
            // Pending value from record 0 for the same channel.
            string LowestLvBeam = DclSettingParameter.GetFltBlanking_0( DiChannel ).GetLowestLvBeam();
            // Ordinal text comparison of the beam numbers.
            if ( strFltBlanking0Lowest != LowestLvBeam )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能におけるブロック数設定（上限レベルビーム）を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingHighestBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Highest-level counterpart of the lowest-beam check, using GetHighestLvBeam on both
            // sides.
            bool bChanged = false;                      //配列変更フラグ

            string strFltBlanking0Highest;                                     //フローティングブランキング機能の機能設定(上限レベルビーム)の格納変数
            // Fresh parser for this channel; it is loaded from record 0 below.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );



            //フローティングブランキング機能の機能設定(上限レベルビーム)の設定
            strFltBlanking0Highest = analyzeFltBlank.GetHighestLvBeam();
            // Pending highest beam from record 0.
            string HighestLvBeam = DclSettingParameter.GetFltBlanking_0( DiChannel ).GetHighestLvBeam();
            // True on any difference in the text.
            if ( strFltBlanking0Highest != HighestLvBeam )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能におけるビーム本数設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the floating blanking beam count. The stored count comes from record 0 and
            // the pending one from a static array.
            bool bChanged = false;                      //配列変更フラグ

            string setBeamsNum;                                     //フローティングブランキング機能の機能設定(ビーム本数)の格納変数
            // Parser loaded below from record 0 of DiChannel.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );

            //フローティングブランキング機能の機能設定(ビーム本数)の設定
            setBeamsNum = analyzeFltBlank.GetBeamsNum();
            // Pending count from static CMainWindowViewModel.DstrFltBeams, not from
            // DclSettingParameter; the reduced resolution beam check reads the same stored count
            // but compares it with DstrReducedBeams.
            string beamsNum = CMainWindowViewModel.DstrFltBeams[ DiChannel ];
            // Text comparison; a null entry in DstrFltBeams against a non-null parsed count counts
            // as a change.
            if ( setBeamsNum != beamsNum )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能における許容ビーム本数設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingAllowableBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the floating blanking allowable beam count from record 0, as text, between
            // the parsed string and DclSettingParameter.
            bool bChanged = false;                      //配列変更フラグ

            string strSetAllowBeamsNum;                                     //フローティングブランキング機能の機能設定(許容ビーム本数)
            // Fresh parser for this channel.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );

            //フローティングブランキング機能の機能設定(許容ビーム本数)の設定
            strSetAllowBeamsNum = analyzeFltBlank.GetAllowBeamsNum();
            // Pending allowable count for the same channel's record 0.
            string AllowBeamsNum = DclSettingParameter.GetFltBlanking_0( DiChannel ).GetAllowBeamsNum();
            // True on any text difference.
            if ( strSetAllowBeamsNum != AllowBeamsNum )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能のキュビクルモニタ機能設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingMonitor( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the floating blanking cubicle monitor setting, an EFltMonFuncSetting, from
            // record 0 of one channel.
            bool bChanged = false;                      //配列変更フラグ

            EFltMonFuncSetting setFltMonFuncSetting;                                     //フローティングブランキング機能の機能設定(キュビクルモニタ機能設定)の格納変数
            // Loaded from DstrFltBlanking0[DiChannel] below.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );



            //フローティングブランキング機能の機能設定(キュビクルモニタ機能設定)の設定
            setFltMonFuncSetting = analyzeFltBlank.GetFltMonFuncSetting();
            // Pending setting for the same channel.
            EFltMonFuncSetting FltMonFuncSetting = DclSettingParameter.GetFltBlanking_0( DiChannel ).GetFltMonFuncSetting();
            // Any differing enum member counts as a change.
            if ( setFltMonFuncSetting != FltMonFuncSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// フローティングブランキング機能のキュビクルモニタ一時停止設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingTempdisable( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the flag that suspends the cubicle monitor during writing. It comes from
            // the single CIFUData.DstrFltBlankingFunc record, which has no channel index.
            bool bChanged = false;                      //配列変更フラグ

            // Only channel 0 runs the comparison, so the shared record is checked once; channel 1
            // always gets false.
            if ( DiChannel == 0 )
            {
                bool setLockoutDisabledByWriting;                   //キュビクルモニタ一時停止設定
                // CFltBlankingFunc takes no channel argument, matching the unindexed string it is
                // loaded from.
                CFltBlankingFunc analyzeFltBlankFunc = new CFltBlankingFunc();

                //DIFUメモリ設定
                analyzeFltBlankFunc.RefreshData( CIFUData.DstrFltBlankingFunc );


                // Stored flag from the parser loaded above.
                setLockoutDisabledByWriting = analyzeFltBlankFunc.GetLockoutDisabledByWriting();
                // Pending flag from the equally unindexed GetFltBlankingFunc().
                bool lockoutDisabledWritng = DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();
                // A mismatch in either direction counts as a change.
                if ( setLockoutDisabledByWriting != lockoutDisabledWritng )
                {
                    bChanged = true;
                }
            }
            return bChanged;
        }
        /// <summary>
        /// フローティングブランキング機能のモニタ時間制限設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedFloatingMonitorLimittime( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the floating blanking monitor time limit, a string held once in
            // CIFUData.DstrFltBlankingFunc rather than per channel.
            bool bChanged = false;                      //配列変更フラグ

            // As with the writing flag, only channel 0 compares; channel 1 always returns false.
            if ( DiChannel == 0 )
            {
                string strSetDisableBlankingMonLimTime;                                     //フローティングブランキング機能のモニタ時間制限設定
                // Parser without a channel argument, loaded from the single record below.
                CFltBlankingFunc analyzeFltBlankFunc = new CFltBlankingFunc();
                //DIFUメモリ設定
                analyzeFltBlankFunc.RefreshData( CIFUData.DstrFltBlankingFunc );



                //フローティングブランキング機能のモニタ時間制限設定
                strSetDisableBlankingMonLimTime = analyzeFltBlankFunc.GetDisableBlankingMonLimTime();
                // Pending time limit from GetFltBlankingFunc().
                string disableBlankingMonLimTime = DclSettingParameter.GetFltBlankingFunc().GetDisableBlankingMonLimTime();
                // Ordinal text comparison.
                if ( strSetDisableBlankingMonLimTime != disableBlankingMonLimTime )
                {
                    bChanged = true;
                }
            }
            return bChanged;
        }


        /// <summary>
        /// 軽量化分解能機能を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedReducedResolutionFunction( CSettingParameter DclSettingParameter, 
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Decides whether reduced resolution is on for one channel. It reads the same stored
            // record 0 as the floating blanking on/off check, with the mode test reversed.
            bool bChanged = false;                      //配列変更フラグ

            bool setFuncSetting;                        //軽量化分解能機能の機能設定の格納変数
            // Parser for record 0 of this channel.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );

            // On means either function is on; the mode check below tells which one.
            setFuncSetting = analyzeFltBlank.GetFuncSetting();
            // Pending value from static CMainWindowViewModel.DbReducedFunc, which must be filled
            // for this channel before the call.
            bool funcSetting = CMainWindowViewModel.DbReducedFunc[ DiChannel ];
            // Example: stored on with mode SEQ_BEAM becomes false here, so against DbReducedFunc
            // false there is no change; stored on with REDUCED_RESOLUTION stays true and counts as
            // a change only if DbReducedFunc is false.
            if ( setFuncSetting == true )
            {
                EFuncMode setMode = analyzeFltBlank.GetFuncMode();
                if ( setMode == EFuncMode.SEQ_BEAM )
                {
                    setFuncSetting = false;
                }
            }
            // Compares the adjusted stored flag with the pending one.
            if ( setFuncSetting != funcSetting )
            {
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// 軽量化分解能機能におけるビーム本数設定を変更した場合、trueを返す
        /// </summary>
        /// <param name="DclSettingParameter">送信データパラメータ</param>
        /// <param name="DbMuting">ミューティング機能のフラグ( true:ミューティング機能対応 )</param>
        /// <param name="DstrChannel">表示用のチャンネル名 ( L / R )</param>
        /// <param name="DiChannel">左右チャンネル( 0 or 1 )</param>
        /// <returns></returns>
        private bool IsChangedReducedResolutionBeam( CSettingParameter DclSettingParameter,
                                                    bool DbMuting, string DstrChannel, int DiChannel )
        {
            // Compares the reduced resolution beam count. It parses the same stored count as the
            // floating blanking beam check but compares it with a different static array.
            bool bChanged = false;                      //配列変更フラグ

            string setBeamsNum;                                     //軽量化分解能機能の機能設定(ビーム本数)の格納変数
            // Loaded from record 0 of DiChannel below.
            Common.Data.CFltBlanking analyzeFltBlank = new Common.Data.CFltBlanking( DiChannel );


            //DIFUメモリ設定
            analyzeFltBlank.RefreshData( CIFUData.DstrFltBlanking0[ DiChannel ] );

            //軽量化分解能機能の機能設定(ビーム本数)の設定
            setBeamsNum = analyzeFltBlank.GetBeamsNum();
            // Pending count from static CMainWindowViewModel.DstrReducedBeams, so one stored count
            // can show as changed here and unchanged under floating blanking, or the other way
            // round.
            string beamsNum = CMainWindowViewModel.DstrReducedBeams[ DiChannel ];
            // Text comparison; true only when the strings differ.
            if ( setBeamsNum != beamsNum )
            {
                bChanged = true;
            }

            return bChanged;
        }



    }
}
