/*
 * Date and time sources; unparsable settings fall back to None, or to CurrentDate_yyyyMMdd for
 * field 9103.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum LdtCollectionTimeType
    {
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
