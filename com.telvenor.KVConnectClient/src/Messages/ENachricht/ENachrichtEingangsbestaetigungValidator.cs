/*
 * Checks an eNachricht acknowledgment for its service identifier, subject, sender system and
 * in-reply-to reference. The literals equal the ENachrichtConstants values, so both must change
 * together.
 */
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	using Validate;
	
	public class ENachrichtEingangsbestaetigungValidator : MessageValidator
	{
		public  ENachrichtEingangsbestaetigungValidator()
		{
			RegisterValidator( new DienstkennungValidator( "eNachricht;Eingangsbestaetigung;V2.0" ) );
			RegisterValidator( new SubjectValidator( "eNachricht-Eingangsbestaetigung" ) );
			RegisterValidator( new SenderSystemValidator() );
			RegisterValidator( new InReplyToValidator() );
		}
	}
}
