/*
 * Shared base of the LDT status replies: a fixed application "LDT-Befund", a body text and the
 * answered message's id, with no MDN requested.
 */
namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class AbstractLaborBefundStatus : Message, ITextSupport, IOriginalMessageIdSupport
    {
        public override string Anwendung
        {
            get
            {
                return "LDT-Befund";
            }
        }

        public string Text { get; set; }

        public string OriginalMessageId { get; set; }

        public AbstractLaborBefundStatus() : base()
        {
            RequestMDN = false;
        }
    }
}
