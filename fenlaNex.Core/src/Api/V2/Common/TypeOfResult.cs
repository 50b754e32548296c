/*
 * Result kinds; Unknown is zero and the later members count up from one.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum TypeOfResult
    {
        Unknown = 0,
        Specialist,
        CollaborativeLaboratory,
        Microbiology
    }
}
