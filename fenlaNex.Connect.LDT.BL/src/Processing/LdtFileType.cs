/*
 * Five LDT file types, numbered 0 to 4 by declaration order.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtFileType
    {
        Endbefund,
        Teilbefund,
        VorlaeufigerBefund,
        ArchivBefund,
        Nachforderung
    }
}
