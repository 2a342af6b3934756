#region 名前空間取り込み
using System.Collections.Generic;

using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// バックアップ/リストア機能 ビューモデルクラス.
    /// Shows the backup/restore function (enabled / disabled) and its operation setting (the
    /// automatic restore function) of the current setting parameter, and writes every change
    /// straight back to CMainWindowViewModel.DclSettingParameter.
    /// </summary>
    public class CBackupRestoreViewModel : CViewModelBase
    {
        #region 定数

        //----------
        /// <summary>動作設定: 自動リストア無効 (data text "00")</summary>
        //----------
        private const string CstrOperatSettingOff = "0";

        //----------
        /// <summary>動作設定: 自動リストア有効 (data text "01")</summary>
        //----------
        private const string CstrOperatSettingOn = "1";

        #endregion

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
        /// <summary>動作設定リスト</summary>
        //----------
        private List<string> listOperatSetting;

        //----------
        /// <summary>選択中の動作設定</summary>
        //----------
        private string selectedOperatSetting;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CBackupRestoreViewModel()
        {
            // There is no resource text for the operation setting, so the combo shows the
            // numeric value of the automatic restore function: 0 = off, 1 = on.
            ListOperatSetting = new List<string>() { CstrOperatSettingOff, CstrOperatSettingOn };

            // Nothing is written to the setting parameter until InitData or a user change.
            isDisable = true;
            selectedOperatSetting = CstrOperatSettingOff;
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>有効かどうかのプロパティ (RbtEnable)</summary>
        //--------------
        public bool IsEnable
        {
            get { return this.isEnable; }
            set
            {
                this.isEnable = value;
                this.RaisePropertyChanged("IsEnable");
                // Only the radio that becomes checked writes the setting and clears the other.
                if (value)
                {
                    this.isDisable = false;
                    this.RaisePropertyChanged("IsDisable");
                    CMainWindowViewModel.DclSettingParameter.GetBackupRestoreFuncInfo().
                                            GetBackupRestoreFunc().SetBackupRestoreFunc(true);
                }
                this.RaisePropertyChanged("IsEnableOperatSetting");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>無効かどうかのプロパティ (RbtDisable)</summary>
        //--------------
        public bool IsDisable
        {
            get { return this.isDisable; }
            set
            {
                this.isDisable = value;
                this.RaisePropertyChanged("IsDisable");
                if (value)
                {
                    this.isEnable = false;
                    this.RaisePropertyChanged("IsEnable");
                    CMainWindowViewModel.DclSettingParameter.GetBackupRestoreFuncInfo().
                                            GetBackupRestoreFunc().SetBackupRestoreFunc(false);
                }
                this.RaisePropertyChanged("IsEnableOperatSetting");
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
                this.RaisePropertyChanged("IsEnableOperatSetting");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>動作設定の選択可否: page editable and backup/restore function enabled</summary>
        //--------------
        public bool IsEnableOperatSetting
        {
            get { return this.isUiEnable && this.isEnable; }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>動作設定リストのプロパティ (CmbOperatSetting.ItemsSource)</summary>
        //--------------
        public List<string> ListOperatSetting
        {
            get { return this.listOperatSetting; }
            set
            {
                this.listOperatSetting = value;
                this.RaisePropertyChanged("ListOperatSetting");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>選択中の動作設定のプロパティ (CmbOperatSetting.SelectedItem)</summary>
        //--------------
        public string SelectedOperatSetting
        {
            get { return this.selectedOperatSetting; }
            set
            {
                this.selectedOperatSetting = value;
                this.RaisePropertyChanged("SelectedOperatSetting");

                // A null selection leaves the setting as it is.
                if (value == CstrOperatSettingOn)
                {
                    SetAutoRestoreFunc(true);
                }
                else if (value == CstrOperatSettingOff)
                {
                    SetAutoRestoreFunc(false);
                }
            }
        }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {
            // 現在設定されている値を読み込む
            if (CMainWindowViewModel.DclSettingParameter.GetBackupRestoreFuncInfo().
                                            GetBackupRestoreFunc().GetBackupRestoreFunc())
            {
                IsEnable = true;
            }
            else
            {
                IsDisable = true;
            }

            SelectedOperatSetting = GetAutoRestoreFunc() ? CstrOperatSettingOn : CstrOperatSettingOff;

            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Same gate as the other option pages: editable offline or in admin or teaching-tool
            // mode, and only on channel 0 (#1).
            if (   (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
            {
                // #1 のみ有効
                IsUiEnable = false;
                if (iDISelectChannel == 0)
                {
                    IsUiEnable = true;
                }
            }
            else
            {
                IsUiEnable = false;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 自動リストア機能を取得. CAutoRestoreFunc has no accessor for its flag, so it is read
        /// from its data text, whose first field is "01" when enabled.
        /// </summary>
        //--------------
        private static bool GetAutoRestoreFunc()
        {
            string DstrData = CMainWindowViewModel.DclSettingParameter.GetAutoRestoreFuncInfo().
                                            GetAutoRestoreFunc().GetDataText();
            return DstrData.StartsWith("01");
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 自動リストア機能を設定に保管. Written through RefreshData with the same data text that
        /// CAutoRestoreFunc.GetDataText produces ("01"/"00" and three reserved bytes).
        /// </summary>
        //--------------
        private static void SetAutoRestoreFunc(bool DbAutoRestoreFunc)
        {
            CMainWindowViewModel.DclSettingParameter.GetAutoRestoreFuncInfo().
                                            GetAutoRestoreFunc().RefreshData(DbAutoRestoreFunc ? "01000000" : "00000000");
        }

        #endregion
    }
}
