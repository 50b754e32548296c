namespace fenlaNex.Connect.LDT.BL.Processing
{
    /// <summary>
    /// The member order gives DayMonthYear the value 0 and YearMonthDay the value 1.
    /// </summary>
    public enum StringDateFormat
    {
        /// <summary>
        /// ddmmyyyy
        /// </summary>
        DayMonthYear,
        /// <summary>
        /// yyyymmdd
        /// </summary>
        YearMonthDay,
        /// <summary>
        /// yymm: year first, like YearMonthDay
        /// </summary>
        YearMonth = YearMonthDay
    }
}
