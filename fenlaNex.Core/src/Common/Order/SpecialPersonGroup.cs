/*
 * Enumerates special person groups with sparse numbers; 1 to 3 and 5 name no member.
 */
namespace fenlaNex.Core.Common.Order
{
    public enum SpecialPersonGroup
    {
        Unknown = 0,
        SozialhilfeEmpfaenger = 4,
        Bvg = 6,
        Sva = 7,
        SvaPauschal = 8,
        Asylbewerber = 9
    }

}
