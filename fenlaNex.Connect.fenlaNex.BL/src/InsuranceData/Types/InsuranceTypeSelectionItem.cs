/*
 * Pairs an order-prepare insurance type with display text; ToString prefers the text and falls
 * back to the enum name when the text is null, as AccountTypeSelectionItem does.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types
{
    public class InsuranceTypeSelectionItem
    {
        public OrderPrepareInsuranceType InsuranceType { get; set; }
        public string Description { get; set; }

        public InsuranceTypeSelectionItem(
            OrderPrepareInsuranceType insuranceType,
            string description)
        {
            InsuranceType = insuranceType;
            Description = description;
        }

        public override string ToString()
        {
            return Description ?? InsuranceType.ToString();
        }
    }
}
