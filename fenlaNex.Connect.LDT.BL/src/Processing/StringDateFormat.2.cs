/*
 * Two date orders; an unset value is DayMonthYear, the zero member.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum StringDateFormat
    {
        DayMonthYear,
        YearMonthDay
    }
}
