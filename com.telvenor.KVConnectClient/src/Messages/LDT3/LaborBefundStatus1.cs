/*
 * Status reply saying that result retrieval is not supported. KVCStringReplacer turns "#Absender#"
 * into the message's From address. It shares its Dienstkennung with the other status replies.
 */
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundStatus1 : AbstractLaborBefundStatus
    {
        public LaborBefundStatus1() : base()
        {
            Subject = "LDT-Laborbefund-Status-nicht-unterstuetzt";
            Dienstkennung = "LDT-Befund;Status;V1.0";
            Text = "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\n" +
                              "Empfaenger gesendet haben: #Absender#\nDie Funktion \"Befund-Abruf\" wird nicht untersützt!\n";
        }
    }
}
