/*
 * Positions for static fields; the raw-line fallback puts every field in Footer.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtFieldPosition
    {
        Header,
        Satzart8218,
        Footer
    }
}
