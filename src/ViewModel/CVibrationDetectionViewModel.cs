/*
 * Presents the vibration detection function as an enabled/disabled pair, writes the choice to the
 * shared setting parameters, and lists the momentary stop log of the selected channel. InitData
 * sets the flags from the stored setting, rebuilds the log list, and applies the UI enable rule
 * used by the other setting pages. The log list is a new ObservableCollection on every InitData.
 * It is filled with at most the last ten entries of the channel's log, each turned into a
 * MomentaryStopLog row of display strings.
 */
#region 名前空間取り込み
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.Properties;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>振動検出機能 ビューモデルクラス</summary>
    public class CVibrationDetectionViewModel : CViewModelBase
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
        /// <summary>振動検出機能</summary>
        //----------
        private ICommand cmd_SetVibDetec;

        //----------
        /// <summary>瞬停ログ一覧</summary>
        //----------
        private ObservableCollection<MomentaryStopLog> momentaryStopLogs;

        #endregion

        #region コンストラクタ

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="なし"></param>
        /// <returns>なし</returns>
        //--------------
        public CVibrationDetectionViewModel()
        {
            // Goes through the property, so a notification is raised; IsDisable stays false until
            // InitData sets both flags.
            IsEnable = true;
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
        /// <summary>振動検出機能</summary>
        //--------------
        public ICommand Cmd_SetVibDetec
        {
            get
            {
                if (this.cmd_SetVibDetec == null)
                {
                    this.cmd_SetVibDetec = new RelayCommand(this.Cmd_SetVibDetecExe);
                }
                return this.cmd_SetVibDetec;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>瞬停ログ一覧</summary>
        //--------------
        public ObservableCollection<MomentaryStopLog> MomentaryStopLogs
        {
        
            get { return momentaryStopLogs; }
            set 
            {
                momentaryStopLogs = value;
                this.RaisePropertyChanged("MomentaryStopLogs");
            }
        }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetVibDetecメソッド</summary>
        //--------------
        private void Cmd_SetVibDetecExe()
        {
            // 振動検出機能
            EVibrationDetection DeVibrationDetection = 
                                    EVibrationDetection.Disable;

            // Only isEnable is read: enabled stores Enable, and every other state stores Disable.
            if (this.isEnable)
            {
                DeVibrationDetection = EVibrationDetection.Enable;
            }
            else
            {
                DeVibrationDetection = EVibrationDetection.Disable;
            }
            // Stores the choice into the vibration detection object of the shared setting
            // parameters.
            CMainWindowViewModel.DclSettingParameter.GetVibrationDetectionFuncSetting().
                                     SetVibrationDetectionFunc(DeVibrationDetection);

        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>初期化</summary>
        //--------------
        public void InitData()
        {

            // Any value other than Enable shows as disabled. Only one flag is set to true and the
            // other is cleared.
            if(CMainWindowViewModel.DclSettingParameter.GetVibrationDetectionFuncSetting().
                                          GetVibrationDetectionFunc().Equals(EVibrationDetection.Enable))
            {
                IsEnable = true;
                IsDisable = false;
            }
            else
            {
                IsEnable = false;
                IsDisable = true;
            }

            //瞬停ログ一覧設定　※表示チャンネルのログを一つのListViewで表示
            SetMomentaryStopLog();

            // 表示チャンネル取得
            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Editing is enabled only for channel index 0, and only when offline or in
            // SETTING_ADMIN or TEACHING_TOOL mode. For example, SETTING_ADMIN with channel 1
            // selected gives false.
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

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>SetMomentaryStopLogメソッド</summary>
        //--------------
        private void SetMomentaryStopLog()
        {

            // The selected channel is used as the index into DclMomentaryStopLog, so it must be a
            // valid index into that collection.
            int iDISelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // A new collection replaces the old one on each call, so the view receives a property
            // change for MomentaryStopLogs rather than item-by-item updates.
            MomentaryStopLogs = new ObservableCollection<MomentaryStopLog>();

            //表示チャンネルの瞬停ログを取得
            List<CMomentaryStopLogDtl> MomentaryStopLogDtls =
                    CMainWindowViewModel.DclMomentaryStopLog[iDISelectChannel].GetMomentaryStopLogDtl();

            //件数取得
            int MomentaryStopLogDtlsCount = MomentaryStopLogDtls.Count;

            //表示チャンネルの瞬停ログ件数が１０件より多くある場合
            if (MomentaryStopLogDtlsCount > 10)
            {
                // 古いものから削除し、最新の１０件だけ残す
                MomentaryStopLogDtls.RemoveRange(0, MomentaryStopLogDtlsCount - 10);
            }

            //ログ番号
            int iLogNo = 1;

            //表示チャンネルのログを取り出し
            foreach (CMomentaryStopLogDtl MomentaryStopLogDtlInfo in MomentaryStopLogDtls)
            {
                // 新規作成
                MomentaryStopLog tmpMomentaryStopLog = new MomentaryStopLog();

                // ログＮＯ
                tmpMomentaryStopLog.LogNo = iLogNo;
                // Numbers run from 1 over the kept entries. For example, with 13 entries the first
                // three are removed and the remaining ten are numbered 1 to 10 in list order.
                iLogNo++;

                // 遮光軸 → HEXから10進数数に変換
                tmpMomentaryStopLog.BlockedAxis =
                    Convert.ToInt32(MomentaryStopLogDtlInfo.GetAxisNo(), 16).ToString();

                // 瞬停検査結果
                tmpMomentaryStopLog.PresenceOfVibration = Resources.MomStopLog_VibNotDetect;
                // The axis number above is parsed as hexadecimal text, so "1A" is shown as "26"; a
                // string that is not hexadecimal makes Convert.ToInt32 throw FormatException.
                if (MomentaryStopLogDtlInfo.GetPresenceOfVibration() ==
                                                    EPresenceOfVibration.DETECTED_VIBRATION)
                {
                    // Only DETECTED_VIBRATION switches to the detected label; every other value
                    // keeps the not-detected text set just above.
                    tmpMomentaryStopLog.PresenceOfVibration = Resources.MomStopLog_VibDetect;
                }

                // 累積経過時間
                tmpMomentaryStopLog.PowerOnTime = MomentaryStopLogDtlInfo.GetIntgPowerOnTime();

                // Rows are appended in the order of the kept entries, so the list view shows them
                // in the same order as the source log.
                MomentaryStopLogs.Add(tmpMomentaryStopLog);
            }

        }

        #endregion
    }

    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>瞬停ログクラス</summary>
    public class MomentaryStopLog
    {
        //----------
        /// <summary>ログＮｏ</summary>
        //----------
        public int LogNo { get; set; }

        //----------
        /// <summary>遮光軸</summary>
        //----------
        public string BlockedAxis { get; set; }

        //----------
        /// <summary>瞬停検知</summary>
        //----------
        public string PresenceOfVibration { get; set; }

        //----------
        /// <summary>遮光時間</summary>
        //----------
        public string BlockedTime { get; set; }
         
        //----------
        /// <summary>累積経過時間</summary>
        //----------
        public string PowerOnTime { get; set; }
    }
}
