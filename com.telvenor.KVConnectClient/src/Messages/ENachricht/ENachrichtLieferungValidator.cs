/*
 * Checks an eNachricht delivery for its service identifier, sender system and subject
 * "eNachricht".
 */
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	using Validate;
	/// <summary>
	/// Validator Lieferung eNachricht
	/// </summary>
	public class ENachrichtLieferungValidator : MessageValidator
	{
		public  ENachrichtLieferungValidator()
		{
			RegisterValidator( new DienstkennungValidator( "eNachricht;Lieferung;V2.0" ) );
			RegisterValidator( new SenderSystemValidator() );
			RegisterValidator( new SubjectValidator( "eNachricht" ) );
		}
	}
}
