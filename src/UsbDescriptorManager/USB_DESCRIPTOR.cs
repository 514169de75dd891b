/*
 * Maps each descriptor kind to the byte written as bDescriptorType, the second byte of every
 * descriptor; an endpoint, for example, exports it as 0x05.
 */
namespace UsbDescriptorManager
{
    /// <summary>
    /// Descriptor type codes (bDescriptorType)
    /// </summary>
    public enum USB_DESCRIPTOR : byte
    {
        DEVICE_DESCRIPTOR_TYPE        = 0x01,
        CONFIGURATION_DESCRIPTOR_TYPE = 0x02,
        STRING_DESCRIPTOR_TYPE        = 0x03,
        INTERFACE_DESCRIPTOR_TYPE     = 0x04,
        ENDPOINT_DESCRIPTOR_TYPE      = 0x05,
        HID_DESCRIPTOR_TYPE           = 0x21,
        REPORT_DESCRIPTOR_TYPE        = 0x22,
        PHYSICAL_DESCRIPTOR_TYPE      = 0x23,
    }
}
