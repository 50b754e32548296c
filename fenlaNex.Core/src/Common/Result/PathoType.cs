/*
 * Signed scale around Unknown (0): negative values for low, positive for high.
 */
namespace fenlaNex.Core.Common.Result
{
    public enum PathoType
    {
        VeryLow = -2,
        Low = -1,
        Unknown = 0,
        High = 1,
        VeryHigh = 2
    }
}
