// STAND-IN: a plain USB device that exists only in this process. It is plugged in while the file
// named by the environment variable USB_DEVICE_LIST holds its "VVVV:PPPP" (hex) line, and it sends
// what it gets on OUT endpoint N (1 to 5) back on IN endpoint N.
using System;
using System.Globalization;
using System.IO;

namespace UsbFunctionLibrary
{
    internal static class LoopbackDevice
    {
        public const string DeviceListVariable = "USB_DEVICE_LIST";

        public const int EndpointCount = 5;

        /// <summary>
        /// Reads the device list anew at each call, so a device can be plugged in or pulled while
        /// the program runs. Other lines are passed over. IDs above 7FFF arrive as negative Int16,
        /// so 16-bit values are compared.
        /// </summary>
        public static bool IsPluggedIn(Int16 vendorId, Int16 productId)
        {
            string path = Environment.GetEnvironmentVariable(DeviceListVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] ids = line.Trim().Split(':');
                UInt16 vid, pid;
                if (ids.Length == 2
                    && UInt16.TryParse(ids[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vid)
                    && UInt16.TryParse(ids[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out pid)
                    && vid == (UInt16)vendorId && pid == (UInt16)productId)
                    return true;
            }
            return false;
        }
    }
}
