/*
 * Assembles one configuration tree bottom-up and prints each part as C source. Endpoints go into
 * the interface and the interface into the configuration before printing, so the single
 * config.ToString call emits the whole nested tree. The device and string descriptors stand alone
 * and are printed separately.
 */
using System;
using UsbDescriptorManager;

namespace UsbDescriptorExample
{
    /// <summary>
    /// Builds the descriptors of a small bulk device and prints them as C code for its firmware.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            UsbDeviceDescriptor device = new UsbDeviceDescriptor();
            device.bDeviceClass = USB_CLASSES.VENDOR_SPECIFIC;
            // Multi-byte fields are exported low byte first, so 0x1F55 appears in the C array as
            // 0x55, 0x1F.
            device.idVendor = 0x1F55;
            device.idProduct = 0x000F;
            device.bcdDevice = 0x0100;

            UsbEndpointDescriptor epIn = new UsbEndpointDescriptor("EP1 IN");
            // An IN address sets bit 7 above the endpoint number, so IN on EP1 exports as 0x80 |
            // 0x01 = 0x81.
            epIn.bEndpointAddress = new EndPointAddress(EndPointAddress.bmDirection.IN, EndPointAddress.bmEndpointNumber.EP1);
            epIn.bmAttributes = UsbEndpointDescriptor.BM_ATTRIBUTES.BULK_TRANSFER;
            // 64 is exported as the two bytes 0x40, 0x00.
            epIn.wMaxPacketSize = 64;

            UsbEndpointDescriptor epOut = new UsbEndpointDescriptor("EP1 OUT");
            epOut.bEndpointAddress = new EndPointAddress(EndPointAddress.bmDirection.OUT, EndPointAddress.bmEndpointNumber.EP1);
            epOut.bmAttributes = UsbEndpointDescriptor.BM_ATTRIBUTES.BULK_TRANSFER;
            epOut.wMaxPacketSize = 64;

            UsbInterfaceDescriptor iface = new UsbInterfaceDescriptor("Interface 0", 0);
            iface.bInterfaceClass = USB_CLASSES.VENDOR_SPECIFIC;
            iface.EndpointDescriptors.Add(epIn);
            iface.EndpointDescriptors.Add(epOut);

            UsbConfigDescriptor config = new UsbConfigDescriptor();
            // maxPower is held in steps of two: 100 is written as bMaxPower 50, odd values round
            // down and anything above 500 is held at 500.
            config.maxPower = 100;
            config.InterfaceDescriptors.Add(iface);

            UsbStringDescriptor strings = new UsbStringDescriptor();
            strings.ManufactureString = "Example Manufacturer";
            strings.ProductString = "Loopback Device";
            strings.SerialnumberString = "0001";

            // Each ToString returns a complete C declaration ending in a line break, so the three
            // can be written one after another.
            Console.Write(device.ToString());
            Console.Write(config.ToString());
            Console.Write(strings.ToString());
        }
    }
}
