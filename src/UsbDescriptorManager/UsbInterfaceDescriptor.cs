/*
 * Holds a 9-byte USB interface descriptor together with lists of the endpoint descriptors and HID
 * class objects attached to it. Properties read and write the byte array directly. bNumEndpoints
 * is not taken from input; it is recomputed from the endpoint list whenever it is read, and both
 * ToByteArray and ToString read it. ToString prints the interface bytes, each followed by a comma,
 * and then appends each endpoint's own text. UsbConfigDescriptor.ToString strips the last comma of
 * the combined output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// Interface descriptor extended by endpoint descriptors
    /// </summary>
    public class UsbInterfaceDescriptor
    {
        //the internal descriptor (9 Bytes)
        private byte[] Descriptor = new byte[9];

        /// <summary>
        /// The order of this list is the order in which ToString emits the endpoints, and its Count
        /// becomes byte 4.
        /// </summary>
        private List<UsbEndpointDescriptor> _EndpointDescriptors = new List<UsbEndpointDescriptor>();

        private List<HIDClass> _HIDClasses = new List<HIDClass>();

        public string KeyName;

        [DisplayName("0 bLength")]
        [Category("Interface Descriptor")]
        [Description("Length of this Descriptor")]
        public byte bLength { get { return Descriptor[0]; } }

        [Category("Interface Descriptor")]
        [DisplayName("1 bDescriptorType")]
        [Description("Descriptor type (fixed)")]
        public USB_DESCRIPTOR bDescriptorType { get { return (USB_DESCRIPTOR)Descriptor[1]; } }

        /// <summary>
        /// Read-only, so the interface number is fixed by whichever constructor ran.
        /// </summary>
        [Description("Interface Number (fixed)")]
        [DisplayName("2 bInterfaceNumber")]
        [Category("Interface Descriptor")]
        public byte bInterfaceNumber { get { return Descriptor[2]; } }

        [Category("Interface Descriptor")]
        [DisplayName("3 bAlternateSetting")]
        [Description("Alternative Setting")]
        public byte bAlternateSetting { get { return Descriptor[3]; } set { Descriptor[3] = value; } }

        /// <summary>
        /// Reading this writes the current endpoint count into byte 4. ToByteArray() and ToString()
        /// read it, so they print the current count.
        /// </summary>
        [DisplayName("4 bNumEndpoints")]
        [Category("Interface Descriptor")]
        [Description("Number of endpoints (fixed)")]
        public byte bNumEndpoints { get { Descriptor[4] = (byte)EndpointDescriptors.Count; return Descriptor[4]; } }

        [DisplayName("5 bInterfaceClass")]
        [Category("Interface Descriptor")]
        [Description("Interface Class")]
        public USB_CLASSES bInterfaceClass
        {
            // The raw byte is cast both ways, so an unnamed class code is kept as its number.
            get { return (USB_CLASSES)Descriptor[5]; }
            set { Descriptor[5] = (byte)value; }
        }

        [Category("Interface Descriptor")]
        [DisplayName("6 bInterfaceSubClass")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        [Description("Interface SubClass")]
        public byte bInterfaceSubClass
        {
            get { return (Descriptor[6]); }
            set { Descriptor[6] = value; }
        }

        [DisplayName("7 bInterfaceProtocol")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        [Category("Interface Descriptor")]
        [Description("Protocol")]
        public byte bInterfaceProtocol
        {
            get { return (Descriptor[7]); }
            set { Descriptor[7] = value; }
        }

        [Description("String Index")]
        [Category("Interface Descriptor")]
        [DisplayName("8 iInterface")]
        public byte iInterface { get { return Descriptor[8]; } }

        /// <summary>
        /// The setter replaces the list, and byte 4 follows the new list on the next bNumEndpoints
        /// read. A null list makes that read throw NullReferenceException.
        /// </summary>
        public List<UsbEndpointDescriptor> EndpointDescriptors { get { return _EndpointDescriptors; } set { _EndpointDescriptors = value; } }

        public List<HIDClass> HIDClasses { get { return _HIDClasses; } set { _HIDClasses = value; } }

        //create from scratch with the given interface number
        public UsbInterfaceDescriptor(string Key,byte ifaceNumber)
        {
            // Bytes 3 to 8 start at zero until set; byte 4 is refreshed from the endpoint list
            // anyway.
            Descriptor[0] = 9;
            Descriptor[1] = (byte)USB_DESCRIPTOR.INTERFACE_DESCRIPTOR_TYPE;
            Descriptor[2] = ifaceNumber; //we need to know how many interfaces are in our configuration...
            KeyName = Key;
        }

        //create from existing byte array
        public UsbInterfaceDescriptor(string Key,byte[] bArray)
        {
            // bArray must hold at least 9 bytes, or the loop throws IndexOutOfRangeException. The
            // copied byte 4 lasts only until bNumEndpoints is first read.
            for (int i = 0; i < 9; i++)
            {
                Descriptor[i] = bArray[i];
            }
            // Overwrites the copied length and type with the fixed values 9 and the interface
            // type.
            Descriptor[0] = 9;
            Descriptor[1] = (byte)USB_DESCRIPTOR.INTERFACE_DESCRIPTOR_TYPE;
            KeyName = Key;
        }

        /// <returns>Interface descriptor as array</returns>
        public byte[] ToByteArray()
        {
            //update bNumEndpoints in the descriptor
            byte numEndpoints = bNumEndpoints;
            // Returns the internal array itself; byte 4 is current only because bNumEndpoints was
            // read just before.
            return Descriptor;
        }

        public override string ToString()
        {
            // ToByteArray is called first so that byte 4 shows the current endpoint count before
            // it is printed.
            byte[] dsc = ToByteArray();
            string s="";
            // The leading line break starts this block on a new line after the configuration bytes
            // or after the previous interface.
            s = "\r\n";
            s += "        ///NEW INTERFACE DESCRIPTOR\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[0]) + ",        ///bLength: Length of this descriptor\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[1]) + ",        ///bDescriptorType: Interface Descriptor Type\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[2]) + ",        ///bInterfaceNumber: Interface Number\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[3]) + ",        ///bAlternateSetting: Alternate setting for this interface\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[4]) + ",        ///bNumEndpoints: Number of endpoints in this interface excluding endpoint 0\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[5]) + ",        ///iInterfaceClass: Class Code: "+((USB_CLASSES)dsc[5]).ToString()+"\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[6]) + ",        ///iInterfaceSubClass: SubClass Code\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[7]) + ",        ///bInterfaceProtocol: Protocol Code\r\n";
            s += "        0x" + string.Format("{0:X2}", dsc[8]) + ",        ///iInterface: String index\r\n";
            //now append endpoint descriptors...
            foreach (UsbEndpointDescriptor ep in _EndpointDescriptors)
            {
                // Each endpoint follows its interface. This is the same order in which
                // UsbConfigDescriptor.wTotalLength adds the interface length and then each
                // endpoint length.
                s += ep.ToString();
            }
            return s;
        }
    }
}
