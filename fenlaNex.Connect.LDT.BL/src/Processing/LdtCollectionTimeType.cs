namespace fenlaNex.Connect.LDT.BL.Processing
{
    /// <summary>
    /// Die möglichen Typen im FK1205010000000
    /// Alle False = 0
    /// CurrentDate_ddMMyyyy = 1,
    /// CurrentDate_yyyyMMdd = 2,
    /// CurrentTime = 3,
    /// CollectionDate_ddMMyyyy = 4,
    /// CollectionTime = 5,
    /// TakingDate_ddMMyyyy = 6,
    /// TakingDate_yyyyMMdd = 7,
    /// TakingTime = 8
    /// </summary>
    public enum LdtCollectionTimeType
    {
        /// <summary>
        /// The configuration stores the integer, so members must stay in the order listed above,
        /// with None as 0.
        /// </summary>
        None,
        CurrentDate_ddMMyyyy,
        CurrentDate_yyyyMMdd,
        CurrentTime,
        CollectionDate_ddMMyyyy,
        CollectionTime,
        TakingDate_ddMMyyyy,
        TakingDate_yyyyMMdd,
        TakingTime
    }
}
