using System;
using System.Linq;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// bmAttributes Flags for Configuration Descriptor
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class bmAttributesFlags
    {
        //WARNING: NEW MEMBERS MUST BE INITIALIZED IN CONSTRUCTOR!

        private bool _SelfPowered;

        private bool _RemoteWakeup;

        /// <summary>
        /// Self-Powered flag
        /// </summary>
        [DisplayName("Self Powered Flag")]
        [Category("bmAttributes")] 
        [Description("Self Powered Flag")]
        public bool SelfPowered { get { return _SelfPowered; } set { _SelfPowered = value; } }

        /// <summary>
        /// Remote-Wakeup flag
        /// </summary>
        [DisplayName("Remote Wakeup Flag")]
        [Category("bmAttributes")]
        [Description("Remote Wakeup Flag")]
        public bool RemoteWakeup { get { return _RemoteWakeup; } set { _RemoteWakeup = value; } }

        /// <summary>
        /// This text is placed in the bmAttributes comment of the generated C code.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            if (_SelfPowered)
            {
                s += "Self-Powered, ";
            }
            else
            {
                s += "Bus-Powered, ";
            }
            if (_RemoteWakeup)
            {
                s += "Remote-Wakeup supported";
            }
            else
            {
                s += "Remote-Wakeup not supported";
            }
            return s;
        }

        /// <returns>byte containing bmAttributes Flags</returns>
        public byte ToByte()
        {
            // Bit 7 is always set. Self power adds bit 6 and remote wakeup adds bit 5, so both
            // flags give 0xE0 and neither gives 0x80.
            byte ret = 0x80; //Bus Powered
            if (_SelfPowered)
                ret += 0x40;
            if (_RemoteWakeup)
                ret += 0x20;
            return ret;
        }

        /// <summary>
        /// Create Flags from scratch (Bus-Powered, no Remote Wakeup)
        /// </summary>
        public bmAttributesFlags()
        {
            _SelfPowered = false;
            _RemoteWakeup = false;
        }

        /// <summary>
        /// Create Flags from Parameter (taken from existing configuratino descriptor)
        /// </summary>
        public bmAttributesFlags(byte b)
        {
            // Only bits 6 and 5 are read. Any other bits in b are dropped, and ToByte regenerates
            // bit 7.
            if ((b & 0x40) == 0)
                _SelfPowered = false;
            else
                _SelfPowered = true;
            if ((b & 0x20) == 0)
                _RemoteWakeup = false;
            else
                _RemoteWakeup = true;   
        }
    }
}
