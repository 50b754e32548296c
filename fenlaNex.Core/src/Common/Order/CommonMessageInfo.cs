/*
 * Validation message with text, a Warning or Error state and one of three message kinds.
 */
namespace fenlaNex.Core.Common.Order
{
	public class CommonMessageInfo
	{
		public string Content { get; set; }

		public StateEnum State { get; set; }

		public TypeEnum Type { get; set; }

		public enum StateEnum
		{
			Warning,
			Error
		}

		public enum TypeEnum
		{
			KbvRestrictedEntitlement,
			KbvZip,
			InsuranceIdent
		}
	}
}
