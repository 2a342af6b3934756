/*
 * Saves and loads sensor setting parameters as a fixed-layout .sdm3 file, and keeps a CRC of the
 * setting texts held in the static CIFUData fields. HoldNewData copies each setting's text from a
 * CSettingParameter into CIFUData. SaveCRCforReadWrite hashes those texts, and CheckCRCforWrite
 * later hashes them again to report whether they have changed since. SaveFile writes a 10-byte
 * version tag, the head count as text, the hex-text data area converted to one nibble value per
 * byte, and a CRC32 of that area. LoadFile picks LoadFile_V100 or LoadFile_V130 by the tag; each
 * checks the CRC, turns nibbles back into hex text, compares sensor basics with the connected
 * heads when online, slices fields at fixed offsets into both the parameter object and CIFUData,
 * and finally updates the head count and sensor forms in CMainWindowViewModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using SDManager3.Common.Settings;
using SDManager3.Common.Data;
using SDManager3.ViewModel;

namespace SDManager3.SettingParameterCtrl
{
    /// <summary>
    /// 設定値パラメータとしてファイルの保存及び読込を行うクラスです。
    /// </summary>
    public class CSettingParameterCtrl
    {
        #region メンバフィールド
        /// <summary>
        /// CRC32 of GetSettingParameterByte, captured by SaveCRCforReadWrite and compared by
        /// CheckCRCforWrite. It is held per instance, so both calls must go through the same
        /// CSettingParameterCtrl object for the comparison to mean anything.
        /// </summary>
        private uint DuiStoredCRC;

        #endregion

        #region メンバフィールド static
        /// <summary>
        /// Ten-character ASCII tags at the very start of a file, each exactly CiFileVerSize bytes
        /// long, which LoadFile reads and compares with Equals. SaveFile always writes CstrVer130;
        /// CstrVer100 is only recognised when loading.
        /// </summary>
        private static string CstrVer100 = "SDM3_V1.00";
        private static string CstrVer130 = "SDM3_V1.30";

        /// <summary>
        /// The head count takes one byte right after the tag, so the loaders parse a single ASCII
        /// digit there, while SaveFile writes DiConnection.ToString().
        /// </summary>
        private static int CiChannelAmountSize = 1;
        private static int CiFileVerSize = 10;
        /// <summary>
        /// V1.00 data area: a 464-character common block plus three 248-character head blocks, 464
        /// + 744 = 1208. The loader reads the full area whatever head count the file declares.
        /// </summary>
        private static int CiDataSize_Ver100 = 1208;
        /// <summary>
        /// V1.30 data area: the common block grows by 18 to 482 (a 2-character MUT type plus
        /// 8-character backup/restore and auto-restore fields), and 482 + 3 × 248 = 1226. A
        /// complete V1.30 file is therefore 10 + 1 + 1226 + 4 = 1241 bytes.
        /// </summary>
        private static int CiDataSize_Ver130 = 1226;
        /// <summary>
        /// CRC32 trailer after the data area, stored low byte first.
        /// </summary>
        private static int CiCRCSize = 4;

        #endregion

        #region プロパティ

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public CSettingParameterCtrl()
        {
            // Until SaveCRCforReadWrite runs, CheckCRCforWrite compares against this initial value
            // instead of a CRC taken from real settings.
            this.DuiStoredCRC = 0;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 設定値データの各保存領域へデータを格納します。
        /// </summary>
        /// <param name="DclParam">[in]読込む対象クラス</param>
        public void HoldNewData(
            CSettingParameter DclParam,
            int DiTarget)
        {
            // 個別設定
            CIFUData.DstrPowerOnTime[DiTarget] = String.Copy(DclParam.GetPowerOnTime(DiTarget).GetDataText());
            // Per-head values go into slot DiTarget of the CIFUData arrays. The common values
            // below are single shared fields, so calling this method for another head overwrites
            // them with whatever that call's DclParam holds.
            CIFUData.DstrPowerOnTimeEmt[DiTarget] = String.Copy(DclParam.GetPowerOnTimeEmt(DiTarget).GetDataText());
            CIFUData.DstrMutZone[DiTarget] = String.Copy(DclParam.GetMutZone(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking0[DiTarget] = String.Copy(DclParam.GetFixBlanking_0(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking1[DiTarget] = String.Copy(DclParam.GetFixBlanking_1(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking2[DiTarget] = String.Copy(DclParam.GetFixBlanking_2(DiTarget).GetDataText());
            CIFUData.DstrFltBlanking0[DiTarget] = String.Copy(DclParam.GetFltBlanking_0(DiTarget).GetDataText());
            CIFUData.DstrWarningZoneFunc[DiTarget] = String.Copy(DclParam.GetWarningZoneFunc(DiTarget).GetDataText());
            CIFUData.DstrSpecifiedBeamSetting[DiTarget] = String.Copy(DclParam.GetSpecifiedBeamSetting(DiTarget).GetDataText());

            // 共通設定
            CIFUData.DstrInterlockSetting = String.Copy(DclParam.GetInterlockSetting().GetDataText());
            CIFUData.DstrPreReset = String.Copy(DclParam.GetPreReset().GetDataText());
            CIFUData.DstrPsdiFunc = String.Copy(DclParam.GetPsdiFunc().GetDataText());
            CIFUData.DstrEDMSetting = String.Copy(DclParam.GetEDMSetting().GetDataText());
            CIFUData.DstrOperatingRange = String.Copy(DclParam.GetOperatingRange().GetDataText());
            CIFUData.DstrLoadOpenCloseCnt = String.Copy(DclParam.GetLoadOpenCloseCnt().GetDataText());
            CIFUData.DstrMutFunc = String.Copy(DclParam.GetMutFunc().GetDataText());
            CIFUData.DstrAuxiliaryOutput = String.Copy(DclParam.GetAuxiliaryOutput().GetDataText());
            // End-cap lamp, ABI allocation and restore settings are nested objects; each colour or
            // sub-setting gets its own CIFUData string, the same separate fields that
            // GetSettingParameterByte concatenates.
            CIFUData.DstrEndCapLampRed = String.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampRed().GetDataText());
            CIFUData.DstrEndCapLampOrange = String.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampOrange().GetDataText());
            CIFUData.DstrEndCapLampGreen = String.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampGreen().GetDataText());
            CIFUData.DstrResponseTimeSelectionSetting = String.Copy(DclParam.GetResponseTimeSelectionSetting().GetDataText());
            CIFUData.DstrStableLightThreshold = String.Copy(DclParam.GetStableLightThresholdSetting().GetDataText());
            CIFUData.DstrBackupRestoreFunc = String.Copy(DclParam.GetBackupRestoreFuncInfo().GetBackupRestoreFunc().GetDataText());
            CIFUData.DstrAutoRestoreFunction = String.Copy(DclParam.GetAutoRestoreFuncInfo().GetAutoRestoreFunc().GetDataText());

            // Sensor forms "53" and "57" store the standard-variant text for vibration detection
            // and ABI, and each object is handed that same text through RefreshData so DclParam is
            // reloaded from the value just stored. Any other form stores the plain GetDataText
            // output with no refresh. The form is taken from head DiTarget even though these are
            // common settings.
            if (DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "53" || DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "57")
            {
                CIFUData.DstrVibrationDetectionFunc = String.Copy(DclParam.GetVibrationDetectionFuncSetting().GetDataTextForStandard());
                DclParam.GetVibrationDetectionFuncSetting().RefreshData(CIFUData.DstrVibrationDetectionFunc);

                CIFUData.DstrABIFunc = String.Copy(DclParam.GetABIFunc().GetDataTextForStandard());
                DclParam.GetABIFunc().RefreshData(CIFUData.DstrABIFunc);
            }
            else
            {
                CIFUData.DstrVibrationDetectionFunc = String.Copy(DclParam.GetVibrationDetectionFuncSetting().GetDataText());
                CIFUData.DstrABIFunc = String.Copy(DclParam.GetABIFunc().GetDataText());
            }
            // ABI colour allocations are copied as plain text for every sensor form, independent
            // of the ABI function branch above.
            CIFUData.DstrABIAllocationOrange = String.Copy(DclParam.GetABIAllocation().GetABIAllocationOrange().GetDataText());
            CIFUData.DstrABIAllocationRed = String.Copy(DclParam.GetABIAllocation().GetABIAllocationRed().GetDataText());
            CIFUData.DstrABIAllocationGreen = String.Copy(DclParam.GetABIAllocation().GetABIAllocationGreen().GetDataText());
            CIFUData.DstrResetInputSpiltTime = String.Copy(DclParam.GetResetInputSpiltTime().GetDataText());
            CIFUData.DstrPsdiFunc = String.Copy(DclParam.GetPsdiFunc().GetDataText());

            // Form "60" keeps the full stable-axis text and stores the AP variant of the external
            // test setting. Every other form stores stable-axis text without the AP part and
            // refreshes that object from it. In both branches the external test object is
            // refreshed from the text just stored.
            if (DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "60")
            {
                CIFUData.DstrStableAxisSelection = String.Copy(DclParam.GetStableAxisSelectionSetting().GetDataText());
                CIFUData.DstrExternalTestFunc = String.Copy(DclParam.GetExternalTestFunc().GetDataTextForAP());
                DclParam.GetExternalTestFunc().RefreshData(CIFUData.DstrExternalTestFunc);
            }
            else
            {
                CIFUData.DstrStableAxisSelection = String.Copy(DclParam.GetStableAxisSelectionSetting().GetDataTextWithoutAP());
                DclParam.GetStableAxisSelectionSetting().RefreshData(CIFUData.DstrStableAxisSelection);

                CIFUData.DstrExternalTestFunc = String.Copy(DclParam.GetExternalTestFunc().GetDataText());
                DclParam.GetExternalTestFunc().RefreshData(CIFUData.DstrExternalTestFunc);
            }

            // The pitch here comes from CMainWindowViewModel.DclSettingParameter, not from
            // DclParam. A pitch whose name contains "BODY" selects the body variants for teach-in
            // and both blanking functions; of these, only the teach-in object is refreshed from
            // its stored text.
            if (CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DePitch.ToString().Contains("BODY"))
            {
                CIFUData.DstrTeachInMethodSetting = String.Copy(DclParam.GetTeachInMethodSetting().GetDataTextForBody());
                DclParam.GetTeachInMethodSetting().RefreshData(CIFUData.DstrTeachInMethodSetting);

                CIFUData.DstrFixBlankingFunc = String.Copy(DclParam.GetFixBlankingFunc().GetDataTextForBody());
                CIFUData.DstrFltBlankingFunc = String.Copy(DclParam.GetFltBlankingFunc().GetDataTextForBody());
            }
            else
            {
                CIFUData.DstrTeachInMethodSetting = String.Copy(DclParam.GetTeachInMethodSetting().GetDataText());
                CIFUData.DstrFixBlankingFunc = String.Copy(DclParam.GetFixBlankingFunc().GetDataText());
                CIFUData.DstrFltBlankingFunc = String.Copy(DclParam.GetFltBlankingFunc().GetDataText());
            }

            // Range selection text is chosen by form pair: "70"/"74" take the short variant,
            // "60"/"64" the AP variant and "72"/"76" the long variant, each refreshed back into
            // DclParam. Any other form stores the plain text without a refresh. For example, form
            // "64" stores GetDataTextForBodyAP().
            if (DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "70" || DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "74")
            {
                CIFUData.DstrRangeSelectionFunction = String.Copy(DclParam.GetRangeSelectionFuncSetting().GetDataTextForBodyShort());
                DclParam.GetRangeSelectionFuncSetting().RefreshData(CIFUData.DstrRangeSelectionFunction);
            }
            else if (DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "60" || DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "64")
            {
                CIFUData.DstrRangeSelectionFunction = String.Copy(DclParam.GetRangeSelectionFuncSetting().GetDataTextForBodyAP());
                DclParam.GetRangeSelectionFuncSetting().RefreshData(CIFUData.DstrRangeSelectionFunction);
            }
            else if (DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "72" || DclParam.GetSensorBasic(DiTarget).GetSensorForm() == "76")
            {
                CIFUData.DstrRangeSelectionFunction = String.Copy(DclParam.GetRangeSelectionFuncSetting().GetDataTextForBodyLong());
                DclParam.GetRangeSelectionFuncSetting().RefreshData(CIFUData.DstrRangeSelectionFunction);
            }
            else
            {
                CIFUData.DstrRangeSelectionFunction = String.Copy(DclParam.GetRangeSelectionFuncSetting().GetDataText());
            }
        }

        /// <summary>
        /// 設定値パラメータのCRCチェックを実施します。
        /// </summary>
        /// <param name="DclParam">[in]比較対象クラス</param>
        /// <param name="DiConnection">[in]センサヘッド数</param>
        /// <returns>SETTING_PARAM_CRC_ERROR：CRCチェック失敗</returns>
        public EErrorCode CheckCRCforWrite(
            CSettingParameter DclParam,
            int DiConnection)
        {
            // NORMAL means the CRC of the current CIFUData strings and view-model sensor basics
            // equals the one stored by the last SaveCRCforReadWrite. Any change to those texts, or
            // to the view model's head count that sets how many head blocks are hashed, gives
            // SETTING_PARAM_CRC_ERROR.
            EErrorCode DeResult = EErrorCode.NORMAL;
            bool DbResultChkCrc = true;
            // The bytes are rebuilt from shared state at call time, so the check sees everything
            // HoldNewData and the loaders have written since the CRC was saved.
            byte[] DbyCrcCkData = GetSettingParameterByte();

            DbResultChkCrc = this.CheckCRC(DbyCrcCkData, this.DuiStoredCRC);
            if (DbResultChkCrc)
            {
                DeResult = EErrorCode.NORMAL;
            }
            else
            {
                DeResult = EErrorCode.SETTING_PARAM_CRC_ERROR;
            }
            return DeResult;
        }

        /// <summary>
        /// プログラム開始時のエリアをCRCチェック用に退避します。
        /// </summary>
        /// <param name="DclParam">[in]対象クラス</param>
        /// <param name="DiConnection">[in]センサヘッド数</param>
        public void SaveCRCforReadWrite(
            CSettingParameter DclParam,
            int DiConnection)
        {
            // This hashes the same byte sequence that CheckCRCforWrite rebuilds. Both methods must
            // keep producing it through GetSettingParameterByte for the comparison to hold.
            byte[] DbyCrcCkData = GetSettingParameterByte();

            this.SaveCRC(DbyCrcCkData);
        }

        /// <summary>
        /// 指定したファイルにデータの保存を行います。
        /// </summary>
        /// <param name="DstrFilePath">[in]指定ディレクトリのファイルパス</param>
        /// <param name="DclParam">[out]書込対象クラス</param>
        /// <param name="DiConnection">[in]センサーヘッド数</param>
        /// <returns>SETTING_PARAM_WRITE_FILE_ERROR：ファイル書込失敗</returns>
        public EErrorCode SaveFile(
            string DstrFilePath,
            CSettingParameter DclParam,
            int DiConnection)
        {
            // Before writing, the shared view-model parameters are adjusted: when head 0's pitch
            // name contains "BODY", floating and fixed blanking are switched off. These calls act
            // on CMainWindowViewModel.DclSettingParameter, while the bytes written below are built
            // from DclParam.
            if (CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).GetPitch().ToString().Contains("BODY"))
            {
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetFltBlankingFunc(false);
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc().SetFixBlankingFunc(false);
            }

            // For each connected head that the function list reports as SensorType "Basic", this
            // disables vibration detection, the ABI output mode and all six ABI inverted-output
            // flags. These are common settings, so one Basic head is enough to disable them for
            // the whole unit; later Basic heads only set the same values again.
            for (int DiIndex = 0; DiIndex < CMainWindowViewModel.DclAppInfo.DiConnection; DiIndex++)
            {
                if (CMainWindowViewModel.DclAppInfo.DeFunctionListModel[DiIndex].SensorType == "Basic")//TAPはレスポンス振動検出機能は対象外
                {
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetVibrationDetectionFuncSetting().SetVibrationDetectionFunc(EVibrationDetection.Disable);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIFunc().SetABIOutputOpeMode(EABIOutputOpeMode.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetInvertedSignalOutput(EABIInvertedSignalOutput.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetInvertedSignalOutput(EABIInvertedSignalOutput.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetInvertedSignalOutput(EABIInvertedSignalOutput.DISABLE);
                    SDManager3.ViewModel.CMainWindowViewModel.DclSettingParameter.GetABIAllocation().GetABIAllocationRed().SetMuteInvertedOutputSignal(EABIInvertedSignalOutput.DISABLE);
                }
            }

            EErrorCode DeResult = EErrorCode.NORMAL;
            try
            {
                // FileMode.Create replaces any existing file at the path. Any exception from
                // opening through writing is caught below and reported as
                // SETTING_PARAM_WRITE_FILE_ERROR.
                System.IO.FileStream DclFs = new System.IO.FileStream(
                            DstrFilePath,
                            System.IO.FileMode.Create,
                            System.IO.FileAccess.Write);
                System.IO.BinaryWriter DclBw = new System.IO.BinaryWriter(DclFs);

                byte[] DbytSdmVer = System.Text.Encoding.ASCII.GetBytes(CstrVer130);

                byte[] DbytConnection;
                // The head count is written as its decimal text. The loaders read back a single
                // byte here, so the file layout holds for counts 0 to 9.
                DbytConnection = System.Text.Encoding.ASCII.GetBytes(DiConnection.ToString());

                byte[] DbytWriteData;
                byte[] DbytCrc = new byte[CiCRCSize];
                uint DuiCRC;
                // GetFileDataByte returns the data area as ASCII hex characters, already padded to
                // the size of three heads.
                DbytWriteData = GetFileDataByte(DclParam, DiConnection);
                // Each hex character is replaced by its nibble value, so the data area on disk
                // holds bytes 0–15 rather than text. For example, 'A' (65) becomes 10 and '7' (55)
                // becomes 7. The loaders reverse this with WriteDatatoParam.
                for (int DiloopWriteData = 0; DiloopWriteData < DbytWriteData.Length; DiloopWriteData++)
                {
                    DbytWriteData[DiloopWriteData] = this.ParamtoWriteData(DbytWriteData[DiloopWriteData]);
                }

                // The CRC covers only the converted data area. The version tag, the head count
                // byte and the CRC bytes are outside it, and the loaders check exactly the same
                // span.
                DuiCRC = Crc32Helper.UpdateCrc32(0, DbytWriteData, 0, DbytWriteData.Length);
                // Low byte first: a CRC of 0x12345678 is written as 78 56 34 12.
                // BitConverter.ToUInt32 in the loaders turns that back into the same value on a
                // little-endian machine.
                DbytCrc[0] = (byte)(DuiCRC & 0x000000ff);
                DbytCrc[1] = (byte)((DuiCRC & 0x0000ff00) >> 8);
                DbytCrc[2] = (byte)((DuiCRC & 0x00ff0000) >> 16);
                DbytCrc[3] = (byte)((DuiCRC & 0xff000000) >> 24);

                // File image: tag (10) + head count text + data area + CRC (4), copied at
                // consecutive offsets into one buffer. With a one-digit count and a 1226-byte area
                // this is 1241 bytes, the amount LoadFile_V130 reads.
                byte[] DbyData = new byte[DbytSdmVer.Length + DbytConnection.Length + DbytWriteData.Length + DbytCrc.Length];
                Array.Copy(DbytSdmVer, 0, DbyData, 0, DbytSdmVer.Length);
                Array.Copy(DbytConnection, 0, DbyData, DbytSdmVer.Length, DbytConnection.Length);
                Array.Copy(DbytWriteData, 0, DbyData, DbytSdmVer.Length + DbytConnection.Length, DbytWriteData.Length);
                Array.Copy(DbytCrc, 0, DbyData, DbytSdmVer.Length + DbytConnection.Length + DbytWriteData.Length, DbytCrc.Length);

                // The whole image goes out in one Write call; closing the writer and the stream
                // afterwards flushes it to the file.
                DclBw.Write(DbyData, 0, DbyData.Length);

                DclBw.Close();
                DclFs.Close();
            }
            catch (System.Exception)
            {
                DeResult = EErrorCode.SETTING_PARAM_WRITE_FILE_ERROR;
            }
            return DeResult;
        }

        /// <summary>
        /// バイトデータを結合し、ASCIIデータで返却します。
        /// </summary>
        /// <returns>
        /// バイトデータを結合した文字列
        /// </returns>
        public byte[] GetSettingParameterByte()
        {
            // Concatenates the CIFUData common strings, then, for each connected head, that head's
            // sensor-basic text from the view model followed by its CIFUData per-head strings.
            // Unlike GetFileDataByte it has no MUT type field and no padding. Its length therefore
            // changes with the head count and matches none of the fixed file offsets.
            string DstrByte = "";
            DstrByte += CIFUData.DstrInterlockSetting;
            DstrByte += CIFUData.DstrPreReset;
            DstrByte += CIFUData.DstrPsdiFunc;
            DstrByte += CIFUData.DstrEDMSetting;
            DstrByte += CIFUData.DstrLoadOpenCloseCnt;
            DstrByte += CIFUData.DstrOperatingRange;
            DstrByte += CIFUData.DstrMutFunc;
            DstrByte += CIFUData.DstrAuxiliaryOutput;
            DstrByte += CIFUData.DstrEndCapLampRed;
            DstrByte += CIFUData.DstrEndCapLampOrange;
            DstrByte += CIFUData.DstrEndCapLampGreen;
            DstrByte += CIFUData.DstrFixBlankingFunc;
            DstrByte += CIFUData.DstrFltBlankingFunc;
            DstrByte += CIFUData.DstrResponseTimeSelectionSetting;
            DstrByte += CIFUData.DstrABIFunc;
            DstrByte += CIFUData.DstrABIAllocationGreen;
            DstrByte += CIFUData.DstrABIAllocationOrange;
            DstrByte += CIFUData.DstrABIAllocationRed;
            DstrByte += CIFUData.DstrVibrationDetectionFunc;
            DstrByte += CIFUData.DstrStableLightThreshold;
            DstrByte += CIFUData.DstrExternalTestFunc;
            DstrByte += CIFUData.DstrTeachInMethodSetting;
            DstrByte += CIFUData.DstrResetInputSpiltTime;
            DstrByte += CIFUData.DstrRangeSelectionFunction;
            DstrByte += CIFUData.DstrStableAxisSelection;
            DstrByte += CIFUData.DstrBackupRestoreFunc;
            DstrByte += CIFUData.DstrAutoRestoreFunction;

            // Sensor basics are read from CMainWindowViewModel.DclSettingParameter rather than
            // CIFUData, so a change there also changes the CRC.
            for (int DiloopGetByte = 0; DiloopGetByte < CMainWindowViewModel.DclAppInfo.DiConnection; DiloopGetByte++)
            {
                DstrByte += CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiloopGetByte).GetDataText();
                DstrByte += CIFUData.DstrPowerOnTime[DiloopGetByte];
                DstrByte += CIFUData.DstrPowerOnTimeEmt[DiloopGetByte];
                DstrByte += CIFUData.DstrMutZone[DiloopGetByte];
                DstrByte += CIFUData.DstrFixBlanking0[DiloopGetByte];
                DstrByte += CIFUData.DstrFixBlanking1[DiloopGetByte];
                DstrByte += CIFUData.DstrFixBlanking2[DiloopGetByte];
                DstrByte += CIFUData.DstrFltBlanking0[DiloopGetByte];
                DstrByte += CIFUData.DstrWarningZoneFunc[DiloopGetByte];
                DstrByte += CIFUData.DstrSpecifiedBeamSetting[DiloopGetByte];
            }
            // ASCII encoding gives one byte per character, so the array length equals the
            // concatenated string length.
            byte[] DbyData = System.Text.Encoding.ASCII.GetBytes(DstrByte);

            return DbyData;
        }

        /// <summary>
        /// バイトデータを結合し、ASCIIデータで返却します。
        /// </summary>
        /// <returns>
        /// バイトデータを結合した文字列
        /// </returns>
        private byte[] GetFileDataByte(CSettingParameter DclParam, int DiConnection)
        {
            // The order and widths of these pieces must match the offsets LoadFile_V130 slices:
            // interlock takes 16 characters at 0, pre-reset 8 at 16, and so on up to the
            // 8-character auto-restore field at 474, closing the 482-character common block. Each
            // GetDataText must return exactly its slot width, or every later field is read from
            // the wrong place.
            string DstrByte = "";
            DstrByte += DclParam.GetInterlockSetting().GetDataText();
            DstrByte += DclParam.GetPreReset().GetDataText();
            DstrByte += DclParam.GetPsdiFunc().GetDataText();
            DstrByte += DclParam.GetEDMSetting().GetDataText();
            // Open/close count comes before operating range, the same order the two loaders read
            // in. HoldNewData assigns them the other way round, but only this concatenation order
            // affects the file.
            DstrByte += DclParam.GetLoadOpenCloseCnt().GetDataText();
            DstrByte += DclParam.GetOperatingRange().GetDataText();
            DstrByte += DclParam.GetMutFunc().GetDataText();
            // The 2-character MUT type sits directly after the 56-character MUT field, at offsets
            // 144–145. It exists only in V1.30 files; loading a V1.00 file sets it to "00".
            DstrByte += DclParam.GetMutFunc().GetMutTypeStdText();
            DstrByte += DclParam.GetAuxiliaryOutput().GetDataText();
            DstrByte += DclParam.GetEndCapLampInfo().GetEndCapLampRed().GetDataText();
            DstrByte += DclParam.GetEndCapLampInfo().GetEndCapLampOrange().GetDataText();
            DstrByte += DclParam.GetEndCapLampInfo().GetEndCapLampGreen().GetDataText();
            DstrByte += DclParam.GetFixBlankingFunc().GetDataText();
            DstrByte += DclParam.GetFltBlankingFunc().GetDataText();
            DstrByte += DclParam.GetResponseTimeSelectionSetting().GetDataText();
            DstrByte += DclParam.GetABIFunc().GetDataText();
            DstrByte += DclParam.GetABIAllocation().GetABIAllocationGreen().GetDataText();
            DstrByte += DclParam.GetABIAllocation().GetABIAllocationOrange().GetDataText();
            DstrByte += DclParam.GetABIAllocation().GetABIAllocationRed().GetDataText();
            DstrByte += DclParam.GetVibrationDetectionFuncSetting().GetDataText();
            DstrByte += DclParam.GetStableLightThresholdSetting().GetDataText();
            DstrByte += DclParam.GetExternalTestFunc().GetDataText();
            DstrByte += DclParam.GetTeachInMethodSetting().GetDataText();
            DstrByte += DclParam.GetResetInputSpiltTime().GetDataText();
            DstrByte += DclParam.GetRangeSelectionFuncSetting().GetDataText();
            DstrByte += DclParam.GetStableAxisSelectionSetting().GetDataText();
            DstrByte += DclParam.GetBackupRestoreFuncInfo().GetBackupRestoreFunc().GetDataText();
            DstrByte += DclParam.GetAutoRestoreFuncInfo().GetAutoRestoreFunc().GetDataText();

            // Each connected head adds a 248-character block: 24 sensor basic, 8 + 8 power-on
            // times, 64 MUT zone, 3 × 16 fixed blanking, 16 floating blanking, 8 warning zone and
            // 72 specified beam. Head i starts at 482 + 248 × i, so head 2 starts at 978.
            for (int DiloopGetByte = 0; DiloopGetByte < CMainWindowViewModel.DclAppInfo.DiConnection; DiloopGetByte++)
            {
                DstrByte += DclParam.GetSensorBasic(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetPowerOnTime(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetPowerOnTimeEmt(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetMutZone(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetFixBlanking_0(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetFixBlanking_1(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetFixBlanking_2(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetFltBlanking_0(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetWarningZoneFunc(DiloopGetByte).GetDataText();
                DstrByte += DclParam.GetSpecifiedBeamSetting(DiloopGetByte).GetDataText();
            }
            // Pads the head area up to three heads with '0' characters. No head adds 744 = 3 ×
            // 248, one head 496 = 2 × 248, two heads 248, and three heads nothing. The data area
            // therefore always comes to 482 + 3 × 248 = 1226 characters, the size LoadFile_V130 reads.
            if (CMainWindowViewModel.DclAppInfo.DiConnection == 1)
            {
                for (int Count = 0; Count < 496; Count++)
                {
                    DstrByte += "0";
                }
            }
            else
            {
                if (CMainWindowViewModel.DclAppInfo.DiConnection == 2)
                {
                    for (int Count = 0; Count < 496 / 2; Count++)
                    {
                        DstrByte += "0";
                    }
                }
                else if (CMainWindowViewModel.DclAppInfo.DiConnection == 0)
                {
                    for (int Count = 0; Count < 496 + 496 / 2; Count++)
                    {
                        DstrByte += "0";
                    }
                }
            }
            byte[] DbyData;
            // Returned as ASCII bytes; SaveFile then turns each one into its nibble value before
            // computing the CRC.
            DbyData = System.Text.Encoding.ASCII.GetBytes(DstrByte);

            return DbyData;
        }

        /// <summary>
        /// 設定値パラメータファイルの読込を行います。
        /// </summary>
        /// <param name="DstrFilePath">[in]指定ディレクトリのファイルパス</param>
        /// <param name="DclSettingParameter">[out]設定値クラス実態</param>
        /// <param name="DbIsOffline">true:オフラインモード中、false:オフラインモードでない</param>
        /// <param name="DeSysVer">対応ファームバージョン</param>
        /// <returns>
        /// SETTING_PARAM_FILE_READ_ERROR：設定値パラメータファイル読込失敗
        /// SETTING_PARAM_CRC_ERROR：CRCチェック失敗
        /// SETTING_PARAM_VER_ERROR：設定値パラメータバージョン異常
        /// SETTING_PARAM_SENSOR_BASIC_ERROR：センサー基本設定異常
        /// NORMAL：処理成功
        /// </returns>
        public EErrorCode LoadFile(
            string DstrFilePath,
            ref CSettingParameter DclSettingParameter,
            bool DbIsOffline,
            ESensorSysVer DeSysVer)
        {
            EErrorCode DeResult = EErrorCode.NORMAL;
            byte[] DbyVersionInfo = new byte[CiFileVerSize];
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            string DstrExtension = DclFileInfo.Extension;
            // The extension comparison is exact and case-sensitive, so a name ending in ".SDM3"
            // gets SETTING_PARAM_VER_ERROR before any file is opened.
            if (!DstrExtension.Equals(".sdm3"))
            {
                //別ファイルのための早期リターン
                DeResult = EErrorCode.SETTING_PARAM_VER_ERROR;
                return DeResult;
            }

            // No exception is caught in this method, so a missing or locked file makes the
            // FileStream constructor throw to the caller. Only the tag is read here, and this
            // stream is closed before the version-specific loader reopens the file on its own.
            System.IO.FileStream DclFs = new System.IO.FileStream(DstrFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader DclBr = new System.IO.BinaryReader(DclFs);

            int DiSizeFile = (int)DclFs.Length;
            // Reads the first 10 bytes. If the file is shorter, the unread bytes stay zero and the
            // decoded tag matches neither version string.
            DclBr.Read(DbyVersionInfo, 0, CiFileVerSize);
            string DstrVersion = System.Text.Encoding.ASCII.GetString(DbyVersionInfo);
            DclFs.Close();
            // "SDM3_V1.00" leads to the 1208-byte layout and "SDM3_V1.30" to the 1226-byte layout;
            // any other tag is reported as SETTING_PARAM_VER_ERROR.
            if (DstrVersion.Equals(CstrVer100))
            {
                DeResult = this.LoadFile_V100(DstrFilePath, ref DclSettingParameter, DbIsOffline, DeSysVer);
            }
            else if (DstrVersion.Equals(CstrVer130))
            {
                DeResult = this.LoadFile_V130(DstrFilePath, ref DclSettingParameter, DbIsOffline, DeSysVer);
            }
            else
            {
                DeResult = EErrorCode.SETTING_PARAM_VER_ERROR;
            }

            return DeResult;
        }

        /// <summary>
        /// 設定値パラメータファイルの読込を行います。
        /// </summary>
        /// <param name="DstrFilePath">[in]指定ディレクトリのファイルパス</param>
        /// <param name="DclSettingParameter">[out]設定値クラス実態</param>
        /// <param name="DbIsOffline">true:オフラインモード中、false:オフラインモードでない</param>
        /// <param name="DeSysVer">対応ファームバージョン</param>
        /// <returns>
        /// SETTING_PARAM_FILE_READ_ERROR：設定値パラメータファイル読込失敗
        /// SETTING_PARAM_CRC_ERROR：CRCチェック失敗
        /// SETTING_PARAM_VER_ERROR：設定値パラメータバージョン異常
        /// SETTING_PARAM_SENSOR_BASIC_ERROR：センサー基本設定異常
        /// NORMAL：処理成功
        /// </returns>
        public EErrorCode LoadFile_V100(
            string DstrFilePath,
            ref CSettingParameter DclSettingParameter,
            bool DbIsOffline,
            ESensorSysVer DeSysVer)
        {
            EErrorCode DeResult = EErrorCode.NORMAL;
            // One buffer sized for the whole expected file, 10 + 1 + 1208 + 4 = 1223 bytes. The
            // tag, count, parameter and CRC arrays below are cut from it by offset.
            byte[] DbyAllData = new byte[CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver100 + CiCRCSize];
            byte[] DbyVersionInfo = new byte[CiFileVerSize];
            byte[] DbyConnectionNum = new byte[CiChannelAmountSize];
            byte[] DbyParam = new byte[CiDataSize_Ver100];
            byte[] DbyCRC = new byte[CiCRCSize];
            int DiHeadCount = 0;				// ヘッド数 ※可変のため保存場所を設けて計算する
            uint DuiCRC;										// CRC用保存場所

            //ファイル長取得(長さチェックに使う)
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            System.IO.FileStream DclFs = new System.IO.FileStream(DstrFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader DclBr = new System.IO.BinaryReader(DclFs);
            int DiSizeFile = (int)DclFs.Length;
            // One Read of 1223 bytes. Bytes a shorter file cannot supply stay zero, and the CRC
            // comparison below judges the result; anything past byte 1223 is ignored.
            DclBr.Read(DbyAllData, 0, CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver100 + CiCRCSize);

            // ファイルよりCRC値を分割
            Array.Copy(DbyAllData, CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver100, DbyCRC, 0, DbyCRC.Length);
            // CRC値をuint値に変換
            DuiCRC = BitConverter.ToUInt32(DbyCRC, 0);
            // CRC計算用配列の確保
            Array.Copy(DbyAllData, CiFileVerSize + CiChannelAmountSize, DbyParam, 0, DbyParam.Length);
            // 分離したパラメータ部よりCRCチェック
            if (!this.CheckCRC(DbyParam, DuiCRC))
            {
                // On a mismatch every later step is skipped: DiHeadCount stays 0, and
                // DclSettingParameter, CIFUData and the view model are left untouched; only the
                // stream is closed.
                DeResult = EErrorCode.SETTING_PARAM_CRC_ERROR;
            }

            if (DeResult == EErrorCode.NORMAL)
            {
                // The byte after the tag is the head count digit. int.Parse throws FormatException
                // for a non-digit byte, and nothing in this method catches it.
                Array.Copy(DbyAllData, CiFileVerSize, DbyConnectionNum, 0, DbyConnectionNum.Length);
                //ヘッド数は可変のためにここで数値化
                DiHeadCount = int.Parse(System.Text.Encoding.ASCII.GetString(DbyConnectionNum));

                //引出したデータを内部数値に変換し格納
                byte[] DbyWriteParam = new byte[CiDataSize_Ver100];
                for (int DiloopParamToWrite = 0; DiloopParamToWrite < DbyParam.Length; DiloopParamToWrite++)
                {
                    DbyWriteParam[DiloopParamToWrite] = this.WriteDatatoParam(DbyParam[DiloopParamToWrite]);
                }
            }

            int DiPosiFile = 0;

            if (DeResult == EErrorCode.NORMAL)
            {//ここでパラメータ部チェック
                // Turns the CRC-checked nibble values back into hex characters in place, so every
                // slice below is ASCII text again. For example, 11 becomes 11 + 55 = 66, which is
                // 'B'.
                for (int DiloopParamToWrite = 0; DiloopParamToWrite < DbyParam.Length; DiloopParamToWrite++)
                {
                    DbyParam[DiloopParamToWrite] = this.WriteDatatoParam(DbyParam[DiloopParamToWrite]);
                }

                // Offline: each head's 24-character sensor-basic text, found at 464 + 248 × i, is
                // loaded straight into DclSettingParameter with no comparison against connected
                // hardware.
                if (DbIsOffline)
                {
                    DiPosiFile += 464;
                    byte[] DbyEachHead;
                    for (int i = 0; i < DiHeadCount; i++)
                    {
                        DbyEachHead = new byte[24];
                        Array.Copy(DbyParam, DiPosiFile, DbyEachHead, 0, DbyEachHead.Length);
                        DclSettingParameter.GetSensorBasic(i).RefreshData(System.Text.Encoding.ASCII.GetString(DbyEachHead));
                        DiPosiFile += 248;
                    }
                }
                else
                {
                    //ファイル読込専用の保存領域をもつ
                    DiPosiFile += 464;
                    byte[] DbyEachHead;
                    // Online: sensor basics are first parsed into new CSensorBasic objects, so a
                    // mismatch can be rejected before DclSettingParameter is changed.
                    List<CSensorBasic> DclFileReadSensorBasicList = new List<CSensorBasic>();
                    for (int i = 0; i < DiHeadCount; i++)
                    {
                        CSensorBasic DclFileReadSensorBasic = new CSensorBasic(i);
                        DbyEachHead = new byte[24];
                        Array.Copy(DbyParam, DiPosiFile, DbyEachHead, 0, DbyEachHead.Length);
                        string DstrEachHead = System.Text.Encoding.ASCII.GetString(DbyEachHead);
                        DclFileReadSensorBasic.RefreshData(DstrEachHead);
                        DclFileReadSensorBasicList.Add(DclFileReadSensorBasic);
                        DiPosiFile += 248;
                    }
                    // Unless the connected unit is TAP-only, the parsed heads must match the
                    // connected ones. For a TAP-only unit they are copied into the view model's
                    // parameters through SetSensorBasic without any comparison.
                    if (!CMainWindowViewModel.DclIFU.IsOnlyTAP)
                    {
                        //センサー接続数分のセンサー基本情報が一致しているかを確認
                        DeResult = this.IsOpenableFile_WithConnectedSensor(DclFileReadSensorBasicList, ref DclSettingParameter);
                    }
                    else
                    {
                        for (int i = 0; i < DiHeadCount; i++)
                        {
                            CMainWindowViewModel.DclSettingParameter.SetSensorBasic(DclFileReadSensorBasicList[i]);
                        }
                    }
                }

                // Back to the start of the data area: the common settings are read from offset 0,
                // and the head blocks follow from 464.
                DiPosiFile = 0;

                if (DeResult == EErrorCode.NORMAL)
                {
                    byte[] DbyReadEachData;
                    //読み込んだパラメータを指定された容量で分割して格納
                    //interlock
                    DbyReadEachData = new byte[16];
                    // Each field follows the same steps: copy a fixed-width slice at DiPosiFile,
                    // load it into the parameter object, mirror it into CIFUData, then advance by
                    // the same width. Interlock occupies offsets 0–15.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetInterlockSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrInterlockSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 16;

                    //PltReset
                    DbyReadEachData = new byte[8];
                    // Pre-reset occupies 16–23, and PSDI the next 8 characters, 24–31.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetPreReset().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrPreReset = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //Psdi機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetPsdiFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrPsdiFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //EDM
                    DbyReadEachData = new byte[16];
                    // EDM occupies 32–47, followed by the 8-character open/close count at 48–55.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEDMSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEDMSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 16;

                    //開閉動作回数
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetLoadOpenCloseCnt().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrLoadOpenCloseCnt = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //使用領域
                    DbyReadEachData = new byte[32];
                    // The operating range is 32 characters at 56–87.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetOperatingRange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrOperatingRange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //MUT
                    DbyReadEachData = new byte[56];
                    // MUT is 56 characters at 88–143.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetMutFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrMutFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    // V1.00 files have no MUT type field, so it is set to "00". The next field
                    // therefore starts right after MUT at 144, two characters earlier than in a
                    // V1.30 file.
                    DclSettingParameter.GetMutFunc().RefreshMutTypeStd("00");
                    DiPosiFile += 56;

                    //補助出力
                    DbyReadEachData = new byte[32];
                    // Auxiliary output occupies 144–175; the three 32-character lamp colours
                    // follow at 176, 208 and 240.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetAuxiliaryOutput().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrAuxiliaryOutput = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //投受光部端面ランプ情報
                    //赤色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampRed = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //橙色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampOrange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //緑色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampGreen = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //固定遮光情報
                    DbyReadEachData = new byte[8];
                    // Fixed blanking starts at 272, floating blanking at 280 and response time at
                    // 288, each 8 characters.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetFixBlankingFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrFixBlankingFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //浮遊物体透過機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetFltBlankingFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrFltBlankingFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //レスポンス時間選択
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetResponseTimeSelectionSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrResponseTimeSelectionSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ABI機能
                    DbyReadEachData = new byte[8];
                    // The ABI function occupies 296–303; the green, orange and red allocations
                    // follow at 304, 336 and 368, each 32 characters.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ABI出力割付（緑）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationGreen = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //ABI出力割付（橙）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationOrange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //ABI出力割付（赤）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationRed().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationRed = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //流速振動検出機能設定
                    DbyReadEachData = new byte[8];
                    // Vibration detection is at 400, followed by stable light threshold, external
                    // test, teach-in, reset input split time and range selection, each 8
                    // characters, ending at 447.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetVibrationDetectionFuncSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrVibrationDetectionFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //安定表示光閾値（検出モード選択）
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetStableLightThresholdSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrStableLightThreshold = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //外部診断機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetExternalTestFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrExternalTestFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ティーチイン方法設定
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetTeachInMethodSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrTeachInMethodSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //再入力分割時間
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetResetInputSpiltTime().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrResetInputSpiltTime = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //レンジ選択機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetRangeSelectionFuncSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrRangeSelectionFunction = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //安定表示軸選択 
                    DbyReadEachData = new byte[16];
                    // Stable axis at 448–463 is the last common field in V1.00. DiPosiFile only
                    // moves past it after the two fixed values below, which brings it to 464.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetStableAxisSelectionSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrStableAxisSelection = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));

                    //バックアップ・リストア機能固定値
                    DclSettingParameter.GetBackupRestoreFuncInfo().GetBackupRestoreFunc().RefreshData("01000000");
                    // Backup/restore and auto-restore do not exist in V1.00 files. Fixed texts are
                    // stored in both the parameter objects and CIFUData instead of bytes read from
                    // the file.
                    CIFUData.DstrBackupRestoreFunc = String.Copy("01000000");

                    //自動リストア機能
                    DclSettingParameter.GetAutoRestoreFuncInfo().GetAutoRestoreFunc().RefreshData("00000000");
                    CIFUData.DstrAutoRestoreFunction = String.Copy("00000000");
                    DiPosiFile += 16;


                    // Head blocks are read in file order for DiHeadCount heads. The 24
                    // sensor-basic characters were handled above, so each pass skips them and
                    // reads the remaining 224.
                    for (int DiLoopCount = 0; DiLoopCount < DiHeadCount; DiLoopCount++)
                    {
                        //センサー基本はスキップ※項目が増える可能性あり
                        DiPosiFile += 24;
                        //電源投入後動作監視時間
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetPowerOnTime(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrPowerOnTime[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;

                        //電源投入後エミッタ光とエリアセンサ読込待時間  
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetPowerOnTimeEmt(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrPowerOnTimeEmt[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;

                        //MUTゾーンビット割付レジスタ
                        DbyReadEachData = new byte[64];
                        // The MUT zone is the widest field after specified beam: 64 characters at
                        // block offset 40.
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetMutZone(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrMutZone[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 64;

                        //固定遮光0
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_0(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking0[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //固定遮光1
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_1(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking1[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //固定遮光2
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_2(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking2[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //浮遊物体透過
                        DbyReadEachData = new byte[16];//※SensorHead250mmを想定して全127ぶんの記載
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFltBlanking_0(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFltBlanking0[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //警告領域選択
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetWarningZoneFunc(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrWarningZoneFunc[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;
                        //指定ビームエリア設定機能
                        DbyReadEachData = new byte[72];
                        // The 72-character specified-beam field at block offset 176 ends the block
                        // at 248, so the next head starts exactly 248 characters after this one.
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetSpecifiedBeamSetting(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrSpecifiedBeamSetting[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 72;
                    }
                }
            }

            // The stream stays open through all the parsing and is closed here on every path that
            // does not throw.
            DclFs.Close();

            if (DeResult == EErrorCode.NORMAL)
            {
                // Only a fully successful load touches the view model: DiConnection takes the
                // file's head count, and DlstSensorForm entries 0 to DiHeadCount − 1 are refilled
                // from CMainWindowViewModel.DclSettingParameter. Entries beyond the new count keep
                // their earlier values.
                CMainWindowViewModel.DclAppInfo.DiConnection = DiHeadCount;

                for (int i = 0; i < DiHeadCount; i++)
                {
                    CMainWindowViewModel.DclAppInfo.DlstSensorForm[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).GetSensorForm();
                }
            }

            return DeResult;
        }

        /// <summary>
        /// 設定値パラメータファイルの読込を行います。
        /// </summary>
        /// <param name="DstrFilePath">[in]指定ディレクトリのファイルパス</param>
        /// <param name="DclSettingParameter">[out]設定値クラス実態</param>
        /// <param name="DbIsOffline">true:オフラインモード中、false:オフラインモードでない</param>
        /// <param name="DeSysVer">対応ファームバージョン</param>
        /// <returns>
        /// SETTING_PARAM_FILE_READ_ERROR：設定値パラメータファイル読込失敗
        /// SETTING_PARAM_CRC_ERROR：CRCチェック失敗
        /// SETTING_PARAM_VER_ERROR：設定値パラメータバージョン異常
        /// SETTING_PARAM_SENSOR_BASIC_ERROR：センサー基本設定異常
        /// NORMAL：処理成功
        /// </returns>
        public EErrorCode LoadFile_V130(
            string DstrFilePath,
            ref CSettingParameter DclSettingParameter,
            bool DbIsOffline,
            ESensorSysVer DeSysVer)
        {
            EErrorCode DeResult = EErrorCode.NORMAL;
            // 10 + 1 + 1226 + 4 = 1241 bytes, the same total that SaveFile writes for a one-digit
            // head count.
            byte[] DbyAllData = new byte[CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver130 + CiCRCSize];
            byte[] DbyVersionInfo = new byte[CiFileVerSize];
            byte[] DbyConnectionNum = new byte[CiChannelAmountSize];
            byte[] DbyParam = new byte[CiDataSize_Ver130];
            byte[] DbyCRC = new byte[CiCRCSize];
            int DiHeadCount = 0;                // ヘッド数 ※可変のため保存場所を設けて計算する
            uint DuiCRC;                                        // CRC用保存場所

            //ファイル長取得(長さチェックに使う)
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            System.IO.FileStream DclFs = new System.IO.FileStream(DstrFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader DclBr = new System.IO.BinaryReader(DclFs);
            int DiSizeFile = (int)DclFs.Length;
            // A single Read of 1241 bytes. A short file leaves the unread tail zero-filled, and
            // the CRC check below decides whether the data is accepted.
            DclBr.Read(DbyAllData, 0, CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver130 + CiCRCSize);

            // ファイルよりCRC値を分割
            Array.Copy(DbyAllData, CiFileVerSize + CiChannelAmountSize + CiDataSize_Ver130, DbyCRC, 0, DbyCRC.Length);
            // CRC値をuint値に変換
            DuiCRC = BitConverter.ToUInt32(DbyCRC, 0);
            // CRC計算用配列の確保
            Array.Copy(DbyAllData, CiFileVerSize + CiChannelAmountSize, DbyParam, 0, DbyParam.Length);
            // 分離したパラメータ部よりCRCチェック
            if (!this.CheckCRC(DbyParam, DuiCRC))
            {
                // A CRC mismatch skips all parsing and every view-model update; the method closes
                // the stream and returns the error.
                DeResult = EErrorCode.SETTING_PARAM_CRC_ERROR;
            }

            if (DeResult == EErrorCode.NORMAL)
            {
                // The head count digit follows the 10-byte tag. A non-digit byte makes int.Parse
                // throw out of this method.
                Array.Copy(DbyAllData, CiFileVerSize, DbyConnectionNum, 0, DbyConnectionNum.Length);
                //ヘッド数は可変のためにここで数値化
                DiHeadCount = int.Parse(System.Text.Encoding.ASCII.GetString(DbyConnectionNum));

                //引出したデータを内部数値に変換し格納
                byte[] DbyWriteParam = new byte[CiDataSize_Ver130];
                for (int DiloopParamToWrite = 0; DiloopParamToWrite < DbyParam.Length; DiloopParamToWrite++)
                {
                    DbyWriteParam[DiloopParamToWrite] = this.WriteDatatoParam(DbyParam[DiloopParamToWrite]);
                }
            }

            int DiPosiFile = 0;

            if (DeResult == EErrorCode.NORMAL)
            {//ここでパラメータ部チェック
                for (int DiloopParamToWrite = 0; DiloopParamToWrite < DbyParam.Length; DiloopParamToWrite++)
                {
                    // Converts the bytes back to text in place: 0–9 become '0'–'9' and 10–15
                    // become 'A'–'F', so 14 becomes 'E'.
                    DbyParam[DiloopParamToWrite] = this.WriteDatatoParam(DbyParam[DiloopParamToWrite]);
                }

                // Head sensor basics start at 482 + 248 × i, which gives 482, 730 and 978 for
                // heads 0 to 2.
                if (DbIsOffline)
                {
                    DiPosiFile += 482;
                    byte[] DbyEachHead;
                    for (int i = 0; i < DiHeadCount; i++)
                    {
                        DbyEachHead = new byte[24];
                        Array.Copy(DbyParam, DiPosiFile, DbyEachHead, 0, DbyEachHead.Length);
                        DclSettingParameter.GetSensorBasic(i).RefreshData(System.Text.Encoding.ASCII.GetString(DbyEachHead));
                        DiPosiFile += 248;
                    }
                }
                else
                {
                    //ファイル読込専用の保存領域をもつ
                    DiPosiFile += 482;
                    byte[] DbyEachHead;
                    // Parsing into separate CSensorBasic objects keeps the loaded parameters
                    // unchanged until the comparison below has passed.
                    List<CSensorBasic> DclFileReadSensorBasicList = new List<CSensorBasic>();
                    for (int i = 0; i < DiHeadCount; i++)
                    {
                        CSensorBasic DclFileReadSensorBasic = new CSensorBasic(i);
                        DbyEachHead = new byte[24];
                        Array.Copy(DbyParam, DiPosiFile, DbyEachHead, 0, DbyEachHead.Length);
                        string DstrEachHead = System.Text.Encoding.ASCII.GetString(DbyEachHead);
                        DclFileReadSensorBasic.RefreshData(DstrEachHead);
                        DclFileReadSensorBasicList.Add(DclFileReadSensorBasic);
                        DiPosiFile += 248;
                    }
                    // Same rule as in V1.00: units that are not TAP-only must pass
                    // IsOpenableFile_WithConnectedSensor, while TAP-only units take the file's
                    // sensor basics into the view model directly.
                    if (!CMainWindowViewModel.DclIFU.IsOnlyTAP)
                    {
                        //センサー接続数分のセンサー基本情報が一致しているかを確認
                        DeResult = this.IsOpenableFile_WithConnectedSensor(DclFileReadSensorBasicList, ref DclSettingParameter);
                    }
                    else
                    {
                        for (int i = 0; i < DiHeadCount; i++)
                        {
                            CMainWindowViewModel.DclSettingParameter.SetSensorBasic(DclFileReadSensorBasicList[i]);
                        }
                    }
                }

                // Back to offset 0 for the common settings; the head blocks are reached again
                // after the 482-character common block.
                DiPosiFile = 0;

                if (DeResult == EErrorCode.NORMAL)
                {
                    byte[] DbyReadEachData;
                    //読み込んだパラメータを指定された容量で分割して格納
                    //interlock
                    DbyReadEachData = new byte[16];
                    // Interlock occupies 0–15. The layout up to the end of MUT is the same as in
                    // V1.00.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetInterlockSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrInterlockSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 16;

                    //PltReset
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetPreReset().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrPreReset = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //Psdi機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetPsdiFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrPsdiFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //EDM
                    DbyReadEachData = new byte[16];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEDMSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEDMSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 16;

                    //開閉動作回数
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetLoadOpenCloseCnt().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrLoadOpenCloseCnt = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //使用領域
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetOperatingRange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrOperatingRange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //MUT
                    DbyReadEachData = new byte[56];
                    // MUT is 56 characters at 88–143.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetMutFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrMutFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 56;

                    //MUT解錠方法
                    DbyReadEachData = new byte[2];
                    // The 2-character MUT type at 144–145 is only passed to RefreshMutTypeStd. No
                    // CIFUData field mirrors it, so it is outside what CheckCRCforWrite hashes.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetMutFunc().RefreshMutTypeStd(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 2;

                    //補助出力
                    DbyReadEachData = new byte[32];
                    // Auxiliary output occupies 146–177; the three lamp colours follow at 178, 210
                    // and 242, each 32 characters.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetAuxiliaryOutput().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrAuxiliaryOutput = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //投受光部端面ランプ情報
                    //赤色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampRed = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //橙色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampOrange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //緑色光量
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrEndCapLampGreen = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //固定遮光情報
                    DbyReadEachData = new byte[8];
                    // Fixed blanking starts at 274, floating blanking at 282 and response time at
                    // 290, each 8 characters.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetFixBlankingFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrFixBlankingFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //浮遊物体透過機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetFltBlankingFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrFltBlankingFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //レスポンス時間選択
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetResponseTimeSelectionSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrResponseTimeSelectionSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ABI機能
                    DbyReadEachData = new byte[8];
                    // The ABI function is at 298–305; the green, orange and red allocations follow
                    // at 306, 338 and 370.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ABI出力割付（緑）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationGreen().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationGreen = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //ABI出力割付（橙）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationOrange().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationOrange = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //ABI出力割付（赤）
                    DbyReadEachData = new byte[32];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetABIAllocation().GetABIAllocationRed().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrABIAllocationRed = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 32;

                    //流速振動検出機能設定
                    DbyReadEachData = new byte[8];
                    // Vibration detection is at 402, followed by five more 8-character fields that
                    // end at 449.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetVibrationDetectionFuncSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrVibrationDetectionFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //安定表示光閾値（検出モード選択）
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetStableLightThresholdSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrStableLightThreshold = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //外部診断機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetExternalTestFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrExternalTestFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //ティーチイン方法設定
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetTeachInMethodSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrTeachInMethodSetting = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //再入力分割時間
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetResetInputSpiltTime().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrResetInputSpiltTime = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //レンジ選択機能
                    DbyReadEachData = new byte[8];
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetRangeSelectionFuncSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrRangeSelectionFunction = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //安定表示軸選択 
                    DbyReadEachData = new byte[16];
                    // Stable axis occupies 450–465.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetStableAxisSelectionSetting().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrStableAxisSelection = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 16;

                    //バックアップ・リストア機能
                    DbyReadEachData = new byte[8];
                    // Unlike V1.00, backup/restore is read from the file, at 466–473.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetBackupRestoreFuncInfo().GetBackupRestoreFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrBackupRestoreFunc = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    //自動リストア機能
                    DbyReadEachData = new byte[8];
                    // Auto-restore occupies 474–481, which leaves DiPosiFile at 482, where head
                    // 0's block begins.
                    Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                    DclSettingParameter.GetAutoRestoreFuncInfo().GetAutoRestoreFunc().RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    CIFUData.DstrAutoRestoreFunction = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                    DiPosiFile += 8;

                    // Each pass skips the 24 sensor-basic characters already handled and reads the
                    // other nine per-head fields, so head 1's power-on time is read at 730 + 24 =
                    // 754.
                    for (int DiLoopCount = 0; DiLoopCount < DiHeadCount; DiLoopCount++)
                    {
                        //センサー基本はスキップ※項目が増える可能性あり
                        DiPosiFile += 24;
                        //電源投入後動作監視時間
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetPowerOnTime(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrPowerOnTime[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;

                        //電源投入後エミッタ光とエリアセンサ読込待時間  
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetPowerOnTimeEmt(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrPowerOnTimeEmt[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;

                        //MUTゾーンビット割付レジスタ
                        DbyReadEachData = new byte[64];
                        // MUT zone, 64 characters at block offset 40.
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetMutZone(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrMutZone[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 64;

                        //固定遮光0
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_0(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking0[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //固定遮光1
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_1(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking1[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //固定遮光2
                        DbyReadEachData = new byte[16];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFixBlanking_2(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFixBlanking2[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //浮遊物体透過
                        DbyReadEachData = new byte[16];//※SensorHead250mmを想定して全127ぶんの記載
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetFltBlanking_0(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrFltBlanking0[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 16;

                        //警告領域選択
                        DbyReadEachData = new byte[8];
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetWarningZoneFunc(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrWarningZoneFunc[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 8;
                        //指定ビームエリア設定機能
                        DbyReadEachData = new byte[72];
                        // Specified beam ends the 248-character head block.
                        Array.Copy(DbyParam, DiPosiFile, DbyReadEachData, 0, DbyReadEachData.Length);
                        DclSettingParameter.GetSpecifiedBeamSetting(DiLoopCount).RefreshData(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        CIFUData.DstrSpecifiedBeamSetting[DiLoopCount] = String.Copy(System.Text.Encoding.ASCII.GetString(DbyReadEachData));
                        DiPosiFile += 72;
                    }
                }
            }

            // Closed here on every path that does not throw, including CRC and sensor-basic
            // mismatches.
            DclFs.Close();

            if (DeResult == EErrorCode.NORMAL)
            {
                // Only on success: the view model's head count becomes the file's, and sensor
                // forms for heads 0 to DiHeadCount − 1 are refreshed from
                // CMainWindowViewModel.DclSettingParameter.
                CMainWindowViewModel.DclAppInfo.DiConnection = DiHeadCount;

                for (int i = 0; i < DiHeadCount; i++)
                {
                    CMainWindowViewModel.DclAppInfo.DlstSensorForm[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).GetSensorForm();
                }
            }

            return DeResult;
        }

        /// <summary>
        /// ファイルの内容とセンサー基本情報を比較します。
        /// </summary>
        /// <param name="DclSensorBasicList">[in]ファイルから拾ってきたセンサー基本情報</param>
        /// <param name="DclSettingParameter">[in/out]比較先クラス</param>
        /// <returns>SETTING_PARAM_SENSOR_BASIC_ERROR：センサー基本情報の不一致</returns>
        private EErrorCode IsOpenableFile_WithConnectedSensor(List<CSensorBasic> DclSensorBasicList, ref CSettingParameter DclSettingParameter)
        {
            // Returns NORMAL without any comparison when the view model reports zero connected
            // heads, so any file is accepted in that case.
            EErrorCode DeResult = EErrorCode.NORMAL;

            //パラメータファイルにセンサー情報がなければ、比較を行わない
            if (CMainWindowViewModel.DclAppInfo.DiConnection != 0)
            {

                // The file must hold exactly as many heads as are connected; for example, a
                // two-head file fails here when one head is connected.
                if (DclSensorBasicList.Count != CMainWindowViewModel.DclAppInfo.DiConnection)
                {
                    DeResult = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
                }

                if (DeResult == EErrorCode.NORMAL)
                {
                    // Each head is compared in order by sensor form, beam count and pitch with
                    // DclSettingParameter. Once an error is set the remaining checks are skipped,
                    // although the loop still runs to the last head.
                    for (int i = 0; i < CMainWindowViewModel.DclAppInfo.DiConnection; i++)
                    {
                        if (DclSensorBasicList[i].GetSensorForm() != DclSettingParameter.GetSensorBasic(i).GetSensorForm())
                        {
                            DeResult = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
                        }

                        if (DeResult == EErrorCode.NORMAL)
                        {
                            if (DclSensorBasicList[i].GetBeamsNum() != DclSettingParameter.GetSensorBasic(i).GetBeamsNum())
                            {
                                DeResult = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
                            }

                        }

                        if (DeResult == EErrorCode.NORMAL)
                        {
                            if (DclSensorBasicList[i].DePitch != DclSettingParameter.GetSensorBasic(i).GetPitch())
                            {
                                DeResult = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
                            }

                        }

                        if (DeResult == EErrorCode.NORMAL)
                        {
                            // A sensor-basic parameter version below 1 in the file is rejected
                            // even when form, beam count and pitch all match.
                            int DiParameterVersion = DclSensorBasicList[i].DiParameterVersion;
                            if (DiParameterVersion < 1)
                            {
                                DeResult = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
                            }
                        }
                    }
                }
            }

            return DeResult;
        }

        /// <summary>
        /// データから算出したCRCと指定のCRCが一致するかを確認します。
        /// </summary>
        /// <param name="DbyData">[in]比較対象データ</param>
        /// <param name="DuiCRC">[in]比較するCRC値</param>
        /// <returns>false：不一致、true：一致</returns>
        private bool CheckCRC(byte[] DbyData, uint DuiCRC)
        {
            // Computes a CRC32 over the whole array from a zero seed, the same way SaveFile and
            // SaveCRC do, and compares it with DuiCRC by plain equality.
            bool DbResult = false;
            /// <remarks>
            /// CRC32算出メソッドに渡すと、&HFFFFFFFFとXOR計算を行い正しい数値にならないため、
            /// CRC算出開始値は最初に行われるXOR計算を考慮し、&H00000000としています。
            /// </remarks>
            uint DuiCRCCheck = Crc32Helper.UpdateCrc32(0, DbyData, 0, DbyData.Length);
            if (DuiCRC == DuiCRCCheck)
            {
                DbResult = true;
            }
            else
            {
                DbResult = false;
            }
            return DbResult;
        }

        /// <summary>
        /// データから算出したCRCを退避します。
        /// </summary>
        /// <param name="DbyData">[in]CRC算出対象データ</param>
        private void SaveCRC(byte[] DbyData)
        {
            /// <remarks>
            /// CRC32算出メソッドに渡すと、&HFFFFFFFFとXOR計算を行い正しい数値にならないため、
            /// CRC算出開始値は最初に行われるXOR計算を考慮し、&H00000000としています。
            /// </remarks>
            uint DuiCRCCheck = Crc32Helper.UpdateCrc32(0, DbyData, 0, DbyData.Length);
            // Overwrites any earlier value, so only the most recent SaveCRCforReadWrite call
            // counts.
            this.DuiStoredCRC = DuiCRCCheck;
        }

        /// <summary>
        /// Maps one ASCII hex digit to its value: '0'–'9' give 0–9 and upper-case 'A'–'F' give
        /// 10–15. A lower-case letter or any other byte becomes 0.
        /// </summary>
        private byte ParamtoWriteData(byte param)
        {
            if (param >= ((byte)'0') && param <= ((byte)'9'))
            {
                param -= (byte)'0';
            }
            else if (param >= ((byte)'A') && param <= ((byte)'F'))
            {
                // For example, 'E' (69) gives 69 − 65 + 10 = 14.
                param = (byte)((param - ((byte)'A')) + 10);
            }
            else
            {
                //本来あり得ないパターン
                param = (byte)0;
            }
            return param;
        }

        /// <summary>
        /// Reverse of ParamtoWriteData: 0–9 become '0'–'9', and values from 10 become letters
        /// counting up from 'A', so 15 becomes 'F'. Values above 16 become byte 0.
        /// </summary>
        private byte WriteDatatoParam(byte data)
        {
            if (data >= (byte)0 && data <= (byte)9)
            {
                data += ((byte)'0');
            }
            else if (data >= (byte)10 && data <= (byte)16)
            {
                // Adding 'A' − 10 = 55 turns 12 into 67, which is 'C'.
                data = (byte)(data + ((byte)'A' - 10));
            }
            else
            {
                data = 0;
            }
            return data;
        }
        #endregion
    }
}
