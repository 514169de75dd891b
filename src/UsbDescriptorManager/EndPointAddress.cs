/*
 * Packs an endpoint direction and an endpoint number into one endpoint-address byte, and unpacks
 * that byte again. Both parts are exposed as editable properties of an expandable object.
 * Direction uses only bit 7 and the number uses only the low bits, so the two enum values can be
 * added together without overlapping.
 */
using System.ComponentModel;

namespace UsbDescriptorManager
{
    /// <summary>
    /// Specify endpoint address for endpoint descriptor
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class EndPointAddress
    {
        /// <summary>
        /// Endpoint direction
        /// </summary>
        public enum bmDirection : byte
        {
            OUT=0,
            IN=0x80
        }

        /// <summary>
        /// Endpoint Number
        /// </summary>
        public enum bmEndpointNumber : byte
        {
            EP0=0,
            EP1=1,
            EP2=2,
            EP3=3,
            EP4=4,
            EP5=5
        }

        //WARNING: NEW MEMBERS MUST BE INITIALIZED IN CONSTRUCTOR

        private bmDirection _Direction;

        private bmEndpointNumber _Endpoint;

        /// <param name="direction">Endpoint direction</param>
        /// <param name="endpoint">Endpoint Number</param>
        public EndPointAddress(bmDirection direction,bmEndpointNumber endpoint)
        {
            _Direction = direction;
            _Endpoint = endpoint;
        }

        [DisplayName("Direction")]
        [Description("Direction (PC)")]
        [Category("Endpoint Address")]
        public bmDirection Direction { get { return _Direction; } set { _Direction = value; } }

        [DisplayName("Endpoint Number")]
        [Category("Endpoint Address")]
        [Description("Used endpoint number")]
        public bmEndpointNumber EndpointNumber { get { return _Endpoint; } set { _Endpoint = value; } }

        public EndPointAddress(byte b)
        {
            // Only bit 7 is kept, so the direction is always OUT (0) or IN (0x80). For example,
            // 0x81 gives IN.
            _Direction = (bmDirection)(b & 0x80);
            // Only the low four bits are kept and the direction bit is dropped, so 0x82 gives EP2.
            _Endpoint = (bmEndpointNumber)(b & 0x0f);
        }

        public byte ToByte()
        {
            // A plain sum is enough because the two parts never share bits. For example, IN (0x80)
            // plus EP2 (2) gives 0x82, which the byte constructor splits back into the same pair.
            return (byte)((byte)_Direction + (byte)_Endpoint);
        }

        public override string ToString()
        {
            // Joins both enum names with a comma, for example "IN,EP1".
            return _Direction.ToString()+","+_Endpoint.ToString();
        }
    }
}
