// Stand-in for the light curtain and its communication unit, written from the program's protocol,
// not a real device. Usage: DeviceStandIn <device-end path> [-v]; runs until killed.

using System;

namespace DeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DeviceStandIn <device path, e.g. DIR/device from socat> [-v]");
                return 2;
            }
            using (var device = new Device(args[0]))
            {
                if (args.Length > 1 && args[1] == "-v")
                {
                    device.Trace = Console.Error;           // log every frame and its answer
                }
                device.Start();
                Console.WriteLine("DeviceStandIn ready on " + args[0]);
                device.Wait();                              // returns only if the line closes
                Console.Error.WriteLine("DeviceStandIn stopped: " + device.Error?.Message);
                return 1;
            }
        }
    }
}
