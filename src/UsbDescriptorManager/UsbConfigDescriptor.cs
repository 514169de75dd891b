using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// Configuration descriptor with additional classes
    /// </summary>
    public class UsbConfigDescriptor
    {
        //WARNING: NEW MEMBERS MUST BE INITIALIZED IN CONSTRUCTOR!

        private List<UsbInterfaceDescriptor> _InterfaceDescriptors = new List<UsbInterfaceDescriptor>();

        private byte[] Descriptor = new byte[9];

        //attributes flags
        private bmAttributesFlags _bmAttributes;

        [Description("Included Descriptors")]
        [Category("Config Descriptor")]
        [Browsable(true)]
        public List<UsbInterfaceDescriptor> InterfaceDescriptors { get { return _InterfaceDescriptors; } set { _InterfaceDescriptors = value; } }

        [Category("Config Descriptor")]
        [DisplayName("0 bLength")]
        [Description("Length of this Descriptor (fixed)")]
        public byte bLength { get { return Descriptor[0]; } }

        [DisplayName("1 bDescriptorType")]
        [Category("Config Descriptor")]
        [Description("Descriptor type (fixed)")]
        public USB_DESCRIPTOR bDescriptorType { get { return (USB_DESCRIPTOR)Descriptor[1]; } }

        [Description("Total length of all interface descriptors and endpoint descriptors")]
        [Category("Config Descriptor")]
        [DisplayName("2 wTotalLength")]
        public UInt16 wTotalLength
        {
            // Reading this getter is what writes bytes 2 and 3. It sums this descriptor's 9 bytes
            // with each interface's and endpoint's bLength.
            get
            {
                UInt16 total;
                // With one interface and two 7-byte endpoints the sum is 9+9+7+7 = 32, stored as
                // byte 2 = 0x20, byte 3 = 0x00. The UInt16 sum wraps past 65535.
                total=bLength;
                foreach (UsbInterfaceDescriptor iface in InterfaceDescriptors)
                {
                    total += iface.bLength;
                    foreach (UsbEndpointDescriptor ep in iface.EndpointDescriptors)
                    {
                        total += ep.bLength;
                    }
                }
                Descriptor[3] = (byte)(total / 256);
                Descriptor[2] = (byte)(total & 255);
                return total;
            }
        }

        /// <summary>
        /// Reading this stores the current interface count in byte 4, so a count copied from a byte
        /// array is replaced on the first read. ToByteArray() and ToString() read it too.
        /// </summary>
        [Description("Number of interfaces (automatically generated)")]
        [DisplayName("4 bNumInterfaces")]
        [Category("Config Descriptor")]
        public byte bNumInterfaces { get { Descriptor[4] = (byte)_InterfaceDescriptors.Count; return Descriptor[4]; } }

        [Description("Number of this configuration")]
        [DisplayName("5 iConfigurationValue")]
        [Category("Config Descriptor")]
        public byte iConfigurationValue { get { return Descriptor[5]; } }

        [DisplayName("6 iConfiguration")]
        [Description("String index for this configuration (none)")]
        [Category("Config Descriptor")]
        public byte iConfiguration { get { return Descriptor[6]; } }

        [DisplayName("7 bmAttributes")]
        [Category("Config Descriptor")]
        [Description("Attributes for power, remote-wakeup, etc.")]
        public bmAttributesFlags bmAttributes { get { return _bmAttributes; } set { _bmAttributes = value; } }

        /// <summary>
        /// Stored in 2 mA units, and the setter caps at 500 before halving. 500 gives byte 250; 333
        /// gives 166 and reads back as 332. A captured byte can still read up to 510.
        /// </summary>
        [Description("Maximum power in [mA] (max. 500)")]
        [Category("Config Descriptor")]
        [DisplayName("8 maxPower")]
        public UInt16 maxPower { get { return (UInt16)(Descriptor[8]*2); } set { Descriptor[8] = (byte)(Math.Min((int)value, 500)/2); } }
 
        /// <summary>
        /// Convert to Byte Array
        /// </summary>
        /// <returns>Configuration Descriptor as Byte Array</returns>
        public byte[] ToByteArray()
        {
            // Byte 7 is rebuilt from the flags object on every call, so grid edits to bmAttributes
            // reach the array only here. The wTotalLength and bNumInterfaces reads below refresh
            // bytes 2, 3 and 4.
            Descriptor[7] = _bmAttributes.ToByte();
            //update wTotalLength in the descriptor
            ushort totalLength=wTotalLength;
            byte numInterfaces = bNumInterfaces;
            // Returns the internal array itself, so writes through it change this descriptor.
            return Descriptor;
        }

        public override string ToString()
        {
            //create the descriptor struct
            UInt16 totalLength = wTotalLength; 
            // Called after wTotalLength so that bytes 2, 3, 4 and 7 are current before they are
            // printed.
            byte[] dsc=ToByteArray();
            string s;
            s = "const uint8_t au8ConfigDescriptor["+totalLength.ToString()+"] = \r\n";
            s += "{\r\n";
            s += "    ///NEW CONFIG DESCRIPTOR\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[0]) + ",        ///bLength: Length of this descriptor\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[1]) + ",        ///bDescriptorType: Config Descriptor Type\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[2]) + ", 0x" + string.Format("{0:X2}", dsc[3]) + ",  ///wTotalLength: Total Length with all interface- and endpoint descriptors\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[4]) + ",        ///bNumInterfaces: Number of interfaces\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[5]) + ",        ///iConfigurationValue: Number of this configuration\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[6]) + ",        ///iConfiguration: String index of this configuration\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[7]) + ",        ///bmAttributes: "+_bmAttributes.ToString()+"\r\n";
            s += "    0x" + string.Format("{0:X2}", dsc[8]) + ",        ///MaxPower: (in 2mA)\r\n";
            //add all the interface descriptors
            foreach (UsbInterfaceDescriptor idsc in _InterfaceDescriptors)
            {
                s += idsc.ToString();
            }
            //cutoff last "," and add end brace
            s = s.Remove(s.LastIndexOf(","), 1);
            s += "};\r\n";

            return s;
        }

        /// <summary>
        /// Create Configuration Descriptor from Scratch
        /// </summary>
        public UsbConfigDescriptor()
        {
            //intialize with wTotalLength, bmAttributes and maxPower=0
            Descriptor[0] = 9; //Standard
            Descriptor[1] = (byte)USB_DESCRIPTOR.CONFIGURATION_DESCRIPTOR_TYPE;
            Descriptor[4] = (byte)_InterfaceDescriptors.Count; //at the beginning, it's 0
            Descriptor[5] = 1; //config Index
            Descriptor[6] = 0; //no string index for this
            // New flags mean bus powered without remote wakeup, which exports as 0x80. maxPower
            // stays 0.
            _bmAttributes = new bmAttributesFlags();
        }

        /// <summary>
        /// Create Configuration descriptor from byte array
        /// </summary>
        /// <param name="bArray">configuration descriptor part of usb descriptor array </param>
        public UsbConfigDescriptor(byte[] bArray)
        {
            //copy standard configuaration descriptor (idx=2-6, bmAttributes(7),MaxPower(8))
            for (int i = 0; i < 9; i++)
            {
                // bArray needs at least 9 bytes. Only the header is copied, so the interface list
                // starts empty, and wTotalLength and bNumInterfaces reflect only interfaces added
                // later.
                Descriptor[i] = bArray[i];
            }
            //restore the fixed fields
            Descriptor[0] = 9;
            Descriptor[1] = (byte)USB_DESCRIPTOR.CONFIGURATION_DESCRIPTOR_TYPE;
            // The flags are parsed from the copied byte 7, so later exports keep the captured bits
            // 5 and 6.
            _bmAttributes = new bmAttributesFlags(Descriptor[7]);
        }
    }
}
