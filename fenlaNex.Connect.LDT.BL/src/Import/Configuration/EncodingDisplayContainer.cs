/*
 * Pairs an Encoding with the text shown for it, so that encoding lists show readable names.
 */
using System;
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Import.Configuration
{
    public class EncodingDisplayContainer
    {
        public Encoding Encoding { get; private set; }

        public string DisplayValue { get; set; }

        public EncodingDisplayContainer(Encoding encoding, string displayValue = null)
        {
            Encoding = encoding;
            // Without a display value, the upper-cased BodyName is used; for example, utf-8
            // becomes UTF-8.
            DisplayValue = displayValue ?? encoding.BodyName.ToUpper();
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
