// STAND-IN for the UsbFunctionLibrary that NorroNia is built against, which can't be had here. It
// keeps only the members that the program calls and talks to LoopbackDevice instead of a real USB
// device. How the arguments are taken:
// - OpenUsbDevice(vendorId, productId, timeout): the third is taken as the time to look for the
//   device; the loopback answers at once, so it changes nothing.
// - Write(data, timeout, out sent) and Write(data, timeout, out sent, packetSize): the timeout and
//   the packet size change nothing, since the loopback takes all the data at once.
using System;
using System.Collections.Generic;

namespace UsbFunctionLibrary
{
    public class UsbFunctions
    {
        private readonly UsbReadEndpoint[] _ReadEndpoints = new UsbReadEndpoint[LoopbackDevice.EndpointCount + 1];

        private bool _Opened;

        private Int16 _VendorId;

        private Int16 _ProductId;

        /// <summary>
        /// Read endpoints 1 to 5 exist from the start, even while no device is open.
        /// </summary>
        public UsbFunctions()
        {
            for (int i = 1; i < _ReadEndpoints.Length; i++)
                _ReadEndpoints[i] = new UsbReadEndpoint();
        }

        /// <summary>
        /// Returns whether the device is plugged in. Until CloseUsbDevice() is called, it stays
        /// opened for autoconnect: IsOpen() turns true as soon as it is plugged in.
        /// </summary>
        public bool OpenUsbDevice(Int16 vendorId, Int16 productId, int timeout)
        {
            _VendorId = vendorId;
            _ProductId = productId;
            _Opened = true;
            return IsOpen();
        }

        public void CloseUsbDevice()
        {
            _Opened = false;
        }

        public bool IsOpen()
        {
            return _Opened && LoopbackDevice.IsPluggedIn(_VendorId, _ProductId);
        }

        public UsbReadEndpoint GetReadEndpoint(int endpoint)
        {
            return _ReadEndpoints[endpoint];
        }

        public UsbWriteEndpoint GetWriteEndpoint(int endpoint)
        {
            return new UsbWriteEndpoint(this, endpoint);
        }

        /// <returns>the number of bytes sent: none to endpoint 0, one above 5, or while closed</returns>
        internal int Send(int endpoint, byte[] data)
        {
            if (endpoint < 1 || endpoint > LoopbackDevice.EndpointCount || !IsOpen())
                return 0;
            // The loopback sends it back on the IN endpoint of the same number.
            _ReadEndpoints[endpoint].Add(data);
            return data.Length;
        }
    }

    public class UsbReadEndpoint
    {
        private readonly List<byte> _Received = new List<byte>();

        /// <summary>
        /// Number of bytes waiting
        /// </summary>
        public int BytesReceived
        {
            get { return _Received.Count; }
        }

        /// <summary>
        /// Hands over all waiting bytes and empties the endpoint.
        /// </summary>
        public byte[] GetReadPackage()
        {
            byte[] package = _Received.ToArray();
            _Received.Clear();
            return package;
        }

        internal void Add(byte[] data)
        {
            _Received.AddRange(data);
        }
    }

    public class UsbWriteEndpoint
    {
        private readonly UsbFunctions _Usb;

        private readonly int _Endpoint;

        internal UsbWriteEndpoint(UsbFunctions usb, int endpoint)
        {
            _Usb = usb;
            _Endpoint = endpoint;
        }

        public void Write(byte[] data, int timeout, out int sent)
        {
            sent = _Usb.Send(_Endpoint, data);
        }

        public void Write(byte[] data, int timeout, out int sent, int packetSize)
        {
            Write(data, timeout, out sent);
        }
    }
}
