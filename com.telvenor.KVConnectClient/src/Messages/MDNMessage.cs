/*
 * Base for receipt confirmations. It carries the id of the confirmed message and a default German
 * body whose <ANWENDUNG> and <EMPFAENGER> placeholders KVCStringReplacer fills from the
 * application name and To address. MDNMessageCreator turns it into a disposition-notification
 * report.
 */
namespace com.telvenor.KVConnectClient.Messages
{
    public abstract class MDNMessage : Message, ITextSupport, IOriginalMessageIdSupport
    {
        public string OriginalMessageId { get; set; }

        public string Text { get; set; }

        public MDNMessage()
        {
            Text = "Dies ist eine Eingangsbestaetigung fuer eine <ANWENDUNG>, die Sie an folgenden\n"+
                    "Empfaenger gesendet haben: <EMPFAENGER>\n"+
                    "Beachten Sie: Diese Eingangsbestaetigung sagt nur aus, dass die Nachricht vom\n"+
                    "System des Empfaengers abgeholt wurde. Es gibt keine Garantie, dass der\n"+
                    "Empfaenger die Nachrichteninhalte gelesen hat.";
        }
    }
}
