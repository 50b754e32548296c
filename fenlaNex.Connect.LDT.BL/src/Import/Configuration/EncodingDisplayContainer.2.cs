/*
 * Pairs an Encoding with the text shown for it in a selection list. When no display text is given,
 * it uses the encoding's BodyName in upper case, and ToString returns that text.
 */
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Import.Configuration
{
    public class EncodingDisplayContainer
    {
        public Encoding Encoding { get; private set; }
        public string DisplayValue { get; set; }

        public EncodingDisplayContainer(Encoding encoding, string displayValue = null)
        {
            this.Encoding = encoding;
            this.DisplayValue = displayValue ?? encoding.BodyName.ToString().ToUpper();
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
