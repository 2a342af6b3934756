/*
 * Offers the restart input minimum pulse width as a selectable list and writes every selection
 * straight into the shared setting parameters. The constructor fills the list from
 * CResetSettingInfo.Create, and InitData selects the stored value and decides whether editing is
 * allowed. Because the selection setter always writes through, the load in InitData also writes
 * the loaded value back to the settings unchanged.
 */
#region 名前空間取り込み
using System.Collections.Generic;

using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>再スタート入力 ビューモデルクラス</summary>
    public class CResetSettingsViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>再スタート入力最小パルス幅</summary>
        //----------
        private IEnumerable<CResetSettingInfo> _resetMinimumPulseWidth;

        //----------
        /// <summary>UI有効かどうか</summary>
        //----------
        private bool isUiEnable;

        //----------
        /// <summary>現在選択中の再スタート入力最小パルス幅</summary>
        //----------
        private EResetInputSpiltTime selectResetMinimumPulseWidth;

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>再スタート入力最小パルス幅のプロパティ</summary>
        //--------------
        public IEnumerable<CResetSettingInfo> ResetMinimumPulseWidth
        {
            get { return this._resetMinimumPulseWidth; }
            set
            {
                this._resetMinimumPulseWidth = value;
                this.RaisePropertyChanged("ResetMinimumPulseWidth");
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
        /// <summary>現在選択中の再スタート入力最小パルス幅のプロパティ</summary>
        //--------------
        public EResetInputSpiltTime SelectResetMinimumPulseWidth
        {
            get { return selectResetMinimumPulseWidth; }
            set
            {
                // There is no equality check, so assigning the same value still raises a
                // notification and stores the value again.
                selectResetMinimumPulseWidth = value;
                this.RaisePropertyChanged("SelectResetMinimumPulseWidth");
                // 選択された最小パルス幅を設定に保管
                SetResetMinimumPulseWidth(selectResetMinimumPulseWidth);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetResetMinimumPulseWidthメソッド</summary>
        //--------------
        private void SetResetMinimumPulseWidth(EResetInputSpiltTime DeResetMinimumPulseWidth)
        {
            // 選択された最小パルス幅を設定に保管
            CMainWindowViewModel.DclSettingParameter.GetResetInputSpiltTime().
                                    SetResetInputSpiltTimeSetting(DeResetMinimumPulseWidth);
        }

        #endregion

        #region コンストラクタ
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CResetSettingsViewModel()
        {
            // The choice list is built once here, and InitData does not rebuild it.
            ResetMinimumPulseWidth = CResetSettingInfo.Create();
        }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {
            // 現在設定されている値を読み込む
            SelectResetMinimumPulseWidth = CMainWindowViewModel.DclSettingParameter.
                                                GetResetInputSpiltTime().
                                                    GetResetInputSpiltTimeSetting();

            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Editing is enabled only for channel index 0, and only when offline or in
            // SETTING_ADMIN or TEACHING_TOOL mode. For example, online in SETTING_USER mode gives
            // false for every channel.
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

        #endregion
    }
}
