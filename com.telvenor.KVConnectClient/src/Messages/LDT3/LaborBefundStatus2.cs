/*
 * Status reply saying that no result data is available. KVCStringReplacer turns "#Absender#" into
 * the From address. Only the subject and text differ from the other status replies.
 */
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundStatus2 : AbstractLaborBefundStatus
    {
        public LaborBefundStatus2() : base()
        {
            Subject = "LDT-Laborbefund-Status-keine-Sendung-vorhanden";
            Dienstkennung = "LDT-Befund;Status;V1.0";
            Text = "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\n" +
                              "Empfaenger gesendet haben: #Absender#\nEs liegen aktuell keine Befunddaten für den Versand vor.\n";
        }
    }
}
