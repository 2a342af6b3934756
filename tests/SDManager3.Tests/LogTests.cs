using System;
using System.Linq;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using Xunit;

namespace SDManager3.Tests
{
    /// <summary>
    /// The logs: those the read job fetches after the settings (CMainWindowViewModel.DataReadFunc),
    /// the log history page's poll, the maintenance page (CLogInfoViewModel), muting statistics
    /// (CMutSixSigmaAnalyzeViewModel) and the external device connection log.
    /// </summary>
    public sealed class LogTests : IDisposable
    {
        // Error/warning record: code A1, sub code 02, id 1234, power-on time 16 (x 0.25 h).
        private static readonly byte[] Record = Convert.FromHexString("A102341210000000");

        private readonly DeviceLine line = new DeviceLine();

        public LogTests() => line.ConnectPair();

        public void Dispose() => line.Dispose();

        [Fact]
        public void ReadJobLogsCarryTheDeviceRecords()
        {
            // DataReadFunc's SetSensorMode(SETTING_USER) needs the main view model: the stand-in is put there.
            line.Device.Mode = "24";
            line.Device.SetArea(11, 0x4152, Record, 400);                                   // CPU B, record 0
            line.Device.SetArea(21, 0x4152, Record, 8);                                     // emitter, record 1
            line.Device.AppendLogRecord(11, 0x4149, Record);
            line.Device.AppendLogRecord(11, 0x4284, Convert.FromHexString("0701341228000000"));   // beam 7, off 1234, time 40

            CErrorLogInfo errors = line.Ifu.GetErrorLog(0);
            CWarningLogInfo warnings = line.Ifu.GetWarningLog(0);
            CMomentaryStopLogInfo stops = line.Ifu.GetMomentaryStopLog(0);

            Assert.Equal(EErrorCode.NORMAL, errors.GetErrorCode());
            Assert.Equal("A1021234" + "4.00", errors.GetErrorLog().GetErrorLogDtl_CPUB(0).GetDataText());
            Assert.Equal("A1021234" + "4.00", errors.GetErrorLog().GetErrorLogDtl_EMT(1).GetDataText());
            Assert.Equal(EErrorCode.NORMAL, warnings.GetErrorCode());
            Assert.Equal("A1021234" + "4.00", warnings.GetWarningLog().GetWarningLogDtl_CPUA(0).GetDataText());
            Assert.Equal(EErrorCode.NORMAL, stops.GetErrorCode());
            CMomentaryStopLogDtl stop = stops.GetMomentaryStopLog().GetMomentaryStopLogDtl()[0];
            Assert.Equal(("07", "1234", "10.00"), (stop.GetAxisNo(), stop.GetOfftime(), stop.GetIntgPowerOnTime()));
        }

        [Fact]
        public void LogHistoryPollShowsRecordsAndFailsWhenTheEmitterStopsAnswering()
        {
            // The page polls in NORMAL mode (DataMonitorFunc's SetSensorMode(NORMAL) needs the main view model).
            line.Device.Mode = "01";
            line.Device.SetArea(11, 0x4170, Record, 40);                                    // CPU B, record 0
            line.Device.SetArea(11, 0x4172, Record, 0);

            CErrorLogInfo errors = line.Ifu.GetMonitorErrorLog(0);
            CWarningLogInfo warnings = line.Ifu.GetMonitorWarningLog(0);
            line.Device.SetPresentUnits(11, 41);
            CErrorLogInfo errorsWithoutEmitter = line.Ifu.GetMonitorErrorLog(0);

            Assert.Equal(EErrorCode.NORMAL, errors.GetErrorCode());
            Assert.Equal("A1021234" + "4.00", errors.GetErrorLog().GetErrorLogDtl_CPUB(0).GetDataText());
            Assert.Equal(EErrorCode.NORMAL, warnings.GetErrorCode());
            Assert.Equal("A1021234" + "4.00", warnings.GetWarningLog().GetWarningLogDtl_CPUA(0).GetDataText());
            Assert.Equal(EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR, errorsWithoutEmitter.GetErrorCode());
        }

