/*
 * Request asking a lab to send all current results. It asks for an MDN, and when the text passes
 * through KVCStringReplacer, both "#Absender#" placeholders become the message's From address.
 */
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundTrigger : Message, ITextSupport
    {
        public override string Anwendung
        {
            get
            {
                return "LDT-Befund";
            }
        }

        public string Text { get; set; }

        public LaborBefundTrigger(): base()
        {
            Subject = "LDT-Laborbefund-Befundabruf";
            Dienstkennung = "LDT-Befund;Trigger;V1.0";
            Text = "Dies ist ein Befundabruf fuer: #Absender#\n" +
                "Bitte versenden Sie alle aktuell vorliegenden Befunde an: #Absender#\n";
            RequestMDN = true;
        }
    }
}
