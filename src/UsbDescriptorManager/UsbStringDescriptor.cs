/*
 * Holds the manufacturer, product and serial number texts and turns them into three C source
 * lines, each declaring a const char_t pointer set to one string literal. The properties only
 * store and return their values, and ToString reads the backing fields when it is called, so the
 * output shows the latest assignments.
 */
using System;
using System.ComponentModel;

namespace UsbDescriptorManager
{
    public class UsbStringDescriptor
    {
        //###########################################################################
        // PRIVATE variables
        //...........................................................................
        /// <summary>
        /// protect private MANUFACTURESTRING variable
        /// </summary>
        private string _ManufactureString;
        /// <summary>
        /// protect private PRODUCTSTRING variable
        /// </summary>
        private string _ProductString;
        /// <summary>
        /// protect private SERIALNUMBERSTRING variable
        /// </summary>
        private string _SerialnumberString;

        //###########################################################################
        // PUBLIC variables
        //...........................................................................
        [Category("String Descriptor")]
        [Description("Manufacture")]
        public string ManufactureString
        {
            get { return _ManufactureString; }
            set { _ManufactureString = value; }
        }

        [Category("String Descriptor")]
        [Description("Product")]
        public string ProductString
        {
            get { return _ProductString; }
            set { _ProductString = value; }
        }

        [Category("String Descriptor")]
        [Description("Serial Number")]
        public string SerialnumberString
        {
            get { return _SerialnumberString; }
            set { _SerialnumberString = value; }
        }

        /// <summary>
        /// Each line ends with CRLF, and each value goes between the quotes exactly as stored; a
        /// null value gives an empty literal, because C# concatenation treats null as an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string tString = "";

            // The output order is fixed: manufacturer, then product, then serial number, whatever
            // order the properties were set in.
            tString += "const char_t* pcManufacturerStringDescriptor = \"" + _ManufactureString + "\";\r\n";
            tString += "const char_t* pcProductStringDescriptor = \"" + _ProductString + "\";\r\n";
            tString += "const char_t* pcSerialnumberStringDescriptor = \"" + _SerialnumberString + "\";\r\n";

            return tString;
        }
    }
}
