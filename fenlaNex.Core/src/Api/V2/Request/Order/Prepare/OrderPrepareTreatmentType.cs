/*
 * Lists the treatment kinds an order preparation request can carry, with Unknown as the zero
 * default.
 */
namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    public enum OrderPrepareTreatmentType
    {
        Unknown = 0,
        Curative = 1,
        Preventive = 2,
        Abortion = 3,
        EvidenceMedicalTreatment = 4
    }
}
