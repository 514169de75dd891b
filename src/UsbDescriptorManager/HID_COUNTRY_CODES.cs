/*
 * Names the HID country codes as byte-backed enum values: 0 for hardware that is not localized and
 * 1 to 35 for keyboard layouts. A HID class descriptor field can then be set by name and cast
 * straight to its single byte.
 */
namespace UsbDescriptorManager
{
    /// <summary>
    /// bCountryCode of the HID class descriptor: the country a localized keyboard is made for
    /// </summary>
    public enum HID_COUNTRY_CODES : byte
    {
        /// <summary>
        /// Zero is also what an unset field of this enum holds, so a descriptor left alone reports
        /// no localization.
        /// </summary>
        NOT_SUPPORTED       = 0,
        ARABIC              = 1,
        BELGIAN             = 2,
        CANADIAN_BILINGUAL  = 3,
        CANADIAN_FRENCH     = 4,
        CZECH_REPUBLIC      = 5,
        DANISH              = 6,
        FINNISH             = 7,
        FRENCH              = 8,
        GERMAN              = 9,
        GREEK               = 10,
        HEBREW              = 11,
        HUNGARY             = 12,
        INTERNATIONAL_ISO   = 13,
        ITALIAN             = 14,
        JAPAN_KATAKANA      = 15,
        KOREAN              = 16,
        LATIN_AMERICAN      = 17,
        NETHERLANDS_DUTCH   = 18,
        NORWEGIAN           = 19,
        PERSIAN_FARSI       = 20,
        POLAND              = 21,
        PORTUGUESE          = 22,
        RUSSIA              = 23,
        SLOVAKIA            = 24,
        SPANISH             = 25,
        SWEDISH             = 26,
        SWISS_FRENCH        = 27,
        SWISS_GERMAN        = 28,
        SWITZERLAND         = 29,
        TAIWAN              = 30,
        TURKISH_Q           = 31,
        UK                  = 32,
        US                  = 33,
        YUGOSLAVIA          = 34,
        /// <summary>
        /// The values run without gaps, so a new code belongs after 35; reordering members would
        /// change the byte written for existing names.
        /// </summary>
        TURKISH_F           = 35,
    }
}
