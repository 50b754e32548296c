/*
 * Billing categories of an order, numbered 1 to 11 plus Cancelled.
 */
namespace fenlaNex.Core.Common
{
    public enum BillingInformation
    {
        GkvLaboratorySpecialist = 1,
        GkvCollaborativeLaboratory = 2,
        PkvLaboratorySpecialist = 3,
        PkvCollaborativeLaboratory = 4,
        SelectiveContract = 5,
        Igel = 6,
        OtherCostTakeover = 7,
        Asv = 8,
        GkvLaboratorySpecialistPreventive = 9,
        GkvCollaborativeLaboratoryPreventive = 10,
        NoAllocation = 11,
        /// <summary>
        /// Cancelled sits at 99, apart from the running numbers, and no member is zero, so a
        /// default value matches no category.
        /// </summary>
        Cancelled = 99
    }
}