        [Fact]
        public void MaintenancePageShowsCountersAndResetsThem()
        {
            line.Device.Mode = "22";                                                        // the resets are offered to the administrator
            line.Device.SetArea(11, 0x4157, Convert.FromHexString("2800000000000000"));     // receiver now 10 h
            line.Device.SetArea(11, 0x4137, Convert.FromHexString("9001000000000000"));     // receiver total 100 h
            line.Device.SetArea(21, 0x4157, Convert.FromHexString("1400000000000000"));     // emitter now 5 h
            line.Device.SetArea(11, 0x416B, Convert.FromHexString("E803000000000000"));     // 1000 switchings
            line.Device.SetArea(11, 0x4138, Convert.FromHexString("1027000000000000"));     // 10000 in total

            // InitData, then the three reset buttons (each a clear, then a read of what the device now holds).
            CPowerOnTimeLog shown = line.Ifu.GetPowerOnTimeLog(0).GetPowerOnTimeLog();
            CLoadOpenCloseCntLog counts = line.Ifu.GetLoadOpenCloseCntLog(0).GetLoadOpenCloseCntLog();
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ClearPowerONTime(0, true));
            CPowerOnTimeLog afterReset = line.Ifu.GetPowerOnTimeLog(0).GetPowerOnTimeLog();
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ClearPowerONTimeEMT(0));
            CPowerOnTimeLog afterResetEmt = line.Ifu.GetPowerOnTimeLog(0).GetPowerOnTimeLog();
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ClearLoadOpenCloseCnt(0));
            CLoadOpenCloseCntLogInfo countsAfterReset = line.Ifu.GetLoadOpenCloseCntLog(0);

            Assert.Equal(("10.00", "100.00", "5.00"), (shown.GetPowerOnTimeLogDtl().GetPowerOnTime(),
                shown.GetIntgPowerOnTimeLogDtl().GetPowerOnTime(), shown.GetPowerOnTimeLogDtlEmt().GetPowerOnTime()));
            Assert.Equal(("1000", "10000"), (counts.GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt(),
                counts.GetIntgLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt()));
            Assert.Equal(("0.00", "5.00"), (afterReset.GetPowerOnTimeLogDtl().GetPowerOnTime(), afterReset.GetPowerOnTimeLogDtlEmt().GetPowerOnTime()));
            Assert.Equal("0.00", afterResetEmt.GetPowerOnTimeLogDtlEmt().GetPowerOnTime());
            Assert.Equal(EErrorCode.NORMAL, countsAfterReset.GetErrorCode());
            Assert.Equal("0", countsAfterReset.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt());

            // A receiver that stops answering is reported, not shown as empty counts.
            line.Device.SetPresentUnits(21, 41);
            Assert.Equal(EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR, line.Ifu.GetLoadOpenCloseCntLog(0).GetErrorCode());
        }

        [Fact]
        public void MutingStatisticsAreCapturedReadAndCleared()
        {
            // 12 records (two read segments); record n has T1 = 100 + n ms and T5 = n.
            for (uint n = 0; n < 12; n++)
            {
                line.Device.AppendLogRecord(11, 0x4154, BitConverter.GetBytes(100 + n).Concat(new byte[12])
                    .Concat(BitConverter.GetBytes(n)).Concat(new byte[] { 1, 3, 9, 0 }).ToArray());
            }

            // Start (live capture): OnStartStop's SetSensorMode(NORMAL) needs the main view model: the stand-in is put there.
            line.Device.Mode = "01";
            CMutStatisticsDataInfo live = line.Ifu.GetMonitorMutStatisticsData();
            // Get Log, then Clear: RetlieveLog's SetSensorMode(SETTING_USER) likewise.
            line.Device.Mode = "24";
            CMutStatisticsDataInfo log = line.Ifu.GetMutStatisticsData();
            Assert.Equal(EErrorCode.NORMAL, line.Ifu.ClearMutingStatisticsData());
            CMutStatisticsDataInfo cleared = line.Ifu.GetMutStatisticsData();

            Assert.Equal(EErrorCode.NORMAL, live.GetErrorCode());
            Assert.Equal(111u, live.GetMutStatisticsData().GetMutStatisticsDataDtl().Last().GetTime1());
            Assert.Equal(EErrorCode.NORMAL, log.GetErrorCode());
            var records = log.GetMutStatisticsData().GetMutStatisticsDataDtl();
            Assert.Equal(Enumerable.Range(100, 12).Select(t => (uint)t), records.Select(r => r.GetTime1()));
            Assert.Equal(11u, records[11].GetTime5());
            Assert.Equal(3u, records[11].GetBlockedBottomAxisNum());
            Assert.Equal(EErrorCode.NORMAL, cleared.GetErrorCode());
            Assert.Empty(cleared.GetMutStatisticsData().GetMutStatisticsDataDtl());
        }

        [Fact]
        public void ExternalDeviceConnectionLogCarriesTimeAndAddress()
        {
            // No page or view model calls GetExtSettingDeviceConnLog yet; this drives the IFU call alone.
            line.Device.SetArea(11, 0x4163, Convert.FromHexString("2301000005000000"));     // time 0x123, device address 05

            CExtDeviceConnLogInfo log = line.Ifu.GetExtSettingDeviceConnLog(0);

            Assert.Equal(EErrorCode.NORMAL, log.GetErrorCode());
            CExtDeviceConnLogDtl first = log.GetExtDeviceConnLog().GetExtDeviceConnLogDtl()[0];
            Assert.Equal(("00000123", "05"), (first.GetInIntgPowerOnTime(), first.GetConnDeviceAddress()));
        }
    }
}
