/*
 * Placement for static fields; fields read from raw lines are always placed in Footer.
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
