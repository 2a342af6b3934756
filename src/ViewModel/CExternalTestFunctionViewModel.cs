/*
 * Presents the sensor's external test input logic as a pair of enabled/disabled flags and writes
 * the choice back to the shared setting parameters. InitData fills the flags from
 * CMainWindowViewModel.DclSettingParameter, or in NORMAL sensor mode from the value monitored
 * through IFU.CIFU, and then decides whether the UI may be edited. The command reads only isEnable
 * and stores the matching logic setting, so the flags map both ways as enabled to OFF_TIMING and
 * disabled to ON_TIMING. InitData should run before the view is shown so the flags reflect the
 * current setting rather than the constructor default.
 */
#region 名前空間取り込み
using System;
using System.Windows.Input;

using SDManager3.Common;
using SDManager3.Common.Settings;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>外部テスト機能 ビューモデルクラス</summary>
    public class CExternalTestFunctionViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>有効かどうか</summary>
        //----------
        private bool isEnable;

        //----------
        /// <summary>無効かどうか</summary>
        //----------
        private bool isDisable;

        //----------
        /// <summary>UI有効かどうか</summary>
        //----------
        private bool isUiEnable;

        //----------
        /// <summary>外部テスト機能</summary>
        //----------
        private ICommand cmd_SetExternalTestFunction;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CExternalTestFunctionViewModel()
        {
            // Sets the backing field directly, so no change notification is raised; isDisable
            // stays false until InitData fills both flags.
            this.isEnable = true;
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>有効かどうかのプロパティ</summary>
        //--------------
        public bool IsEnable
        {
            get { return this.isEnable; }
            set
            {
                this.isEnable = value;
                this.RaisePropertyChanged("IsEnable");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>無効かどうかのプロパティ</summary>
        //--------------
        public bool IsDisable
        {
            get { return this.isDisable; }
            set
            {
                this.isDisable = value;
                this.RaisePropertyChanged("IsDisable");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>UI有効かどうかのプロパティ</summary>
        //--------------
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                this.RaisePropertyChanged("IsUiEnable");
            }
        }
        
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>外部テスト機能</summary>
        //--------------
        public ICommand Cmd_SetExternalTestFunction
        {
            get
            {
                // Creates the RelayCommand on first access and returns that same instance on every
                // later read, so all bindings share one command object.
                if (this.cmd_SetExternalTestFunction == null)
                {
                    this.cmd_SetExternalTestFunction = new RelayCommand(this.Cmd_SetExternalTestFunctionExe);
                }
                return this.cmd_SetExternalTestFunction;
            }
        }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetExternalTestFunctionメソッド</summary>
        //--------------
        private void Cmd_SetExternalTestFunctionExe()
        {
            // 外部テスト入力論理設定
            EExternalTestInputLogicSetting DeExternalTestInputLogicSetting =
                                    EExternalTestInputLogicSetting.OFF_TIMING;

            // Only isEnable decides the result and IsDisable is not read, so the two flags have to
            // be kept opposite by InitData and the view. Enabled maps to OFF_TIMING and disabled
            // to ON_TIMING, the same pairing InitData uses when reading the setting back.
            if (this.isEnable)
            {
                DeExternalTestInputLogicSetting = EExternalTestInputLogicSetting.OFF_TIMING;
            }
            else
            {
                DeExternalTestInputLogicSetting = EExternalTestInputLogicSetting.ON_TIMING;
            }
            // Stores the chosen logic into the external test object of the shared setting
            // parameters held by CMainWindowViewModel.
            CMainWindowViewModel.DclSettingParameter.GetExternalTestFunc().
                        SetExternalTestInputLogicSetting(DeExternalTestInputLogicSetting);
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {
            //現在設定されている値を読み込む
            // 外部テスト入力論理設定
            EExternalTestInputLogicSetting DeExternalTestInputLogicSetting =
                            CMainWindowViewModel.DclSettingParameter.GetExternalTestFunc().
                                                        GetExternalTestInputLogicSetting();

            // 外部テスト入力論理設定取得（ユーザー）
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL)
            {
                // In NORMAL mode the value monitored from the sensor replaces the one read from
                // the settings, so the stored setting is shown only in the other modes.
                DeExternalTestInputLogicSetting =
                                IFU.CIFU.monitorExternalTestInputLogicSetting;
            }

            // 設定値を反映する
            if (DeExternalTestInputLogicSetting.Equals(EExternalTestInputLogicSetting.ON_TIMING))
            {
                // One flag is set to true and the other is cleared.
                IsEnable = false;
                IsDisable = true;
            }
            else
            {
                // Any value other than ON_TIMING, including OFF_TIMING, shows as enabled.
                IsEnable = true;
                IsDisable = false;
            }

            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Editing is allowed only when offline or in SETTING_ADMIN or TEACHING_TOOL mode, and
            // then only for channel index 0. For example, offline with channel 1 selected gives
            // false, and SETTING_USER mode while online gives false whatever the channel.
            if ((  (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
                )
            {
                // #1 のみ有効
                IsUiEnable = false;
                if (CMainWindowViewModel.DclAppInfo.DISelectChannel == 0)
                {
                    IsUiEnable = true;
                }
            }
            else
            {
                IsUiEnable = false;
            }
        }

        #endregion
    }
}
