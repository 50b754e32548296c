/*
 * Checks a SoldaVia delivery for PDF attachment count and descriptions, the service identifier,
 * the sender system and the subject.
 */
using MimeKit;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	using Validate;
	/// <summary>
	/// Validator Lieferung SoldaVia
	/// </summary>
	public class SoldaViaLieferungValidator : MessageValidator
	{
		public  SoldaViaLieferungValidator()
		{
			// Requires at least one attachment of type application/pdf.
			RegisterValidator( new AttachmentCountValidator( 1, -1, "application/pdf" ) );
			// A PDF's content description must be one of the three form names, which are the
			// defaults set by Muster06, Muster10 and Muster10A.
			RegisterValidator(new AttachmentContentDescriptionValidator(new[] { SoldaViaConstants.CD_SOLDAVIA_MUSTER_06, SoldaViaConstants.CD_SOLDAVIA_MUSTER_10, SoldaViaConstants.CD_SOLDAVIA_MUSTER_10A }, "application/pdf", 0, 0));
			RegisterValidator(new DienstkennungValidator(SoldaViaConstants.KVC_DK_SOLDAVIA_LIEFERUNG_V1_0));
			RegisterValidator( new SenderSystemValidator() );
			RegisterValidator(new SubjectValidator(SoldaViaConstants.SUBJECT_SOLDAVIA_LIEFERUNG));
		}
	}
}
