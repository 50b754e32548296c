/*
 * Stored in configuration as its integer value, so member order matters; the default is Iso8859_1.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtCharacterSet
    {
        Ascii,
        Ibm,
        Iso8859_1,
        Iso8859_15
    }
}
