/*
 * Exports the settings list to a text file, runs the write behind the OK button, and checks single
 * settings for changes. OnClickSave builds one string with intelligent tap, receiver and emitter
 * blocks from CMainWindowViewModel, DclTmpSettingParameter and the ListParam rows, then writes it
 * to a file the user picks. OnClickOK passes the write to ActionForTeachInModeDelegate and closes
 * the window on success. Each IsChanged method parses a CIFUData string into a new object, takes
 * one value from it and the matching value from the given DclSettingParameter, and returns true
 * when they differ. Where DbMuting is used, it picks the muting variant.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace SDManager3.View
{
    public partial class CSettingList : Window
    {
        /// <summary>
        /// Builds the whole export in memory before any dialog opens. A failure while reading
        /// channel or row data therefore shows the error message and writes no file. Cancelling the
        /// dialog discards the built text.
        /// </summary>
        private void OnClickSave(object DclSender, RoutedEventArgs DclEvent)
        {
            // DstrChannel and DstrFunc hold the last non-empty channel and function seen. They are
            // declared once for the whole method, so values left by the receiver pass carry into
            // the emitter pass until a row supplies its own.
            string DstrChannel = string.Empty;
            string DstrFunc = string.Empty;
            string DstrData = string.Empty;

            // The catch takes every exception from building the text, the dialog, opening the file
            // or writing. All of them are reported with the same SetList_Save_NG message, and
            // nothing is rethrown to the caller.
            try
            {
                // Each section heading is a resource name in square brackets on its own line,
                // followed by comma-separated rows. Every line ends with a bare \n, not \r\n.
                DstrData = "[" + Properties.Resources.IntelligentTap + "]\n";
                // Form and lot come from static CMainWindowViewModel members, one row each, under
                // the intelligent tap heading.
                DstrData += Properties.Resources.SetList_Form + "," + ViewModel.CMainWindowViewModel.DstrIntelligentTapFormString + "\n";
                DstrData += Properties.Resources.SetList_LOT + "," + ViewModel.CMainWindowViewModel.DstrIntelligentTapSerialNumber + "\n";
                // DiConnection sets how many channels the receiver and emitter blocks visit, with
                // zero-based indexes 0 to DiConnection-1. Zero writes headings with no channel
                // rows.
                int DiConnection = ViewModel.CMainWindowViewModel.DclAppInfo.DiConnection;
                DstrData += "[" + Properties.Resources.Reciever + "]\n";
                for (int DiCnt = 0; DiCnt < DiConnection; DiCnt++)
                {
                    // Offline or in NORMAL mode every channel gets a form and serial block. In any
                    // other mode, only channels that IsReceiver marks are written. IsReceiver,
                    // DlstSensorForm and GetStringArea must all cover indexes 0 to DiConnection-1.
                    if (ViewModel.CMainWindowViewModel.DclAppInfo.IsOffline == true || ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.NORMAL || ViewModel.CMainWindowViewModel.DclIFU.IsReceiver[DiCnt])
                    {
                        // Channel labels are one-based while indexes are zero-based: DiCnt 0 gives
                        // "1CH" and DiCnt 2 gives "3CH". The emitter block builds labels the same
                        // way.
                        string DstrChannelForSensorForm = (DiCnt + 1).ToString() + "CH";
                        string DstrSensorFrom = ViewModel.CMainWindowViewModel.DclAppInfo.DlstSensorForm[DiCnt];
                        string DstrSensorSerial = DclTmpSettingParameter.GetStringArea(DiCnt).GetSerialNum();
                        // Each kept channel yields two rows, form first and then serial. The form
                        // value is wrapped in square brackets and the serial in angle brackets, so
                        // the rows for channel 1 end in ",[form]" and ",<serial>".
                        DstrData += DstrChannelForSensorForm + " " + Properties.Resources.SetList_Csv_SensorForm + ",";
                        DstrData += "[" + DstrSensorFrom + "]\n";
                        DstrData += DstrChannelForSensorForm + " " + Properties.Resources.SetList_Csv_SensorSerial + ",";
                        DstrData += "<" + DstrSensorSerial + ">\n";
                    }
                }
                // First pass over the parameter rows, in the order ListParam holds them, writing
                // the rows of the receiver block.
                foreach (ViewModel.Parameter.CSettingParamListItemInfo DclItem in ListParam.Items)
                {
                    // ExtTst and RngSlctn rows are left to the emitter pass. VibDet is not
                    // excluded here and is also chosen by the emitter pass, so VibDet rows are
                    // written in both blocks.
                    if (DclItem.DstrID != "ExtTst" && DclItem.DstrID != "RngSlctn")
                    {
                        // PoTEmt is tested apart from the two IDs above, with the same effect: its
                        // rows are skipped in this pass and written in the emitter pass.
                        if ((DclItem.DstrID != "PoTEmt"))
                        {
                            // A row with an empty channel inherits the channel of the nearest
                            // earlier row that had one. An empty function is handled the same way
                            // just below. Before any row sets a channel, the field is written
                            // empty.
                            if (!DclItem.DstrChannel.Equals(string.Empty))
                            {
                                DstrChannel = DclItem.DstrChannel;
                            }
                            if (!DclItem.DstrFunc.Equals(string.Empty))
                            {
                                DstrFunc = DclItem.DstrFunc;
                            }
                            int DiFirstDotPos = DclItem.DstrParameter.LastIndexOf(":");
                            // setting function.
                            DstrData += DstrChannel + ",";
                            DstrData += DstrFunc + ",";
                            DstrData += DclItem.DstrParameter + ",";
                            DstrData += DclItem.DstrValue + "\n";
                        }
                    }
                }

                // Emitter
                DstrData += "[" + Properties.Resources.Emitter + "]\n";
                // The emitter block repeats the per-channel form and serial rows of the receiver
                // block, with IsEmitter in place of IsReceiver. IsEmitter must cover the same
                // index range 0 to DiConnection-1.
                for (int DiCnt = 0; DiCnt < DiConnection; DiCnt++)
                {
                    // Offline or in NORMAL mode every channel is written. In any other mode only
                    // channels that IsEmitter marks are written.
                    if (ViewModel.CMainWindowViewModel.DclAppInfo.IsOffline == true || ViewModel.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Settings.ESensorMode.NORMAL || ViewModel.CMainWindowViewModel.DclIFU.IsEmitter[DiCnt])
                    {
                        string DstrChannelForSensorForm = (DiCnt + 1).ToString() + "CH";
                        string DstrSensorFrom = ViewModel.CMainWindowViewModel.DclAppInfo.DlstSensorForm[DiCnt];
                        string DstrSensorSerial = DclTmpSettingParameter.GetStringArea(DiCnt).GetSerialNum();
                        DstrData += DstrChannelForSensorForm + " " + Properties.Resources.SetList_Csv_SensorForm + ",";
                        DstrData += "[" + DstrSensorFrom + "]\n";
                        DstrData += DstrChannelForSensorForm + " " + Properties.Resources.SetList_Csv_SensorSerial + ",";
                        DstrData += "<" + DstrSensorSerial + ">\n";
                    }
                }
                // DiChannel numbers the PoTEmt rows in the order they appear, starting at 1. It
                // does not depend on DiConnection or on the channel of any other row.
                int DiChannel = 1;
                foreach (ViewModel.Parameter.CSettingParamListItemInfo DclItem in ListParam.Items)
                {
                    // Only these four IDs are written in the emitter block. They appear in list
                    // order, mixed as they occur, not grouped by ID.
                    if (DclItem.DstrID == "ExtTst" || DclItem.DstrID == "VibDet" || DclItem.DstrID == "PoTEmt" || DclItem.DstrID == "RngSlctn")
                    {
                        if (DclItem.DstrID == "PoTEmt")
                        {
                            // A PoTEmt row first gets the next sequential label, so the first
                            // PoTEmt seen becomes "1CH" and the second "2CH". If the row has its
                            // own non-empty channel, the check below replaces this label, and the
                            // counter has still advanced.
                            DstrChannel = DiChannel.ToString() + "CH";
                            DiChannel++;
                        }
                        // A row of the other three IDs with an empty channel takes the last label
                        // set. That label may be a PoTEmt number or a channel left over from the
                        // receiver pass.
                        if (!DclItem.DstrChannel.Equals(string.Empty))
                        {
                            DstrChannel = DclItem.DstrChannel;
                        }
                        if (!DclItem.DstrFunc.Equals(string.Empty))
                        {
                            DstrFunc = DclItem.DstrFunc;
                        }
                        int DiFirstDotPos = DclItem.DstrParameter.LastIndexOf(":");
                        // setting function.
                        DstrData += DstrChannel + ",";
                        DstrData += DstrFunc + ",";
                        DstrData += DclItem.DstrParameter + ",";
                        // Rows here use the same channel, function, parameter, value layout as the
                        // receiver pass, so a reader can parse both blocks alike.
                        DstrData += DclItem.DstrValue + "\n";
                    }
                }

                // The dialog opens only after the text is complete. It is modal, so the handler
                // waits until the user closes it.
                SaveFileDialog DclSFD = new SaveFileDialog();
                DclSFD.FilterIndex = 1;
                DclSFD.Filter = Properties.Resources.SetList_Save_Dlg_File_Type;
                DclSFD.Title = Properties.Resources.SetList_Save_Dlg_Title;
                // GetCsvFileString supplies the suggested file name. The filter comes from a
                // resource string, and FilterIndex 1 selects its first entry.
                DclSFD.FileName = ViewModel.CMainWindowViewModel.GetCsvFileString();
                // ShowDialog returns bool?. Only true leads to a write, so both false (Cancel) and
                // null leave the disk untouched.
                bool? result = DclSFD.ShowDialog();
                if (result == true)
                {
                    // OpenFile opens the path the user chose. The inner StreamWriter is disposed
                    // first, which flushes the text, and the stream itself is disposed after it.
                    using (System.IO.Stream ss = DclSFD.OpenFile())
                    {
                        // The text is encoded as Shift_JIS rather than the StreamWriter default,
                        // so anything that reads this file must decode it the same way. If the
                        // encoding cannot be obtained, the exception goes to the catch below.
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ss, System.Text.Encoding.GetEncoding("Shift_JIS")))
                        {
                            sw.Write(DstrData);
                        }
                    }
                }
            }
            catch
            {
                // The same message covers every failure in this handler, so the specific cause is
                // not shown.
                MessageBox.Show(Properties.Resources.SetList_Save_NG);
            }
        }
        /// <summary>
        /// Writes the settings through ActionForTeachInModeDelegate instead of calling
        /// VM.WriteDataFunc directly. Whether and when the wrapped action runs is up to that
        /// delegate.
        /// </summary>
        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            Action DclWriteDataFunc = new Action(() =>
            {
                // Close runs only when WriteDataFunc returns true. When it returns false, the
                // window stays open.
                if (VM.WriteDataFunc())
                {
                    Close();
                }
            });
            // The lambda captures this window, so the delegate can close it after it finishes
            // writing.
            ViewModel.CMainWindowViewModel.ActionForTeachInModeDelegate(DclWriteDataFunc);
        }
        /// <summary>
        /// Reports whether the vibration detection function parsed from
        /// CIFUData.DstrVibrationDetectionFunc differs from the one in DclSettingParameter. The
        /// muting flag and the channel do not affect the result.
        /// </summary>
        private bool IsChangedVibrationDetectionFunc(Common.Data.CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool Check = false;

            var DclVibrationDetectionFunc = new Common.Data.CVibrationDetectionFunc();
            // Each call builds a new object and parses the stored string again, so the comparison
            // reflects CIFUData at the time of the call. Nothing is cached, and the checks below
            // follow the same pattern.
            DclVibrationDetectionFunc.RefreshData(Common.Data.CIFUData.DstrVibrationDetectionFunc);
            Common.Settings.EVibrationDetection DcCurrentVibrationDetectionFunc =
                DclVibrationDetectionFunc.GetVibrationDetectionFunc();


            Common.Settings.EVibrationDetection DcSetVibrationDetectionFunc =
                DclSettingParameter.GetVibrationDetectionFuncSetting().GetVibrationDetectionFunc();
            if (DcCurrentVibrationDetectionFunc != DcSetVibrationDetectionFunc)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the stable light threshold as text. Values that differ only in form, such as
        /// "01" and "1", count as a change.
        /// </summary>
        private bool IsChangedStableLightthresholdFunc(Common.Data.CSettingParameter DclSettingParameter, bool dbMuting, string dstrChannel)
        {
            bool Check = false;

            var DclStableLightThreshold = new Common.Data.CStableLightThreshold();
            DclStableLightThreshold.RefreshData(Common.Data.CIFUData.DstrStableLightThreshold);
            string DcCurrentStableLightThreshold =
                DclStableLightThreshold.GetStableLightThreshold();


            string DcStableLightThreshold =
                DclSettingParameter.GetStableLightThresholdSetting().GetStableLightThreshold();
            if (DcCurrentStableLightThreshold !=  DcStableLightThreshold)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the start interlock flag, or the start mute interlock when DbMuting is true.
        /// Each call checks one of the two flags, so a caller that needs both must call twice.
        /// </summary>
        private bool IsChangedInterlockParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            bool DbCurrentInterlockSetting = false;
            Common.Data.CInterlockSetting DlcInterlockSetting = new Common.Data.CInterlockSetting();
            DlcInterlockSetting.RefreshData(Common.Data.CIFUData.DstrInterlockSetting);
            bool DbSettingInterlockSetting = false;
            if (DbMuting == true)
            {
                DbCurrentInterlockSetting = DlcInterlockSetting.GetStartMuteInterlock();
                // On the setting side the interlock flags are read as the fields
                // DbStartMuteInterlock and DbStartInterlock. The current side uses getter methods
                // instead.
                DbSettingInterlockSetting = DclSettingParameter.GetInterlockSetting().DbStartMuteInterlock;
            }
            else
            {
                DbCurrentInterlockSetting = DlcInterlockSetting.GetStartInterlock();
                DbSettingInterlockSetting = DclSettingParameter.GetInterlockSetting().DbStartInterlock;
            }

            // Both sides are bool, so any mismatch, true against false either way, returns true.
            if(DbCurrentInterlockSetting != DbSettingInterlockSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Same shape as IsChangedInterlockParameter but for the restart interlock. DbMuting true
        /// compares the restart mute interlock instead.
        /// </summary>
        private bool IsChangedRestartInterlockParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            bool DbCurrentInterlockSetting = false;
            Common.Data.CInterlockSetting DlcInterlockSetting = new Common.Data.CInterlockSetting();
            DlcInterlockSetting.RefreshData(Common.Data.CIFUData.DstrInterlockSetting);
            bool DbSettingInterlockSetting = false;
            if (DbMuting == true)
            {
                DbCurrentInterlockSetting = DlcInterlockSetting.GetRestartMuteInterlock();
                DbSettingInterlockSetting = DclSettingParameter.GetInterlockSetting().DbRestartMuteInterlock;
            }
            else
            {
                DbCurrentInterlockSetting = DlcInterlockSetting.GetRestartInterlock();
                DbSettingInterlockSetting = DclSettingParameter.GetInterlockSetting().DbRestartInterlock;
            }

            if (DbCurrentInterlockSetting != DbSettingInterlockSetting)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the EDM flag, or the mute EDM flag when DbMuting is true, between
        /// CIFUData.DstrEDMSetting and DclSettingParameter.
        /// </summary>
        private bool IsChangedEdmFuncParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            bool DbCurrentEDMSetting = false;
            var DlcEdmSetting = new Common.Data.CEDMSetting();
            DlcEdmSetting.RefreshData(Common.Data.CIFUData.DstrEDMSetting);
            bool DbSettingEDMSetting = false;
            if (DbMuting == true)
            {
                DbCurrentEDMSetting = DlcEdmSetting.GetMuteEDM();
                DbSettingEDMSetting = DclSettingParameter.GetEDMSetting().GetMuteEDM();
            }
            else
            {
                DbCurrentEDMSetting = DlcEdmSetting.GetEDM();
                DbSettingEDMSetting = DclSettingParameter.GetEDMSetting().GetEDM();
            }

            if (DbCurrentEDMSetting != DbSettingEDMSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the EDM allowable delay time as text, using the muting delay when DbMuting is
        /// true. As with the threshold check, a difference in form alone counts as a change.
        /// </summary>
        private bool IsChangedEdmAllowableParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEdmSetting = new Common.Data.CEDMSetting();
            DlcEdmSetting.RefreshData(Common.Data.CIFUData.DstrEDMSetting);
            string DstrCurrentEDMSetting;
            string DstrSettingEDMSetting;

            if (DbMuting == true)
            {
                DstrCurrentEDMSetting = DlcEdmSetting.GetMuteAllowDelayTime();
                DstrSettingEDMSetting = DclSettingParameter.GetEDMSetting().GetMuteAllowDelayTime();
            }
            else
            {
                DstrCurrentEDMSetting = DlcEdmSetting.GetAllowDelayTime();
                DstrSettingEDMSetting = DclSettingParameter.GetEDMSetting().GetAllowDelayTime();
            }

            if (DstrCurrentEDMSetting != DstrSettingEDMSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the auxiliary output mode status, or its muting counterpart when DbMuting is
        /// true.
        /// </summary>
        private bool IsChangedAuxStatusParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcAuxSetting = new Common.Data.CAuxiliaryOutput();
            DlcAuxSetting.RefreshData(Common.Data.CIFUData.DstrAuxiliaryOutput);
            string DstrCurrentAuxSetting;
            string DstrSettingAuxSetting;

            if (DbMuting == true)
            {
                // Both sides are formatted as uppercase hexadecimal before they are compared.
                // Equal values give equal text, so the result matches a direct comparison as long
                // as both getters return the same type. An int 10, for example, formats as "A" on
                // each side.
                DstrCurrentAuxSetting = DlcAuxSetting.GetMuteOutputModeStts().ToString("X");
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                DstrCurrentAuxSetting = DlcAuxSetting.GetOutputModeStts().ToString("X");
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetOutputModeStts().ToString("X");
            }

            if (DstrCurrentAuxSetting != DstrSettingAuxSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the auxiliary output logic setting as EOutputLogicSetting values, taking the
        /// muting value when DbMuting is true.
        /// </summary>
        private bool IsChangedAuxReverseParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            Common.Data.CAuxiliaryOutput DlcAuxSetting = new Common.Data.CAuxiliaryOutput();
            DlcAuxSetting.RefreshData(Common.Data.CIFUData.DstrAuxiliaryOutput);
            Common.Settings.EOutputLogicSetting DstrCurrentAuxSetting;
            Common.Settings.EOutputLogicSetting DstrSettingAuxSetting;

            if (DbMuting == true)
            {
                DstrCurrentAuxSetting = DlcAuxSetting.GetMuteOutputLogicSetting();
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputLogicSetting();
            }
            else
            {
                DstrCurrentAuxSetting = DlcAuxSetting.GetOutputLogicSetting();
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetOutputLogicSetting();
            }

            if (DstrCurrentAuxSetting != DstrSettingAuxSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the auxiliary output pattern as EOutputPattern values, taking the muting
        /// pattern when DbMuting is true.
        /// </summary>
        private bool IsChangedAuxPatternParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcAuxSetting = new Common.Data.CAuxiliaryOutput();
            DlcAuxSetting.RefreshData(Common.Data.CIFUData.DstrAuxiliaryOutput);
            Common.Settings.EOutputPattern DstrCurrentAuxSetting;
            Common.Settings.EOutputPattern DstrSettingAuxSetting;

            if (DbMuting == true)
            {
                DstrCurrentAuxSetting = DlcAuxSetting.GetMuteOutputPattern();
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetMuteOutputPattern();
            }
            else
            {
                DstrCurrentAuxSetting = DlcAuxSetting.GetOutputPattern();
                DstrSettingAuxSetting = DclSettingParameter.GetAuxiliaryOutput().GetOutputPattern();
            }

            if (DstrCurrentAuxSetting != DstrSettingAuxSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// This and the eight lamp checks after it share one shape, with status, logic and pattern
        /// for each of red, orange and green. Each reads the color's own CIFUData string and the
        /// matching getter under GetEndCapLampInfo.
        /// </summary>
        private bool IsChangedECRedStatusParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            // The constructor takes RED and the refresh parses DstrEndCapLampRed. Every lamp check
            // pairs its constructor color and its CIFUData string this way.
            var DlcEndCapLampRedSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.RED);
            DlcEndCapLampRedSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampRed);
            string DstrCurrentEndCapLampRedSetting;
            string DstrSettingEndCapLampRedSetting;

            if (DbMuting == true)
            {
                // Status is compared as hexadecimal text, as in IsChangedAuxStatusParameter.
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetMuteOutputModeStts().ToString("X");
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetOutputModeStts().ToString("X");
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputModeStts().ToString("X");
            }

            if (DstrCurrentEndCapLampRedSetting != DstrSettingEndCapLampRedSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the red lamp output logic, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECRedReverseParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampRedSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.RED);
            DlcEndCapLampRedSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampRed);
            Common.Settings.EOutputLogicSetting DstrCurrentEndCapLampRedSetting;
            Common.Settings.EOutputLogicSetting DstrSettingEndCapLampRedSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetMuteOutputLogicSetting();
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputLogicSetting();
            }
            else
            {
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetOutputLogicSetting();
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputLogicSetting();
            }

            if (DstrCurrentEndCapLampRedSetting != DstrSettingEndCapLampRedSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the red lamp output pattern, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECRedOutputParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampRedSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.RED);
            DlcEndCapLampRedSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampRed);
            Common.Settings.EOutputPattern DstrCurrentEndCapLampRedSetting;
            Common.Settings.EOutputPattern DstrSettingEndCapLampRedSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetMuteOutputPattern();
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetMuteOutputPattern();
            }
            else
            {
                DstrCurrentEndCapLampRedSetting = DlcEndCapLampRedSetting.GetOutputPattern();
                DstrSettingEndCapLampRedSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().GetOutputPattern();
            }

            if (DstrCurrentEndCapLampRedSetting != DstrSettingEndCapLampRedSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the orange lamp output mode status as hexadecimal text, muting or normal
        /// according to DbMuting.
        /// </summary>
        private bool IsChangedECOrangeStatusParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampOrangeSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.ORANGE);
            DlcEndCapLampOrangeSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampOrange);
            string DstrCurrentEndCapLampOrangeSetting;
            string DstrSettingEndCapLampOrangeSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetMuteOutputModeStts().ToString("X");
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetOutputModeStts().ToString("X");
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputModeStts().ToString("X");
            }

            if (DstrCurrentEndCapLampOrangeSetting != DstrSettingEndCapLampOrangeSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the orange lamp output logic, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECOrangeReverseParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampOrangeSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.ORANGE);
            DlcEndCapLampOrangeSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampOrange);
            Common.Settings.EOutputLogicSetting DstrCurrentEndCapLampOrangeSetting;
            Common.Settings.EOutputLogicSetting DstrSettingEndCapLampOrangeSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetMuteOutputLogicSetting();
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputLogicSetting();
            }
            else
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetOutputLogicSetting();
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputLogicSetting();
            }

            if (DstrCurrentEndCapLampOrangeSetting != DstrSettingEndCapLampOrangeSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the orange lamp output pattern, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECOrangeOutputParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampOrangeSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.ORANGE);
            DlcEndCapLampOrangeSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampOrange);
            Common.Settings.EOutputPattern DstrCurrentEndCapLampOrangeSetting;
            Common.Settings.EOutputPattern DstrSettingEndCapLampOrangeSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetMuteOutputPattern();
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetMuteOutputPattern();
            }
            else
            {
                DstrCurrentEndCapLampOrangeSetting = DlcEndCapLampOrangeSetting.GetOutputPattern();
                DstrSettingEndCapLampOrangeSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().GetOutputPattern();
            }

            if (DstrCurrentEndCapLampOrangeSetting != DstrSettingEndCapLampOrangeSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the green lamp output mode status as hexadecimal text, muting or normal
        /// according to DbMuting.
        /// </summary>
        private bool IsChangedECGreenStatusParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampGreenSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.GREEN);
            DlcEndCapLampGreenSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampGreen);
            string DstrCurrentEndCapLampGreenSetting;
            string DstrSettingEndCapLampGreenSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetMuteOutputModeStts().ToString("X");
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputModeStts().ToString("X");
            }
            else
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetOutputModeStts().ToString("X");
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputModeStts().ToString("X");
            }

            if (DstrCurrentEndCapLampGreenSetting != DstrSettingEndCapLampGreenSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the green lamp output logic, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECGreenReverseParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampGreenSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.GREEN);
            DlcEndCapLampGreenSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampGreen);
            Common.Settings.EOutputLogicSetting DstrCurrentEndCapLampGreenSetting;
            Common.Settings.EOutputLogicSetting DstrSettingEndCapLampGreenSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetMuteOutputLogicSetting();
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputLogicSetting();
            }
            else
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetOutputLogicSetting();
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputLogicSetting();
            }

            if (DstrCurrentEndCapLampGreenSetting != DstrSettingEndCapLampGreenSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares the green lamp output pattern, muting or normal according to DbMuting.
        /// </summary>
        private bool IsChangedECGreenOutputParameter(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcEndCapLampGreenSetting = new Common.Data.CEndCapLamp(Common.Settings.EEndCapLampColorSetting.GREEN);
            DlcEndCapLampGreenSetting.RefreshData(Common.Data.CIFUData.DstrEndCapLampGreen);
            Common.Settings.EOutputPattern DstrCurrentEndCapLampGreenSetting;
            Common.Settings.EOutputPattern DstrSettingEndCapLampGreenSetting;

            if (DbMuting == true)
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetMuteOutputPattern();
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetMuteOutputPattern();
            }
            else
            {
                DstrCurrentEndCapLampGreenSetting = DlcEndCapLampGreenSetting.GetOutputPattern();
                DstrSettingEndCapLampGreenSetting = DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().GetOutputPattern();
            }

            if (DstrCurrentEndCapLampGreenSetting != DstrSettingEndCapLampGreenSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Compares whether the pre-reset function is on. DbMuting and DstrChannel do not change
        /// the result.
        /// </summary>
        private bool IsChangedPreresetFunc(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcPreReset = new Common.Data.CPreReset();
            DlcPreReset.RefreshData(Common.Data.CIFUData.DstrPreReset);
            bool mDbCurrentPreResetFunc = DlcPreReset.GetPreResetFunc();
            bool mDbSetPreResetFunc = DclSettingParameter.GetPreReset().GetPreResetFunc();
            if (mDbCurrentPreResetFunc != mDbSetPreResetFunc)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the pre-reset blocked count limit as text, so "5" against "05" counts as a
        /// change.
        /// </summary>
        private bool IsChangedPreresetBlockCntLimit(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcPreReset = new Common.Data.CPreReset();
            DlcPreReset.RefreshData(Common.Data.CIFUData.DstrPreReset);
            string DstrCurrentCntLimit = DlcPreReset.GetBlockedCntLim();
            string DstrSetCntLimit = DclSettingParameter.GetPreReset().GetBlockedCntLim();
            if (DstrCurrentCntLimit != DstrSetCntLimit)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the pre-reset limit time as text. It reparses DstrPreReset separately from the
        /// two pre-reset checks above.
        /// </summary>
        private bool IsChangedPreresetLimitTime(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcPreReset = new Common.Data.CPreReset();
            DlcPreReset.RefreshData(Common.Data.CIFUData.DstrPreReset);
            string mDstrCurrentLimitTime = DlcPreReset.GetLimTime();
            string mDstrSetLimitTime = DclSettingParameter.GetPreReset().GetLimTime();
            if (mDstrCurrentLimitTime != mDstrSetLimitTime)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the selected response time as EResponseTime values. There is no muting variant,
        /// so DbMuting is not read.
        /// </summary>
        private bool IsChangedResponseTime(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel)
        {
            bool Check = false;

            var DlcResponseTimeSelectionSetting = new Common.Data.CResponseTimeSelectionSetting();
            DlcResponseTimeSelectionSetting.RefreshData(Common.Data.CIFUData.DstrResponseTimeSelectionSetting);
            Common.Settings.EResponseTime mDbCurrentResponseTimeSelectionSetting = DlcResponseTimeSelectionSetting.GetResponseTime();
            Common.Settings.EResponseTime mDbSetResponseTimeSelectionSetting = DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime();
            if (mDbCurrentResponseTimeSelectionSetting != mDbSetResponseTimeSelectionSetting)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// DiTarget indexes both CIFUData.DstrSpecifiedBeamSetting and GetSpecifiedBeamSetting, and
        /// it is passed to the constructor as well. It must be an index that both of them hold.
        /// </summary>
        private bool IsChangedDesignatedBeamFunc(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget)
        {
            bool Check = false;

            var DlcSpecifiedBeamSetting = new Common.Data.CSpecifiedBeamSetting(DiTarget);
            DlcSpecifiedBeamSetting.RefreshData(Common.Data.CIFUData.DstrSpecifiedBeamSetting[DiTarget]);
            bool mDbCurrentSpecifiedBeamFuncSetting = DlcSpecifiedBeamSetting.GetFuncSetting();
            bool mDbSetSpecifiedBeamFuncSetting = DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).GetFuncSetting();
            if (mDbCurrentSpecifiedBeamFuncSetting != mDbSetSpecifiedBeamFuncSetting)
            {
                Check = true;
            }
            return Check;
        }
        /// <summary>
        /// Compares the light reception status setting of designated beam DiTarget as
        /// ELightReceptionSttsSetting values.
        /// </summary>
        private bool IsChangedDesinatedBeamoutput(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget)
        {
            bool Check = false;

            var DlcSpecifiedBeamSetting = new Common.Data.CSpecifiedBeamSetting(DiTarget);
            DlcSpecifiedBeamSetting.RefreshData(Common.Data.CIFUData.DstrSpecifiedBeamSetting[DiTarget]);
            Common.Settings.ELightReceptionSttsSetting mDbCurrentSpecifiedBeamFuncSetting = DlcSpecifiedBeamSetting.GetLightReceptionSttsSetting();
            Common.Settings.ELightReceptionSttsSetting mDbSetSpecifiedBeamFuncSetting = DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).GetLightReceptionSttsSetting();
            if (mDbCurrentSpecifiedBeamFuncSetting != mDbSetSpecifiedBeamFuncSetting)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// The beam lists go through IsChangedArea, so a difference in length alone is also
        /// reported.
        /// </summary>
        private bool IsChangedDesignatedBeamArea(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget)
        {
            bool Check = false;

            var DlcSpecifiedBeamSetting = new Common.Data.CSpecifiedBeamSetting(DiTarget);
            DlcSpecifiedBeamSetting.RefreshData(Common.Data.CIFUData.DstrSpecifiedBeamSetting[DiTarget]);
            // Beam lists are compared position by position, so the same beams in another order
            // also count as a change.
            List<string> mDlcCurrentSpecifiedBeamFuncSetting = DlcSpecifiedBeamSetting.GetBeamSpecified();
            List<string> mDlcSetSpecifiedBeamFuncSetting = DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).GetBeamSpecified();
            Check = IsChangedArea(mDlcCurrentSpecifiedBeamFuncSetting, mDlcSetSpecifiedBeamFuncSetting);

            return Check;
        }
        /// <summary>
        /// Reports a change when the two lists differ in length or differ at some index both of
        /// them have. For example, originals {"1","2"} against settings {"1","2","3"} return true.
        /// Two empty lists return false.
        /// </summary>
        private bool IsChangedArea(List<string> listOriginal, List<string> listSetting)
        {
            bool Check = false;
            int Start = 0;         
            int CountOriginal = listOriginal.Count;
            int CountSetting = listSetting.Count;

            // Start ends up as the smaller count, so the loop reads only indexes both lists have
            // and never runs past the shorter one. With originals {"1","3"} and settings
            // {"1","2"}, the counts match, Start is 2, and index 1 differs, so the result is true.
            if (CountOriginal > CountSetting)
            {
                Start = CountSetting;
            }
            else
            {
                Start = CountOriginal;
            }

            // A length difference sets the result before the loop runs. The loop can only add a
            // change, never clear one.
            if (CountOriginal != CountSetting)
            {
                Check = true;
            }
            for (int i = 0; i < Start; i++)
            {
                // The string comparison is ordinal and case-sensitive, so "a" and "A" count as
                // different.
                if (listOriginal[i] != listSetting[i])
                {
                    Check = true;
                    break;
                }
            }
            return Check;
        }
        /// <summary>
        /// DiFixBlankingArea picks one of three fixed blanking areas, 0, 1 or 2, each with its own
        /// CIFUData array and GetFixBlanking_ getter. DiTarget then indexes within that area.
        /// </summary>
        private bool IsChangedDFixBlankingFunc(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget, int DiFixBlankingArea)
        {
            bool Check = false;

            var DlcFixBlankingSetting = new Common.Data.CFixBlanking(DiTarget);
            bool DbSettingFixBlankingFunc = false;
            // For an area outside 0 to 2 no case runs. The object is then never refreshed, and the
            // setting side stays false.
            switch (DiFixBlankingArea)
            {
                case 0:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking0[DiTarget]);
                    DbSettingFixBlankingFunc = DclSettingParameter.GetFixBlanking_0(DiTarget).GetFuncSetting();
                    break;
                case 1:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking1[DiTarget]);
                    DbSettingFixBlankingFunc = DclSettingParameter.GetFixBlanking_1(DiTarget).GetFuncSetting();
                    break;
                case 2:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking2[DiTarget]);
                    DbSettingFixBlankingFunc = DclSettingParameter.GetFixBlanking_2(DiTarget).GetFuncSetting();
                    break;
            }
            // The current value is read after the switch, so it comes from whichever area was
            // refreshed.
            bool DbCurrentFixBlankingFunc = DlcFixBlankingSetting.GetFuncSetting();

            if (DbCurrentFixBlankingFunc != DbSettingFixBlankingFunc)
            {
                Check = true;
            }

            return Check;
        }
        /// <summary>
        /// Uses the same area selection as IsChangedDFixBlankingFunc but compares the lowest beam
        /// as text, so a difference in form alone counts as a change.
        /// </summary>
        private bool IsChangedDFixBlankingLowerBeam(Common.Data.CSettingParameter DclSettingParameter, bool DbMuting, string DstrChannel, int DiTarget, int DiFixBlankingArea)
        {
            bool Check = false;

            var DlcFixBlankingSetting = new Common.Data.CFixBlanking(DiTarget);
            string DbSettingSetLowestFixBlanking = "";
            switch (DiFixBlankingArea)
            {
                case 0:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking0[DiTarget]);
                    DbSettingSetLowestFixBlanking = DclSettingParameter.GetFixBlanking_0(DiTarget).GetLowestLvBeam();
                    break;
                case 1:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking1[DiTarget]);
                    DbSettingSetLowestFixBlanking = DclSettingParameter.GetFixBlanking_1(DiTarget).GetLowestLvBeam();
                    break;
                case 2:
                    DlcFixBlankingSetting.RefreshData(Common.Data.CIFUData.DstrFixBlanking2[DiTarget]);
                    DbSettingSetLowestFixBlanking = DclSettingParameter.GetFixBlanking_2(DiTarget).GetLowestLvBeam();
                    break;
            }
            // Read after the switch for the same reason as in IsChangedDFixBlankingFunc: only then
            // does the object hold the chosen area's data.
            string DbCurrentSetLowestFixBlanking = DlcFixBlankingSetting.GetLowestLvBeam();

            if (DbCurrentSetLowestFixBlanking != DbSettingSetLowestFixBlanking)
            {
                Check = true;
            } 

            return Check;
        }
    }
}
