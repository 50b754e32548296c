/*
 * Enumerates settlement types 0 to 24 without gaps and without Flags, so each value is exactly one
 * type. Values do not line up with SettlementTypeOptionsMask: HealthInsuranceLg is 3 here but 1
 * there, so values cannot be cast between the two.
 */
namespace fenlaNex.Core.Common.Request
{
    public enum SettlementType
    {
        Unknown = 0,
        PrivateLg = 1,
        PrivateGoae = 2,
        HealthInsuranceLg = 3,
        HzvContractComplexService = 4,
        HealthInsuranceEbm = 5,
        CollectiveInvoice = 6,
        IgelInPrivateLg = 7,
        Igel = 8,
        IgelPvs = 9,
        MibiPanelPatient = 10,
        MibiPrivatePatient = 11,
        MibiSender = 12,
        MibiOtherInvoiceRecipient = 13,
        HealthInsuranceEbmPreventive = 14,
        HealthInsuranceEbmPattern6 = 15,
        HealthInsuranceEbmPattern39 = 16,
        MibiIgel = 17,
        MiBiIgelPVS = 18,
        PathoPanelPatient = 19,
        PathoPrivatePatient = 20,
        PathoSender = 21,
        PathoOtherInvoiceRecipient = 22,
        PathoIgel = 23,
        PathoIgelPVS = 24,
    }
}
