/*
 * Offers the teaching method as a selectable list, stores each selection in the shared setting
 * parameters and then re-applies the function limitation check for this page. InitData rebuilds
 * the choice list, selects the stored method and decides whether editing is allowed. The selection
 * setter writes through unconditionally, so the load in InitData also stores the value and runs
 * the limitation check.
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
    /// <summary>教示方式 ビューモデルクラス</summary>
    public class CTeachingMethodViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>教示方式</summary>
        //----------
        private IEnumerable<CTeachingMethodInfo> _teachingMethod;

        //----------
        /// <summary>UI有効かどうか</summary>
        //----------
        private bool isUiEnable;

        //----------
        /// <summary>現在選択中の教示方式</summary>
        //----------
        private ETeachInMethodSetting selectTeachingMethod;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CTeachingMethodViewModel()
        {
            TeachingMethod = CTeachingMethodInfo.Create();
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>教示方式のプロパティ</summary>
        //--------------
        public IEnumerable<CTeachingMethodInfo> TeachingMethod
        {
            get { return this._teachingMethod; }
            set
            {
                this._teachingMethod = value;
                this.RaisePropertyChanged("TeachingMethod");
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
        /// <summary>現在選択中の教示方式のプロパティ</summary>
        //--------------
        public ETeachInMethodSetting SelectTeachingMethod
        {
            get { return selectTeachingMethod; }
            set
            {
                // Every assignment, including the one from InitData, stores the value and runs
                // SetTeachingMethod, even when the value is unchanged.
                selectTeachingMethod = value;
                this.RaisePropertyChanged("SelectTeachingMethod");
                // 選択された教示方式を設定に保管
                SetTeachingMethod(selectTeachingMethod);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetTeachingMethodメソッド</summary>
        //--------------
        private void SetTeachingMethod(ETeachInMethodSetting DeTeachingMethod)
        {
            // 選択された教示方式を設定に保管
            CMainWindowViewModel.DclSettingParameter.GetTeachInMethodSetting().
                                        SetTeachInMethodSetting(DeTeachingMethod);

            // While IsLangUpadate is true, only the setting is stored and the limitation check is
            // skipped.
            if (CMainWindowViewModel.IsLangUpadate == false)
            {
                // 可変エリアのViewのクラス名
                string strViewName = this.GetType().Name;

                // アイテムに応じた処理
                CFunctionLimitation clspFL = new CFunctionLimitation();
                // Passes this class's runtime name, "CTeachingMethodViewModel", as the view name
                // to the limitation check.
                clspFL.CheckFunctionLimitation(strViewName);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {
            // The list is recreated before the selection is set, so the bound list is replaced and
            // its change notification is raised on every initialisation.
            TeachingMethod = CTeachingMethodInfo.Create();

            // 現在設定されている値を読み込む
            SelectTeachingMethod = CMainWindowViewModel.DclSettingParameter.
                                        GetTeachInMethodSetting().GetTeachInMethodSetting();

            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // 初期は無効
            IsUiEnable = false;

            // Editing is enabled only for channel index 0, and only when offline or in
            // SETTING_ADMIN or TEACHING_TOOL mode. For example, offline with channel 2 gives
            // false.
            if (  (CMainWindowViewModel.DclAppInfo.IsOffline == true)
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
