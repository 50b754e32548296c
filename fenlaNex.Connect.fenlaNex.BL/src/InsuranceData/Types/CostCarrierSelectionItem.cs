/*
 * Pairs a cost-carrier code string with its display text; ToString returns the text and falls back
 * to the code only when the text is null.
 */
namespace fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types
{
    public class CostCarrierSelectionItem
    {
        public string CostCarrier { get; set; }
        public string Description { get; set; }

        public CostCarrierSelectionItem(
            string costCarrier,
            string description)
        {
            CostCarrier = costCarrier;
            Description = description;
        }

        public override string ToString()
        {
            return Description ?? CostCarrier;
        }
    }
}
