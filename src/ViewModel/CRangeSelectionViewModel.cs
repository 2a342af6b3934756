/*
 * Shows the range selection as a long/short flag pair and writes the choice to the shared setting
 * parameters. The layout is fixed to the short range, so both the constructor and InitData start
 * from short and switch the display to long only when the value in effect is LONG. In NORMAL mode
 * that value comes from the monitored sensor value in IFU.CIFU instead of the stored setting. The
 * command stores LONG or SHORT from IsLongRange alone, and InitData also decides whether editing
 * is allowed.
 */
#region 名前空間取り込み
using System.Windows.Input;

using SDManager3.Common;
using SDManager3.Common.Settings;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>レンジ選択機能 ビューモデルクラス</summary>
    public class CRangeSelectionViewModel : CViewModelBase
    {
        #region メンバ変数

        //----------
        /// <summary>長スロープかどうか</summary>
        //----------
        private bool isLongRange;

        //----------
        /// <summary>短スロープかどうか</summary>
        //----------
        private bool isShortRange;

        //----------
        /// <summary>UI有効かどうか</summary>
        //----------
        private bool isUiEnable;

        //----------
        /// <summary>レンジ選択機能</summary>
        //----------
        private ICommand cmd_SetRangeSelection;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CRangeSelectionViewModel()

        {
            //長短スペックはあるが、レイアウトが短スロープ固定なので、初期値で固定しておく
            IsLongRange = false;
            IsShortRange = true;
        }

        #endregion

        #region プロパティ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>長スロープかどうかのプロパティ</summary>
        //--------------
        public bool IsLongRange
        {
            get { return this.isLongRange; }
            set
            {
                this.isLongRange = value;
                this.RaisePropertyChanged("IsLongRange");
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>短スロープかどうかのプロパティ</summary>
        //--------------
        public bool IsShortRange
        {
            get { return this.isShortRange; }
            set
            {
                this.isShortRange = value;
                this.RaisePropertyChanged("IsShortRange");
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
        /// <summary>レンジ選択機能</summary>
        //--------------
        public ICommand Cmd_SetRangeSelection
        {
            get
            {
                if (this.cmd_SetRangeSelection == null)
                {
                    this.cmd_SetRangeSelection = new RelayCommand(this.Cmd_SetRangeSelectionExe);
                }
                return this.cmd_SetRangeSelection;
            }
        }
	    
        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetRangeSelectionメソッド</summary>
        //--------------
        private void Cmd_SetRangeSelectionExe()
        {
            // レンジ選択
            ERangeSelctionFuncSetting DeRangeSelction = ERangeSelctionFuncSetting.LONG;

            // IsShortRange is not read, so any state where IsLongRange is false stores SHORT.
            if (this.IsLongRange)
            {
                DeRangeSelction = ERangeSelctionFuncSetting.LONG;
            }
            else
            {
                DeRangeSelction = ERangeSelctionFuncSetting.SHORT;
            }
            // Stores the choice into the range selection object of the shared setting parameters.
            CMainWindowViewModel.DclSettingParameter.GetRangeSelectionFuncSetting().
                            SetRangeSelectionFuncSetting(DeRangeSelction);
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {
            // 現在設定されている値を読み込む
            ERangeSelctionFuncSetting DeRangeSelction =
                                CMainWindowViewModel.DclSettingParameter.
                                        GetRangeSelectionFuncSetting().GetRangeSelectionFuncSetting();

            // レイアウトが短スロープ固定
            IsLongRange = false;
            // Reset to short on every call so that a previous LONG display does not linger when
            // the value has become SHORT.
            IsShortRange = true;

            // レンジ選択取得（ユーザー）
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL)
            {
                // In NORMAL mode the monitored value replaces the one read from settings; in the
                // other modes the stored setting decides.
                DeRangeSelction =
                        IFU.CIFU.monitorERangeSelctionFuncSetting;
            }

            // 初期値はショートだが、センサから取得した値がロング時は、
            // ロングを表示する。なお、ロング時は選択不可
            // となっているので、ユーザーがショートにすることはない。
            if (DeRangeSelction == ERangeSelctionFuncSetting.LONG)
            {
                IsLongRange = true;
                IsShortRange = false;
            }


            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // The same rule as the other setting pages applies: editing is enabled only for
            // channel index 0, and only when offline or in SETTING_ADMIN or TEACHING_TOOL mode.
            // For example, TEACHING_TOOL with channel 0 gives true, and NORMAL mode online gives
            // false.
            if (   (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
                 || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
               )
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
