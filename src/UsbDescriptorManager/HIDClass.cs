/*
 * Holds a HID class descriptor as a 12-byte array that the properties read and write in place.
 * Bytes 0 and 1 are always forced to the length 12 and the HID descriptor type, whichever
 * constructor runs. Sixteen-bit fields are stored low byte first and are split on write into value
 * / 256 for the high byte and value & 255 for the low byte. KeyName is a free string supplied by
 * the constructor and kept next to the bytes.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// HID Class...
    /// </summary>
    public class HIDClass
    {
        //the internal descriptor
        private byte[] Descriptor;

        public String KeyName;

        [Description("Length of this Descriptor")]
        [Category("HID Class Descriptor")]
        [DisplayName("0 bLength")]
        public byte bLength { get { return Descriptor[0]; } }

        [Description("Descriptor type (fixed)")]
        [DisplayName("1 bDescriptorType")]
        [Category("HID Class Descriptor")]
        public USB_DESCRIPTOR bDescriptorType { get { return (USB_DESCRIPTOR)Descriptor[1]; } }

        [TypeConverter(typeof(UInt16HexTypeConverter))]
        [Description("BCD Device")]
        [DisplayName("2 bcdDevice")]
        [Category("HID Class Descriptor")]
        public UInt16 bcdDevice
        {
            // Byte 2 is the low byte and byte 3 the high byte. For example, the bytes 0x11, 0x01
            // read as 0x0111, and writing 0x0111 stores them back in that order.
            get { return (UInt16)(Descriptor[2] & 0xff | ((UInt16)Descriptor[3] << 8)); }
            set { Descriptor[3] = (byte)(value / 256); Descriptor[2] = (byte)(value & 255); }
        }

        [DisplayName("4 bCountryCode")]
        [Description("Country Code")]
        [Category("HID Class Descriptor")]
        public HID_COUNTRY_CODES bCountryCode { get{return(HID_COUNTRY_CODES)Descriptor[4];} set{Descriptor[4]=(byte)value;} }

        [DisplayName("5 bNumDescriptors")]
        [Category("HID Class Descriptor")]
        [Description("Number of Descriptors")]
        public byte bNumDescriptors { get { return Descriptor[5]; } set { Descriptor[5] = value; } }

        /// <summary>
        /// Byte 6 is a separate, writable type field, distinct from the fixed type in byte 1.
        /// </summary>
        [Description("Descriptor Type")]
        [Category("HID Class Descriptor")]
        [DisplayName("6 bDescriptorType")]
        public USB_DESCRIPTOR bDescriptorType2 { get { return (USB_DESCRIPTOR)Descriptor[6]; } set { Descriptor[6] = (byte)value; } }

        [Description("Descriptor Length")]
        [TypeConverter(typeof(UInt16HexTypeConverter))]
        [Category("HID Class Descriptor")]
        [DisplayName("7 wDescriptorLength")]
        public UInt16 wDescriptorLength
        {
            // Uses the same low-byte-first layout in bytes 7 and 8. For example, 0x003F is stored
            // as 0x3F, 0x00.
            get { return (UInt16)(Descriptor[7] & 0xff | ((UInt16)Descriptor[8] << 8)); }
            set { Descriptor[8] = (byte)(value / 256); Descriptor[7] = (byte)(value & 255); }
        }

        //create from scratch
        public HIDClass(string Key)
        {
            // Bytes 2 to 11 start at zero until a property sets them.
            Descriptor = new byte[12];
            Descriptor[0] = 12;
            Descriptor[1] = (byte)USB_DESCRIPTOR.HID_DESCRIPTOR_TYPE;
            KeyName = Key;
        }

        //create from existing byte array
        public HIDClass(string Key,byte[] bArray)
        {
            // bArray must hold at least 12 bytes, or the copy loop throws
            // IndexOutOfRangeException. Any bytes past index 11 are ignored.
            Descriptor = new byte[12];
            for (int i = 0; i < Descriptor.Length; i++)
            {
                Descriptor[i] = bArray[i];
            }
            // Overwrites whatever length and type were copied, so bytes 0 and 1 hold the fixed
            // values even for foreign input.
            Descriptor[0] = 12;
            Descriptor[1] = (byte)USB_DESCRIPTOR.HID_DESCRIPTOR_TYPE;
            KeyName = Key;
        }

        /// <returns>HID class descriptor as array</returns>
        public byte[] ToByteArray()
        {
            // Returns the internal array itself, so writing into the result changes this
            // descriptor.
            return Descriptor;
        }

        public override string ToString()
        {
            byte[] dsc = ToByteArray();
            string s = "";
            s += "\r\n";
            s += "            ///NEW HID CLASS DESCRIPTOR\r\n";
            // Format "X" does not pad, so a length of 12 prints as 0xC, not 0x0C.
            s += "            0x" + dsc[0].ToString("X") + ",    ///bLength: Length of this descriptor\r\n";
            return s;
        }
    }
}
