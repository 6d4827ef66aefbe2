// Stand-in for HidLibrary (not served by any package registry): only the members the project
// calls. There is no USB here; every HidDevice talks to the in-process DeviceStandIn.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace HidLibrary
{
    public static class HidDevices
    {
        /// <summary>
        /// No USB bus is searched in this stub. The ids must equal DeviceStandIn's and its plug
        /// flag must be set, which gives at most one device, whereas HidLibrary lists every
        /// attached HID device that matches.
        /// </summary>
        public static IEnumerable<HidDevice> Enumerate(int vendorId, int productId)
        {
            DeviceStandIn.ReadPlug();
            if (vendorId == DeviceStandIn.VendorId && productId == DeviceStandIn.ProductId && DeviceStandIn.Plugged)
            {
                return new[] { new HidDevice() };
            }
            return new HidDevice[0];
        }
    }

    public class HidDevice
    {
        private readonly Queue<byte[]> _replies = new Queue<byte[]>();
        private bool _opened;
        private int _closings;

        public HidDeviceCapabilities Capabilities { get; } = new HidDeviceCapabilities();

        public bool IsConnected
        {
            get { lock (DeviceStandIn.Sync) return _opened && DeviceStandIn.Plugged; }
        }

        public void OpenDevice()
        {
            lock (DeviceStandIn.Sync) _opened = true;
        }

        // Drops the replies not yet read and releases a ReadReport() waiting on this object.
        public void CloseDevice()
        {
            lock (DeviceStandIn.Sync)
            {
                _opened = false;
                _replies.Clear();
                _closings++;
                Monitor.PulseAll(DeviceStandIn.Sync);
            }
        }

        public void Dispose()
        {
            CloseDevice();
        }

        public bool WriteReport(HidReport report)
        {
            lock (DeviceStandIn.Sync)
            {
                if (!DeviceStandIn.Plugged) return false;
                _opened = true;
                byte[] reply = DeviceStandIn.Answer(report.Data);
                if (reply != null)
                {
                    _replies.Enqueue(reply);
                    Monitor.PulseAll(DeviceStandIn.Sync);
                }
                return true;
            }
        }

        public bool Write(byte[] data)
        {
            lock (DeviceStandIn.Sync)
            {
                if (!DeviceStandIn.Plugged) return false;
                _opened = true;
                DeviceStandIn.Packet(data);
                return true;
            }
        }

        public HidReport ReadReport()
        {
            return ReadReport(Timeout.Infinite);
        }

        public HidReport ReadReport(int timeout)
        {
            lock (DeviceStandIn.Sync)
            {
                _opened = true;
                int closings = _closings;
                var clock = Stopwatch.StartNew();
                while (_replies.Count == 0 && closings == _closings)
                {
                    if (timeout == Timeout.Infinite)
                    {
                        Monitor.Wait(DeviceStandIn.Sync);
                    }
                    else
                    {
                        int left = timeout - (int)clock.ElapsedMilliseconds;
                        if (left <= 0 || !Monitor.Wait(DeviceStandIn.Sync, left)) break;
                    }
                }
                if (_replies.Count > 0 && closings == _closings)
                {
                    byte[] reply = _replies.Dequeue();
                    return new HidReport(reply.Length, new HidDeviceData(reply, HidDeviceData.ReadStatus.Success));
                }
                return new HidReport(0, new HidDeviceData(new byte[0], HidDeviceData.ReadStatus.WaitTimedOut));
            }
        }
    }

    public class HidDeviceCapabilities
    {
        /// <summary>
        /// Both lengths are fixed at 65 bytes in this stub, while HidLibrary reads them from the
        /// device.
        /// </summary>
        public int InputReportByteLength { get; } = 65;
        public int OutputReportByteLength { get; } = 65;
    }

    public class HidReport
    {
        /// <summary>
        /// This stub drops reportSize and the read status, while HidLibrary's report keeps a
        /// ReadStatus.
        /// </summary>
        public HidReport(int reportSize, HidDeviceData data)
        {
            Data = data.Data;
        }

        public byte[] Data { get; }
    }

    public class HidDeviceData
    {
        public enum ReadStatus
        {
            Success,
            WaitTimedOut
        }

        public HidDeviceData(byte[] data, ReadStatus status)
        {
            Data = data;
        }

        internal byte[] Data { get; }
    }
}
