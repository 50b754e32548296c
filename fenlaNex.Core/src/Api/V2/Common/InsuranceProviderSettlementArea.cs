/*
 * Lists insurance provider settlement areas, numbered implicitly from zero, so reordering members
 * changes their numeric values.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum InsuranceProviderSettlementArea
    {
        KBA,
        DA,
        DS,
        MS,
        PENDEK,
        SNDEK,
        FZ,
        D,
        U,
        R,
        H,
        AO,
        AOP,
        WBAP
    }

}
