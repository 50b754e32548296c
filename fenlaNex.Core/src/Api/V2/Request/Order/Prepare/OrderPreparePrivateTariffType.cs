/*
 * Private tariff types for order preparation; Unknown is the zero default.
 */
namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    public enum OrderPreparePrivateTariffType
    {
        Unknown = 0,
        Private = 1,
        PostB = 2,
        KVB = 3
    }
}
