/*
 * Holds an 18-byte USB device descriptor in one array that every property reads, and most also
 * write, directly, so the grid values and the byte output always agree. Sixteen-bit fields are
 * stored low byte first and are split on write into value / 256 for the high byte and value & 255
 * for the low byte. An instance starts either from fixed defaults or from a copy of an existing
 * array. ToString then renders the current bytes as a C array initializer, one annotated line per
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// USB Device Descriptor
    /// </summary>
    public class UsbDeviceDescriptor
    {
        //WARNING: NEW MEMBERS MUST BE INITIALIZED IN CONSTRUCTOR!

        //the internal descriptor (18 Bytes)
        private byte[] DeviceDescriptor = new byte[18];

        [DisplayName("00 bLength")]
        [Description("Descriptor Size")]
        [Category("Device Descriptor")]
        public byte bLength { get { return DeviceDescriptor[0]; } }

        [Category("Device Descriptor")]
        [Description("Descriptor Type")]
        [DisplayName("01 bDescriptorType")]
        public USB_DESCRIPTOR bDescriptorType { get { return (USB_DESCRIPTOR)DeviceDescriptor[1]; } }

        /// <summary>
        /// Byte 2 is the low byte, as in the other 16-bit fields, so bytes 0x00, 0x02 give 0x0200.
        /// There is no setter, so the value comes only from the constructors.
        /// </summary>
        [DisplayName("02 bcdUSB")]
        [Category("Device Descriptor")]
        [Description("USB Version")]
        [TypeConverter(typeof(UInt16HexTypeConverter))]
        public ushort bcdUSB { get { return (UInt16)(DeviceDescriptor[2] & 0xff | ((UInt16)DeviceDescriptor[3] << 8)); } }

        /// <summary>
        /// The class is cast straight to and from the raw byte, so a code with no named USB_CLASSES
        /// member still round-trips as its number.
        /// </summary>
        [Description("Usb Class")]
        [Category("Device Descriptor")]
        [DisplayName("04 bDeviceClass")]
        public USB_CLASSES bDeviceClass
        {
            get { return (USB_CLASSES)DeviceDescriptor[4]; }
            set { DeviceDescriptor[4] = (byte)value; }
        }

        [Description("Usb SubClass")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        [DisplayName("05 bDeviceSubClass")]
        [Category("Device Descriptor")]
        public byte bDeviceSubClass
        {
            get { return (DeviceDescriptor[5]); }
            set { DeviceDescriptor[5] = value; }
        }

        [TypeConverter(typeof(ByteHexTypeConverter))]
        [DisplayName("06 bDeviceProtocol")]
        [Category("Device Descriptor")]
        [Description("Protocol")]
        public byte bDeviceProtocol
        {
            get { return DeviceDescriptor[6]; }
            set { DeviceDescriptor[6] = value; }
        }

        /// <summary>
        /// Both constructors set this byte to 64; after construction only this setter changes it.
        /// </summary>
        [Category("Device Descriptor")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        [DisplayName("07 bMaxPacketSize0")]
        [Description("Endpoint 0 Size")]
        public byte bMaxPacketSize0
        {
            get { return DeviceDescriptor[7]; }
            set { DeviceDescriptor[7] = value; }
        }

        [Description("Vendor ID")]
        [TypeConverter(typeof(UInt16HexTypeConverter))]
        [DisplayName("08 idVendor")]
        [Category("Device Descriptor")]
        public UInt16 idVendor
        {
            // Byte 8 is the low byte. For example, a vendor ID of 0x1234 is stored as 0x34 in byte
            // 8 and 0x12 in byte 9.
            get { return (UInt16)(DeviceDescriptor[8] & 0xff | ((UInt16)DeviceDescriptor[9] << 8)); }
            set { DeviceDescriptor[9] = (byte)(value / 256); DeviceDescriptor[8] = (byte)(value & 255); }
        }

        [DisplayName("10 idProduct")]
        [Description("Product ID")]
        [TypeConverter(typeof(UInt16HexTypeConverter))]
        [Category("Device Descriptor")]
        public UInt16 idProduct
        {
            get { return (UInt16)(DeviceDescriptor[10] & 0xff | ((UInt16)DeviceDescriptor[11] << 8)); }
            set { DeviceDescriptor[11] = (byte)(value / 256); DeviceDescriptor[10] = (byte)(value & 255); }
        }

        [DisplayName("12 bcdDevice")]
        [TypeConverter(typeof(UInt16HexTypeConverter))]
        [Category("Device Descriptor")]
        [Description("BCD Device")]
        public UInt16 bcdDevice
        {
            // Uses the same low-byte-first split in bytes 12 and 13. For example, 0x0100 is stored
            // as 0x00, 0x01.
            get { return (UInt16)(DeviceDescriptor[12] & 0xff | ((UInt16)DeviceDescriptor[13] << 8)); }
            set { DeviceDescriptor[13] = (byte)(value / 256); DeviceDescriptor[12] = (byte)(value & 255); }
        }

        /// <summary>
        /// Read-only, so bytes 14 to 16 come only from the constructors: 1, 2 and 3 by default, or
        /// whatever the copied array held.
        /// </summary>
        [DisplayName("14 iManufacture")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        [Category("Device Descriptor")]
        [Description("Manufacture String Index")]
        public byte iManufacture { get { return DeviceDescriptor[14]; } }

        [TypeConverter(typeof(ByteHexTypeConverter))]
        [Category("Device Descriptor")]
        [Description("Product String Index")]
        [DisplayName("15 iProduct")]
        public byte iProduct { get { return DeviceDescriptor[15]; } }

        [Description("Serial Number String Index")]
        [Category("Device Descriptor")]
        [DisplayName("16 iSerialNumber")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        public byte iSerialNumber { get { return DeviceDescriptor[16]; } }

        [DisplayName("17 bNumConfigurations")]
        [Category("Device Descriptor")]
        [Description("Number of Configurations")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        public byte bNumConfigurations
        {
            // This is the raw byte, set by hand; unlike the counts in the configuration and
            // interface descriptors, it is not computed from a list.
            get { return DeviceDescriptor[17]; }
            set { DeviceDescriptor[17] = value; }
        }

        /// <returns>Device Descriptor as Byte Array (same size as Original Descriptor)</returns>
        public byte[] ToByteArray()
        {
            // Returns the internal array itself, not a copy, so changes made through the result
            // show up in the properties and in ToString.
            return DeviceDescriptor;
        }

        /// <returns>Multiline String containing the Descriptor as C++ Code</returns>
        public override string ToString()
        {
            byte[] dsc = ToByteArray();
            string s;
            // The size 18 is written as a literal and matches the fixed length of the array.
            s = "const uint8_t au8DeviceDescriptor[18] = \r\n";
            s += "{\r\n";
            s += "    /// NEW DEVICE DESCRIPTOR\r\n";
            // X2 pads to two hex digits, so a zero byte prints as 0x00 and 18 as 0x12.
            s += "    0x" + string.Format("{0:X2}", dsc[0]) + ",        ///bLength: Length of this descriptor\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[1]) + ",        ///bDescriptorType: Device Descriptor Type\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[2]) + ", 0x" + string.Format("{0:X2}", dsc[3]) + ",  ///bcdUSB: USB Version\r\n";
            // The enum name is appended as text; a value with no named member prints as its
            // decimal number.
            s += "    0x" + string.Format("{0:X2}", dsc[4]) + ",        ///bDeviceClass: Class Code: "+((USB_CLASSES)dsc[4]).ToString()+"\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[5]) + ",        ///bDeviceSubClass: Sub Class Code\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[6]) + ",        ///bDeviceProtocol: Protocol Code\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[7]) + ",        ///bMaxPacketSize0: Maximum size of endpoint 0\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[8]) + ", 0x" + string.Format("{0:X2}", dsc[9]) + ",  ///idVendor: Vendor ID\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[10]) + ", 0x" + string.Format("{0:X2}", dsc[11]) + ",  ///idProduct: Product ID\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[12]) + ", 0x" + string.Format("{0:X2}", dsc[13]) + ",  ///bcdDevice: Release Number\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[14]) + ",        ///iManufacture: String-Index of Manufacture\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[15]) + ",        ///iProduct: String-Index of Product\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[16]) + ",        ///iSerialNumber: String-Index of Serial Number\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[17]) + ",        ///bNumConfigurations: Number of possible configurations\r\n";
            // Removes only the comma after the last byte. The final comment text contains no
            // comma, so LastIndexOf finds the separator after byte 17, and the initializer ends
            // without a trailing comma.
            s = s.Remove(s.LastIndexOf(","), 1);
            s += "};\r\n";

            return s;
        }

        /// <summary>
        /// Create new Descriptor with values from Byte array
        /// </summary>
        /// <param name="bArray">Device Descriptor array (18 byte)</param>
        public UsbDeviceDescriptor(byte[] bArray)
        {
            // bArray must have at least 18 bytes, or this loop throws IndexOutOfRangeException.
            // Any bytes beyond index 17 are ignored.
            for (int i = 0; i < 18; i++)
            {
                DeviceDescriptor[i] = bArray[i];
            }
            // The length and type are restored regardless of the input, so bytes 0 and 1 are
            // always 18 and the device type.
            DeviceDescriptor[0] = 18;
            DeviceDescriptor[1] = (byte)USB_DESCRIPTOR.DEVICE_DESCRIPTOR_TYPE;
            // Byte 7 is set to 64 here, replacing whatever value was copied from bArray.
            DeviceDescriptor[7] = 64;
        }

        public UsbDeviceDescriptor()
        {
            DeviceDescriptor[0] = 18;
            DeviceDescriptor[1] = (byte)USB_DESCRIPTOR.DEVICE_DESCRIPTOR_TYPE;
            // Together with byte 3, this gives bcdUSB = 0x0101 under the low-byte-first read.
            DeviceDescriptor[2] = 1;
            DeviceDescriptor[3] = 1;
            DeviceDescriptor[14] = 1;
            DeviceDescriptor[15] = 2;
            DeviceDescriptor[16] = 3;
            // One configuration by default. The remaining bytes, including class, IDs and
            // bcdDevice, stay zero until set.
            DeviceDescriptor[17] = 1;
            DeviceDescriptor[7] = 64;
        }
    }
}
