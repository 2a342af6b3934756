/*
 * Binds the stable light threshold to a slider and stores every change into the shared setting
 * parameters as a string. InitData reads the stored string, substitutes 170 when it is not an
 * integer, and pushes the number through the property so the slider shows it. The UI enable rule
 * is the same as on the other setting pages.
 */
#region 名前空間取り込み
using SDManager3.Common;
using SDManager3.Common.Settings;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>安定光閾値 ビューモデルクラス</summary>
    public class CStableLightThresholdViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>UI有効かどうか</summary>
        //----------
        private bool isUiEnable;

        //----------
        /// <summary>スライダー表示用の安定光閾値</summary>
        //----------
        private int stableLightThresholdForSlider;

        #endregion

        #region プロパティ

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
        /// <summary>スライダー表示用の安定光閾値</summary>
        //--------------
        public int StableLightThresholdForSlider
        {
            get { return stableLightThresholdForSlider; }
            set
            {
                // 変化した時だけ反映
                if (this.stableLightThresholdForSlider != value)
                {
                    // Writing happens only on change, so the setting keeps its stored text when
                    // that text parses to the value already shown.
                    stableLightThresholdForSlider = value;
                    this.RaisePropertyChanged("StableLightThresholdForSlider");
                    // 値に変化があったので安定光閾値を設定に保管
                    CMainWindowViewModel.DclSettingParameter.GetStableLightThresholdSetting().
                                            SetStableLightThreshold(stableLightThresholdForSlider.ToString());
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
            string strStableLight = CMainWindowViewModel.DclSettingParameter.
                                        GetStableLightThresholdSetting().GetStableLightThreshold();

            // 数値で無い場合は「170」とする
            int outval;
            // TryParse checks the string and Parse then converts it. For example, "abc" becomes
            // "170" and then 170, while " 42" is accepted and becomes 42. If the slider already
            // holds that number the setter does nothing; otherwise the normalised number is
            // written back to the settings as text.
            strStableLight = int.TryParse(strStableLight, out outval) ? strStableLight : "170";

            // スライダーに値をセットする
            StableLightThresholdForSlider = int.Parse(strStableLight);

            // Editing is enabled only for channel index 0, and only when offline or in
            // SETTING_ADMIN or TEACHING_TOOL mode.
            if (   (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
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
