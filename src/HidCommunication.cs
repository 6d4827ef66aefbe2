/*
 * Wraps one HID device chosen by vendor and product id and reconnects lazily, since Write and Read
 * each call CheckDeviceOnline first. That call keeps the current handle while it reports
 * connected, and otherwise enumerates again for the first matching device. Report lengths are
 * cached from the device's capabilities whenever a device is found. Outgoing data is fitted to the
 * output report length. Write and Read report failures as false or null instead of throwing.
 */
using System;
using System.Linq;
using HidLibrary;

namespace DraroFen
{
    public class HidCommunication
    {
        private readonly int _vendorId;
        private readonly int _productId;
        private HidDevice _device;

        public bool IsConnected => _device?.IsConnected ?? false;
        public int InputReportLength { get; private set; }
        public int OutputReportLength { get; private set; }

        public HidCommunication(int vendorId, int productId)
        {
            _vendorId = vendorId;
            _productId = productId;
        }

        public bool CheckDeviceOnline()
        {
            if (_device?.IsConnected ?? false) return true;
            RefreshDevice();
            // True as soon as a matching device is enumerated, even before Connect has opened it.
            return _device != null;
        }

        public bool Connect()
        {
            if (CheckDeviceOnline())
            {
                _device.OpenDevice();
                CacheReportLengths();
                return true;
            }
            return false;
        }

        public bool Write(byte[] data)
        {
            if (!CheckDeviceOnline()) return false;

            try
            {
                var paddedData = PadData(data, OutputReportLength);
                var report = new HidReport(OutputReportLength, new HidDeviceData(paddedData, HidDeviceData.ReadStatus.Success));
                return _device.WriteReport(report);
            }
            catch
            {
                return false;
            }
        }

        public byte[] Read(int timeout = 1000)
        {
            if (!CheckDeviceOnline()) return null;

            try
            {
                var report = _device.ReadReport(timeout);
                return report?.Data;
            }
            catch
            {
                return null;
            }
        }

        private void RefreshDevice()
        {
            // Closes the old handle before it is replaced so a stale device is not left open.
            _device?.CloseDevice();
            _device = HidDevices.Enumerate(_vendorId, _productId).FirstOrDefault();
            CacheReportLengths();
        }

        private void CacheReportLengths()
        {
            if (_device == null) return;

            InputReportLength = _device.Capabilities.InputReportByteLength;
            OutputReportLength = _device.Capabilities.OutputReportByteLength;
        }

        private byte[] PadData(byte[] data, int targetLength)
        {
            // Fits data to the report size, for example 70 bytes with a target of 65 keeps the
            // first 65, while 3 bytes become 65 with the rest zero.
            if (data.Length >= targetLength) return data.Take(targetLength).ToArray();
            var paddedData = new byte[targetLength];
            Array.Copy(data, paddedData, Math.Min(data.Length, targetLength));
            return paddedData;
        }
    }
}
