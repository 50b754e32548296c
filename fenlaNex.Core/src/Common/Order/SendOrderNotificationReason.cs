/*
 * Enumerates reasons for sending an order notification, from Unknown (0) to SubsequentRequest (7);
 * unlike the neighbouring enums it carries no Display labels.
 */
namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    public enum SendOrderNotificationReason
    {
        Unknown = 0,
        Save = 1,
        ApproveAndSend = 2,
        PrintAllBeforeFinalized = 3,
        PrintReceiptsBeforeFinalized = 4,
        PrintLabelsBeforeFinalized = 5,
        Cancel = 6,
        SubsequentRequest = 7
    }
    // ReSharper restore UnusedMember.Global
}
