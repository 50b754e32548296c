/*
 * Defines the receipt confirmation for LDT lab results and the validator that checks it. The
 * message's constructor sets the same Dienstkennung and subject that the validator registers, so a
 * message built here carries exactly the configured values. Changing one side without the other
 * breaks that match.
 */
using com.telvenor.KVConnectClient.Validate;

namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundEingangsbestaetigungValidator : MessageValidator
    {
        public LaborBefundEingangsbestaetigungValidator() : base()
        {
            RegisterValidator(new DienstkennungValidator("LDT-Befund;Eingangsbestaetigung;V1.0"));
            RegisterValidator(new SenderSystemValidator());
            RegisterValidator(new InReplyToValidator());
            RegisterValidator(new SubjectValidator("LDT-Laborbefund-Eingangsbestaetigung"));
       
        }
    }

    public class LaborBefundEingangsbestaetigung : MDNMessage
    {

        public override string Anwendung
        {
            get
            {
                return "LDT-Befund";
            }
        }

        public LaborBefundEingangsbestaetigung() : base()
        {
            Subject = "LDT-Laborbefund-Eingangsbestaetigung";
            Dienstkennung = "LDT-Befund;Eingangsbestaetigung;V1.0";
        }
    }
}
