/*
 * Marks an LDT attachment as the lab result file by reporting the description "LDT-Labor-Befund",
 * the string that LaborBefundLieferungValidator registers.
 */
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class BefundLDT: LDTAttachment
    {
        public override string Description
        {
            get 
            {
                return "LDT-Labor-Befund";
            }
        }

        public BefundLDT(string filename) : base(filename)
        {
        }

        public BefundLDT(string filename, byte[] content) : base(filename, content)
        {
        }
    }
}
