// Device stand-in (no hardware here): the "Pro Link" programming box (VID 0x28E9, PID 0x128A)
// and the ESC behind it, in-process and shared by every HidDevice. It answers the program's
// frames: brand query, connect, pairing, mode switch, parameter read/write and firmware
// upgrade. What is plugged in is read at every HidDevices.Enumerate from hid-standin.txt
// beside the exe: absent or ESC = box with ESC, BOX = box only, NONE = nothing.
// Identity: brand LORLEDEX (code 1, id 911), carType 0, hardware 20, firmware 125.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HidLibrary
{
    internal static class DeviceStandIn
    {
        internal const int VendorId = 0x28E9;
        internal const int ProductId = 0x128A;
        internal static readonly object Sync = new object();

        private const byte BrandCode = 1;
        private const int BrandId = 911;
        private const byte CarType = 0;
        private const int Hardware = 20;
        private const int Firmware = 125;

        private static string _plug = "ESC";
        private static readonly int[,] _values = new int[3, 256];
        private static int _mode;
        private static int _upTotal;
        private static int _upLength;
        private static readonly Dictionary<int, int> _upPackets = new Dictionary<int, int>();

        internal static bool Plugged => _plug != "NONE";

        internal static void ReadPlug()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hid-standin.txt");
            string plug = File.Exists(path) ? File.ReadAllText(path).Trim().ToUpperInvariant() : "ESC";
            lock (Sync) _plug = plug == "BOX" || plug == "NONE" ? plug : "ESC";
        }

        // Reply to a frame written with WriteReport, or null when the device sends none. Caller holds Sync.
        internal static byte[] Answer(byte[] f)
        {
            bool esc = _plug == "ESC";
            byte[] fail = { 0x05, 0x00, 0x00 };
            switch (f[2])
            {
                case 0xC0:
                    return new byte[] { 0x05, 0xC0, BrandCode };
                case 0x21:
                    if (f[3] == 0x01 && !esc) return fail;
                    if (f.Length > 5 && f[4] == 0x01)
                    {
                        return new byte[] { 0x05, 0x21, 0x01, CarType, Hardware >> 8, Hardware & 0xFF, Firmware >> 8, Firmware & 0xFF };
                    }
                    return new byte[] { 0x05, 0x21, 0x01, CarType, BrandId >> 8, BrandId & 0xFF };
                case 0x35:
                    if (f[3] == 0x01) return new byte[] { 0x05, 0x35, (byte)(esc ? 0x01 : 0x00) };
                    if (f[3] == 0x02) return new byte[] { 0x05, 0x35, 0x01 };
                    return null;
                case 0x33:
                    if (!esc || f[3] > 2) return fail;
                    _mode = f[3];
                    return new byte[] { 0x05, 0x33, 0x01 };
                case 0x31:
                    if (!esc) return fail;
                    int value = _values[_mode, f[3]];
                    return new byte[] { 0x05, 0x31, f[3], (byte)(value >> 8), (byte)value };
                case 0x30:
                    if (!esc) return fail;
                    _values[_mode, f[3]] = f[4] << 8 | f[5];
                    return new byte[] { 0x05, 0x30, f[3], 0x01 };
                case 0x20:
                    if (f[3] == 0x01 && !esc) return fail;
                    return new byte[] { 0x05, 0x20, 0x55 };
                case 0x10:
                case 0x11:
                    _upTotal = BitConverter.ToUInt16(f, 4);
                    _upLength = BitConverter.ToInt32(f, 6);
                    _upPackets.Clear();
                    return new byte[] { 0x01, 0x00 };
                case 0xDE:
                    bool complete = Enumerable.Range(1, _upTotal).All(_upPackets.ContainsKey) && _upPackets.Values.Sum() == _upLength;
                    return new byte[] { 0x05, 0xDE, (byte)(complete ? 0x11 : 0x00) };
            }
            return null;
        }

        // An upgrade packet written with Write: 01 03 seq(2, LE) data. Caller holds Sync.
        internal static void Packet(byte[] f)
        {
            _upPackets[BitConverter.ToUInt16(f, 2)] = f.Length - 4;
        }
    }
}
