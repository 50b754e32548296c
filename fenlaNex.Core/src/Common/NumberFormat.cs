/*
 * Number formatting choice: Default as zero, then four combinations of decimal separator and
 * thousand separator.
 */
namespace fenlaNex.Core.Common
{
    public enum NumberFormat
    {
        Default = 0,
        DecimalCommaNoThousandSeparator = 1,
        DecimalCommaWithThousandSeparator = 2,
        DecimalPointNoThousandSeparator = 3,
        DecimalPointWithThousandSeparator = 4
    }
}
