/*
 * Exports a maintenance log for the connected channels as a Shift_JIS CSV file chosen through a
 * save dialog. IsEnableSaveCSV decides from the application's current sensor mode whether export
 * is allowed. SaveCSV first writes a header with the application file version and the
 * IntelligentTap form, lot number and software version. It then writes one block per connected
 * channel: receiver CPU A and CPU B error logs, the warning log, power-on and load-switching
 * counters, the momentary stop log, the emitter error log and the emitter power-on time. It ends
 * with the IntelligentTap error log. The log data comes through static members of
 * CMainWindowViewModel, including the device interface DclIFU, and getSensorSoftwareVersionString
 * turns a four-hex-digit version into a major.minor display string.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
using SDManager3.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;

namespace SDManager3.Common
{
    /// <summary>
    /// メンテナンスログCSV出力機能クラス
    /// </summary>
    public class CMaintenanceLogCSV
    {
        /// <summary>
        /// CSV保存出力の有効無効判別
        /// </summary>
        /// <returns>true:有効可能 false:無効</returns>
        public static bool IsEnableSaveCSV()
        {
            // The condition is true when the mode is SETTING_USER, TEACHING_TOOL, SETTING_ADMIN,
            // SETTING_DEV or SETTING_FACTORY. The negated chain of != tests means "mode is one of
            // the first four", and SETTING_FACTORY is OR-ed in separately. Every other mode gives
            // false.
            bool bRetVal = false;

            //受光器接続確立していない時出力をおこなわせない
            if(!(CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_USER
            && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL
            && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN
            && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_DEV)
            || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_FACTORY)
            {
                bRetVal = true;
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// CSV保存を行うメソッド　
        /// </summary>
        public void SaveCSV()
        {
            // 保存ダイアログ作成
            Microsoft.Win32.SaveFileDialog dlg = new()
            {
                FileName = CMainWindowViewModel.GetYearMonthDate() + "_MaintenanceLog.csv",
                InitialDirectory = Path.GetDirectoryName("C:\\"),
                Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*",
                Title = Resources.Save_Dlg_Title
            };

            // ShowDialog returns a nullable bool. Only an explicit true, when Save was pressed,
            // goes on, so cancelling or closing the dialog writes nothing.
            bool? dialogResult = dlg.ShowDialog();

            // 「保存」が選択されたら
            if (dialogResult == true)
            {
                // The whole export runs as a callback handed to ActionForTeachInModeDelegate. The
                // StreamWriter is created inside that callback with a using declaration, so the
                // file is opened and closed within it, including when an exception ends the lambda
                // early.
                CMainWindowViewModel.ActionForTeachInModeDelegate(() =>
                {
                    //保存先のパスの取得
                    using StreamWriter sw = new(dlg.FileName, false, Encoding.GetEncoding("Shift_JIS"));

                    //接続中のカーテン数の取得
                    int DiTarget = CMainWindowViewModel.DclAppInfo.DiConnection;

                    //ファイバージョン
                    FileVersionInfo ver;
                    // The version line reports the file version resource of the executing
                    // assembly, read from its file on disk.
                    var path = Assembly.GetExecutingAssembly().Location;
                    ver = FileVersionInfo.GetVersionInfo(path);
                    sw.WriteLine("SDManager3 Version," + ver.FileVersion);
                    sw.WriteLine("");

                    //IntelligeneTap形式、シリアル番号、ソフトウェアバージョン(ハード.ソフト-モデル)
                    string strITsFormstring = CMainWindowViewModel.DstrIntelligentTapFormString;
                    string strITsSerialNumber = CMainWindowViewModel.DstrIntelligentTapSerialNumber;

                    // Basic info is requested for a single target: key 0 mapped to the
                    // IntelligentTap destination. The filled result is read back below through
                    // GetSensorBasic(0).
                    CSensorBasicInfo DclSensorBasicInfo = new();
                    Dictionary<int, EDestination> DdicTarget = new Dictionary<int, EDestination>()
                    {
                        { 0, EDestination.INTELLIGENT_TAP }
                    };
                    EErrorCode[] DeErrorCode = CMainWindowViewModel.DclIFU.GetSenserBasicInfo(DdicTarget, ref DclSensorBasicInfo);

                    // Formatting as four uppercase hex digits lets getSensorSoftwareVersionString
                    // split the value into two-digit major and minor fields. For example, 0x0112
                    // becomes "0112" and then "1.18".
                    var strSensorSoftwareVersion = DclSensorBasicInfo.GetSensorBasic(0).GetSoftwareVersion().ToString("X4");
                    strSensorSoftwareVersion = getSensorSoftwareVersionString(0, strSensorSoftwareVersion);
                    var strSensorSoftwareModel = DclSensorBasicInfo.GetSensorBasic(0).GetSoftwareModel().ToString("X4");
                    // The model is formatted as hex and parsed back, so the net effect is the
                    // model value written as a decimal number padded to four digits. For example,
                    // 0x0015 gives "0015", then 21, then "0021", so the line reads "1.18-0021".
                    uint uiSensorSoftwareModel = (uint)int.Parse(strSensorSoftwareModel, NumberStyles.HexNumber);
                    strSensorSoftwareModel = uiSensorSoftwareModel.ToString("D4");

                    sw.WriteLine("IntelligentTap form," + strITsFormstring);
                    sw.WriteLine("IntelligentTap LOT No.," + strITsSerialNumber);
                    sw.WriteLine("IntelligentTap softversion," + strSensorSoftwareVersion + "-" + strSensorSoftwareModel);
                    sw.WriteLine("");

                    // SP間毎に出力
                    for (int DiTargetSP = 0; DiTargetSP < DiTarget; DiTargetSP++)
                    {
                        int DiIndexNo = DiTargetSP + 1;
                        // Form and serial come from this channel's string area in the stored
                        // setting parameters, not from a new device query.
                        string strSensorForm = CMainWindowViewModel.DclSettingParameter.GetStringArea(DiTargetSP).GetForm();
                        string strSensorSerial = CMainWindowViewModel.DclSettingParameter.GetStringArea(DiTargetSP).GetSerialNum();
                        string strSensorSoftwareVersion1 = "";
                        string strSensorSoftwareModel1 = "";
                        // The same hex conversions as the IntelligentTap header are applied, here
                        // to this channel's stored basic info.
                        strSensorSoftwareVersion1 = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetSP).GetSoftwareVersion().ToString("X4");
                        strSensorSoftwareVersion1 = getSensorSoftwareVersionString(DiTargetSP, strSensorSoftwareVersion1);
                        strSensorSoftwareModel1 = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetSP).GetSoftwareModel().ToString("X4");
                        strSensorSoftwareModel1 = ((uint)int.Parse(strSensorSoftwareModel1, NumberStyles.HexNumber)).ToString("D4");

                        sw.WriteLine("Channel" + DiIndexNo.ToString("D"));
                        sw.WriteLine("Sensor form," + strSensorForm);
                        sw.WriteLine("Sensor serial," + strSensorSerial);
                        sw.WriteLine("Sensor softversion," + strSensorSoftwareVersion1 + "-" + strSensorSoftwareModel1);
                        sw.WriteLine("");

                        // エラーログCPUA
                        List<CErrorLogDtl> DlstErrorLogDtl_CPUA = CMainWindowViewModel.DclErrorLog[DiTargetSP].GetAllErrorLogDtl_CPUA();
                        sw.WriteLine("Receiver Errorlog,CPU A");
                        sw.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");
                        // Row indices start at 1 in each log table. The error ID gets a 0x prefix,
                        // while the codes and power-on time are written as returned. Fields are
                        // joined with bare commas.
                        int DiIndex = 1;
                        foreach (CErrorLogDtl DclErrorLogDtl in DlstErrorLogDtl_CPUA)
                        {
                            string DstrDiIndex = DiIndex.ToString();
                            string DstrErrorCode = DclErrorLogDtl.GetErrorCode();
                            string DstrSubErrorCode = DclErrorLogDtl.GetSubErrorCode();
                            string DstrErrorId = DclErrorLogDtl.GetErrorId();
                            string DstrIntgPowerOnTime = DclErrorLogDtl.GetIntgPowerOnTime();
                            sw.WriteLine(DstrDiIndex + "," + DstrErrorCode + "," + DstrSubErrorCode + ",0x" + DstrErrorId + "," + DstrIntgPowerOnTime);
                            DiIndex++;
                        }

                        // エラーログCPUB
                        List<CErrorLogDtl> DlstErrorLogDtl_CPUB = CMainWindowViewModel.DclErrorLog[DiTargetSP].GetAllErrorLogDtl_CPUB();
                        sw.WriteLine("Receiver Errorlog,CPU B");
                        sw.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");
                        // Reset so that the CPU B table is numbered from 1 again. The warning and
                        // momentary stop tables reset the same way.
                        DiIndex = 1;
                        foreach (CErrorLogDtl DclErrorLogDtl in DlstErrorLogDtl_CPUB)
                        {
                            string DstrDiIndex = DiIndex.ToString();
                            string DstrErrorCode = DclErrorLogDtl.GetErrorCode();
                            string DstrSubErrorCode = DclErrorLogDtl.GetSubErrorCode();
                            string DstrErrorId = DclErrorLogDtl.GetErrorId();
                            string DstrIntgPowerOnTime = DclErrorLogDtl.GetIntgPowerOnTime();
                            sw.WriteLine(DstrDiIndex + "," + DstrErrorCode + "," + DstrSubErrorCode + ",0x" + DstrErrorId + "," + DstrIntgPowerOnTime);
                            DiIndex++;
                        }

                        // 警告ログ
                        List<CWarningLogDtl> DlstWarnigLogDtl = CMainWindowViewModel.DclWarningLog[DiTargetSP].GetAllWarningLogDtl_CPUA();
                        sw.WriteLine("Recevier Warninglog");
                        sw.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");
                        DiIndex = 1;
                        foreach (CWarningLogDtl DclWarningLogDtl in DlstWarnigLogDtl)
                        {
                            string DstrDiIndex = DiIndex.ToString();
                            string DstrWarningCode = DclWarningLogDtl.GetWarningCode();
                            string DstrSubWarningCode = DclWarningLogDtl.GetSubWarningCode();
                            string DstrWarningId = DclWarningLogDtl.GetWarningId();
                            string DstrIntgPowerOnTime = DclWarningLogDtl.GetIntgPowerOnTime();
                            sw.WriteLine(DstrDiIndex + "," + DstrWarningCode + "," + DstrSubWarningCode + ",0x" + DstrWarningId + "," + DstrIntgPowerOnTime);
                            DiIndex++;
                        }

                        // Declared outside the block because the emitter part further down reuses
                        // this same power-on time log object instead of querying the device again.
                        CPowerOnTimeLogInfo DclPowerOnTimeLog;
                        {
                            //電源投入時間等
                            //受光器接続あり、かつ受光器の場合
                            string PowerOnTimeThreshold = "";
                            string LoadOpenCloseCntThreshold = "";

                            // The power-on time log and the load switching count log are fetched
                            // from the device for this channel. Each result carries its own error
                            // code.
                            DclPowerOnTimeLog = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(DiTargetSP);
                            EErrorCode DePowerOnTimeErrorCode = DclPowerOnTimeLog.GetErrorCode();

                            CLoadOpenCloseCntLogInfo DclLoadOpenCloseCntLog = CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(DiTargetSP);
                            EErrorCode DeLoadOpenCloseCntErrorCode = DclLoadOpenCloseCntLog.GetErrorCode();

                            string DstrPowerOnTimeLogDtl = "";
                            string DstrIntgPowerOnTimeLogDtl = "";
                            string DstrLoadOpenCloseCntLogDtl = "";
                            string DstrIntgLoadOpenCloseCntLogDtl = "";
                            // Values and thresholds are filled only when both queries returned
                            // NORMAL and the channel is a receiver. Otherwise the six lines below
                            // are still written with empty values, so every channel block keeps
                            // the same rows.
                            if ((DePowerOnTimeErrorCode == EErrorCode.NORMAL) && (DeLoadOpenCloseCntErrorCode == EErrorCode.NORMAL))
                            {
                                if (CMainWindowViewModel.DclIFU.IsReceiver[DiTargetSP])
                                {
                                    DstrPowerOnTimeLogDtl = DclPowerOnTimeLog.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();
                                    DstrIntgPowerOnTimeLogDtl = DclPowerOnTimeLog.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtl().GetPowerOnTime();
                                    DstrLoadOpenCloseCntLogDtl = DclLoadOpenCloseCntLog.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
                                    DstrIntgLoadOpenCloseCntLogDtl = DclLoadOpenCloseCntLog.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();

                                    PowerOnTimeThreshold = CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(DiTargetSP).GetPowerOnTimeThreshold();
                                    // The load switching threshold is read without a channel
                                    // index, unlike the power-on threshold above it.
                                    LoadOpenCloseCntThreshold = CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();
                                }
                            }

                            sw.WriteLine("Power on time threshold," + PowerOnTimeThreshold);
                            sw.WriteLine("Power on time," + DstrPowerOnTimeLogDtl);
                            sw.WriteLine("Cumulative power on time," + DstrIntgPowerOnTimeLogDtl);

                            sw.WriteLine("Load switchingFrequency threshold," + LoadOpenCloseCntThreshold);
                            sw.WriteLine("Load switching frequency log," + DstrLoadOpenCloseCntLogDtl);
                            sw.WriteLine("Cumulative load switching frequency log," + DstrIntgLoadOpenCloseCntLogDtl);
                        }

                        // 遮光刻み量記録
                        List<CMomentaryStopLogDtl> DlstMomentaryStopLogDtl = CMainWindowViewModel.DclIFU.GetMomentaryStopLog(DiTargetSP).GetMomentaryStopLog().GetMomentaryStopLogDtl();
                        // Each momentary stop row holds the axis number, the presence-of-vibration
                        // value under the Reserve column, the off time and the cumulative power-on
                        // time.
                        sw.WriteLine("Momentary stop log");
                        sw.WriteLine("Index,Shaded optical axis number,Reserve,Off time,Energization time cumulative value");
                        DiIndex = 1;
                        foreach (CMomentaryStopLogDtl DclMomentaryLogDtl in DlstMomentaryStopLogDtl)
                        {
                            string DstrDiIndex = DiIndex.ToString();
                            string DstrAxisNo = DclMomentaryLogDtl.GetAxisNo();
                            // The vibration value is written with format "D", as a plain decimal
                            // number.
                            string DstrPresenceOfVibration = DclMomentaryLogDtl.GetPresenceOfVibration().ToString("D");
                            string DstrOfftime = DclMomentaryLogDtl.GetOfftime();
                            string DstrIntgPowerOnTime = DclMomentaryLogDtl.GetIntgPowerOnTime();
                            sw.WriteLine(DstrDiIndex + "," + DstrAxisNo + "," + DstrPresenceOfVibration + "," + DstrOfftime + "," + DstrIntgPowerOnTime);
                            DiIndex++;
                        }

                        // エラーログ投光器
                        List<CErrorLogDtl> DlstErrorLogDtl_EMT = CMainWindowViewModel.DclErrorLog[DiTargetSP].GetAllErrorLogDtl_EMT();

                        // A blank line separates the receiver part of the channel block from the
                        // emitter part.
                        sw.WriteLine("");
                        sw.WriteLine("Emitter Errorlog");
                        sw.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");
                        DiIndex = 1;
                        foreach (CErrorLogDtl DclErrorLogDtl in DlstErrorLogDtl_EMT)
                        {
                            string DstrDiIndex = DiIndex.ToString();
                            string DstrErrorCode = DclErrorLogDtl.GetErrorCode();
                            string DstrSubErrorCode = DclErrorLogDtl.GetSubErrorCode();
                            string DstrErrorId = DclErrorLogDtl.GetErrorId();
                            string DstrIntgPowerOnTime = DclErrorLogDtl.GetIntgPowerOnTime();
                            sw.WriteLine(DstrDiIndex + "," + DstrErrorCode + "," + DstrSubErrorCode + ",0x" + DstrErrorId + "," + DstrIntgPowerOnTime);
                            DiIndex++;
                        }

                        {
                            //電源投入時間等
                            //投光器接続あり、かつ投光器の場合
                            string PowerOnTimeThreshold = "";
                            string PowerOnTimeLogDtl = "";
                            string IntgPowerOnTimeLogDtl = "";
                            // Unlike the receiver part, this depends only on IsEmitter for the
                            // channel. It uses the emitter fields of the power-on log read
                            // earlier, and otherwise writes the three lines with empty values.
                            if (CMainWindowViewModel.DclIFU.IsEmitter[DiTargetSP])
                            {
                                PowerOnTimeLogDtl = DclPowerOnTimeLog.GetPowerOnTimeLog().GetPowerOnTimeLogDtlEmt().GetPowerOnTime();
                                IntgPowerOnTimeLogDtl = DclPowerOnTimeLog.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtlEmt().GetPowerOnTime();
                                PowerOnTimeThreshold = CMainWindowViewModel.DclSettingParameter.GetPowerOnTimeEmt(DiTargetSP).GetPowerOnTimeThreshold();
                            }
                            sw.WriteLine("Power on time threshold," + PowerOnTimeThreshold);
                            sw.WriteLine("Power on time," + PowerOnTimeLogDtl);
                            sw.WriteLine("Cumulative power on time," + IntgPowerOnTimeLogDtl);
                        }
                    }

                    //インテリジェントタップ
                    List<CErrorLogDtl> DlstErrorLogDtl_ITP = CMainWindowViewModel.DclErrorLog[0].GetAllErrorLogDtl_ITP();

                    // The IntelligentTap error log is taken from the first channel's error log
                    // entry, DclErrorLog[0]. It is written once after all channels, with its own
                    // index counter starting at 1.
                    sw.WriteLine("");
                    sw.WriteLine("IntelligentTap");
                    sw.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");
                    int DiIndex2 = 1;
                    foreach (CErrorLogDtl DclErrorLogDtl in DlstErrorLogDtl_ITP)
                    {
                        string DstrDiIndex = DiIndex2.ToString();
                        string DstrErrorCode = DclErrorLogDtl.GetErrorCode();
                        string DstrSubErrorCode = DclErrorLogDtl.GetSubErrorCode();
                        string DstrErrorId = DclErrorLogDtl.GetErrorId();
                        string DstrIntgPowerOnTime = DclErrorLogDtl.GetIntgPowerOnTime();
                        sw.WriteLine(DstrDiIndex + "," + DstrErrorCode + "," + DstrSubErrorCode + ",0x" + DstrErrorId + "," + DstrIntgPowerOnTime);
                        DiIndex2++;
                    }
                });
            }
        }

        /// <summary>
        /// ファームウェアバージョン(番号値)を画面表示用(文字列)を返却する
        /// </summary>
        /// <param name="DiTarget">ターゲットセンサ</param>
        /// <param name="sensorversion">文字列型のバージョン情報</param>
        /// <returns>画面表示用バージョン情報(文字列型)</returns>
        public static string getSensorSoftwareVersionString(int DiTarget, string sensorversion)
        {
            // The first two characters are parsed as hex for the major version and the next two
            // for the minor. The result is major + minor / 100, formatted with two decimals. For
            // example, "0A05" gives 10 + 0.05 = "10.05". The string must have at least four
            // characters or Substring throws.
            string strVersion;

            //メジャーリビジョン
            uint uiVersion = (uint)int.Parse(sensorversion.Substring(0, 2), NumberStyles.HexNumber);
            //マイナーリビジョン
            uint uiRevision = (uint)int.Parse(sensorversion.Substring(2, 2), NumberStyles.HexNumber);

            //画面表示文字列に変換
            strVersion = ((decimal)uiVersion + (decimal)uiRevision / 100).ToString("F2");

            return strVersion;
        }
    }
}
