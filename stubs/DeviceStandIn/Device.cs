// Stand-in for the safety light curtain and its communication unit. It is written from the
// program's own protocol code (src/IFU), not from a real device, and it has never been checked
// against one. It answers the frames the program sends on one end of a serial line, from state it
// keeps: what the program writes, it reads back.
//
// Units are the frame's destination ids as numbers: 1 communication unit, 11-13 receivers,
// 21-23 emitters, 41 intelligent tap; 51-53 and 61-63 are the tap's backup copies and share the
// memory of 11-13 and 21-23. Areas are the hex area codes (0x4114), strings the hex ids (0x27).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// The device: one pair of units plus the tap by default. Start() serves the line on a
    /// background thread; the other public members put known state into the device for tests.
    /// </summary>
    public sealed class Device : IDisposable
    {
        private const byte Stx = 0x02;
        private const byte Etx = 0x03;
        private const int Skip = 0;              // filler part of a composite area (zeros)
        private const int MutArea = 0x4154;      // muting statistics, 24-byte records
        private const int MutRecord = 24;
        private const int MutMax = 255;          // the record count travels in one byte (4153)
        private const string DefaultPassword = "000000";
        private const string BasicRecord = "010014190000000105010000";   // 4150: 20 beams, param ver 1

        // Setting areas with their factory values (what a default-constructed data object writes).
        private static readonly Dictionary<int, string> Defaults = new Dictionary<int, string>
        {
            { 0x4100, "30750000" },
            { 0x4114, new string('F', 64) },
            { 0x411A, string.Concat(Enumerable.Repeat("0001010100000000", 3)) },
            { 0x411B, string.Concat(Enumerable.Repeat("0000010100010100", 4)) },
            { 0x411D, "00000000" },
            { 0x4119, new string('0', 72) },
            { 0x4112, "0000000000000000" },
            { 0x412A, "00005000" },
            { 0x4128, "00000000" },
            { 0x4118, "00001E0000001E00" },
            { 0x4111, "A0860100" },
            { 0x4127, "6001E5007B0000006001E5007B000000" },
            { 0x4101, "0100010058020A0090010A006400900100012C010101701764001E00" },
            { 0x4121, "01010000000A000001010000000A0000" },
            { 0x4102, "01010000000A000001010000000A0000" + "01010001060A000001010001060A0000" + "01000000000A000001000000000A0000" },
            { 0x4162, "01000000" },
            { 0x4164, "01000A00" },
            { 0x412C, "00000000" },
            { 0x4282, "01141414" },
            { 0x4285, "11000000" },
            { 0x412B, "01000000" },
            { 0x4129, "01010200" },
            { 0x4130, "01000000" },
            { 0x428D, "00000000" },
            { 0x4299, "0003030A1E000000" },
            { 0x4122, "60018600F0003200010A0000" },
            { 0x4286, "00000000" },
            // No data class default for these; zeros, and 4161 = configured by the tool.
            { 0x4281, "00000000" },
            { 0x428A, new string('0', 96) },
            { 0x4288, "00000000" },
            { 0x4160, "00000000" },
            { 0x428B, "00000000" },
            { 0x4161, "01000000" },
        };

        // Status, logs and monitors that start zeroed: area → size in bytes.
        private static readonly Dictionary<int, int> ZeroAreas = new Dictionary<int, int>
        {
            { 0x4274, 2 },  { 0x4166, 36 }, { 0x4151, 4 },  { 0x416A, 4 },
            { 0x4157, 8 },  { 0x4137, 8 },  { 0x416B, 8 },  { 0x4138, 8 },
            { 0x4149, 400 }, { 0x4163, 80 }, { 0x4284, 80 }, { 0x4170, 80 }, { 0x4172, 40 },
            { 0x4167, 250 }, { 0x4168, 250 }, { 0x4287, 6 },
        };

        // Composite monitor areas, built on each read from the setting areas: (area, offset, length).
        private static readonly Dictionary<int, (int Area, int Offset, int Length)[]> Layouts =
            new Dictionary<int, (int Area, int Offset, int Length)[]>
        {
            // local 1st half: power-on threshold, muting zone, fixed blanking x3
            { 0x4173, new[] { (0x4100, 0, 4), (0x4114, 0, 32), (0x411A, 0, 24) } },
            // local 2nd half: floating blanking x4, warning zone, specified beams
            { 0x4174, new[] { (0x411B, 0, 32), (0x411D, 0, 4), (0x4119, 0, 36) } },
            // global 1st: interlock, reset, pre-reset, PSDI, EDM, load threshold, range, light reception, muting
            { 0x416D, new[] { (0x4112, 0, 8), (Skip, 0, 4), (0x412A, 0, 4), (0x4128, 0, 4), (0x4118, 0, 8),
                              (0x4111, 0, 4), (0x4127, 0, 16), (Skip, 0, 4), (0x4101, 0, 28) } },
            // global 2nd: aux output, then the end-cap lamps by halves: R O G first, R O G second
            { 0x4169, new[] { (0x4121, 0, 16), (0x4102, 0, 8), (0x4102, 16, 8), (0x4102, 32, 8),
                              (0x4102, 8, 8), (0x4102, 24, 8), (0x4102, 40, 8) } },
            // global 3rd: skipped, interference, teach-in, DIP cfg, fix/flt blanking func, response time,
            // ABI func, vibration func, stable light, ABI allocation by halves, sync, reset split, stable axis
            { 0x4275, new[] { (Skip, 0, 4), (0x4122, 0, 12), (0x412B, 0, 4), (0x4161, 0, 4), (0x4162, 0, 4),
                              (0x4164, 0, 4), (0x412C, 0, 4), (0x4281, 0, 4), (0x4282, 0, 4), (0x4285, 0, 4),
                              (0x428A, 0, 8), (0x428A, 16, 8), (0x428A, 32, 8), (0x428A, 8, 8), (0x428A, 24, 8),
                              (0x428A, 40, 8), (0x428B, 0, 4), (0x428D, 0, 4), (0x4299, 0, 8) } },
        };

        // String ids and their fixed lengths (space-padded).
        private static readonly Dictionary<int, int> StringLengths = new Dictionary<int, int>
        {
            { 0x24, 30 }, { 0x25, 20 }, { 0x26, 4 }, { 0x27, 10 }, { 0x28, 20 },
        };

        // Monitor areas that carry a string as raw characters: area → string id.
        private static readonly Dictionary<int, int> StringMonitors = new Dictionary<int, int>
        {
            { 0x4278, 0x27 }, { 0x4279, 0x24 }, { 0x4280, 0x28 },
        };

        // Mode-change operations → the mode code that 0601 reports afterwards.
        private static readonly Dictionary<string, string> ModeOps = new Dictionary<string, string>
        {
            { "021000", "01" }, { "021004", "24" }, { "021005", "35" },
            { "021011", "31" }, { "021012", "2A" }, { "021013", "32" },
        };

        // Clear operations → the areas they zero on the addressed unit.
        private static readonly Dictionary<string, int[]> ClearOps = new Dictionary<string, int[]>
        {
            { "020100", new[] { 0x4157, 0x4137 } },   // power-on time
            { "020101", new[] { 0x416B, 0x4138 } },   // load open/close count
        };

        private static readonly int[] SensorUnits = { 11, 12, 13, 21, 22, 23 };
        private static readonly int[] MemoryUnits = { 11, 12, 13, 21, 22, 23, 41 };

        private readonly object sync = new object();
        private readonly string path;
        private readonly Dictionary<int, Dictionary<int, byte[]>> mem = new Dictionary<int, Dictionary<int, byte[]>>();
        private readonly Dictionary<(int Unit, int Id), string> strings = new Dictionary<(int Unit, int Id), string>();
        private readonly HashSet<int> present = new HashSet<int> { 11, 21, 41 };
        private string mode = "01";
        private string password = DefaultPassword;
        private bool passwordEnabled;
        private FileStream stream;
        private Thread thread;
        private volatile bool stopping;

        /// <summary>Frames in and out are written here when set (used by Main with -v).</summary>
        internal TextWriter Trace;

        /// <summary>Why the loop ended, if it ended by itself.</summary>
        internal Exception Error;

        public Device(string devicePath)
        {
            path = devicePath;
            foreach (int unit in MemoryUnits)
            {
                var areas = new Dictionary<int, byte[]>();
                foreach (var zero in ZeroAreas)
                {
                    areas[zero.Key] = new byte[zero.Value];
                }
                areas[0x4152] = new byte[unit < 20 ? 800 : 400];   // error log: receivers hold CPU A + CPU B
                areas[0x4150] = Convert.FromHexString(BasicRecord);
                areas[MutArea] = new byte[0];
                for (int beam = 0; beam < 0x14; beam++)
                {
                    areas[0x4167][beam] = 0x60;                     // some incident light on each of the 20 beams
                }
                mem[unit] = areas;
                Recover(unit);

                string kind = unit == 41 ? "TAP" : unit < 20 ? "RECEIVER" : "EMITTER";
                SetStringLocked(unit, 0x24, "STAND-IN " + kind);
                SetStringLocked(unit, 0x25, "STAND-IN FIRMWARE");
                SetStringLocked(unit, 0x26, "0105");
                SetStringLocked(unit, 0x27, "SI" + unit.ToString("D2") + "000001");
                SetStringLocked(unit, 0x28, "");
            }
            SeedConnectedConfig();
        }

        #region Public surface for tests

        /// <summary>Opens the device end of the line and serves it on a background thread.</summary>
        public void Start()
        {
            if (thread != null)
            {
                return;
            }
            stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            stopping = false;
            Error = null;
            thread = new Thread(Loop) { IsBackground = true, Name = "DeviceStandIn " + path };
            thread.Start();
        }

        /// <summary>Stops serving and closes the line (within about 100 ms).</summary>
        public void Stop()
        {
            stopping = true;
            thread?.Join(1000);
            thread = null;
            stream?.Dispose();
            stream = null;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>The two-character mode code that 0601 reports ("01" NORMAL, "24" user, "22" admin ...).</summary>
        public string Mode
        {
            get { lock (sync) { return mode; } }
            set { lock (sync) { mode = value; } }
        }

        /// <summary>
        /// Which units answer; the rest answer exit code 16, 01 always answers. A backup (5x, 6x)
        /// answers when 41 does and either it or its unit (1x, 2x) is listed, so (41, 51, 61) is
        /// a tap alone holding the backups of one pair.
        /// </summary>
        public void SetPresentUnits(params int[] units)
        {
            lock (sync)
            {
                if (units.Any(u => !mem.ContainsKey(MemoryUnit(u))))
                {
                    throw new ArgumentException("units are 11-13, 21-23, 41, 51-53, 61-63");
                }
                present.Clear();
                present.UnionWith(units);
                SeedConnectedConfig();
            }
        }

        /// <summary>A copy of an area as the device would serve it (composite monitor areas included).</summary>
        public byte[] GetArea(int unit, int area)
        {
            lock (sync)
            {
                Areas(unit);
                byte[] data = View(MemoryUnit(unit), area);
                if (data == null)
                {
                    throw new ArgumentException("unknown area " + area.ToString("X4"));
                }
                return (byte[])data.Clone();
            }
        }

        /// <summary>
        /// Writes bytes into a stored area at a byte offset (an unknown area is created). For the
        /// muting statistics (0x4154) the data replaces the whole record list.
        /// </summary>
        public void SetArea(int unit, int area, byte[] data, int offset = 0)
        {
            lock (sync)
            {
                var areas = Areas(unit);
                if (Layouts.ContainsKey(area) || StringMonitors.ContainsKey(area) || area == 0x416C || area == 0x4153 || area == 0x4171)
                {
                    throw new InvalidOperationException("area " + area.ToString("X4") + " is built from other areas");
                }
                if (area == MutArea)
                {
                    if (offset != 0 || data.Length % MutRecord != 0 || data.Length > MutMax * MutRecord)
                    {
                        throw new ArgumentException("muting statistics take whole 24-byte records");
                    }
                    areas[area] = (byte[])data.Clone();
                    return;
                }
                if (!areas.TryGetValue(area, out byte[] buffer))
                {
                    buffer = areas[area] = new byte[offset + data.Length];
                }
                if (offset < 0 || offset + data.Length > buffer.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(offset), "area " + area.ToString("X4") + " holds " + buffer.Length + " bytes");
                }
                Array.Copy(data, 0, buffer, offset, data.Length);
            }
        }

        /// <summary>A string by id (0x24 model, 0x25 soft model, 0x26 soft version, 0x27 serial, 0x28 user equipment name).</summary>
        public string GetString(int unit, int id)
        {
            lock (sync)
            {
                Areas(unit);
                return strings[(MemoryUnit(unit), id)];
            }
        }

        /// <summary>Sets a string; it is space-padded or cut to the id's fixed length.</summary>
        public void SetString(int unit, int id, string text)
        {
            lock (sync)
            {
                Areas(unit);
                SetStringLocked(MemoryUnit(unit), id, text);
            }
        }

        /// <summary>The stored admin password as the program sends it (padded with '_' to 6).</summary>
        public string AdminPassword
        {
            get { lock (sync) { return password; } }
        }

        /// <summary>Whether admin login checks the password (set by 020803, reset by 020112).</summary>
        public bool AdminPasswordEnabled
        {
            get { lock (sync) { return passwordEnabled; } }
        }

        public void SetAdminPassword(string newPassword, bool enabled)
        {
            lock (sync)
            {
                password = newPassword.PadRight(6, '_');
                passwordEnabled = enabled;
            }
        }

        /// <summary>
        /// Adds one record to a log: muting statistics (0x4154) grow by one 24-byte record; any
        /// other log takes the record in its first all-zero slot, or drops its oldest when full.
        /// </summary>
        public void AppendLogRecord(int unit, int area, byte[] record)
        {
            lock (sync)
            {
                var areas = Areas(unit);
                if (!areas.TryGetValue(area, out byte[] log) || record.Length == 0
                    || (area != MutArea && record.Length > log.Length))
                {
                    throw new ArgumentException("record does not fit area " + area.ToString("X4"));
                }
                if (area == MutArea)
                {
                    var list = log.Concat(record).ToArray();
                    areas[area] = list.Skip(Math.Max(0, list.Length - MutMax * MutRecord)).ToArray();
                    return;
                }
                int size = record.Length;
                int slot = 0;
                while (slot + size <= log.Length && log.Skip(slot).Take(size).Any(b => b != 0))
                {
                    slot += size;
                }
                if (slot + size > log.Length)
                {
                    slot = log.Length / size * size - size;
                    Array.Copy(log, size, log, 0, slot);
                }
                Array.Copy(record, 0, log, slot, size);
            }
        }

        /// <summary>Incident (4167) and interference (4168) light levels, one byte per beam; null keeps the old.</summary>
        public void SetLightLevels(int unit, byte[] incident, byte[] interference)
        {
            if (incident != null)
            {
                SetArea(unit, 0x4167, incident);
            }
            if (interference != null)
            {
                SetArea(unit, 0x4168, interference);
            }
        }

        #endregion

        #region Line

        /// <summary>Waits until the loop ends by itself (the line closed); for Main.</summary>
        internal void Wait()
        {
            thread?.Join();
        }

        private void Loop()
        {
            var buffer = new byte[1024];
            var frame = new List<byte>();
            bool inFrame = false;
            bool wantBcc = false;
            try
            {
                while (!stopping)
                {
                    if (!Readable(100))
                    {
                        continue;
                    }
                    int count = stream.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        throw new IOException("the line was closed");
                    }
                    for (int i = 0; i < count; i++)
                    {
                        byte b = buffer[i];
                        if (wantBcc)
                        {
                            frame.Add(b);
                            byte[] reply = Handle(frame.ToArray());
                            stream.Write(reply, 0, reply.Length);
                            stream.Flush();
                            frame.Clear();
                            inFrame = wantBcc = false;
                        }
                        else if (b == Stx)
                        {
                            // A request's text is plain ASCII, so STX always starts a new frame.
                            frame.Clear();
                            frame.Add(b);
                            inFrame = true;
                        }
                        else if (inFrame)
                        {
                            frame.Add(b);
                            wantBcc = b == Etx;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!stopping)
                {
                    Error = e;
                    Trace?.WriteLine("DeviceStandIn: " + e.Message);
                }
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short REvents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fd, nuint count, int timeout);

        /// <summary>True when a read will not block. Polls on Unix so Stop() is noticed; blocks on Windows.</summary>
        private bool Readable(int timeoutMs)
        {
            if (OperatingSystem.IsWindows())
            {
                return true;
            }
            var fd = new PollFd { Fd = (int)stream.SafeFileHandle.DangerousGetHandle(), Events = 1 };
            int result = poll(ref fd, 1, timeoutMs);
            if (result > 0 && (fd.REvents & 1) == 0)
            {
                throw new IOException("the line hung up");      // POLLHUP/POLLERR without data
            }
            return result > 0;
        }

        #endregion

        #region Frames

        /// <summary>Answers one whole frame (STX .. ETX BCC): "00" DD exit-code text.</summary>
        private byte[] Handle(byte[] frame)
        {
            byte bcc = 0;
            for (int i = 1; i < frame.Length - 1; i++)
            {
                bcc ^= frame[i];
            }
            string body = Encoding.ASCII.GetString(frame, 1, frame.Length - 3);
            string dd = body.Length >= 4 ? body.Substring(2, 2) : "00";
            string exit = "00";
            string text = "";
            lock (sync)
            {
                if (bcc != frame[frame.Length - 1])
                {
                    exit = "13";
                }
                else if (body.Length < 9 || !body.StartsWith("00") || body[4] != '0'
                         || !int.TryParse(dd, NumberStyles.None, CultureInfo.InvariantCulture, out int unit))
                {
                    exit = "14";
                }
                else if (!IsPresent(unit))
                {
                    exit = "16";
                }
                else
                {
                    text = Dispatch(unit, body.Substring(5)) ?? "";
                    exit = text.Length == 0 ? "14" : "00";
                }
            }
            Trace?.WriteLine("<- " + body + "   -> 00" + dd + exit + text);
            return Frame(dd, exit, text);
        }

        private static byte[] Frame(string dd, string exit, string text)
        {
            byte[] body = Encoding.ASCII.GetBytes("00" + dd + exit + text);
            var frame = new byte[body.Length + 3];
            frame[0] = Stx;
            body.CopyTo(frame, 1);
            frame[frame.Length - 2] = Etx;
            byte bcc = Etx;
            foreach (byte b in body)
            {
                bcc ^= b;
            }
            frame[frame.Length - 1] = bcc;
            return frame;
        }

        /// <summary>The response text for a request text; null for a malformed one.</summary>
        private string Dispatch(int unit, string text)
        {
            string code = text.Substring(0, 4);
            bool hasMemory = mem.ContainsKey(MemoryUnit(unit));
            switch (code)
            {
                case "0801":
                    return "08010000" + text.Substring(4);                       // echo back
                case "0601":
                    return "06010000" + "0000" + Status() + mode;               // controller status
                case "0501":
                    return "05010000" + new string('0', 20) + "UNIT-01.00".PadRight(20);   // version at [5:10]
                case "3005":
                    return Operation(MemoryUnit(unit), text);
                case "0201":
                    return hasMemory ? Read(MemoryUnit(unit), text) : "02010401";
                case "0202":
                    return hasMemory ? Write(MemoryUnit(unit), text) : "02020401";
                case "4101":
                    return hasMemory ? ReadString(MemoryUnit(unit), text) : "41010401";
                case "4102":
                    return hasMemory ? WriteString(MemoryUnit(unit), text) : "41020401";
                default:
                    return code + "0401";                                       // unsupported command
            }
        }

        /// <summary>3005 + op (+ arg): mode changes, output requests, data enable, clears, password.</summary>
        private string Operation(int unit, string text)
        {
            string op = text.Length >= 10 ? text.Substring(4, 6) : text.Substring(4);
            string arg = text.Length > 10 ? text.Substring(10) : "";
            string echo = "30050000" + text.Substring(4);
            const string Refused = "30052203";
            bool known = mem.ContainsKey(unit);
            if (ModeOps.TryGetValue(op, out string newMode))
            {
                mode = newMode;
                return echo;
            }
            if (ClearOps.TryGetValue(op, out int[] cleared) && known)
            {
                foreach (int area in cleared)
                {
                    Array.Clear(mem[unit][area]);
                }
                return echo;
            }
            switch (op)
            {
                case "021010":                                  // admin login, password padded to 6
                    if (passwordEnabled && arg != password)
                    {
                        return Refused;
                    }
                    mode = "22";
                    return echo;
                case "020112":                                  // clear admin password (sent unpadded)
                    if (passwordEnabled && arg.PadRight(6, '_') != password)
                    {
                        return Refused;
                    }
                    password = DefaultPassword;
                    passwordEnabled = false;
                    return "300500000201";
                case "020803":                                  // enable admin password
                    passwordEnabled = true;
                    return echo;
                case "020114" when known:                       // clear muting statistics
                    mem[unit][MutArea] = new byte[0];
                    return echo;
                case "020801" when known:                       // back to factory settings
                    Recover(unit);
                    return echo;
                case "021003":                                  // download: no status code exists, mode kept
                case "0205":                                    // data enable
                    return echo;
            }
            if (op.Length == 6 && op.StartsWith("0211") && arg == "")
            {
                return echo;                                    // output requests before monitor reads
            }
            return "30050401";
        }

        /// <summary>0201 AAAA SSSS CCCC → 02010000 AAAA SSSS CCCC + 2N hex chars (raw chars for string monitors).</summary>
        private string Read(int unit, string text)
        {
            if (!ParseArea(text, "0201", out int area, out int start, out int count, out string error))
            {
                return error;
            }
            if (text.Length > 16)
            {
                return "02011001";
            }
            string head = "02010000" + text.Substring(4, 12);
            if (StringMonitors.TryGetValue(area, out int id))
            {
                return head + strings[(unit, id)].PadRight(start + count).Substring(start, count);
            }
            byte[] data = View(unit, area);
            string range = RangeError("0201", data, start, count);
            return range ?? head + Convert.ToHexString(data, start, count);
        }

        /// <summary>0202 AAAA SSSS CCCC data → 02020000; stores data at the start address.</summary>
        private string Write(int unit, string text)
        {
            if (!ParseArea(text, "0202", out int area, out int start, out int count, out string error))
            {
                return error;
            }
            string hex = text.Substring(16);
            if (hex.Length != count * 2)
            {
                return hex.Length < count * 2 ? "02021002" : "02021001";
            }
            if (!mem[unit].TryGetValue(area, out byte[] data) || area == MutArea)
            {
                return "02021101";                              // composite, string monitor or unknown
            }
            string range = RangeError("0202", data, start, count);
            if (range != null)
            {
                return range;
            }
            try
            {
                Convert.FromHexString(hex).CopyTo(data, start);
            }
            catch (FormatException)
            {
                return "02021100";
            }
            return "02020000";
        }

        /// <summary>4101 ID SSSS LL → 41010000 + LL raw chars.</summary>
        private string ReadString(int unit, string text)
        {
            if (text.Length != 12)
            {
                return text.Length < 12 ? "41011002" : "41011001";
            }
            if (!TryHex(text.Substring(4, 2), out int id) || !TryHex(text.Substring(6, 4), out int start)
                || !TryHex(text.Substring(10, 2), out int count))
            {
                return "41011100";
            }
            if (!StringLengths.TryGetValue(id, out int length))
            {
                return "41011101";
            }
            if (start + count > length)
            {
                return start >= length ? "41011103" : "41011104";
            }
            return "41010000" + strings[(unit, id)].Substring(start, count);
        }

        /// <summary>4102 ID SSSS LL text → 41020000; id 20 is the admin password.</summary>
        private string WriteString(int unit, string text)
        {
            if (text.Length < 12)
            {
                return "41021002";
            }
            if (!TryHex(text.Substring(4, 2), out int id) || !TryHex(text.Substring(6, 4), out int start)
                || !TryHex(text.Substring(10, 2), out int count))
            {
                return "41021100";
            }
            string value = text.Substring(12);
            if (value.Length < count)
            {
                return "41021002";
            }
            if (id == 0x20)
            {
                password = value;                               // kept whole: login sends it whole too
                return "41020000";
            }
            if (!StringLengths.TryGetValue(id, out int length))
            {
                return "41021101";
            }
            if (start >= length)
            {
                return "41021103";
            }
            string old = strings[(unit, id)];
            SetStringLocked(unit, id, old.Substring(0, start) + value.Substring(0, count) + old.Substring(Math.Min(length, start + count)));
            return "41020000";
        }

        private static bool ParseArea(string text, string code, out int area, out int start, out int count, out string error)
        {
            area = start = count = 0;
            error = null;
            if (text.Length < 16)
            {
                error = code + "1002";
            }
            else if (!TryHex(text.Substring(4, 4), out area) || !TryHex(text.Substring(8, 4), out start)
                     || !TryHex(text.Substring(12, 4), out count))
            {
                error = code + "1100";
            }
            count &= 0x7FFF;
            return error == null;
        }

        private static string RangeError(string code, byte[] data, int start, int count)
        {
            if (data == null)
            {
                return code + "1101";
            }
            if (start > data.Length || (start == data.Length && count > 0))
            {
                return code + "1103";
            }
            return start + count > data.Length ? code + "1104" : null;
        }

        private static bool TryHex(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        #endregion

        #region State

        /// <summary>The tap's backup copies (5x, 6x) share the memory of 1x, 2x.</summary>
        private static int MemoryUnit(int unit)
        {
            return unit >= 51 && unit <= 63 ? unit - 40 : unit;
        }

        /// <summary>The stored areas of a unit; throws for ids that hold no memory (01, unknown).</summary>
        private Dictionary<int, byte[]> Areas(int unit)
        {
            if (!mem.TryGetValue(MemoryUnit(unit), out var areas))
            {
                throw new ArgumentException("unit " + unit + " holds no areas");
            }
            return areas;
        }

        private bool IsPresent(int unit)
        {
            if (unit == 1)
            {
                return true;
            }
            if (unit >= 51 && unit <= 63)
            {
                return present.Contains(41) && (present.Contains(unit) || present.Contains(unit - 40));
            }
            return present.Contains(unit);
        }

        /// <summary>0601 status: "01" when any receiver or emitter answers, "00" when only the tap does.</summary>
        private string Status()
        {
            return SensorUnits.Any(present.Contains) ? "01" : "00";
        }

        /// <summary>Stored area, or a composite built from the stored ones; null if unknown.</summary>
        private byte[] View(int unit, int area)
        {
            var areas = mem[unit];
            switch (area)
            {
                case 0x416C:                                    // basic records R0 R1 R2 E0 E1 E2, zeros = absent
                    return SensorUnits.SelectMany(u => present.Contains(u) ? mem[u][0x4150] : new byte[12]).ToArray();
                case 0x4153:                                    // muting statistics record count
                    return new[] { (byte)(areas[MutArea].Length / MutRecord) };
                case 0x4171:                                    // latest muting statistics record
                    byte[] mut = areas[MutArea];
                    return mut.Length >= MutRecord ? mut.Skip(mut.Length - MutRecord).ToArray() : new byte[MutRecord];
            }
            if (StringMonitors.TryGetValue(area, out int id))
            {
                return Encoding.ASCII.GetBytes(strings[(unit, id)]);
            }
            if (Layouts.TryGetValue(area, out var parts))
            {
                return parts.SelectMany(p => p.Area == Skip ? new byte[p.Length] : areas[p.Area].Skip(p.Offset).Take(p.Length)).ToArray();
            }
            return areas.TryGetValue(area, out byte[] data) ? data : null;
        }

        /// <summary>Puts a unit's setting areas back to their factory values.</summary>
        private void Recover(int unit)
        {
            foreach (var setting in Defaults)
            {
                mem[unit][setting.Key] = Convert.FromHexString(setting.Value);
            }
        }

        /// <summary>4289 at the tap: the basic records E0 R0 E1 R1 E2 R2 of the units it knows, else zeros.</summary>
        private void SeedConnectedConfig()
        {
            int[] order = { 21, 11, 22, 12, 23, 13 };
            mem[41][0x4289] = order.SelectMany(u => present.Contains(u) || present.Contains(u + 40) ? mem[u][0x4150] : new byte[12]).ToArray();
        }

        private void SetStringLocked(int unit, int id, string text)
        {
            int length = StringLengths[id];
            string ascii = new string(text.Select(c => c >= ' ' && c < 0x7F ? c : '?').ToArray());
            strings[(unit, id)] = ascii.PadRight(length).Substring(0, length);
        }

        #endregion
    }
}
