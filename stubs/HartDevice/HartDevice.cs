// HartDevice: a stand-in for a HART field device (a level transmitter of device type 0x0B2B),
// for running and testing the configurator without hardware. It is not a rebuild of any real
// device: it is a plain simulation that answers the HART commands the configurator sends, with
// the reply layouts the configurator's readers expect (Command_form, DeviceData,
// CalibLengthForm, Graphic_form), computed from the state held in its public fields.
//
// It opens a pseudo-terminal and links linkPath to the pty's slave side; the configurator opens
// linkPath as its serial port (under Mono that needs stubs/ptyfix.so in LD_PRELOAD, since a pty
// has no modem lines). Run it on its own with "mono HartDevice.exe /tmp/ttyHART0", or in-process
// with new HartDevice(path).Start().
//
// Register map (commands 150/151 for 16-bit registers, 152/153 for 32-bit ones):
//   Int16Registers  1  software version 0x0102 (read-only)
//                   2  mode, an enumeration 0/1/2
//                   3  writable setting, 250
//                   5  counter, goes up by one on every read (read-only)
//                  10..12 table cells (int16) 100, 200, 300
//                  15  calibration point selector: writing it loads Registers32 19..21
//                  67  number of calibration points (program 15 of command 162 sets it)
//                 255  device subtype, 1 (read-only)
//   Registers32     4  uint32 counter 3000000000 (read-only)
//                   6  writable float 1.5
//                   7  float that varies with time (read-only)
//                   9  sensor length, float 1000.0
//                  19..21 selected calibration point: distance, pulse time 1, pulse time 2
//                  33, 34 pulse times of the last point measured by program 14 of command 162
//                  40..42 table cells (float) 1.25, 2.5, 3.75
// A write to a read-only register is ignored; the reply then carries the stored value.
//
// Device variables: Vars[0] level (mm, 500 + 100*sin(t)), Vars[1] temperature (degC),
// Vars[2] distance to the surface (mm), Vars[3] volume (m3), Vars[4] echo amplitude (%).
// With Simulate = false they, Registers32[7] and the read counter stay as set.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace HartStub
{
    public class HartDevice : IDisposable
    {
        // ---- state (tests may read and set these) ----
        public string Tag = "LEVEL1";
        public string Descriptor = "TANK LEVEL";
        public string Message = "HART DEVICE STAND-IN";
        public string LongTag = "Level transmitter stand-in";
        public DateTime Date = new DateTime(2024, 1, 15);
        public uint AssemblyNumber = 0x012345;
        public byte PollingAddress = 0;
        public bool LoopCurrentMode = true;
        public byte AlarmCode = 0;
        public byte PvUnits = 49;                 // mm
        public float UpperRange = 1000f, LowerRange = 0f, Damping = 1f;
        public uint SensorSerial = 0x00ABCDEF;
        public float SensorUpper = 1000f, SensorLower = 0f, MinDamping = 0.1f;
        public byte[] Assign = { 0, 1, 2, 3 };
        public float[] Vars = { 500f, 21.5f, 500f, 1.25f, 75f };
        public byte[] Units = { 49, 32, 49, 43, 57 };   // mm, degC, mm, m3, %
        public float Current = 12f, FixedCurrent = 0f;
        public byte Status = 0;
        public ushort ConfigChangeCount = 0;
        public ushort[] Int16Registers = new ushort[256];
        public uint[] Registers32 = new uint[256];
        public byte[] LastProgram = new byte[0];
        public int LastCommand = -1;
        public bool CorruptChecksum = false;
        /// <summary>Registers whose read (150, 153) is refused with response code 2.</summary>
        public List<int> Refused = new List<int>();
        /// <summary>When false, the time-varying values and the read counter are left as set.</summary>
        public bool Simulate = true;
        /// <summary>Device ID (low 24 bits), sent in bytes 9..11 of the command 0 reply.</summary>
        public uint DeviceId = 0x123456;
        public float TrimZero = 0f, TrimGain = 0f;

        public const byte ManufacturerId = 0x0B;
        public const byte DeviceTypeCode = 0x2B;

        class CalPoint { public float Distance, Time1, Time2; }
        readonly Dictionary<int, CalPoint> calibration = new Dictionary<int, CalPoint>();

        static readonly int[] ReadOnly16 = { 1, 5, 255 };
        static readonly int[] ReadOnly32 = { 4, 7 };

        readonly string linkPath;
        readonly int master = -1;
        readonly int slave = -1;
        readonly string slaveName;
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly object sync = new object();
        Thread worker;
        volatile bool stopping;
        bool disposed;

        public string LinkPath { get { return linkPath; } }
        public string SlaveName { get { return slaveName; } }

        /// <summary>The baud rate set on the line (by whoever opened the slave side).</summary>
        public int LineSpeed
        {
            get
            {
                byte[] t = new byte[TermiosSize];
                if (tcgetattr(slave >= 0 ? slave : master, t) != 0)
                    return 0;
                uint code = cfgetispeed(t);
                if (code == 0)
                    code = cfgetospeed(t);
                return SpeedFromCode(code);
            }
        }

        public HartDevice(string linkPath)
        {
            this.linkPath = linkPath;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0)
                throw new IOException("posix_openpt failed, errno " + Marshal.GetLastWin32Error());
            if (grantpt(master) != 0 || unlockpt(master) != 0)
            {
                int err = Marshal.GetLastWin32Error();
                close(master);
                throw new IOException("grantpt/unlockpt failed, errno " + err);
            }
            slaveName = Marshal.PtrToStringAnsi(ptsname(master));

            byte[] t = new byte[TermiosSize];
            if (tcgetattr(master, t) == 0)
            {
                cfmakeraw(t);
                tcsetattr(master, TCSANOW, t);
            }
            // Holding the slave open keeps the master readable (no hang-up) between the
            // configurator's opens and closes of the port. This side never reads it.
            slave = open(slaveName, O_RDWR | O_NOCTTY | O_NONBLOCK);

            unlink(linkPath);
            if (symlink(slaveName, linkPath) != 0)
            {
                int err = Marshal.GetLastWin32Error();
                if (slave >= 0) close(slave);
                close(master);
                throw new IOException("symlink " + linkPath + " -> " + slaveName + " failed, errno " + err);
            }
            InitState();
        }

        void InitState()
        {
            Int16Registers[1] = 0x0102;
            Int16Registers[2] = 0;
            Int16Registers[3] = 250;
            Int16Registers[5] = 0;
            Int16Registers[10] = 100;
            Int16Registers[11] = 200;
            Int16Registers[12] = 300;
            Int16Registers[15] = 0;
            Int16Registers[255] = 1;
            Registers32[4] = 3000000000u;
            Registers32[6] = Bits(1.5f);
            Registers32[7] = Bits(20f);
            Registers32[9] = Bits(1000f);
            Registers32[40] = Bits(1.25f);
            Registers32[41] = Bits(2.5f);
            Registers32[42] = Bits(3.75f);
            // Three points already calibrated, spread over 60 .. length - 90 mm.
            float[] distances = { 60f, 485f, 910f };
            for (int i = 0; i < distances.Length; i++)
                MeasurePoint(i, distances[i]);
            Int16Registers[67] = (ushort)distances.Length;
            SelectCalibrationPoint();
            Refresh();
        }

        public void Start()
        {
            if (disposed) throw new ObjectDisposedException("HartDevice");
            if (worker != null) return;
            stopping = false;
            worker = new Thread(Run);
            worker.IsBackground = true;
            worker.Name = "HartDevice " + linkPath;
            worker.Start();
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            stopping = true;
            if (worker != null)
                worker.Join(2000);
            if (slave >= 0) close(slave);
            if (master >= 0) close(master);
            unlink(linkPath);
        }

        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "/tmp/ttyHART0";
            HartDevice device = new HartDevice(path);
            device.Start();
            Console.WriteLine("HART device stand-in on " + path + " (" + device.SlaveName + ")");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }

        // ---- line handling ----

        void Run()
        {
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[512];
            PollFd[] fds = new PollFd[1];
            long lastByte = 0;
            while (!stopping)
            {
                fds[0].fd = master;
                fds[0].events = POLLIN;
                fds[0].revents = 0;
                int n = poll(fds, (UIntPtr)1, 50);
                if (n > 0 && (fds[0].revents & POLLIN) != 0)
                {
                    long got = (long)read(master, chunk, (IntPtr)chunk.Length);
                    if (got > 0)
                    {
                        for (int i = 0; i < got; i++)
                            buffer.Add(chunk[i]);
                        lastByte = clock.ElapsedMilliseconds;
                        ProcessBuffer(buffer);
                        continue;
                    }
                    Thread.Sleep(20);
                }
                else if (n > 0)
                {
                    Thread.Sleep(20);    // hang-up or error: nobody on the slave side
                }
                // An unfinished frame is dropped after 300 ms of silence.
                if (buffer.Count > 0 && clock.ElapsedMilliseconds - lastByte > 300)
                    buffer.Clear();
            }
        }

        /// <summary>Takes every complete master frame out of the buffer and answers it.</summary>
        void ProcessBuffer(List<byte> buf)
        {
            while (true)
            {
                int start = -1;
                for (int i = 2; i < buf.Count; i++)
                {
                    if ((buf[i] == 0x02 || buf[i] == 0x82) && buf[i - 1] == 0xFF && buf[i - 2] == 0xFF)
                    {
                        start = i;
                        break;
                    }
                }
                if (start < 0)
                {
                    if (buf.Count > 2) buf.RemoveRange(0, buf.Count - 2);
                    return;
                }
                int addrLen = (buf[start] & 0x80) != 0 ? 5 : 1;
                int cmdPos = start + 1 + addrLen;
                if (buf.Count < cmdPos + 2) return;
                int count = buf[cmdPos + 1];
                int end = cmdPos + 2 + count + 1;    // index after the checksum
                if (buf.Count < end) return;

                byte x = 0;
                for (int i = start; i < end; i++) x ^= buf[i];
                byte[] frame = buf.GetRange(start, end - start).ToArray();
                buf.RemoveRange(0, end);
                if (x != 0) continue;                // bad checksum: no answer

                byte[] addr = new byte[addrLen];
                Array.Copy(frame, 1, addr, 0, addrLen);
                if (!IsAddressedToMe(addr)) continue;
                byte cmd = frame[1 + addrLen];
                byte[] data = new byte[count];
                Array.Copy(frame, 3 + addrLen, data, 0, count);

                byte[] reply;
                lock (sync)
                {
                    LastCommand = cmd;
                    reply = BuildReply(frame[0], addr, cmd, data);
                }
                write(master, reply, (IntPtr)reply.Length);
            }
        }

        bool IsAddressedToMe(byte[] addr)
        {
            if (addr.Length == 1)
                return (addr[0] & 0x3F) == (PollingAddress & 0x3F);
            if ((addr[0] & 0x3F) == 0 && addr[1] == 0 && addr[2] == 0 && addr[3] == 0 && addr[4] == 0)
                return true;    // broadcast
            // The unique address as HART_class.ReadWait builds it from a command 0 reply:
            // (manufacturer & 63), device type, then ID bytes 11, 10, 9 of that reply.
            byte[] id = Identity();
            return (addr[0] & 0x3F) == (id[1] & 63) && addr[1] == id[2]
                && addr[2] == id[11] && addr[3] == id[10] && addr[4] == id[9];
        }

        byte[] BuildReply(byte delimiter, byte[] addr, byte cmd, byte[] request)
        {
            Refresh();
            byte[] data;
            byte rc = Execute(cmd, request, out data);
            if (rc != 0) data = new byte[0];
            Refresh();

            List<byte> r = new List<byte>();
            for (int i = 0; i < 5; i++) r.Add(0xFF);
            r.Add((byte)(delimiter == 0x82 ? 0x86 : 0x06));
            r.AddRange(addr);
            r.Add(cmd);
            r.Add((byte)(data.Length + 2));
            r.Add(rc);
            r.Add(Status);
            r.AddRange(data);
            byte x = 0;
            for (int i = 5; i < r.Count; i++) x ^= r[i];
            if (CorruptChecksum) x ^= 0x5A;
            r.Add(x);
            return r.ToArray();
        }

        // ---- simulation ----

        float Pv { get { return VarValue(Assign[0]); } }
        float Percent
        {
            get { return UpperRange == LowerRange ? 0f : (Pv - LowerRange) / (UpperRange - LowerRange) * 100f; }
        }

        void Refresh()
        {
            if (Simulate)
            {
                double t = clock.Elapsed.TotalSeconds;
                float length = FromBits(Registers32[9]);
                Vars[0] = (float)(500 + 100 * Math.Sin(t));
                Vars[1] = (float)(21.5 + 2 * Math.Sin(t / 10));
                if (Vars.Length > 2) Vars[2] = length - Vars[0];
                if (Vars.Length > 3) Vars[3] = Vars[0] * 0.0025f;
                if (Vars.Length > 4) Vars[4] = (float)(75 + 5 * Math.Sin(t / 2));
                Registers32[7] = Bits((float)(20 + 5 * Math.Sin(t / 3)));
            }
            if (FixedCurrent != 0f)
            {
                Current = FixedCurrent;
                Status |= 0x08;
            }
            else
            {
                Status &= 0xF7;
                Current = LoopCurrentMode ? 4f + 16f * Percent / 100f : 4f;
            }
        }

        float VarValue(int index)
        {
            return index < Vars.Length ? Vars[index] : float.NaN;
        }

        byte VarUnit(int index)
        {
            if (index == Assign[0]) return PvUnits;
            return index < Units.Length ? Units[index] : (byte)250;
        }

        void MeasurePoint(int point, float distance)
        {
            CalPoint p = new CalPoint();
            p.Distance = distance;
            p.Time1 = distance * 6.67f / 1000f;
            p.Time2 = p.Time1 + 1.5f;
            calibration[point] = p;
            Registers32[33] = Bits(p.Time1);
            Registers32[34] = Bits(p.Time2);
        }

        void SelectCalibrationPoint()
        {
            CalPoint p;
            if (!calibration.TryGetValue((short)Int16Registers[15], out p))
                p = new CalPoint();
            Registers32[19] = Bits(p.Distance);
            Registers32[20] = Bits(p.Time1);
            Registers32[21] = Bits(p.Time2);
        }

        void ConfigChanged()
        {
            Status |= 0x40;
            ConfigChangeCount++;
        }

        /// <summary>Identity block of command 0.</summary>
        byte[] Identity()
        {
            return new byte[]
            {
                254, ManufacturerId, DeviceTypeCode, 5, 5, 1, 2, (1 << 3) | 1, 0,
                (byte)(DeviceId >> 16), (byte)(DeviceId >> 8), (byte)DeviceId,
                5, (byte)(Vars.Length - 1), (byte)(ConfigChangeCount >> 8), (byte)ConfigChangeCount,
                0, 0x60, ManufacturerId, 0x60, ManufacturerId, 1
            };
        }

        const byte Ok = 0, InvalidSelection = 2, TooFewBytes = 5, InvalidDate = 9, NotImplemented = 64;

        /// <summary>Runs one command; returns the response code and the reply data.</summary>
        byte Execute(byte cmd, byte[] q, out byte[] d)
        {
            List<byte> o = new List<byte>();
            d = new byte[0];
            switch (cmd)
            {
                case 0:
                    o.AddRange(Identity());
                    break;
                case 1:
                    o.Add(VarUnit(Assign[0]));
                    o.AddRange(BE(Pv));
                    break;
                case 2:
                    o.AddRange(BE(Current));
                    o.AddRange(BE(Percent));
                    break;
                case 3:
                    o.AddRange(BE(Current));
                    for (int k = 0; k < 4; k++)
                    {
                        o.Add(VarUnit(Assign[k]));
                        o.AddRange(BE(VarValue(Assign[k])));
                    }
                    break;
                case 6:
                    if (q.Length < 1) return TooFewBytes;
                    PollingAddress = (byte)(q[0] & 0x3F);
                    LoopCurrentMode = q.Length > 1 ? q[1] != 0 : PollingAddress == 0;
                    ConfigChanged();
                    o.Add(PollingAddress);
                    o.Add((byte)(LoopCurrentMode ? 1 : 0));
                    break;
                case 7:
                    o.Add(PollingAddress);
                    o.Add((byte)(LoopCurrentMode ? 1 : 0));
                    break;
                case 9:
                    if (q.Length < 1) return TooFewBytes;
                    o.Add(0);    // extended device status
                    for (int k = 0; k < q.Length && k < 8; k++)
                        AddSlot(o, q[k]);
                    break;
                case 12:
                    o.AddRange(Pack(Message, 24));
                    break;
                case 17:
                    if (q.Length < 24) return TooFewBytes;
                    Message = Unpack(q, 0, 24).TrimEnd();
                    ConfigChanged();
                    o.AddRange(Pack(Message, 24));
                    break;
                case 13:
                    AddTagDescriptorDate(o);
                    break;
                case 18:
                {
                    if (q.Length < 21) return TooFewBytes;
                    DateTime date;
                    try { date = new DateTime(1900 + q[20], q[19], q[18]); }
                    catch (ArgumentException) { return InvalidDate; }
                    Tag = Unpack(q, 0, 6).TrimEnd();
                    Descriptor = Unpack(q, 6, 12).TrimEnd();
                    Date = date;
                    ConfigChanged();
                    AddTagDescriptorDate(o);
                    break;
                }
                case 14:
                    o.Add((byte)(SensorSerial >> 16));
                    o.Add((byte)(SensorSerial >> 8));
                    o.Add((byte)SensorSerial);
                    o.Add(PvUnits);
                    o.AddRange(BE(SensorUpper));
                    o.AddRange(BE(SensorLower));
                    o.AddRange(BE(MinDamping));
                    break;
                case 15:
                    o.Add(AlarmCode);
                    o.Add(0);    // transfer function: linear
                    o.Add(PvUnits);
                    o.AddRange(BE(UpperRange));
                    o.AddRange(BE(LowerRange));
                    o.AddRange(BE(Damping));
                    o.Add(251);  // write protect: none
                    o.Add(250);
                    o.Add(0);
                    break;
                case 16:
                    AddAssembly(o);
                    break;
                case 19:
                    if (q.Length < 3) return TooFewBytes;
                    AssemblyNumber = (uint)((q[0] << 16) | (q[1] << 8) | q[2]);
                    ConfigChanged();
                    AddAssembly(o);
                    break;
                case 20:
                    o.AddRange(LongTagBytes());
                    break;
                case 22:
                    if (q.Length < 32) return TooFewBytes;
                    LongTag = Encoding.GetEncoding("ISO-8859-1").GetString(q, 0, 32).TrimEnd(' ', '\0');
                    ConfigChanged();
                    o.AddRange(LongTagBytes());
                    break;
                // The stub stores damping and echoes it, but Refresh never applies it to the
                // variables. A HART device, by contrast, uses the damping value to filter its
                // primary variable.
                case 34:
                    if (q.Length < 4) return TooFewBytes;
                    Damping = F(q, 0);
                    ConfigChanged();
                    o.AddRange(BE(Damping));
                    break;
                case 35:
                    if (q.Length < 9) return TooFewBytes;
                    PvUnits = q[0];
                    UpperRange = F(q, 1);
                    LowerRange = F(q, 5);
                    ConfigChanged();
                    o.Add(PvUnits);
                    o.AddRange(BE(UpperRange));
                    o.AddRange(BE(LowerRange));
                    break;
                case 36:
                    UpperRange = Pv;
                    ConfigChanged();
                    break;
                case 37:
                    LowerRange = Pv;
                    ConfigChanged();
                    break;
                case 38:
                    Status &= 0xBF;
                    o.Add((byte)(ConfigChangeCount >> 8));
                    o.Add((byte)ConfigChangeCount);
                    break;
                case 40:
                {
                    if (q.Length < 4) return TooFewBytes;
                    float v = F(q, 0);
                    FixedCurrent = v;
                    if (v != 0f) ConfigChanged();
                    Refresh();
                    o.AddRange(BE(v));
                    break;
                }
                // This stub answers self test and device reset with success and no data, and it
                // changes no state. A HART device, by contrast, actually performs the test or the
                // reset that the command requests.
                case 41:    // self test
                case 42:    // device reset
                    break;
                // For loop current trim (45 zero, 46 gain), this stub only stores the value and
                // echoes it. Current is still computed from the range alone, unlike a HART device,
                // where these commands adjust the analog output.
                case 45:
                    if (q.Length < 4) return TooFewBytes;
                    TrimZero = F(q, 0);
                    o.AddRange(BE(TrimZero));
                    break;
                case 46:
                    if (q.Length < 4) return TooFewBytes;
                    TrimGain = F(q, 0);
                    o.AddRange(BE(TrimGain));
                    break;
                case 48:
                    // device-specific status 0..5, extended status, operating mode, standard status 0
                    o.Add((byte)(FixedCurrent != 0f ? 0x01 : 0));
                    o.AddRange(new byte[8]);
                    break;
                case 50:
                    o.AddRange(Assign);
                    break;
                case 51:
                    if (q.Length < 1) return TooFewBytes;
                    for (int k = 0; k < q.Length && k < 4; k++)
                        if (q[k] >= Vars.Length) return InvalidSelection;
                    for (int k = 0; k < q.Length && k < 4; k++)
                        Assign[k] = q[k];
                    ConfigChanged();
                    o.AddRange(Assign);
                    break;
                case 100:
                    if (q.Length < 1) return TooFewBytes;
                    AlarmCode = q[0];
                    ConfigChanged();
                    o.Add(AlarmCode);
                    break;
                case 150:
                    if (q.Length < 1) return TooFewBytes;
                    for (int k = 0; k < q.Length && k < 83; k++)
                    {
                        if (Refused.Contains(q[k])) return InvalidSelection;
                        AddInt16(o, q[k], true);
                    }
                    break;
                case 151:
                    if (q.Length < 3) return TooFewBytes;
                    for (int k = 0; k + 3 <= q.Length; k += 3)
                    {
                        int index = q[k];
                        if (Array.IndexOf(ReadOnly16, index) < 0)
                            Int16Registers[index] = (ushort)((q[k + 1] << 8) | q[k + 2]);
                        if (index == 15) SelectCalibrationPoint();
                        AddInt16(o, q[k], false);
                    }
                    ConfigChanged();
                    break;
                case 152:
                    if (q.Length < 5) return TooFewBytes;
                    for (int k = 0; k + 5 <= q.Length; k += 5)
                    {
                        int index = q[k];
                        if (Array.IndexOf(ReadOnly32, index) < 0)
                            Registers32[index] = (uint)((q[k + 1] << 24) | (q[k + 2] << 16) | (q[k + 3] << 8) | q[k + 4]);
                        AddInt32(o, q[k]);
                    }
                    ConfigChanged();
                    break;
                case 153:
                    if (q.Length < 1) return TooFewBytes;
                    for (int k = 0; k < q.Length && k < 50; k++)
                    {
                        if (Refused.Contains(q[k])) return InvalidSelection;
                        AddInt32(o, q[k]);
                    }
                    break;
                case 157:
                case 158:
                case 159:
                    if (q.Length < 5) return TooFewBytes;
                    AddCurve(o, cmd == 157 ? 1 : cmd == 158 ? 2 : 4, q);
                    break;
                case 162:
                    if (q.Length < 1) return TooFewBytes;
                    if (q[0] == 14 && q.Length < 9) return TooFewBytes;
                    if (q[0] == 15 && q.Length < 5) return TooFewBytes;
                    LastProgram = (byte[])q.Clone();
                    if (q[0] == 14)
                    {
                        MeasurePoint((int)F(q, 1), F(q, 5));
                        SelectCalibrationPoint();
                    }
                    else if (q[0] == 15)
                    {
                        Int16Registers[67] = (ushort)F(q, 1);
                    }
                    ConfigChanged();
                    o.AddRange(q);
                    break;
                default:
                    return NotImplemented;
            }
            d = o.ToArray();
            return Ok;
        }

        void AddSlot(List<byte> o, byte code)
        {
            byte unit;
            float value;
            byte status = 0xC0;    // good
            if (code == 0xF5) { unit = 39; value = Current; }          // loop current, mA
            else if (code == 0xF4) { unit = 57; value = Percent; }     // percent of range
            else if (code >= 0xF6 && code <= 0xF9)
            {
                int k = Assign[code - 0xF6];
                unit = VarUnit(k);
                value = VarValue(k);
            }
            else if (code < Vars.Length) { unit = VarUnit(code); value = VarValue(code); }
            else { unit = 250; value = float.NaN; status = 0; }
            o.Add(code);
            o.Add(0);    // classification: not classified
            o.Add(unit);
            o.AddRange(BE(value));
            o.Add(status);
        }

        void AddTagDescriptorDate(List<byte> o)
        {
            o.AddRange(Pack(Tag, 6));
            o.AddRange(Pack(Descriptor, 12));
            o.Add((byte)Date.Day);
            o.Add((byte)Date.Month);
            o.Add((byte)(Date.Year - 1900));
        }

        void AddAssembly(List<byte> o)
        {
            o.Add((byte)(AssemblyNumber >> 16));
            o.Add((byte)(AssemblyNumber >> 8));
            o.Add((byte)AssemblyNumber);
        }

        byte[] LongTagBytes()
        {
            byte[] b = Encoding.GetEncoding("ISO-8859-1").GetBytes((LongTag ?? "").PadRight(32));
            byte[] r = new byte[32];
            Array.Copy(b, r, 32);
            return r;
        }

        void AddInt16(List<byte> o, byte index, bool isRead)
        {
            if (isRead && index == 5 && Simulate)
                Int16Registers[5]++;
            ushort v = Int16Registers[index];
            o.Add(index);
            o.Add((byte)(v >> 8));
            o.Add((byte)v);
        }

        void AddInt32(List<byte> o, byte index)
        {
            uint v = Registers32[index];
            o.Add(index);
            o.Add((byte)(v >> 24));
            o.Add((byte)(v >> 16));
            o.Add((byte)(v >> 8));
            o.Add((byte)v);
        }

        /// <summary>
        /// Curve read (157: 1-byte, 158: 2-byte, 159: 4-byte samples). Request: curve, start X
        /// (high, low), step, count. Reply: curve, first X (high, low), step, count, samples.
        /// </summary>
        void AddCurve(List<byte> o, int size, byte[] q)
        {
            int curve = q[0];
            int x0 = (q[1] << 8) | q[2];
            int step = q[3];
            int count = Math.Min((int)q[4], (253 - 5) / size);
            o.Add(q[0]);
            o.Add(q[1]);
            o.Add(q[2]);
            o.Add(q[3]);
            o.Add((byte)count);
            for (int k = 0; k < count; k++)
            {
                int x = x0 + k * step;
                if (size == 1)
                {
                    o.Add((byte)((x / 4 + 37 * curve) % 256));
                }
                else if (size == 2)
                {
                    short v = (short)((1000 + 100 * curve) * Math.Sin(x / 50.0));
                    o.Add((byte)(v >> 8));
                    o.Add((byte)v);
                }
                else
                {
                    o.AddRange(BE(x * 0.5f + curve));
                }
            }
        }

        // ---- HART packed ASCII: 4 characters (0x20..0x5F, 6 bits each) in 3 bytes ----

        public static byte[] Pack(string s, int byteCount)
        {
            int chars = byteCount / 3 * 4;
            string t = (s ?? "").ToUpperInvariant();
            if (t.Length > chars) t = t.Substring(0, chars);
            t = t.PadRight(chars);
            byte[] r = new byte[byteCount];
            for (int i = 0, j = 0; i + 3 < chars; i += 4, j += 3)
            {
                int c0 = SixBits(t[i]), c1 = SixBits(t[i + 1]), c2 = SixBits(t[i + 2]), c3 = SixBits(t[i + 3]);
                r[j] = (byte)((c0 << 2) | (c1 >> 4));
                r[j + 1] = (byte)(((c1 & 0x0F) << 4) | (c2 >> 2));
                r[j + 2] = (byte)(((c2 & 0x03) << 6) | c3);
            }
            return r;
        }

        public static string Unpack(byte[] b, int offset, int byteCount)
        {
            StringBuilder sb = new StringBuilder();
            for (int j = offset; j + 2 < offset + byteCount && j + 2 < b.Length; j += 3)
            {
                int v = (b[j] << 16) | (b[j + 1] << 8) | b[j + 2];
                for (int shift = 18; shift >= 0; shift -= 6)
                {
                    int c = (v >> shift) & 0x3F;
                    sb.Append((char)(c < 0x20 ? c + 0x40 : c));
                }
            }
            return sb.ToString();
        }

        static int SixBits(char c)
        {
            if (c < 0x20 || c > 0x5F) c = '?';
            return c & 0x3F;
        }

        // ---- byte order helpers (HART sends numbers most significant byte first) ----

        static byte[] BE(float f)
        {
            byte[] b = BitConverter.GetBytes(f);
            if (BitConverter.IsLittleEndian) Array.Reverse(b);
            return b;
        }

        static float F(byte[] d, int o)
        {
            byte[] b = { d[o], d[o + 1], d[o + 2], d[o + 3] };
            if (BitConverter.IsLittleEndian) Array.Reverse(b);
            return BitConverter.ToSingle(b, 0);
        }

        public static uint Bits(float f)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(f), 0);
        }

        public static float FromBits(uint u)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(u), 0);
        }

        static int SpeedFromCode(uint code)
        {
            switch (code)
            {
                case 0: return 0;
                case 1: return 50;
                case 2: return 75;
                case 3: return 110;
                case 4: return 134;
                case 5: return 150;
                case 6: return 200;
                case 7: return 300;
                case 8: return 600;
                case 9: return 1200;
                case 10: return 1800;
                case 11: return 2400;
                case 12: return 4800;
                case 13: return 9600;
                case 14: return 19200;
                case 15: return 38400;
                case 4097: return 57600;
                case 4098: return 115200;
                case 4099: return 230400;
                case 4100: return 460800;
                case 4101: return 500000;
                case 4102: return 576000;
                case 4103: return 921600;
                case 4104: return 1000000;
                case 4105: return 1152000;
                case 4106: return 1500000;
                case 4107: return 2000000;
                case 4108: return 2500000;
                case 4109: return 3000000;
                case 4110: return 3500000;
                case 4111: return 4000000;
                default: return (int)code;    // a C library that already gives the number
            }
        }

        // ---- libc ----

        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        const int TCSANOW = 0;
        const short POLLIN = 1;
        const int TermiosSize = 128;    // larger than struct termios (60 bytes on Linux)

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, UIntPtr nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern uint cfgetispeed(byte[] termios);
        [DllImport("libc")] static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string linkPath);
        [DllImport("libc", SetLastError = true)] static extern int unlink(string path);
    }
}
