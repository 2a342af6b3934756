using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DeviceStandIn;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Communication;
using SDManager3.IFU;
using Xunit;

// Every device test opens a pseudo-terminal pair, and two tests read or move the shipped tool settings file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDManager3.Tests
{
    /// <summary>
    /// One serial line for a test: a socat pseudo-terminal pair in a temp folder, the device stand-in
    /// on DIR/device, and the program's CIFU built as CMainWindowViewModel.InitCOMPortConnection
    /// builds it, from the shipped tool settings, for DIR/app.
    /// </summary>
    public sealed class DeviceLine : IDisposable
    {
        public readonly string Dir = Directory.CreateTempSubdirectory("sdm3-line-").FullName;
        public readonly Device Device;
        public readonly CIFU Ifu;
        private readonly Process socat;

        public DeviceLine()
        {
            string device = Path.Combine(Dir, "device");
            socat = Process.Start("socat", $"pty,raw,echo=0,link={device} pty,raw,echo=0,link={AppPort}");
            for (int i = 0; i < 100 && !(File.Exists(device) && File.Exists(AppPort)); i++)
            {
                Thread.Sleep(50);
            }
            Device = new Device(device);
            Device.Start();

            CToolSettingFile toolSetting = new CToolSettingFile();
            Assert.Equal(EErrorCode.NORMAL, toolSetting.LoadData());
            Ifu = new CIFU(new CSerialCommunication(), toolSetting.GetMinCommInterval(), toolSetting.GetResTimeout(),
                           toolSetting.GetResTimeoutDataEnable(), toolSetting.GetCommTimeout());
        }

        public string AppPort => Path.Combine(Dir, "app");

        /// <summary>The calls of App.Connection: open the port, echo back, first controller status.</summary>
        public CControllerSttsInfo Connect()
        {
            Assert.Equal(EErrorCode.NORMAL, Ifu.OpenPort(AppPort));
            Assert.Equal(EErrorCode.NORMAL, Ifu.ExecEchoBackTest().GetErrorCode());
            return Ifu.GetControllerSttsFirst();
        }

        /// <summary>
        /// Connects, then sets the unit flags that CMainWindowViewModel.ReadSensorInfo sets on the CIFU
        /// when the stand-in's one receiver (11) and one emitter (21) answer.
        /// </summary>
        public void ConnectPair()
        {
            Assert.Equal(EErrorCode.NORMAL, Connect().GetErrorCode());
            Ifu.IsReceiver[0] = Ifu.IsEmitter[0] = Ifu.DbIsReceiver = Ifu.DbIsEmitter = true;
            Ifu.DiConnectionR = Ifu.DiConnectionE = 1;
        }

        public void Dispose()
        {
            Ifu.ClosePort();
            Device.Dispose();
            if (!socat.HasExited)
            {
                socat.Kill();
            }
            socat.WaitForExit();
            socat.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
