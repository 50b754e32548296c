/*
 * Order status values: Unknown as zero, then New through Archived at 1 to 7.
 */
namespace fenlaNex.Core.Common.Order
{
    public enum CurrentOrderStatus
    {
        Unknown = 0,
        New = 1,
        Open = 2,
        Approved = 3,
        Sent = 4,
        Done = 5,
        Cancelled = 6,
        Archived = 7
    }
}
