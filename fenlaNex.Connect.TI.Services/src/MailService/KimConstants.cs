/*
 * Fixed semicolon-separated identifier strings with three fields each, the last field a version
 * such as V1.2.
 */
namespace fenlaNex.Connect.TI.Services.MailService
{

    public static class KimConstants
    {
        public const string KimServiceIdentifier_ValraRo = @"SoldaVia;Lieferung;V1.0";
        public const string KimServiceIdentifier_eArztBrief = @"Arztbrief;VHitG-Versand;V1.2";
    }
}
