/*
 * Checks an LDT result request (Befundabruf) for its service identifier, sender system and
 * subject. These equal the LDT3Constants TRIGGER values.
 */
using MimeKit;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	using Validate;
	
	public class LaborBefundTriggerValidator : MessageValidator
	{
		public LaborBefundTriggerValidator() : base() 
		{
			RegisterValidator(new DienstkennungValidator("LDT-Befund;Trigger;V1.0"));
			RegisterValidator(new SenderSystemValidator());
			RegisterValidator(new SubjectValidator("LDT-Laborbefund-Befundabruf"));
		}
	}
}
