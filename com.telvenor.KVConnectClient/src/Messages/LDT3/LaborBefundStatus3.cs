/*
 * Status reply saying that result data is ready and sending starts immediately. KVCStringReplacer
 * turns "#Absender#" into the From address. Only the subject and text differ from the other status
 * replies.
 */
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundStatus3 : AbstractLaborBefundStatus
    {
        public LaborBefundStatus3() : base()
        {
            Subject = "LDT-Laborbefund-Status-Sendung-in-Arbeit";
            Dienstkennung = "LDT-Befund;Status;V1.0";
            Text = "Dies ist die Status-Nachricht fuer eine Befundabruf-Nachricht, die Sie an folgenden\n" +
                              "Empfaenger gesendet haben: #Absender#\n" +
                              "Es liegen aktuell Befunddaten für den Versand vor. Der Versand beginnt unmittelbar.\n";
        }
    }
}
