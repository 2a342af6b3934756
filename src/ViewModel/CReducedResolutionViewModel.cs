/*
 * Backs the panel that turns reduced resolution on or off for the selected channel and picks its
 * beam count. InitData reads the channel's stored flag and beam count from per-channel arrays on
 * CMainWindowViewModel, and sets whether the panel is editable from the offline state and sensor
 * mode. IsFuncEnable and IsFuncDisable act as a pair of options whose setters drive
 * IsEnableBeamReduction. Cmd_SetFunc stores the flag for the channel. Turning it on first runs
 * CheckLimitation, which checks the muting, fixed blanking and warning zone settings and, on
 * success, rewrites the range of floating blanking zone 0; on failure the flag is forced back off.
 * Cmd_SelectReducedBeams stores the chosen beam count only if it parses as an integer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Docking;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Grids;
using System.Runtime.CompilerServices;
using SDManager3.ViewModel.Parameter;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Holds view state for one channel at a time; every per-channel read and write uses
    /// DclAppInfo.DISelectChannel at the moment of the call.
    /// </summary>
    public class CReducedResolutionViewModel : CViewModelBase
    {
        /// <summary>
        /// 固定エリアの数を3で固定
        /// </summary>
        private const int NUM_OF_FIX_ARIAS = 3;

        #region メンバ変数

        /// <summary>
        /// UIの有効/無効
        /// UIがEnableの状態
        /// true：有効
        /// false：無効
        /// </summary>
        bool isUiEnable;


        /// <summary>
        /// Backing fields for the two mutually exclusive options; their property setters also push
        /// IsEnableBeamReduction when set to true.
        /// </summary>
        bool isFuncEnable;
        bool isFuncDisable;

        /// <summary>
        /// Backing field for whether the beam count selector is usable; it is written directly by
        /// the IsFuncEnable and IsFuncDisable setters as well as by its own property.
        /// </summary>
        bool isEnableBeamReduction;


        /// <summary>
        /// ビーム間引き機能 使用するビーム数リスト
        /// </summary>
        private List<string> listBeamReduction;

        /// <summary>
        /// ビーム間引き機能 使用するビーム数
        /// </summary>
        private string selectedBeamReduction;

        #endregion

        #region commands

        /// <summary>
        /// Command to Set Function
        /// </summary>
        private ICommand cmd_SetFunc;

        /// <summary>
        /// Command to Select Reduced BeamNumber
        /// </summary>
        private ICommand cmd_SelectReducedBeams;


        #endregion

        /// <summary>
        /// 対象の初期化使用
        /// </summary>
        public void InitData()
        {
            // The panel is editable when offline, or online in SETTING_ADMIN or TEACHING_TOOL
            // mode; any other online sensor mode disables it.
            if (CMainWindowViewModel.DclAppInfo.IsOffline == false)
            {
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
                {
                    if (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL)
                    {
                        IsUiEnable = false;
                    }
                    else
                    {
                        IsUiEnable = true;
                    }
                }
                else
                {
                    IsUiEnable = true;
                }
            }
            else
            {
                IsUiEnable = true;
            }

            // The selected channel is the index into the per-channel arrays DbReducedFunc and
            // DstrReducedBeams used below.
            int selectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CFltBlanking fltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel);

            // 使用する
            IsFuncEnable = CMainWindowViewModel.DbReducedFunc[selectChannel];

            // 使用しない
            IsFuncDisable = IsFuncEnable ? false : true;

            // A null stored count is replaced by "1" and written back, so later reads such as the
            // int.Parse in CheckLimitation find a value for this channel.
            if (CMainWindowViewModel.DstrReducedBeams[selectChannel] == null)
            {
                SelectedBeamReduction = "1";
                CMainWindowViewModel.DstrReducedBeams[selectChannel] = SelectedBeamReduction;
            }
            else
            {
                SelectedBeamReduction = CMainWindowViewModel.DstrReducedBeams[selectChannel];
            }

            // Reads the field just set through IsFuncEnable, so the selector state matches the
            // loaded flag in both cases, including false where the IsFuncEnable setter does
            // nothing to it.
            if (isFuncEnable)
            {
                IsEnableBeamReduction = true;
            }
            else
            {
                IsEnableBeamReduction = false;
            }
        }

        /// <summary>
        /// 解像度低減
        /// </summary>
        public CReducedResolutionViewModel()
        {
            // Defaults used until InitData loads the channel's stored values.
            IsUiEnable = true;

            // 解像度低減 機能使用する：True、デフォルト：Trueに、SafetySlidingとMD標準と合わせる、
            IsFuncEnable = true;

            // 解像度低減をチェックすると、選択可能です。いいえの時は、機能無効です
            IsEnableBeamReduction = true;

            // デフォルトの値に変更
            SelectedBeamReduction = "1";

            // ビーム間引き機能 使用ビームリストの作成
            List<string> _listBeamReduction = new List<string>();
            // The offered beam counts; Cmd_SelectReducedBeamsExe itself accepts any string that
            // parses as an integer.
            _listBeamReduction.Add("1");
            _listBeamReduction.Add("2");
            _listBeamReduction.Add("3");

            // ビーム間引き機能 使用するビーム数
            ListBeamReduction = _listBeamReduction;
        }

        #region プロパティ

        /// <summary>
        /// UIの有効/無効
        /// UIがEnableの状態
        /// true：有効
        /// false：無効
        /// </summary>
        public Boolean IsUiEnable
        {
            get { return this.isUiEnable; }
            set
            {
                this.isUiEnable = value;
                // The string passed must match the property name exactly, or bound controls will
                // not refresh.
                this.RaisePropertyChanged("IsUiEnable");
            }
        }

        public Boolean IsFuncEnable
        {
            get
            {
                return this.isFuncEnable;
            }

            set
            {
               this.isFuncEnable = value;
               this.RaisePropertyChanged("IsFuncEnable");
               // Only true enables the beam selector here; setting false leaves it unchanged, and
               // clearing it is left to the IsFuncDisable setter or to the command handler.
               if (value == true)
               {
                   this.isEnableBeamReduction = true;
                   this.RaisePropertyChanged("IsEnableBeamReduction");
               }
            }
        }

        public Boolean IsFuncDisable
        {
            get
            {
                return this.isFuncDisable;
            }
            set
            {
               this.isFuncDisable = value;
               this.RaisePropertyChanged("IsFuncDisable");
               // Mirror of the IsFuncEnable setter: true disables the beam selector, false leaves
               // it unchanged.
               if (value == true)
               {
                   this.isEnableBeamReduction = false;
                   this.RaisePropertyChanged("IsEnableBeamReduction");
               }
            }
        }

        public Boolean IsEnableBeamReduction
        {
            get
            {
                return isEnableBeamReduction;
            }
            set
            {
                this.isEnableBeamReduction = value;
                this.RaisePropertyChanged("IsEnableBeamReduction");
            }
        }


        /// <summary>
        /// ビーム間引き機能 使用するビーム数リスト
        /// </summary>
        public List<string> ListBeamReduction
        {
            get
            {
                return listBeamReduction;
            }
            set
            {
                // Unlike the other properties, this setter raises no change notification, so
                // replacing the list after binding is not announced.
                this.listBeamReduction = value;
            }
        }

        /// <summary>
        /// ビーム間引き機能 使用するビーム数
        /// </summary>
        public string SelectedBeamReduction
        {
            get
            {
                return selectedBeamReduction;
            }
            set
            {
                this.selectedBeamReduction = value;
                RaisePropertyChanged("SelectedBeamReduction");
            }
        }

        #endregion

        #region commands

        /// <summary>
        /// 機能使用する・機能使用しない　変更　Command
        /// 機能使用する         true 
        /// 機能使用しない 　   Fasle
        /// </summary>
        public ICommand Cmd_SetFunc
        {
            get
            {
                // Created on first access and cached, so every get returns the same command
                // instance.
                if (this.cmd_SetFunc == null)
                {
                    this.cmd_SetFunc = new RelayCommand(() => this.Cmd_SetFuncExe());
                }
                return this.cmd_SetFunc;
            }
        }

        /// <summary>
        /// 機能使用する・機能使用しないを設定し、使用制限をチェック
        /// </summary>
        private void Cmd_SetFuncExe()
        {
            // Starts as true, so when the flag is switched off or left unchanged the change is
            // accepted without running CheckLimitation.
            bool ret = true;
            int selectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            bool temp = CMainWindowViewModel.DbReducedFunc[selectChannel];

            // CheckLimitation runs only when the option is being switched from off to on. The flag
            // is written first so that CheckLimitation reads the requested state from
            // DbReducedFunc.
            if (isFuncEnable && (isFuncEnable != temp))
            {
                CMainWindowViewModel.DbReducedFunc[selectChannel] = isFuncEnable;

                ret = CheckLimitation();

            }

            // Accepted path: stores the flag and brings the beam selector into line with it.
            if (ret == true)
            {


                CMainWindowViewModel.DbReducedFunc[selectChannel] = isFuncEnable;

                if (isFuncEnable)
                {
                    IsEnableBeamReduction = true;
                }
                else
                {
                    IsEnableBeamReduction = false;
                }

                // The function-limitation check is skipped during a language update. The runtime
                // type name is passed as the panel name.
                if (CMainWindowViewModel.IsLangUpadate == false)
                {
                    string panelName = this.GetType().Name;
                    CFunctionLimitation functionLimitation = new CFunctionLimitation();
                    functionLimitation.CheckFunctionLimitation(panelName);
                }
            }
            else
            {
                // Rejected path: the option is forced off, the opposite option is set to true (its
                // setter also disables the selector), and the stored flag is reset to false.
                IsFuncEnable = false;
                IsFuncDisable = IsFuncEnable ? false : true;

                CMainWindowViewModel.DbReducedFunc[selectChannel] = isFuncEnable;
                IsEnableBeamReduction = false;
            }
        }

        /// <summary>
        /// ビーム間引き機能 使用するビーム数　Command
        /// </summary>
        public ICommand Cmd_SelectReducedBeams
        {
            get
            {
                if (this.cmd_SelectReducedBeams == null)
                {
                    this.cmd_SelectReducedBeams = new RelayCommand(() => this.Cmd_SelectReducedBeamsExe());
                }
                return this.cmd_SelectReducedBeams;
            }
        }

        /// <summary>
        /// リストボックスの選択項目を押下すると、使用ビーム数をチェック
        /// </summary>
        private void Cmd_SelectReducedBeamsExe()
        {
            // CViewModelMainのプロパティに値を設定して変更を知らせる

            int selectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // A value that does not parse leaves the stored count for the channel unchanged; for
            // example, "2" is stored as "2".
            int num = 0;
            bool isOK = int.TryParse(this.selectedBeamReduction, out num);
            if (isOK)
            {
                CMainWindowViewModel.DstrReducedBeams[selectChannel] = this.selectedBeamReduction;
            }
        }

        #endregion

        /// <summary>
        /// 使用制限をチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckLimitation()
        {
            // Stays false unless an accepting path sets it true; any exception inside the try,
            // such as int.Parse on a non-numeric beam string, is caught, so the method returns
            // false.
            bool ret = false;
            try
            {
                int selectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // Total beam count of the sensor for this channel; it sets the upper bound of
                // every zone built below and of the default floating range 1..beamNum.
                int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(selectChannel).DiBeamsNum;
                CFixBlanking[] fixBlankings = new CFixBlanking[NUM_OF_FIX_ARIAS];
                fixBlankings[(int)EFixBlankingIndex.EIndex_0] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(selectChannel);
                fixBlankings[(int)EFixBlankingIndex.EIndex_1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(selectChannel);
                fixBlankings[(int)EFixBlankingIndex.EIndex_2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(selectChannel);
                List<CFixZoneBeams> dlstFixZoneBeams = new List<CFixZoneBeams>();


                // A zone object is built for each of the three fixed areas whether or not it is
                // switched on; only enabled ones are merged further down.
                for (int i = 0; i < NUM_OF_FIX_ARIAS; i++)
                {
                    CFixZoneBeams fix = new CFixZoneBeams(
                        int.Parse(fixBlankings[i].GetLowestLvBeam()),
                        int.Parse(fixBlankings[i].GetHighestLvBeam()),
                        beamNum,
                        (int)fixBlankings[i].GetLowerLvAllowBeamSetting(),
                        (int)fixBlankings[i].GetUpperLvAllowBeamSetting()
                        );
                    dlstFixZoneBeams.Add(fix);
                }

                // The muting switch is read from a global setting, while the muting zone and the
                // warning zone are read for the selected channel.
                CMutFunc mutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

                CMutZone mutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(selectChannel);

                CMutZoneBeams mutArea = new CMutZoneBeams(mutZone.DlstSettingBeamMutFunc, beamNum);

                CWarningZoneFunc warningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(selectChannel);

                CWarningZoneBeams warningArea = new CWarningZoneBeams(warningZoneFunc.GetWarningZoneType(), int.Parse(warningZoneFunc.GetWarningZoneBeamNum()), beamNum);

                // When muting is on and its area covers at least one beam, only the branch inside
                // decides the result; code after it is not reached.
                if (mutFunc.DbMutSetting)
                {
                    if (!mutArea.IsNonBeamsArea())
                    {
                        // With muting active, any enabled fixed area or an enabled warning zone
                        // rejects the change with a warning.
                        if (!(fixBlankings[(int)EFixBlankingIndex.EIndex_0].GetFuncSetting() == false
                            && fixBlankings[(int)EFixBlankingIndex.EIndex_1].GetFuncSetting() == false
                            && fixBlankings[(int)EFixBlankingIndex.EIndex_2].GetFuncSetting() == false
                            && warningZoneFunc.GetWarningZoneType() == EWarningZoneType.DISABLED))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Muting_All_Beams);
                            return ret;
                        }

                        // Accepted only when muting covers all beams, in which case floating zone
                        // 0 is reset to span beam 1 through beamNum.
                        if (mutArea.IsAllBeamsArea())
                        {
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetHighestLvBeam(beamNum.ToString("D"));
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetLowestLvBeam("1");

                            ret = true;
                        }
                        else
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Muting_All_Beams);
                            return ret;
                        }
                        return ret;
                    }
                }
                // Reached when muting is off or covers no beams; this branch handles the case
                // where any fixed area is on or the warning zone is enabled.
                if (!(fixBlankings[(int)EFixBlankingIndex.EIndex_0].GetFuncSetting() == false
                  && fixBlankings[(int)EFixBlankingIndex.EIndex_1].GetFuncSetting() == false
                  && fixBlankings[(int)EFixBlankingIndex.EIndex_2].GetFuncSetting() == false
                  && warningZoneFunc.GetWarningZoneType() == EWarningZoneType.DISABLED))
                {
                    //解像度低減　1ビーム　＆　浮動エリア　＋　固定エリアの自動調整　アリア入れ替え　仕様バグ対応　＆　MR700チケット対応

                    if (CMainWindowViewModel.DbReducedFunc[selectChannel] == true)
                    {
                        if (fixBlankings[(int)EFixBlankingIndex.EIndex_0].GetFuncSetting() == true
                            || fixBlankings[(int)EFixBlankingIndex.EIndex_1].GetFuncSetting() == true
                            || fixBlankings[(int)EFixBlankingIndex.EIndex_2].GetFuncSetting() == true
                            )
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Fix_Redeced);
                        }
                        else
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Reduced_WarningZone);
                        }

                        return ret;
                    }
                    else
                    {
                        //① 防護空間が１と９６の離れた２つのエリアになっている時
                        //（いずれかの固定エリア，浮動エリアがＯＮ）
                        CZoneBeams zoneBeams = new CZoneBeams(beamNum);

                        // Merges every enabled fixed area, plus the warning zone if enabled, into
                        // one zone spanning beamNum beams.
                        for (int i = 0; i < dlstFixZoneBeams.Count; i++)
                        {
                            if (fixBlankings[i].GetFuncSetting() == true)
                            {
                                zoneBeams.Merge(dlstFixZoneBeams[i]);
                            }
                        }
                        if (warningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                        {
                            zoneBeams.Merge(warningArea);
                        }
                        int upperLevel = 0;
                        int lowerLevel = 0;
                        // IsOffBeamsSequential returns the bounds through its ref arguments; when
                        // it reports false the change is rejected, otherwise those bounds become
                        // the floating range.
                        if (!(zoneBeams.IsOffBeamsSequential(ref upperLevel, ref lowerLevel)))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Floating_Zone_Discontinusly);
                            return ret;
                        }
                        else
                        {
                            // The upper level must be strictly above the lower level; equal values
                            // are rejected too.
                            if (upperLevel <= lowerLevel)
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Flt_Bottom_Less_Than_Top);
                                return ret;
                            }

                            // The stored beam count must fit in the span. For example, stored "3"
                            // with upper 10 and lower 8 fails because 3 > 2, while "2" passes and
                            // zone 0 is set to 8..10.
                            if (int.Parse(CMainWindowViewModel.DstrReducedBeams[selectChannel]) > (upperLevel - lowerLevel))
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                                return ret;
                            }
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetHighestLvBeam(upperLevel.ToString("D"));
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetLowestLvBeam(lowerLevel.ToString("D"));
                        }
                    }
                }
                else
                {
                    // With no fixed area on and the warning zone disabled, floating zone 0 spans
                    // the whole sensor; for beamNum 96 it is set to 1..96.
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetHighestLvBeam(beamNum.ToString("D"));
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(selectChannel).SetLowestLvBeam("1");
                }

                ret = true;
            }
            catch (System.Exception)
            {
                // 利用する変数の初期化が出来ないので、ニセのトレースログが発生してしまい、
                // 解像度低減のON/OFF(特に浮動エリア範囲を変更しない時)する操作が成り立たない
            }
            // Reaching here after the try returns true on the accepting paths, or false if an
            // exception was caught.
            return ret;
        }
    }
}
