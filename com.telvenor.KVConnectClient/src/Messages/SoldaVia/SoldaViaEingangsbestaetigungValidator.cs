/*
 * Checks a SoldaVia acknowledgment for its service identifier, subject, sender system and
 * in-reply-to reference, using the same SoldaViaConstants as the message itself.
 */
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	using Validate;
	
	public class SoldaViaEingangsbestaetigungValidator : MessageValidator
	{
		public  SoldaViaEingangsbestaetigungValidator()
		{
			RegisterValidator(new DienstkennungValidator(SoldaViaConstants.KVC_DK_SOLDAVIA_QUITTUNG_V1_0));
			RegisterValidator( new SubjectValidator( SoldaViaConstants.SUBJECT_SOLDAVIA_QUITTUNG ) );
			RegisterValidator( new SenderSystemValidator() );
			RegisterValidator( new InReplyToValidator() );
		}
	}
}
