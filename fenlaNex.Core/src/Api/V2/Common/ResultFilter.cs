/*
 * Plain enum of result categories with explicit distinct values, not flags, so IResult takes a
 * sequence of them to combine filters.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum ResultFilter
    {
        None = 0,
        FinalResult = 1,
        PartialResult = 2,
        ArchiveResult = 3,
        PreliminaryFinding = 4,
        AdditionalDemand = 5,
        SpecialistResult = 6,
        CollaborativeLaboratoryResult = 7,
        MicrobiologyResult = 8,
        Archived = 9
    }
}
