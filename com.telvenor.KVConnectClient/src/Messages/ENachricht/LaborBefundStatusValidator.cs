/*
 * Validators for the three LDT result status replies. The shared base registers the identifier,
 * sender and in-reply-to checks, and each subclass adds only its own subject.
 */
using MimeKit;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
	using Validate;

	/// <summary>
	/// Its constructor runs before each subclass constructor, so the shared checks are registered
	/// ahead of the subject check.
	/// </summary>
	public abstract class AbstractLaborBefundStatusValidator : MessageValidator
	{
		public AbstractLaborBefundStatusValidator() : base() 
		{
			RegisterValidator(new DienstkennungValidator("LDT-Befund;Status;V1.0"));
			RegisterValidator(new SenderSystemValidator());
			RegisterValidator(new InReplyToValidator());
		}
	}

	/// <summary>
	/// Its subject matches LDT3Constants.SUBJECT_LDT_LABORBEFUND_STATUS_3.
	/// </summary>
	public class LaborBefundStatus3Validator : AbstractLaborBefundStatusValidator
	{
		public LaborBefundStatus3Validator () : base()
		{
			RegisterValidator(new SubjectValidator("LDT-Laborbefund-Status-Sendung-in-Arbeit"));
		}
	}

	/// <summary>
	/// Its subject matches SUBJECT_LDT_LABORBEFUND_STATUS_2.
	/// </summary>
	public class LaborBefundStatus2Validator : AbstractLaborBefundStatusValidator
	{
		public LaborBefundStatus2Validator () : base()
		{
			RegisterValidator(new SubjectValidator("LDT-Laborbefund-Status-keine-Sendung-vorhanden"));
		}
	}

	/// <summary>
	/// Its subject matches SUBJECT_LDT_LABORBEFUND_STATUS_1.
	/// </summary>
	public class LaborBefundStatus1Validator : AbstractLaborBefundStatusValidator
	{
		public LaborBefundStatus1Validator () : base()
		{
			RegisterValidator(new SubjectValidator("LDT-Laborbefund-Status-nicht-unterstuetzt"));
		}
	}
}
