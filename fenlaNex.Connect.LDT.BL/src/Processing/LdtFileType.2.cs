/*
 * Five file kinds; an unset value is Endbefund, the zero member.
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
