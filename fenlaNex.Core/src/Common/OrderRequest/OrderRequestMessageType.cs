/*
 * Enumerates message types Info (0, the default), Warning and Error in rising numeric order.
 */
namespace fenlaNex.Core.Common.OrderRequest
{
    public enum OrderRequestMessageType
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }
}
