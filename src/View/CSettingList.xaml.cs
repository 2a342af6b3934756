/*
 * Builds the rows of this window's settings list (ListParam) for ABI green output, vibration
 * detection, stable-light threshold, pre-reset, external device monitoring, interlock and muting.
 * Each Add method reads a value from the given CSettingParameter, or for some muting values from
 * CMainWindowViewModel.DclSettingParameter, and turns it into resource display text. It then asks
 * a matching IsChanged method whether the value differs from the data currently in use, which is
 * rebuilt from the CIFUData strings on each check. The result becomes a CSettingParamListItemInfo
 * with a row key, channel, names, value, changed flag and illegal flag. The muting flag picks the
 * mute-side getters, and rows appear in the order the calls are made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.ViewModel;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.View {
    /// <summary>
    /// CSettingList.xaml の相互作用ロジック
    /// </summary>
    public partial class CSettingList : Window {
        /// <summary>
        /// ABIGreen情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        /// <param name="DstrChannel">チャンネル情報</param>
        private void AddABIAllocationGreen(CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // 名称
            string strName = Properties.Resources.ABIGreen;
            // パラメータ名
            string strParamName = Properties.Resources.ABI_Green_OutLogic;
            // 内容
            EOutputLogicSetting eLogicSetting;
            // strValue is reused for all three rows this method adds, so each block overwrites it
            // before its Add.
            string strValue = "";
            // The same muting flag is passed to IsChangedABIGreenFuncParameter below, so the shown
            // value and the compared value come from the same side, mute or normal.
            if ( DbMuting == true ) {
                eLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputLogicSetting();
            } else {
                eLogicSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputLogicSetting();
            }
            // Only REVERSAL_DISABLED shows the disable text; every other logic setting shows the
            // enable text.
            if ( EOutputLogicSetting.REVERSAL_DISABLED == eLogicSetting ) {
                strValue = Properties.Resources.EndCap_Red_OutLogic_Disable;
            } else {
                strValue = Properties.Resources.EndCap_Red_OutLogic_Enable;
            }
            // 変更済み
            bool DbChange = this.IsChangedABIGreenFuncParameter( DclSettingParameter, DbMuting, DstrChannel );

            // リストに追加する
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "ABIGreenOutLogic", DstrChannel, strName, strParamName, strValue, DbChange, false ) );

            // 名称
            strName = "";
            // パラメータ名
            strParamName = Properties.Resources.ABIPattern;
            // 内容
            EABIOutputPattern ePattern;
            // The mute and normal branches map the pattern to text in the same way; only the
            // getter differs.
            if ( DbMuting ) {
                ePattern = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputPattern();
                // Any pattern other than SOLID_ON, FLASH_1 or FLASH_2 falls through to the Flash3
                // text.
                if ( EABIOutputPattern.SOLID_ON == ePattern ) {
                    strValue = Properties.Resources.OutPattern_On;
                } else if ( EABIOutputPattern.FLASH_1 == ePattern ) {
                    strValue = Properties.Resources.Flash1;
                } else if ( EABIOutputPattern.FLASH_2 == ePattern ) {
                    strValue = Properties.Resources.Flash2;
                } else {
                    strValue = Properties.Resources.Flash3;
                }
            } else {
                ePattern = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputPattern();
                if ( EABIOutputPattern.SOLID_ON == ePattern ) {
                    strValue = Properties.Resources.OutPattern_On;
                } else if ( EABIOutputPattern.FLASH_1 == ePattern ) {
                    strValue = Properties.Resources.Flash1;
                } else if ( EABIOutputPattern.FLASH_2 == ePattern ) {
                    strValue = Properties.Resources.Flash2;
                } else {
                    strValue = Properties.Resources.Flash3;
                }
            }
            // 変更済み
            DbChange = this.IsChangedABIGreenPatternParameter( DclSettingParameter, DbMuting, DstrChannel );

            // リストに追加する
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "ABIGreenOutPattern", DstrChannel, strName, strParamName, strValue, DbChange, false ) );

            // パラメータ名
            strParamName = Properties.Resources.SetList_Param_ECL_OutputModeStatus;
            // The op mode is first turned into "X" hex text, which is then used as the key into
            // CAuxEndCapLampViewModel.DdicOutOpeModeMap.
            string strOutOpeModekey;
            // 内容
            strValue = "";
            if ( DbMuting ) {
                strOutOpeModekey = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputOpeMode().ToString( "X" );
            } else {
                strOutOpeModekey = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputOpeMode().ToString( "X" );
            }
            // The lookup relies on the hex text being a key of the map, so a mode value missing
            // from the map stops this method before the row is added.
            EOutOpeMode eMode = CAuxEndCapLampViewModel.DdicOutOpeModeMap[ strOutOpeModekey ];
            // Enumerable.First throws if no DenumOutOpeMode entry has the mapped mode. The same
            // variable then holds the display name rather than the key.
            strOutOpeModekey = this.DenumOutOpeMode.First( x => x.DeOutOpeMode == eMode ).DstrViewName;
            // 変更済み
            DbChange = this.IsChangedABIGreenStatusParameter( DclSettingParameter, DbMuting, DstrChannel );

            // The value is set after the change check; the check does not read it, so this order
            // does not matter.
            strValue = strOutOpeModekey;

            // リストに追加する
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "ABIGreenOutOpeMode", DstrChannel, strName, strParamName, strValue, DbChange, false ) );
        }

        /// <summary>
        /// ABI(Green)信号出力パターンの変更判定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="dbMuting">ミュートフラグ</param>
        /// <param name="dstrChannel">チャンネル</param>
        /// <returns>変更ありの場合はtrue、変更なしの場合はfalseの結果を返す</returns>
        private bool IsChangedABIGreenPatternParameter( CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel ) {
            // Starts as unchanged; it only turns true when the in-use and edited patterns differ.
            bool bRet = false;

            // 現在使用中のABI情報クラスを生成
            CABIAllocation cAbiAllocation = new CABIAllocation( EABIColorSetting.GREEN );
            // 現在使用中のABI情報取得
            cAbiAllocation.RefreshData( CIFUData.DstrABIAllocationGreen );

            // ePattern comes from the in-use data and eCheckPattern from the edited parameters.
            EABIOutputPattern ePattern, eCheckPattern;

            // ABI(Green)
            if ( dbMuting == true ) {
                // 現在使用中のデータ取得
                ePattern = cAbiAllocation.GetMuteOutputPattern();

                // 比較対象データ取得
                eCheckPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputPattern();
            } else {
                // 現在使用中のデータ取得
                ePattern = cAbiAllocation.GetOutputPattern();

                // 比較対象データ取得
                eCheckPattern = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputPattern();
            }

            // Plain enum equality; any difference, in either direction, counts as a change.
            if ( ePattern != eCheckPattern ) {
                bRet = true;
            }

            // Each call builds and refreshes its own CABIAllocation, so the three green checks
            // each parse CIFUData.DstrABIAllocationGreen on their own.
            return bRet;
        }

        /// <summary>
        /// ABI(Green)信号出力論理絶えか機能の変更判定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="dbMuting">ミュートフラグ</param>
        /// <param name="dstrChannel">チャンネル</param>
        /// <returns>変更ありの場合はtrue、変更なしの場合はfalseの結果を返す</returns>
        private bool IsChangedABIGreenFuncParameter( CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel ) {
            // Same shape as the pattern check, but it compares the output logic setting instead.
            bool bRet = false;

            // 現在使用中のABI情報クラスを生成
            CABIAllocation cAbiAllocation = new CABIAllocation( EABIColorSetting.GREEN );
            // 現在使用中のABI情報取得
            cAbiAllocation.RefreshData( CIFUData.DstrABIAllocationGreen );

            // eLogicSetting is the in-use value and eCheckSetting the edited one, both taken from
            // the side the muting flag selects.
            EOutputLogicSetting eLogicSetting, eCheckSetting;

            // ABI(Green)
            if ( dbMuting == true ) {
                // 現在使用中のデータ取得
                eLogicSetting = cAbiAllocation.GetMuteOutputLogicSetting();

                // 比較対象データ取得
                eCheckSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputLogicSetting();
            } else {
                // 現在使用中のデータ取得
                eLogicSetting = cAbiAllocation.GetOutputLogicSetting();

                // 比較対象データ取得
                eCheckSetting = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputLogicSetting();
            }

            // Any difference between the two settings marks the logic row as changed.
            if ( eLogicSetting != eCheckSetting ) {
                bRet = true;
            }

            // The result feeds the changed flag of the "ABIGreenOutLogic" row.
            return bRet;
        }

        /// <summary>
        /// ABI(Green)信号出力機能状態の変更判定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        /// <param name="DstrChannel">チャンネル</param>
        /// <returns>変更ありの場合はtrue、変更なしの場合はfalseの結果を返す</returns>
        private bool IsChangedABIGreenStatusParameter( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // The op mode is compared as "X" hex text, the same form AddABIAllocationGreen uses as
            // its map key.
            bool bRet = false;

            // 現在使用中のABI情報クラスを生成
            CABIAllocation cAbiAllocation = new CABIAllocation( EABIColorSetting.GREEN );
            // 現在使用中のABI情報取得
            cAbiAllocation.RefreshData( CIFUData.DstrABIAllocationGreen );

            // Both sides are formatted the same way, so equal mode values always give equal
            // strings and the text test matches a value test.
            string strOutputOpe, strCheckOutputOpe;

            // ABI(Green)
            if ( DbMuting == true ) {
                // 現在使用中のデータ取得
                strOutputOpe = cAbiAllocation.GetMuteOutputOpeMode().ToString( "X" );

                // 比較対象データ取得
                strCheckOutputOpe = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetMuteOutputOpeMode().ToString( "X" );
            } else {
                // 現在使用中のデータ取得
                strOutputOpe = cAbiAllocation.GetOutputOpeMode().ToString( "X" );

                // 比較対象データ取得
                strCheckOutputOpe = DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().GetOutputOpeMode().ToString( "X" );
            }

            // A string mismatch marks the op mode row as changed.
            if ( strOutputOpe != strCheckOutputOpe ) {
                bRet = true;
            }

            // The result feeds the changed flag of the "ABIGreenOutOpeMode" row.
            return bRet;
        }

        /// <summary>
        /// Vibration Detection操作モード情報設定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        /// <param name="DstrChannel">チャンネル情報</param>
        private void AddVibrationDetection( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // 大分類
            string strName = Properties.Resources.Vibration_Title;
            // 小分類
            string strParName = Properties.Resources.Vibration_Title;
            // 値
            EVibrationDetection eVibDetection = DclSettingParameter.GetVibrationDetectionFuncSetting().GetVibrationDetectionFunc();
            // The function is read without the muting flag; DbMuting is only passed on to the
            // change check.
            string strValue = "";
            // Only Disable shows the disable text; any other value shows the enable text.
            if ( eVibDetection == EVibrationDetection.Disable ) {
                strValue = Properties.Resources.Vibration_Disable;
            } else {
                strValue = Properties.Resources.Vibration_Enable;
            }
            // 変更済み
            bool DbChange = this.IsChangedVibrationDetectionFunc( DclSettingParameter, DbMuting, DstrChannel );

            // リストに追加する
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "VibDet", DstrChannel, strName, strParName, strValue, DbChange, false ) );
        }

        /// <summary>
        /// Stable Light操作モード情報設定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        /// <param name="DstrChannel">チャンネル情報</param>
        private void AddStableLightthreshold( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // 大分類
            string strName = Properties.Resources.Stable_Title;
            // 小分類
            string strParName = Properties.Resources.Stable_Title;
            // 値
            string strThreshold = DclSettingParameter.GetStableLightThresholdSetting().GetStableLightThreshold();
            // The threshold string is shown as stored, with no formatting or range check here.
            string strValue = "";
            // The muting flag is not used to pick the value; it is only passed to
            // IsChangedStableLightthresholdFunc.
            strValue = strThreshold;
            // 変更済み
            bool DbChange = this.IsChangedStableLightthresholdFunc( DclSettingParameter, DbMuting, DstrChannel );

            // リストに追加する
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "StabLigthTresh", DstrChannel, strName, strParName, strValue, DbChange, false ) );
        }

        /// <summary>
        /// ExternalTest信号入力論理設置機能の変更判定
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="dbMuting">ミュートフラグ</param>
        /// <param name="dstrChannel">チャンネル</param>
        /// <returns>変更ありの場合はtrue、変更なしの場合はfalseの結果を返す</returns>
        private bool IsChangedExternalTestFunc( CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel ) {
            // Starts false and only becomes true when the two input logic settings differ.
            bool bRet = false;

            // 現在使用中のExternalTest入力仕様情報クラスを生成
            CExternalTestFunc cExternalTest = new CExternalTestFunc();
            // 現在使用中のExternalTest入力仕様情報取得
            cExternalTest.RefreshData( CIFUData.DstrExternalTestFunc );

            // There is no mute branch here, so the muting flag does not affect the comparison.
            EExternalTestInputLogicSetting eExternalTestLogicSetting, eCheckSetting;

            // ExternalTest入力仕様
            // 現在使用中のデータ取得
            eExternalTestLogicSetting = cExternalTest.GetExternalTestInputLogicSetting();

            // 比較対象データ取得
            eCheckSetting = DclSettingParameter.GetExternalTestFunc().GetExternalTestInputLogicSetting();

            // The in-use value comes from CIFUData.DstrExternalTestFunc through a fresh
            // CExternalTestFunc, and the edited one from the parameters.
            if ( eExternalTestLogicSetting != eCheckSetting ) {
                bRet = true;
            }

            // Returns whether the external test input logic differs from the data in use.
            return bRet;
        }

        /// <summary>
        /// プリリセット情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddPreResetList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiChannel ) {
            // 項目名
            string strFuncName = Properties.Resources.SetList_Func_PreReset;
            // パラメータ名
            string strParamName = Properties.Resources.SetList_Param_PR_PreResetFunction;
            // パラメータ値
            bool bFunction = DclSettingParameter.GetPreReset().GetPreResetFunc();
            // The pre-reset function is read without the muting flag, so both sides show the same
            // value.
            string strValue = "";
            // True shows the enable text and false the disable text.
            if ( bFunction ) {
                strValue = Properties.Resources.PreReset_Gp_Function_Enable;
            } else {
                strValue = Properties.Resources.PreReset_Gp_Function_Disable;
            }
            // Prereset機能の変更判定
            bool bCheckChange = this.IsChangedPreresetFunc( DclSettingParameter, DbMuting, DstrChannel );
            // The illegal check takes no input from the parameters, and it is made whether or not
            // pre-reset is enabled.
            CFunctionLimitation cFuncLimit = new CFunctionLimitation();
            // This result is applied only to the function row; the follow-on rows always pass
            // false.
            bool bIllegal = cFuncLimit.IsIllegalPrereset();

            // The function row is always added; the two detail rows below appear only when
            // pre-reset is on.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "PreResFunc", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );

            // When the function is off, the block-count and limit-time rows are left out of the
            // list.
            if ( bFunction ) {
                // 項目名
                DstrChannel = "";
                // The item name is blanked so the detail rows read as part of the pre-reset group.
                strFuncName = "";
                // パラメータ名
                strParamName = Properties.Resources.PreReset_Gp_BlkCntLimitation;
                // パラメータ値
                string strBlockedCntLimit = DclSettingParameter.GetPreReset().GetBlockedCntLim();
                // Prereset機能の変更判定
                bCheckChange = this.IsChangedPreresetBlockCntLimit( DclSettingParameter, DbMuting, DstrChannel );

                // The block count limit string is shown as stored.
                strValue = strBlockedCntLimit;

                // Row key "PreResBlkCnt"; the illegal flag is always false for this row.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "PreResBlkCnt", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_PR_LimitTime;
                // パラメータ値
                strBlockedCntLimit = DclSettingParameter.GetPreReset().GetLimTime();
                // Prereset機能の変更判定
                bCheckChange = this.IsChangedPreresetLimitTime( DclSettingParameter, DbMuting, DstrChannel );

                // The variable named for the block count now holds the limit time string.
                strValue = strBlockedCntLimit;

                // Row key "PreResLmtTime", again with no illegal flag.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "PreResLmtTime", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
            }
        }

        /// <summary>
        /// EDM情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddExternalDevMonList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // 項目名
            string strFuncName = Properties.Resources.SetList_Func_ExternalDeviceMonitoring;
            // パラメータ名
            string strParamName = Properties.Resources.SetList_Param_EDM_ExternalDeviceMonitoring;
            // パラメータ値
            string strValue = "";
            // The muting flag picks between the mute and normal EDM setting.
            bool bFunction;
            // The same flag is passed to IsChangedEdmFuncParameter so both checks use the same
            // side.
            if ( DbMuting ) {
                bFunction = DclSettingParameter.GetEDMSetting().GetMuteEDM();
            } else {
                bFunction = DclSettingParameter.GetEDMSetting().GetEDM();
            }
            // True shows the enabled text and false the disabled text.
            if ( bFunction ) {
                strValue = Properties.Resources.EMD_Func_Enable;
            } else {
                strValue = Properties.Resources.EMD_Func_Disable;
            }
            // 変更済み
            bool bCheckChange = this.IsChangedEdmFuncParameter( DclSettingParameter, DbMuting, DstrChannel );

            // The EDM function row is always added, with the channel kept.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "EDMFunc", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

            // The allowable delay row is added only when EDM is on for the selected side.
            if ( bFunction ) {
                // Unlike pre-reset, the channel is kept on this follow-on row; only the item name
                // is blanked.
                strFuncName = "";
                // パラメータ名
                strParamName = Properties.Resources.EMD_DelayTime;
                // パラメータ値
                string strAllowDelayTime;
                // The delay is taken from the same side as the function flag above.
                if ( DbMuting ) {
                    strAllowDelayTime = DclSettingParameter.GetEDMSetting().GetMuteAllowDelayTime();
                } else {
                    strAllowDelayTime = DclSettingParameter.GetEDMSetting().GetAllowDelayTime();
                }

                // 変更済み
                bCheckChange = this.IsChangedEdmAllowableParameter( DclSettingParameter, DbMuting, DstrChannel );

                // The delay string is shown as stored.
                strValue = strAllowDelayTime;

                // Row key "EDMAllwDly", never marked illegal.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "EDMAllwDly", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
            }
        }

        /// <summary>
        /// インターロック情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddInterlockList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel ) {
            // 項目名
            string strFuncName = Properties.Resources.SetList_Func_Interlock;
            // Start interlock comes first, then restart interlock, each as one row.
            string strParamName = Properties.Resources.SetList_Param_ILK_StartInterlock;
            // bInterlock is reused, first for start and then for restart.
            bool bInterlock;
            // パラメータ値
            string strValue = "";
            // The muting flag picks the mute or normal start interlock property.
            if ( DbMuting ) {
                // The mute start property is read here when the muting flag is set.
                bInterlock = DclSettingParameter.GetInterlockSetting().DbStartMuteInterlock;
            } else {
                bInterlock = DclSettingParameter.GetInterlockSetting().DbStartInterlock;
            }
            // True shows the start-enabled text and false the start-disabled text.
            if ( bInterlock ) {
                strValue = Properties.Resources.Interlock_Start_Enable;
            } else {
                strValue = Properties.Resources.Interlock_Start_Disable;
            }
            // 変更済み判定
            bool bCheckChange = this.IsChangedInterlockParameter( DclSettingParameter, DbMuting, DstrChannel );
            // One CFunctionLimitation instance serves both the start and restart illegal checks.
            CFunctionLimitation cFuncLimit = new CFunctionLimitation();
            // The non-short-circuit & evaluates both sides; a row is illegal only when the
            // limitation reports it and the interlock is on, so a disabled interlock is never
            // flagged.
            bool bIllegal = cFuncLimit.IsIllegalInterlock( CFunctionLimitation.EStartRestart.eStartInterlock ) & ( bInterlock == true );

            // Row key "InterlockStart", carrying both the changed and illegal flags.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "InterlockStart", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );

            // 項目名
            strFuncName = "";
            // パラメータ名
            strParamName = Properties.Resources.SetList_Param_ILK_RestartInterlock;
            // Same side selection as for start, now on the restart properties.
            if ( DbMuting ) {
                // The mute restart property is read here when the muting flag is set.
                bInterlock = DclSettingParameter.GetInterlockSetting().DbRestartMuteInterlock;
            } else {
                bInterlock = DclSettingParameter.GetInterlockSetting().DbRestartInterlock;
            }
            // True shows the restart-enabled text and false the restart-disabled text.
            if ( bInterlock ) {
                strValue = Properties.Resources.Interlock_Restart_Enable;
            } else {
                strValue = Properties.Resources.Interlock_Restart_Disable;
            }
            // 変更済み判定
            bCheckChange = this.IsChangedRestartInterlockParameter( DclSettingParameter, DbMuting, DstrChannel );
            // Same rule as for start: flagged only when the limitation says so and restart
            // interlock is enabled.
            bIllegal = cFuncLimit.IsIllegalInterlock( CFunctionLimitation.EStartRestart.eRestartInterlock ) & ( bInterlock == true );

            // Row key "InterlockRestart"; the item name is blank so it groups under the interlock
            // row.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "InterlockRestart", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );
        }

        /// <summary>
        /// ミューティング情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddMutingList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget ) {
            // 項目名
            string strFuncName = "";
            // パラメータ名
            string strParamName = "";
            // パラメータ値
            string strValue = "";
            // The item name and the parameter name both use the same title resource.
            strFuncName = Properties.Resources.Mut_BeamSet_Title;
            // The parameter name is the same title as the item name for this function row.
            strParamName = Properties.Resources.Mut_BeamSet_Title;
            // The function flag and the mode are read from
            // CMainWindowViewModel.DclSettingParameter, not from the DclSettingParameter argument.
            bool bFunction = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            // True shows the enable text and false the disable text.
            if ( bFunction == true ) {
                strValue = Properties.Resources.Mut_BeamSet_Func_Enable;
            } else {
                strValue = Properties.Resources.Mut_BeamSet_Func_Disable;
            }
            // The mode is read once and drives both the type row and the choice of zone list
            // below.
            EMutOpeMode eMode = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DeMutOpeMode;

            // Target 0 adds the muting function and mode rows; other targets get only the zone
            // rows from the dispatch below.
            if ( DiTarget == 0 ) {
                // Mutingのみ
                // 変更済み
                bool bCheckChange = this.IsChangedMutingFunc( DclSettingParameter, DbMuting, DstrChannel );
                // The illegal check is made only for target 0, since only that target adds the
                // function row.
                CFunctionLimitation cFuncLimit = new CFunctionLimitation();
                // The result marks only the "MutFunc" row; later rows pass their own flags.
                bool bIllegal = cFuncLimit.IsIllegalMutingFunction();
                // Row key "MutFunc", with the changed and illegal flags.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutFunc", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );

                // The type row only follows when muting is enabled.
                if ( bFunction == true ) {
                    strFuncName = "";
                    // パラメータ名
                    strParamName = Properties.Resources.Mut_BeamSet_Type;
                    // Each known mode maps to the title text of its muting kind.
                    switch ( eMode ) {
                        case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                            strValue = Properties.Resources.SetList_Func_StandardMuting;
                            break;

                        case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                            strValue = Properties.Resources.SetList_Func_ExitOnlyMuting;
                            break;

                        case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                            strValue = Properties.Resources.SetList_Func_PositionDetectingMuting;
                            break;

                        // An unknown mode shows an empty value but still adds the type row.
                        default:
                            strValue = "";
                            break;
                    }
                    // 変更済み
                    bCheckChange = this.IsChangedMutingMode( DclSettingParameter, DbMuting, DstrChannel );
                    // Row key "MutOpeMode"; the item name is blank so it sits under the function
                    // row.
                    this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutOpeMode", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
                }
            }
            // The zone list and later sections are added only when muting is enabled, for any
            // target.
            if ( bFunction == true ) {
                // The zone list added depends on the mode; a mode not listed adds no zone rows.
                switch ( eMode ) {
                    case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                        AddStandardMutingList( DclSettingParameter, DbMuting, DstrChannel, DiTarget );
                        break;

                    case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                        AddEOMutingList( DclSettingParameter, DbMuting, DstrChannel, DiTarget );
                        break;

                    case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                        AddPDMutingList( DclSettingParameter, DbMuting, DstrChannel, DiTarget );
                        break;
                }

                // Operation, statistics and override rows are added only for target 0 and only
                // after the zone list, which fixes their place in the list.
                if ( DiTarget == 0 ) {
                    // Mutingのみの動作
                    AddDMutingOperationList( DclSettingParameter, DbMuting, DstrChannel );
                    AddMutingStatisticsRecordList( DclSettingParameter, DbMuting, DstrChannel );
                    AddOverrideList( DclSettingParameter, DbMuting, DstrChannel );
                }
            }
        }

        /// <summary>
        /// 標準ミューティング情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddStandardMutingList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget ) {
            // The beam count of the target sensor sets the size of both range arrays and the
            // number of bits read, so the bit list needs at least this many entries.
            int iBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;
            // 項目名
            string strFuncName = Properties.Resources.SetList_Func_StandardMuting;
            // The zone is shown as 1-based beam ranges built from the per-beam bit list.
            string strParamName = Properties.Resources.SetList_Param_ITP_MutingZoneSetting;
            string strValue = "";
            // Read from the main window's parameters; when false the zone shows "0" whatever the
            // bits say.
            bool bFunction = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            string[] MutStart = new string[iBeam];
            string[] MutEnd = new string[iBeam];
            // Each entry is "0" for an unmuted beam; any other text counts as muted.
            List<string> bits = DclSettingParameter.GetMutZone( DiTarget ).GetSettingBeamMutFunc();
            // Zero is true while outside a muted run; MutArea counts finished ranges.
            bool Zero = true;
            int MutArea = 0;
            // For 6 beams with bits 0,1,1,0,1,1, the loop stores start "2" at index 1, end "3" at
            // index 3, then start "5" at index 4.
            for ( int j = 0; j < iBeam; j++ ) {
                if ( bits[ j ] == "0" ) {
                    if ( Zero == false ) {
                        // A run ends at the previous beam: with 1-based numbers, 0-based index j
                        // is the number of the last muted beam.
                        MutEnd[ MutArea ] = j.ToString( "D" );
                        Zero = true;
                        MutArea++;
                    }
                } else {
                    if ( Zero == true ) {
                        // The start is stored 1-based, so index j becomes beam j+1.
                        MutStart[ MutArea ] = ( j + 1 ).ToString( "D" );
                        Zero = false;
                    }
                }
            }
            // A run still open at the end closes at the last beam, so the example gets end "6" and
            // two ranges.
            if ( Zero == false ) {
                MutEnd[ MutArea ] = iBeam.ToString( "D" );
                MutArea++;
            }
            // Unused slots are filled with "0", which marks the end of the ranges for the loop
            // below.
            for ( int k = MutArea; k < iBeam; k++ ) {
                MutStart[ k ] = "0";
                MutEnd[ k ] = "0";
            }
            MutArea = 0;
            // Reading MutStart[0] needs a beam count of at least 1; the loop stops at the first
            // "0" slot or after iBeam ranges. The example gives "2-3  5-6  ".
            while ( MutStart[ MutArea ] != "0" ) {
                strValue = strValue + MutStart[ MutArea ] + "-" + MutEnd[ MutArea ] + "  ";
                MutArea++;
                // Stops once every slot has been read, which matters only when all slots hold a
                // range.
                if ( iBeam <= MutArea ) {
                    break;
                }
            }

            // No muted beam, or muting turned off, shows "0".
            if ( strValue == "" || bFunction == false ) {
                strValue = "0";
            }
            // The zone change check also gets the target, so each sensor's zone is compared on its
            // own.
            bool bCheckChange = this.IsChangedMutingArea( DclSettingParameter, DbMuting, DstrChannel, DiTarget );
            // Row key "MutArea"; zone rows are never marked illegal.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutArea", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

            // The time rows belong to target 0 only.
            if ( DiTarget == 0 ) {
                // Mutingのみ
                // 項目名
                strFuncName = "";
                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_ITP_T1min;
                // パラメータ値
                string strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin;
                // 変更済み
                bCheckChange = this.IsChangedMutingInputimeLimMin( DclSettingParameter, DbMuting, DstrChannel );

                // The T1 minimum string is shown as stored.
                strValue = strInputimeLimMin;

                // The illegal flag is computed once and used on both the T1 min and T1 max rows.
                bool bIllegal = false;
                // The check is skipped when the maximum is infinite, written either as "∞" or as
                // CMutFunc.CstrExInfiMutInputTimeLimMax.
                if ( DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax != "∞"
                    && DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax != CMutFunc.CstrExInfiMutInputTimeLimMax ) {
                    if ( Convert.ToDouble( DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin ) >= Convert.ToDouble( DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax ) ) {
                        bIllegal = true;
                    }
                }
                // Row key "MutInptTmLmtMin", carrying the min/max illegal flag.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutInptTmLmtMin", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );

                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_ITP_T1max;
                // パラメータ値
                strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
                // 無限大の場合は∞を表示
                if ( strInputimeLimMin == CMutFunc.CstrExInfiMutInputTimeLimMax ) {
                    // The infinite marker is shown as "∞"; other values are shown as stored.
                    strInputimeLimMin = "∞";
                }
                // 変更済み
                bCheckChange = this.IsChangedMutingInputimeLimMax( DclSettingParameter, DbMuting, DstrChannel );

                strValue = strInputimeLimMin;

                // The max row carries the same illegal flag as the min row, so both are marked
                // together.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutInptTmLmtMax", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, bIllegal ) );

                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_ITP_T2;
                // パラメータ値
                strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutTimeLim;
                // The T2 infinite marker has its own constant, CMutFunc.CstrExInfiMutTimeLim, and
                // is also shown as "∞".
                if ( strInputimeLimMin == CMutFunc.CstrExInfiMutTimeLim ) {
                    strInputimeLimMin = "∞";
                }
                // 変更済み
                bCheckChange = this.IsChangedMutingTimeLimit( DclSettingParameter, DbMuting, DstrChannel );

                // The T2 value, or "∞", is what appears in the list.
                strValue = strInputimeLimMin;
                // Row key "MutTmLmt", never marked illegal.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutTmLmt", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_ITP_T3;
                // パラメータ値
                strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime;
                // 変更済み
                bCheckChange = this.IsChangedMutingWaveMaxTime( DclSettingParameter, DbMuting, DstrChannel );

                // The T3 value is shown as stored, with no infinite mapping.
                strValue = strInputimeLimMin;

                // Row key "MutWvMxTm", the last row this method adds.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutWvMxTm", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
            }
        }

        /// <summary>
        /// 位置検知ミューティング情報をリストに登録（TP時用）
        /// </summary>
        /// <param name="DclSettingParameter">SD-Managerパラメータ情報</param>
        /// <param name="DbMuting">ミューティングフラグ</param>
        private void AddPDMutingList( CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget ) {
            // The zone ranges below are built the same way as in AddStandardMutingList, with the
            // same beam-count and bit-list needs.
            int iBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

            // 項目名
            string strFuncName = Properties.Resources.SetList_Func_PositionDetectingMuting;
            // Only the title and parameter name resources differ from the standard muting zone
            // row.
            string strParamName = Properties.Resources.SetList_Param_PDM_MutingZoneSetting;
            // strValue collects the ranges as text, as in the standard list.
            string strValue = "";
            // The enable flag again comes from the main window's parameters, not the argument.
            bool bFunction = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            string[] MutStart = new string[iBeam];
            string[] MutEnd = new string[iBeam];
            // As before, "0" is an unmuted beam and any other entry is muted.
            List<string> bits = DclSettingParameter.GetMutZone( DiTarget ).GetSettingBeamMutFunc();
            // Zero again tracks whether the scan is outside a muted run.
            bool Zero = true;
            int MutArea = 0;
            // The run scan is the same as in the standard list: 1-based starts, ends at the last
            // muted beam.
            for ( int j = 0; j < iBeam; j++ ) {
                if ( bits[ j ] == "0" ) {
                    if ( Zero == false ) {
                        // j, 0-based, is the 1-based number of the last muted beam in the run.
                        MutEnd[ MutArea ] = j.ToString( "D" );
                        Zero = true;
                        MutArea++;
                    }
                } else {
                    if ( Zero == true ) {
                        // A new run starts at beam j+1.
                        MutStart[ MutArea ] = ( j + 1 ).ToString( "D" );
                        Zero = false;
                    }
                }
            }
            // A run open at the last beam is closed with the beam count.
            if ( Zero == false ) {
                MutEnd[ MutArea ] = iBeam.ToString( "D" );
                MutArea++;
            }
            // "0" marks the unused slots and ends the output loop.
            for ( int k = MutArea; k < iBeam; k++ ) {
                MutStart[ k ] = "0";
                MutEnd[ k ] = "0";
            }
            MutArea = 0;
            // With one beam set, say bits 1,0,0 for 3 beams, this gives "1-1  ".
            while ( MutStart[ MutArea ] != "0" ) {
                strValue = strValue + MutStart[ MutArea ] + "-" + MutEnd[ MutArea ] + "  ";
                MutArea++;
                // Stops after every slot has been read.
                if ( iBeam <= MutArea ) {
                    break;
                }
            }

            // No muted beams, or muting turned off, shows "0".
            if ( strValue == "" || bFunction == false ) {
                strValue = "0";
            }
            // The same zone change check as the standard list, keyed by target.
            bool bCheckChange = this.IsChangedMutingArea( DclSettingParameter, DbMuting, DstrChannel, DiTarget );

            // Row key "MutArea", never flagged illegal.
            this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutArea", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

            // Position-detecting muting has no T1 minimum row and no min/max illegal check, so its
            // T1 max row is never flagged.
            if ( DiTarget == 0 ) {
                // Mutingのみ
                // 項目名
                strFuncName = "";
                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_PDM_T1max;
                // パラメータ値
                string strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax;
                // 無限大の場合は∞を表示
                if ( strInputimeLimMin == CMutFunc.CstrExInfiMutInputTimeLimMax ) {
                    // The infinite T1 maximum is displayed as "∞".
                    strInputimeLimMin = "∞";
                }
                // 変更済み
                bCheckChange = this.IsChangedMutingInputimeLimMax( DclSettingParameter, DbMuting, DstrChannel );

                // The T1 maximum, or "∞", becomes the row value.
                strValue = strInputimeLimMin;

                // The T1 max row uses the same key as in the standard list, "MutInptTmLmtMax".
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutInptTmLmtMax", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );

                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_PDM_T2;
                // パラメータ値
                strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutTimeLim;
                // The infinite T2 marker is displayed as "∞" here too.
                if ( strInputimeLimMin == CMutFunc.CstrExInfiMutTimeLim ) {
                    strInputimeLimMin = "∞";
                }
                // 変更済み
                bCheckChange = this.IsChangedMutingTimeLimit( DclSettingParameter, DbMuting, DstrChannel );

                // The T2 value, or "∞", becomes the row value.
                strValue = strInputimeLimMin;

                // Row key "MutInptTmLmt" for the T2 row.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutInptTmLmt", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
                // パラメータ名
                strParamName = Properties.Resources.SetList_Param_PDM_T3;
                // パラメータ値
                strInputimeLimMin = DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime;
                // 変更済み
                bCheckChange = this.IsChangedMutingWaveMaxTime( DclSettingParameter, DbMuting, DstrChannel );

                // T3 is shown as stored.
                strValue = strInputimeLimMin;

                // Row key "MutWvMxTm", the last row for position-detecting muting.
                this.ListParam.Items.Add( new CSettingParamListItemInfo( "MutWvMxTm", DstrChannel, strFuncName, strParamName, strValue, bCheckChange, false ) );
            }
        }
    }
}
