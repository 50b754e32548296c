/*
 * Holds the shared string constants for the MIME layer: three custom header names, a receipt
 * default text with two placeholders, and a service-identifier fragment for receipts.
 */
namespace com.telvenor.KVConnectClient.Mime
{
    public class KVCConstants
    {
        public const string HKEY_KVC_SEGMENT = "X-KVC-Segment";
        public const string HKEY_KVC_DIENSTKENNUNG = "X-KVC-Dienstkennung";
        public const string HKEY_KVC_SENDERSYSTEM = "X-KVC-Sendersystem";

        public const string MDN_REPLACE_ANWENDUNG = "<ANWENDUNG>";
        public const string MDN_REPLACE_EMPF = "<EMPFAENGER>";
        /// <summary>
        /// The text contains MDN_REPLACE_ANWENDUNG and MDN_REPLACE_EMPF verbatim, so a plain string
        /// replace on those two keys fills it in.
        /// </summary>
        public const string MDN_DEFAULT_TEXT = "Dies ist eine Eingangsbestaetigung fuer eine <ANWENDUNG>, die Sie an folgenden\n" +
"Empfaenger gesendet haben: <EMPFAENGER>\n" +
"Beachten Sie: Diese Eingangsbestaetigung sagt nur aus, dass die Nachricht vom\n" +
"System des Empfaengers abgeholt wurde. Es gibt keine Garantie, dass der\n" +
"Empfaenger die Nachrichteninhalte gelesen hat.";
        public const string KVC_DIENSTKENNUNG_PART_MDN = "Eingangsbestaetigung";
    }
}
