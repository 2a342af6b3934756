#region 名前空間取り込み
using System.Collections.Generic;

using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// プリリセット機能 ビューモデルクラス.
    /// Shows the pre-reset function (enabled / disabled), the blocked-count limitation and the
    /// limit time of the current setting parameter. Every change made on the page is written
    /// straight back to CMainWindowViewModel.DclSettingParameter.GetPreReset(), so a later write
    /// to the sensor or save to file carries it. Pre-reset is one setting for the whole device.
    /// </summary>
    public class CPreResetViewModel : CViewModelBase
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
        /// <summary>遮光回数制限リスト</summary>
        //----------
        private List<string> listBlockedCntLimit;

        //----------
        /// <summary>選択中の遮光回数制限</summary>
        //----------
        private string selectedBlockedCntLimit;

        //----------
        /// <summary>制限時間リスト</summary>
        //----------
        private List<string> listLimitTime;

        //----------
        /// <summary>選択中の制限時間</summary>
        //----------
        private string selectedLimitTime;

        //----------
        /// <summary>
        /// Set while InitData loads the stored values, so that loading does not run the
        /// function-limitation check (and post its warnings) each time the page is shown.
        /// </summary>
        //----------
        private bool isLoading;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CPreResetViewModel()
        {
            // The combo texts are the numeric values; there is no resource text for them.
            // Blocked-count limitation: CPreReset.CstrMinBlockedCntLim to CstrMaxBlockedCntLim.
            ListBlockedCntLimit = CreateNumberList(CPreReset.CstrMinBlockedCntLim, CPreReset.CstrMaxBlockedCntLim);

            // Limit time: the standard range followed by the extended one, as the other option
            // pages list their whole parameter range (CstrMinLimTime to CstrExMaxLimTime).
            ListLimitTime = CreateNumberList(CPreReset.CstrMinLimTime, CPreReset.CstrExMaxLimTime);

            // Nothing is written to the setting parameter until InitData or a user change.
            isDisable = true;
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
                // Only the radio that becomes checked writes the setting; the other radio of the
                // pair is cleared here so the two flags never disagree.
                if (value)
                {
                    this.isDisable = false;
                    this.RaisePropertyChanged("IsDisable");
                    SetPreResetFunc(true);
                }
                this.RaisePropertyChanged("IsEnableLimitSetting");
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
                    SetPreResetFunc(false);
                }
                this.RaisePropertyChanged("IsEnableLimitSetting");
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
                this.RaisePropertyChanged("IsEnableLimitSetting");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 遮光回数制限・制限時間の選択可否. The two limits only apply while the function is
        /// enabled (the settings list shows them only then), so their combos are editable only
        /// when the page is editable and the function is enabled.
        /// </summary>
        //--------------
        public bool IsEnableLimitSetting
        {
            get { return this.isUiEnable && this.isEnable; }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>遮光回数制限リストのプロパティ (BlockedCntLimit.ItemsSource)</summary>
        //--------------
        public List<string> ListBlockedCntLimit
        {
            get { return this.listBlockedCntLimit; }
            set
            {
                this.listBlockedCntLimit = value;
                this.RaisePropertyChanged("ListBlockedCntLimit");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>選択中の遮光回数制限のプロパティ (BlockedCntLimit.SelectedItem)</summary>
        //--------------
        public string SelectedBlockedCntLimit
        {
            get { return this.selectedBlockedCntLimit; }
            set
            {
                this.selectedBlockedCntLimit = value;
                this.RaisePropertyChanged("SelectedBlockedCntLimit");

                // Only a number inside the allowed range is stored; a null selection (e.g. while
                // the list is replaced) leaves the setting as it is.
                string DstrValue = NormalizeNumber(value, CPreReset.CstrMinBlockedCntLim, CPreReset.CstrMaxBlockedCntLim);
                if (DstrValue != null)
                {
                    CMainWindowViewModel.DclSettingParameter.GetPreReset().SetBlockedCntLim(DstrValue);
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>制限時間リストのプロパティ (LimitTime.ItemsSource)</summary>
        //--------------
        public List<string> ListLimitTime
        {
            get { return this.listLimitTime; }
            set
            {
                this.listLimitTime = value;
                this.RaisePropertyChanged("ListLimitTime");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>選択中の制限時間のプロパティ (LimitTime.SelectedItem)</summary>
        //--------------
        public string SelectedLimitTime
        {
            get { return this.selectedLimitTime; }
            set
            {
                this.selectedLimitTime = value;
                this.RaisePropertyChanged("SelectedLimitTime");

                string DstrValue = NormalizeNumber(value, CPreReset.CstrMinLimTime, CPreReset.CstrExMaxLimTime);
                if (DstrValue != null)
                {
                    CMainWindowViewModel.DclSettingParameter.GetPreReset().SetLimTime(DstrValue);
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
            isLoading = true;
            try
            {
                // 現在設定されている値を読み込む
                CPreReset DclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();

                // 機能 有効/無効 (each setter clears the other radio)
                if (DclPreReset.GetPreResetFunc())
                {
                    IsEnable = true;
                }
                else
                {
                    IsDisable = true;
                }

                // The stored texts are decimal numbers ("0", "8"); an unexpected text is shown
                // as it is and is not written back.
                SelectedBlockedCntLimit = ToDisplayNumber(DclPreReset.GetBlockedCntLim());
                SelectedLimitTime = ToDisplayNumber(DclPreReset.GetLimTime());
            }
            finally
            {
                isLoading = false;
            }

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
        /// <summary>プリリセット機能を設定に保管</summary>
        //--------------
        /// <param name="DbPreResetFunc">true: 有効 / false: 無効</param>
        //--------------
        private void SetPreResetFunc(bool DbPreResetFunc)
        {
            CPreReset DclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            bool DbBefore = DclPreReset.GetPreResetFunc();
            DclPreReset.SetPreResetFunc(DbPreResetFunc);

            // Switching the function on by the user runs the function-limitation check for this
            // page (fixed / floating blanking, muting, ABI, PSDI, teach-in, interlock); it only
            // posts warnings. It is skipped while loading and during a language refresh.
            if (DbPreResetFunc && !DbBefore && !isLoading && (CMainWindowViewModel.IsLangUpadate == false))
            {
                CFunctionLimitation DclFunctionLimitation = new CFunctionLimitation();
                DclFunctionLimitation.CheckFunctionLimitation(this.GetType().Name);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>最小～最大の数値文字列リストを作成</summary>
        //--------------
        private static List<string> CreateNumberList(int DiMin, int DiMax)
        {
            List<string> DlstValue = new List<string>();
            for (int i = DiMin; i <= DiMax; i++)
            {
                DlstValue.Add(i.ToString("D"));
            }
            return DlstValue;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns the value as a plain decimal text ("08" becomes "8") when it is a number within
        /// the range, otherwise null.
        /// </summary>
        //--------------
        private static string NormalizeNumber(string DstrValue, int DiMin, int DiMax)
        {
            int DiValue;
            if (int.TryParse(DstrValue, out DiValue) && (DiValue >= DiMin) && (DiValue <= DiMax))
            {
                return DiValue.ToString("D");
            }
            return null;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Stored text as shown in the combo: a number in plain decimal, anything else as is.</summary>
        //--------------
        private static string ToDisplayNumber(string DstrValue)
        {
            int DiValue;
            if (int.TryParse(DstrValue, out DiValue))
            {
                return DiValue.ToString("D");
            }
            return DstrValue;
        }

        #endregion
    }
}
