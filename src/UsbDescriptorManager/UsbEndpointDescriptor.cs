using System;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// Endpoint bytes live in the seven-byte Descriptor array. The exception is bEndpointAddress,
    /// which is held in _EndpointAddress and copied into byte 2 only by ToByteArray() or
    /// ToString(). Until then, Descriptor[2] may be stale.
    /// </summary>
    public class UsbEndpointDescriptor
    {
        //###########################################################################
        // Variables
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Name of the endpoint object
	    /// </summary>
        public string KeyName;
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Raw data of the endpoint descriptor
	    /// </summary>
        public byte[] Descriptor = new byte[7];
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Backend variable for the enpoint address
	    /// It will automatically updated to the descriptor on ToByteArray()/ToString()
	    /// </summary>
        private EndPointAddress _EndpointAddress; 
		//---------------------------------------------------------------------------


        //###########################################################################
        // PUBLIC Variables for the usb endpoint descriptor
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Length of the endpoint descriptor (consitens bLength)
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("0 bLength")]
        [Description("Length")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        public byte bLength
        {
            // Read-only. Both constructors always set this to 7.
            get { return Descriptor[0]; }
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Type of the descriptor
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("1 bDescriptorType")]
        [Description("Descriptror Type")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        public USB_DESCRIPTOR bDescriptorType
        {
            // Read-only. Both constructors always set this to 5, so the cast always gives the
            // endpoint type.
            get { return (USB_DESCRIPTOR)Descriptor[1]; }
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Endpoint address: 0,1,2,3
	    /// 7: (1 = Input; 0 = Outputt)
	    /// 6...4: reserved (0)
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("2 bEndpointAddress")]
        [Description("Endpoint Address")]
        public EndPointAddress bEndpointAddress
        {
            get { return _EndpointAddress; }
            set { _EndpointAddress = value; }
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Endpoint transfer type
        /// 0 - Control
        /// 1 - Isochronous
        /// 2 - Bulk
        /// 3 - Interrupt
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("3 bmAttributes")]
        [Description("Transfer Type")]
        public BM_ATTRIBUTES bmAttributes
        {
            // The setter overwrites the whole byte. A value read from an array with bits beyond
            // 0..3 comes back as an undefined enum value.
            get { return (BM_ATTRIBUTES)Descriptor[3]; }
            set { Descriptor[3] = (byte)value; }
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Maximum packet size the endpoint can make successfully
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("4 wMaxPacketSize")]
        [Description("Fifo Size")]
        public UInt16 wMaxPacketSize
        {
            // Little-endian, low byte at index 4. For example, 0x40 0x00 reads as 64, and 0x00
            // 0x02 reads as 512.
            get { return (UInt16)(Descriptor[5] * 0x100 + Descriptor[4]); }
            set
            {
                // Dividing a UInt16 by 0x100 always fits in a byte. For example, 512 stores 0x02
                // here and 0x00 at index 4.
                Descriptor[5] = (byte)(value / 0x100);
                Descriptor[4] = (byte)(value & 0xFF);
            }
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Get the endpoint polling intervall in ms
	    /// </summary>
        [Category("Endpoint Descriptor")]
        [DisplayName("6 bIntervall")]
        [Description("Intervall")]
        [TypeConverter(typeof(ByteHexTypeConverter))]
        public byte bIntervall
        {
            get { return Descriptor[6]; }
            set { Descriptor[6] = value; }
        }
		//---------------------------------------------------------------------------           


        //###########################################################################
        // Enumerations
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// bmAttributes: Endpoint transfer type
	    /// </summary>
        public enum BM_ATTRIBUTES : byte
        {
            CONTROL_TRANSFER     = 0,
            ISOCHRONOUS_TRANSFER = 1,
            BULK_TRANSFER        = 2,
            INTERRUPT_TRANSFER   = 3,
        }
		//---------------------------------------------------------------------------


        //###########################################################################
        // PUBLIC Functions		
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Create an endpoint descriptor with some default values
	    /// </summary>
	    /// <param name="Key">The name of the endpoint descriptor</param>
        public UsbEndpointDescriptor(string Key)
        {
            //######################
            // Descriptor[0/1]: bLength/bDescriptorType
            Descriptor[0] = 7;   // Descriptor size
            // Bytes 3..6 keep their zero default: control transfer, packet size 0, interval 0.
            // Byte 2 stays 0 until the next ToByteArray().
            Descriptor[1] = (byte)USB_DESCRIPTOR.ENDPOINT_DESCRIPTOR_TYPE;


            //######################
            // Descriptor[2]: bEndpointAddress (Default = Endpoint 0, output) 
            _EndpointAddress = new EndPointAddress(EndPointAddress.bmDirection.OUT, default(EndPointAddress.bmEndpointNumber));


            KeyName = Key;
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// Create an endpoint descriptor from a given byte array
	    /// </summary>
	    /// <param name="Key">The name of the endpoint descriptor</param>
        /// <param name="bArray">The descriptor as raw byte array</param>
        public UsbEndpointDescriptor(string Key, byte[] bArray)
        {
            // bArray needs at least 7 elements, otherwise this throws. Extra bytes are ignored.
            // Copying keeps Descriptor independent of the caller's array.
            for (int i = 0; i < 7; i++)
            {
                Descriptor[i] = bArray[i];
            }

            //######################
            // Descriptor[0/1]: bLength/bDescriptorType
            Descriptor[0] = 7;				// Descriptor size
            Descriptor[1] = (byte)USB_DESCRIPTOR.ENDPOINT_DESCRIPTOR_TYPE;

            //######################
            // Descriptor[2]: bEndpointAddress (taken from the given array) 
            _EndpointAddress = new EndPointAddress(Descriptor[2]);

            KeyName = Key;
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// The descriptor as byte array including the actual endpoint configuration
	    /// </summary>
	    /// <returns>The Endpoint Descriptor as 7 byte array</returns>
        public byte[] ToByteArray()
        {
            // Syncs byte 2 first. The internal array itself is returned, so changes made by the
            // caller alter this descriptor.
            Descriptor[2] = _EndpointAddress.ToByte();
            return Descriptor;
        }
		//---------------------------------------------------------------------------
	    /// <summary>
	    /// The descriptor as string (C-Code)
	    /// </summary>
	    /// <returns>The Endpoint Descriptor as string including the actual endpoint configuration</returns>
        public override string ToString()
        {
            // This also rewrites Descriptor[2], as ToByteArray() does.
            byte[] bArray = ToByteArray();

            string tString = "";

            tString += "\r\n            ///NEW ENDPOINT DESCRIPTOR\r\n";
            tString += "            0x" + String.Format("{0:X2}", bArray[0]) + ",        ///bLength: Length of this descriptor\r\n";
            tString += "            0x" + String.Format("{0:X2}", bArray[1]) + ",        ///bDescriptorType: Endpoint Descriptor Type\r\n";
            tString += "            0x" + String.Format("{0:X2}", bArray[2]) + ",        ///bEndpointAddress: Endpoint address (" + _EndpointAddress.ToString() + ")\r\n";
            // Enum.ToString() prints the number for values outside 0..3.
            tString += "            0x" + String.Format("{0:X2}", bArray[3]) + ",        ///bmAttributes: Transfer Type: " + ((BM_ATTRIBUTES)bArray[3]).ToString() + "\r\n";
            // Emitted low byte first, in the same order as the array.
            tString += "            0x" + String.Format("{0:X2}", bArray[4]) + ", 0x" + String.Format("{0:X2}", bArray[5]) + ",  ///wMaxPacketSize: Maximum packet size of this endpoint\r\n";
            tString += "            0x" + String.Format("{0:X2}", bArray[6]) + ",        ///bIntervall: Polling Intervall\r\n";

            return tString;
        }
		//---------------------------------------------------------------------------  
    }
}
