/*
 * Checks a full settings read and a write-then-read round trip through the interface object on a
 * test device line. Values placed in device areas must show up in the settings record, and edited
 * values must survive a write. Each test gets its own line, connected in the constructor and
 * closed in Dispose, so no device state carries over between tests. The read test also checks that
 * the backup/restore getter updates the record the read already returned.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// Reading all settings (CMainWindowViewModel.DataReadFunc) and writing them
    /// (CSettingListViewModel.WriteDataFunc) against the device stand-in.
    /// </summary>
    public sealed class SettingReadWriteTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test method, so each test gets a fresh line.
        /// </summary>
        private readonly DeviceLine line = new DeviceLine();

        /// <summary>
        /// Each test starts already connected, so the tests only set the mode and the areas they
        /// need.
        /// </summary>
        public SettingReadWriteTests() => line.ConnectPair();

        public void Dispose() => line.Dispose();

        [Fact]
        public void ReadCarriesTheDeviceValuesIntoTheSettings()
        {
            // DataReadFunc first calls SetSensorMode(SETTING_USER), which needs the main view model: the stand-in is put there.
            line.Device.Mode = "24";
            line.Device.SetArea(11, 0x4100, Convert.FromHexString("D2040000"));          // receiver power-on threshold 1234
            line.Device.SetArea(21, 0x4100, Convert.FromHexString("2E160000"));          // emitter power-on threshold 5678
            line.Device.SetArea(11, 0x411A, Convert.FromHexString("0101030701020000"));  // fixed blanking zone 1: beams 3..7
            line.Device.SetArea(11, 0x4111, Convert.FromHexString("400D0300"));          // load open/close threshold 200000
            line.Device.SetArea(21, 0x4130, Convert.FromHexString("00000000"));          // external test off (an emitter area)
            line.Device.SetString(11, 0x27, "SN12345678");
            line.Device.SetArea(41, 0x4286, Convert.FromHexString("01000000"));          // backup/restore on (a tap area)
            // held is passed by ref, but the assertions use only the returned info.
            CSettingParameter held = new CSettingParameter();

            // Reads channel 1 in user mode at version V100. The tap string readout is a separate
            // call after it.
            CSettingParameterInfo read = line.Ifu.ReadSettingParameter(1, ESensorMode.SETTING_USER, ESensorVer.V100, ref held);
            string tapForm = "", tapSerial = "", tapVersion = "";
            EErrorCode tapRead = line.Ifu.GetStringReadoutITAP(ref tapForm, ref tapSerial, ref tapVersion);

            Assert.Equal(EErrorCode.NORMAL, read.GetErrorCode());
            CSettingParameter settings = read.GetSettingParameter();
            Assert.Equal("1234", settings.GetPowerOnTime(0).GetPowerOnTimeThreshold());
            Assert.Equal("5678", settings.GetPowerOnTimeEmt(0).GetPowerOnTimeThreshold());
            Assert.Equal("3", settings.GetFixBlanking_0(0).GetLowestLvBeam());
            Assert.Equal("7", settings.GetFixBlanking_0(0).GetHighestLvBeam());
            Assert.Equal("200000", settings.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold());
            Assert.Equal(EExternalTestFuncSetting.DISABLE, settings.GetExternalTestFunc().GetExternalTestFunctionSetting());
            Assert.Equal("SN12345678", settings.GetStringArea(0).GetSerialNum());
            Assert.Equal(EErrorCode.NORMAL, tapRead);
            // The expected form text is read straight from the device area, so this checks that it
            // reaches the caller unchanged.
            Assert.Equal(line.Device.GetString(41, 0x24), tapForm);
            // settings was taken from read before this call, so the next assertion passes only if
            // the getter writes into the record that read already returned.
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.GetBackupRestoreFunc(0, ref read));
            Assert.True(settings.GetBackupRestoreFuncInfo().GetBackupRestoreFunc().GetBackupRestoreFunc());
        }

        [Fact]
        public void WrittenSettingsReadBackEqualAndAreEnabled()
        {
            // Written as administrator; the login (SetSensorMode(SETTING_ADMIN)) needs the main view model: the stand-in is put there.
            line.Device.Mode = "22";
            CSettingParameter held = new CSettingParameter();
            // The edit starts from the device's current values, so any field not changed below is
            // written back as it was read.
            CSettingParameter edited = line.Ifu.ReadSettingParameter(1, ESensorMode.SETTING_ADMIN, ESensorVer.V100, ref held).GetSettingParameter();
            edited.GetPowerOnTime(0).SetPowerOnTimeThreshold("40000");
            edited.GetPowerOnTimeEmt(0).SetPowerOnTimeThreshold("45000");
            edited.GetFixBlanking_0(0).SetFuncSetting(true);
            edited.GetFixBlanking_0(0).SetLowestLvBeam("2");
            edited.GetFixBlanking_0(0).SetHighestLvBeam("9");
            edited.GetLoadOpenCloseCnt().SetLoadOpenCloseCntThreshold("250000");
            edited.GetExternalTestFunc().SetExternalTestFunctionSetting(EExternalTestFuncSetting.DISABLE);
            // locked starts as true, so the assertion below proves that the lock-status call
            // really cleared it.
            bool locked = true;

            Assert.Equal(EErrorCode.NORMAL, line.Ifu.GetIntelligentTapLockStatus(ESensorMode.SETTING_ADMIN, ref locked));
            Assert.False(locked);
            // The write runs only after the lock check has passed.
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.WriteSettingParameter(edited, ESensorMode.SETTING_ADMIN, 1));
            CSettingParameterInfo readBack = line.Ifu.ReadSettingParameter(1, ESensorMode.SETTING_ADMIN, ESensorVer.V100, ref edited);
            Assert.Equal(EErrorCode.NORMAL, readBack.GetErrorCode());
            // The read-back values are already captured before the enable call runs.
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ExeEnableData(0));

            CSettingParameter settings = readBack.GetSettingParameter();
            Assert.Equal("40000", settings.GetPowerOnTime(0).GetPowerOnTimeThreshold());
            Assert.Equal("45000", settings.GetPowerOnTimeEmt(0).GetPowerOnTimeThreshold());
            // The blanking zone is compared as whole data text, so the enable flag and both beam
            // limits are checked together.
            Assert.Equal(edited.GetFixBlanking_0(0).GetDataText(), settings.GetFixBlanking_0(0).GetDataText());
            Assert.Equal("250000", settings.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold());
            Assert.Equal(EExternalTestFuncSetting.DISABLE, settings.GetExternalTestFunc().GetExternalTestFunctionSetting());
        }
    }
}
