/*
 * Lists eight job kinds: a Get and a Send for each of four message kinds.
 */
namespace fenlaNex.Connect.KVConnect.BL.Models
{
    public enum JobTypes
    {
        GetLdtBefund,
        SendLdtBefund,
        GetLdtAuftrag,
        SendLdtAuftrag,
        GetSoldaVia,
        SendSoldaVia,
        GetENachricht,
        SendENachricht
    }
}
