/*
 * Gives each class code its byte value so it can be stored directly in a descriptor byte. The
 * gaps, such as 0x04, 0x0C and 0x13 to 0xDB, are codes this enum does not name.
 */
namespace UsbDescriptorManager
{
    /// <summary>
    /// Class codes for bDeviceClass and bInterfaceClass. The names are printed in the exported C
    /// comments.
    /// </summary>
    public enum USB_CLASSES : byte
    {
        /// <summary>
        /// Zero in bDeviceClass defers the class to each interface descriptor.
        /// </summary>
        DEFINED_BY_INTERFACE = 0x00,
        AUDIO                = 0x01,
        COMMUNICATIONS       = 0x02,
        HID                  = 0x03,
        PHYSICAL             = 0x05,
        IMAGE                = 0x06,
        PRINTER              = 0x07,
        MASS_STORAGE         = 0x08,
        HUB                  = 0x09,
        CDC_DATA             = 0x0A,
        SMART_CARD           = 0x0B,
        CONTENT_SECURITY     = 0x0D,
        VIDEO                = 0x0E,
        PERSONAL_HEALTHCARE  = 0x0F,
        AUDIO_VIDEO          = 0x10,
        BILLBOARD            = 0x11,
        TYPE_C_BRIDGE        = 0x12,
        DIAGNOSTIC_DEVICE    = 0xDC,
        WIRELESS_CONTROLLER  = 0xE0,
        MISCELLANEOUS        = 0xEF,
        APPLICATION_SPECIFIC = 0xFE,
        /// <summary>
        /// A captured bDeviceClass byte of 0xFF reads back as this member.
        /// </summary>
        VENDOR_SPECIFIC      = 0xFF,
    }
}
