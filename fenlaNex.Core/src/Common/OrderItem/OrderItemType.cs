/*
 * Enumerates kinds of order item, 0 to 6, with Unknown as the default.
 */
namespace fenlaNex.Core.Common.OrderItem
{
    public enum OrderItemType
    {
        Unknown = 0,
        AdditionalDocument = 1,
        Form = 2,
        OrderLabel = 3,
        Material = 4,
        AdditionalLabel = 5,
        ZpasDocument = 6
    }
}
