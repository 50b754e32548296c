/*
 * Condition that ends subsequent requests; Time is zero and NoLimitation is three.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum SubsequentRequestStopType
    {
        Time = 0,
        ReceiptScanPerSample = 1,
        ReceiptScanPerOrder = 2,
        NoLimitation = 3
    }
}
