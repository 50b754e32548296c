/*
 * Character sets for LDT output; the export configuration stores them by numeric position.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    using System.Text;

    public enum LdtCharacterSet
    {
        Ascii,
        Ibm,
        Iso8859_1,
        Iso8859_15
    }
}
