/*
 * Pairs an order-prepare account type with optional display text; ToString shows the text when it
 * is set and otherwise the enum name, so selection lists can display items directly.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types
{
    public class AccountTypeSelectionItem
    {
        public OrderPrepareAccountType AccountType { get; set; }
        public string Description { get; set; }

        public AccountTypeSelectionItem(
            OrderPrepareAccountType accountType,
            string description = null)
        {
            AccountType = accountType;
            Description = description;
        }

        public override string ToString()
        {
            return Description ?? AccountType.ToString();
        }
    }
}
