/*
 * Insurance types for order preparation; Unknown is the zero default.
 */
namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    public enum OrderPrepareInsuranceType
    {
        Unknown = 0,
        Member = 1,
        FamilyInsurance = 2,
        Pensioneer = 3
    }
}
