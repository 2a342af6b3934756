using System;
using System.Linq;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// The monitor pages' workers: operating status (main window worker for CSttsInfo), incident light
    /// level (IncidentLighChart/List) and interference light level (CInterferenceLightChart/List).
    /// </summary>
    public sealed class MonitorTests : IDisposable
    {
        private readonly DeviceLine line = new DeviceLine();

        public MonitorTests()
        {
            line.ConnectPair();
            // The monitors run in NORMAL mode (DataMonitorFunc's SetSensorMode(NORMAL) needs the main view model).
            line.Device.Mode = "01";
        }

        public void Dispose() => line.Dispose();

        [Fact]
        public void StatusMonitorShowsTheReceiverStatusBits()
        {
            line.Device.SetArea(11, 0x4166, Convert.FromHexString("4102"));   // OSSD, STABLE; muting

            CSensorSttsInfo status = line.Ifu.GetSenserStatusInfo();

            Assert.Equal(EErrorCode.NORMAL, status.GetErrorCode());
            Assert.True(status.GetOSSD());
            Assert.True(status.GetSTABLE());
            Assert.True(status.GetMut());
            Assert.False(status.GetTopBeam());
        }

        [Fact]
        public void IncidentLightWorkerShowsTheBeamLevels()
        {
            byte[] levels = new byte[250];
            levels[0] = 0x10;
            levels[19] = 0x7F;
            line.Device.SetLightLevels(11, levels, null);

            Assert.Equal(EErrorCode.NORMAL, line.Ifu.RequestIncidentLightLv());
            line.Ifu.GetIncidentLightLv(0);                       // the worker polls; a level is the mean of the last two polls
            CIncidentLightLv shown = line.Ifu.GetIncidentLightLv(0);
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.RequestOutputaStop());

            Assert.Equal(EErrorCode.NORMAL, shown.GetErrorCode());
            Assert.Equal(levels.Select(l => l * 16), shown.GetIncidentLightLv());
        }

        [Fact]
        public void InterferenceLightWorkerShowsTheBeamLevels()
        {
            byte[] levels = new byte[250];
            levels[1] = 0x22;
            levels[18] = 0x05;
            line.Device.SetLightLevels(11, null, levels);

            Assert.Equal(EErrorCode.NORMAL, line.Ifu.RequestInterferenceLightLv());
            line.Ifu.GetInterferenceLightLv(0);                   // the worker polls; a level is the mean of the last two polls
            CInterferenceLightLv shown = line.Ifu.GetInterferenceLightLv(0);
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.RequestOutputaStop());

            Assert.Equal(EErrorCode.NORMAL, shown.GetErrorCode());
            Assert.Equal(levels.Select(l => l * 16), shown.GetInterferenceLightLv());
        }
    }
}
