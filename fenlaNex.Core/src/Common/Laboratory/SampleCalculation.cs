/*
 * How samples are counted: Unknown as zero, then PerForm or PerOrderNumber.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum SampleCalculation
    {
        Unknown = 0,
        PerForm = 1,
        PerOrderNumber = 2
    }
}
