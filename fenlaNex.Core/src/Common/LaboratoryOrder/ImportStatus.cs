/*
 * Order import progress: NotImported is zero, Partial one and Complete two.
 */
namespace fenlaNex.Core.Common.LaboratoryOrder
{
    public enum ImportStatus
    {
        NotImported = 0,
        Partial = 1,
        Complete = 2
    }
}
