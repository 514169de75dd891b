/*
 * Checks the descriptor classes in both directions. Objects are built from scratch or from
 * captured byte arrays, then read back as raw bytes, as C source text and through the property
 * grid's type converters. The expected strings fix exact spacing, hex case and CRLF line ends, so
 * any change to the export format must be matched here.
 */
using System;
using System.ComponentModel;
using UsbDescriptorManager;
using Xunit;

namespace Tests
{
    public class UsbDescriptorManagerTests
    {
        [Fact]
        public void DeviceDescriptorFromScratchExportsCCode()
        {
            UsbDeviceDescriptor device = new UsbDeviceDescriptor();
            device.idVendor = 0x1F55;
            device.bDeviceClass = USB_CLASSES.HID;
            string c = device.ToString();
            // 18 is the device descriptor's fixed length, shown both as the array size and as
            // bLength 0x12.
            Assert.StartsWith("const uint8_t au8DeviceDescriptor[18] = \r\n{\r\n", c);
            Assert.Contains("    0x12,        ///bLength: Length of this descriptor\r\n", c);
            // An untouched descriptor exports bcdUSB as 0x01, 0x01, i.e. 0x0101 written low byte
            // first.
            Assert.Contains("    0x01, 0x01,  ///bcdUSB: USB Version\r\n", c);
            Assert.Contains("    0x03,        ///bDeviceClass: Class Code: HID\r\n", c);
            Assert.Contains("    0x55, 0x1F,  ///idVendor: Vendor ID\r\n", c);
            // The last byte has no trailing comma and is followed by the closing brace and
            // semicolon.
            Assert.EndsWith("    0x01        ///bNumConfigurations: Number of possible configurations\r\n};\r\n", c);
        }

        [Fact]
        public void DeviceDescriptorFromCapturedBytesReadsLowByteFirst()
        {
            // Bytes 2 and 3 (0x00, 0x02) read as bcdUSB 0x0200, bytes 8 and 9 (0x55, 0x1F) as
            // idVendor 0x1F55, and bytes 12 and 13 as bcdDevice 0x0100.
            byte[] captured = { 0x12, 0x01, 0x00, 0x02, 0xFF, 0x00, 0x00, 0x08, 0x55, 0x1F, 0x0F, 0x00, 0x00, 0x01, 0x01, 0x02, 0x03, 0x01 };
            UsbDeviceDescriptor device = new UsbDeviceDescriptor(captured);
            Assert.Equal(0x0200, device.bcdUSB);
            Assert.Equal(0x1F55, device.idVendor);
            Assert.Equal(0x000F, device.idProduct);
            Assert.Equal(0x0100, device.bcdDevice);
            Assert.Equal(USB_CLASSES.VENDOR_SPECIFIC, device.bDeviceClass);
            // Export writes the parsed value back in the same byte order it was read.
            Assert.Contains("    0x00, 0x02,  ///bcdUSB: USB Version\r\n", device.ToString());
        }

        [Fact]
        public void ConfigurationTreeExportsItsCountsAndTotalLength()
        {
            UsbInterfaceDescriptor iface = new UsbInterfaceDescriptor("Interface 0", 0);
            UsbEndpointDescriptor epIn = new UsbEndpointDescriptor("EP1 IN");
            epIn.bEndpointAddress = new EndPointAddress(EndPointAddress.bmDirection.IN, EndPointAddress.bmEndpointNumber.EP1);
            epIn.wMaxPacketSize = 64;
            iface.EndpointDescriptors.Add(epIn);
            // An endpoint left at its defaults exports as address 0x00, shown as OUT, EP0.
            iface.EndpointDescriptors.Add(new UsbEndpointDescriptor("EP0 OUT"));
            UsbConfigDescriptor config = new UsbConfigDescriptor();
            config.InterfaceDescriptors.Add(iface);

            byte[] bytes = config.ToByteArray();
            // Only the 9-byte configuration header comes back. wTotalLength is 32 = 9
            // configuration + 9 interface + 2 × 7 endpoint bytes, followed by bNumInterfaces 1,
            // bConfigurationValue 1, and bmAttributes 0x80 with no flags set.
            Assert.Equal(new byte[] { 9, 2, 32, 0, 1, 1, 0, 0x80, 0 }, bytes);
            // Index 4 of the interface bytes is bNumEndpoints, counted from its list: 2.
            Assert.Equal(2, iface.ToByteArray()[4]);
            string c = config.ToString();
            Assert.StartsWith("const uint8_t au8ConfigDescriptor[32] = \r\n", c);
            Assert.Contains("    0x01,        ///bNumInterfaces: Number of interfaces\r\n", c);
            // Nested descriptors are indented four more spaces per level.
            Assert.Contains("        0x02,        ///bNumEndpoints: Number of endpoints in this interface excluding endpoint 0\r\n", c);
            Assert.Contains("            0x81,        ///bEndpointAddress: Endpoint address (IN,EP1)\r\n", c);
            Assert.Contains("            0x40, 0x00,  ///wMaxPacketSize: Maximum packet size of this endpoint\r\n", c);
            Assert.Contains("            0x00,        ///bEndpointAddress: Endpoint address (OUT,EP0)\r\n", c);
            Assert.EndsWith("            0x00        ///bIntervall: Polling Intervall\r\n};\r\n", c);
        }

