/*
 * Either IgnoreField or the order of date components: year-month-day or day-month-year.
 */
namespace fenlaNex.Connect.GDT.BL.Processing
{
    public enum GdtDateTimeFormatOfField
    {
        IgnoreField,
        YearMonthDay,
        DayMonthYear,
    }
}
