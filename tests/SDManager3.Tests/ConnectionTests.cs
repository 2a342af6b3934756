using System.Collections.Generic;
using System.IO;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>Connecting (App.Connection), and the unit probe the start makes next in a setting mode.</summary>
    public sealed class ConnectionTests : System.IDisposable
    {
        private readonly DeviceLine line = new DeviceLine();

        public void Dispose() => line.Dispose();

        [Fact]
        public void ConnectReportsModeAndProbeFindsOnlyThePresentReceiver()
        {
            line.Device.Mode = "24";
            // Receiver 11's basic record: special code 02 (not one of the four named), software model 0x1234.
            const string record = "010014190200000105013412";
            line.Device.SetArea(11, 0x4150, System.Convert.FromHexString(record));

            CControllerSttsInfo status = line.Connect();

            Assert.Equal(EErrorCode.NORMAL, status.GetErrorCode());
            Assert.Equal(ESensorMode.SETTING_USER, status.GetSensorMode());
            Assert.False(line.Ifu.IsOnlyTAP);

            // CMainWindowViewModel.ReadSensorInfoBySettingMode: receivers 11, 12, 13 (the stand-in has only 11).
            CSensorBasicInfo info = new CSensorBasicInfo();
            EErrorCode[] found = line.Ifu.GetSenserBasicInfo(new Dictionary<int, EDestination>
            {
                { 0, EDestination.PRIMARY_RECEIVER }, { 1, EDestination.SECOND_RECEIVER }, { 2, EDestination.THIRD_RECEIVER },
            }, ref info);
            Assert.Equal(new[] { EErrorCode.NORMAL, EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR, EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR }, found);
            Assert.Equal(20, info.GetSensorBasic(0).DiBeamsNum);
            // The connected-configuration write sends each unit's record as it was read.
            Assert.Equal(record, info.GetSensorBasic(0).GetDataText());
        }

        [Fact]
        public void PortThatDoesNotExistGivesOpenError()
        {
            Assert.Equal(EErrorCode.COM_PORT_OPEN_ERROR, line.Ifu.OpenPort(Path.Combine(line.Dir, "absent")));
        }
    }
}