        [Fact]
        public void EndpointFromCapturedBytes()
        {
            // 0x82 splits into IN and EP2, attribute 3 is interrupt, and 0x00, 0x02 reads as 512;
            // the first two input bytes are ignored and rebuilt as 7 and 5 on output.
            UsbEndpointDescriptor ep = new UsbEndpointDescriptor("EP2 IN", new byte[] { 0, 0, 0x82, 3, 0x00, 0x02, 10 });
            Assert.Equal(EndPointAddress.bmDirection.IN, ep.bEndpointAddress.Direction);
            Assert.Equal(EndPointAddress.bmEndpointNumber.EP2, ep.bEndpointAddress.EndpointNumber);
            Assert.Equal(UsbEndpointDescriptor.BM_ATTRIBUTES.INTERRUPT_TRANSFER, ep.bmAttributes);
            Assert.Equal(512, ep.wMaxPacketSize);
            Assert.Equal(new byte[] { 7, 5, 0x82, 3, 0x00, 0x02, 10 }, ep.ToByteArray());
        }

        [Fact]
        public void AttributeFlagsAndMaxPower()
        {
            // bit 7 is set even when no flag is.
            Assert.Equal(0x80, new bmAttributesFlags().ToByte());
            // 0x60 holds bit 6 (self-powered) and bit 5 (remote wakeup); ToByte adds bit 7, giving
            // 0xE0.
            bmAttributesFlags captured = new bmAttributesFlags(0x60);
            Assert.True(captured.SelfPowered && captured.RemoteWakeup);
            Assert.Equal(0xE0, captured.ToByte());
            Assert.Equal("Self-Powered, Remote-Wakeup supported", captured.ToString());

            // Captured bmAttributes 0x40 exports as 0xC0, and bMaxPower 50 reads as maxPower 100,
            // two units per step.
            UsbConfigDescriptor config = new UsbConfigDescriptor(new byte[] { 0, 0, 0, 0, 0, 1, 0, 0x40, 50 });
            Assert.Equal(0xC0, config.ToByteArray()[7]);
            Assert.Equal(100, config.maxPower);
            // 333 is stored as 332 because odd values round down, and 800 is held at 500.
            config.maxPower = 333;
            Assert.Equal(332, config.maxPower);
            config.maxPower = 800;
            Assert.Equal(500, config.maxPower);
        }

        [Fact]
        public void StringsExportAsCDeclarations()
        {
            UsbStringDescriptor strings = new UsbStringDescriptor();
            strings.ManufactureString = "Maker";
            strings.ProductString = "Loopback";
            // An unset serial string still gets its declaration, with an empty literal.
            Assert.Equal("const char_t* pcManufacturerStringDescriptor = \"Maker\";\r\n"
                + "const char_t* pcProductStringDescriptor = \"Loopback\";\r\n"
                + "const char_t* pcSerialnumberStringDescriptor = \"\";\r\n", strings.ToString());
        }

        [Fact]
        public void PropertyGridShowsAndTakesHex()
        {
            UsbDeviceDescriptor device = new UsbDeviceDescriptor();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(device);
            PropertyDescriptor vendor = properties["idVendor"];
            // The converter accepts a lowercase 0x-prefixed value and prints it back in uppercase
            // with the prefix.
            vendor.SetValue(device, vendor.Converter.ConvertFromString("0x1f55"));
            Assert.Equal("0x1F55", vendor.Converter.ConvertToString(vendor.GetValue(device)));
            PropertyDescriptor packetSize = properties["bMaxPacketSize0"];
            // Plain "8" is accepted and shown as 0x08, two digits for a byte field.
            packetSize.SetValue(device, packetSize.Converter.ConvertFromString("8"));
            Assert.Equal("0x08", packetSize.Converter.ConvertToString(device.bMaxPacketSize0));
            // Input is read as hex, so "100" is 0x100 = 256, too large for a byte, and the
            // converter throws OverflowException.
            Assert.Throws<OverflowException>(() => packetSize.Converter.ConvertFromString("100"));

            UsbEndpointDescriptor ep = new UsbEndpointDescriptor("EP0");
            PropertyDescriptor type = TypeDescriptor.GetProperties(ep)["bDescriptorType"];
            // bDescriptorType also goes through the hex converter and shows 0x05 for an endpoint.
            Assert.Equal("0x05", type.Converter.ConvertToString(type.GetValue(ep)));
        }
    }
}
