/*
 * Pairs an Encoding with text for selection lists; without explicit text the label is the
 * encoding's upper-cased BodyName, which ToString returns.
 */
using System.Text;

namespace fenlaNex.Connect.GDT.BL.Common.Configuration
{
    public class EncodingSelectionItem
    {
        public Encoding Encoding { get; private set; }
        public string DisplayValue { get; set; }

        public EncodingSelectionItem(Encoding encoding, string displayValue = null)
        {
            Encoding = encoding;
            DisplayValue = displayValue ?? encoding.BodyName.ToUpper();
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
