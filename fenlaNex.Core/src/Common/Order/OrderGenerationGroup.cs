/*
 * Groups an order by form, settlement type, collective invoice type and laboratory, with value
 * equality over those keys plus the order id. Instances can be built empty and filled through
 * setters, as SOAP needs, or built with all keys at once. DisplayName takes no part in equality.
 */
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Core.Common.Order
{
	public class OrderGenerationGroup
	{
		/// <summary>
		/// This parameter-less constructor is required for sending a list of instances over a SOAP interface like the exchange interface.
		/// </summary>
		public OrderGenerationGroup() {}

		public OrderGenerationGroup(int orderId,
			int? formId,
			SettlementType? settlementType,
			int? collectiveInvoiceTypeId,
			int? laboratoryId)
		{
			this.OrderId = orderId;
			this.FormId = formId;
			this.SettlementType = settlementType;
			this.CollectiveInvoiceTypeId = collectiveInvoiceTypeId;
			this.LaboratoryId = laboratoryId;
		}

		public string DisplayName { get; set; }

		public int? FormId { get; set; }

		public SettlementType? SettlementType { get; set; }

		public int? CollectiveInvoiceTypeId { get; set; }

		public int? LaboratoryId { get; set; }

		public int OrderId { get; set; }

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (this == obj)
				return true;

			var other = obj as OrderGenerationGroup;
			return other != null && other.OrderId == this.OrderId
				&& other.FormId == this.FormId
				&& other.SettlementType == this.SettlementType
				&& other.CollectiveInvoiceTypeId == this.CollectiveInvoiceTypeId
				&& other.LaboratoryId == this.LaboratoryId;
		}

		/// <summary>
		/// Mixes FormId, SettlementType and CollectiveInvoiceTypeId with multiplier 397; groups
		/// that Equals treats as equal share these values, so their hashes match.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = this.FormId ?? 0;
				hashCode = (hashCode * 397) ^ this.SettlementType?.GetHashCode() ?? 0;
				hashCode = (hashCode * 397) ^ this.CollectiveInvoiceTypeId ?? 0;
				return hashCode;
			}
		}
	}
}
