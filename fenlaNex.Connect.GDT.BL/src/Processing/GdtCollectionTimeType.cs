/*
 * Date and time sources; the export lists label None as writing no GDT entry.
 */
namespace fenlaNex.Connect.GDT.BL.Processing
{
    public enum GdtCollectionTimeType
    {
        None,
        CurrentDate,
        CurrentTime,
        CollectionDate,
        CollectionTime,
        TakingDate,
        TakingTime,
    }
}
