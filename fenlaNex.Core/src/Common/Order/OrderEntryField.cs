/*
 * Enumerates order entry fields numbered 0 to 13 without gaps, each labelled via Display from
 * Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    // ReSharper disable InconsistentNaming
    public enum OrderEntryField
    {
        /// <summary>
        /// With no Unknown member, 0 is FeeRegulation, so an unassigned value of this type reads as
        /// FeeRegulation rather than as no field.
        /// </summary>
        [Display(Name = nameof(Resources.FeeRegulations), ResourceType = typeof(Resources))]
        FeeRegulation = 0,

        [Display(Name = nameof(Resources.BillingVknr), ResourceType = typeof(Resources))]
        BillingVknr = 1,

        [Display(Name = nameof(Resources.Diagnosis), ResourceType = typeof(Resources))]
        Diagnosis = 2,

        /// <summary>
        /// This member is field number 3 and is distinct from the KindOfInsurance enum in this
        /// namespace, whose values describe the insurance itself; PrivateTariff and TypeOfTreatment
        /// below share names with enums in the same way.
        /// </summary>
        [Display(Name = nameof(Resources.KindOfInsurance), ResourceType = typeof(Resources))]
        KindOfInsurance = 3,

        [Display(Name = nameof(Resources.PrivateTariff), ResourceType = typeof(Resources))]
        PrivateTariff = 4,

        /// <summary>
        /// Several members use differently named resource keys, for example InsuranceName shows
        /// Resources.Insurance and InsurantNumber shows Resources.InsurantNo, so searching the
        /// resources by member name misses them.
        /// </summary>
        [Display(Name = nameof(Resources.Insurance), ResourceType = typeof(Resources))]
        InsuranceName = 5,

        [Display(Name = nameof(Resources.InsuranceIdent), ResourceType = typeof(Resources))]
        InsuranceIdent = 6,

        [Display(Name = nameof(Resources.InsuranceProviderSettlementSection), ResourceType = typeof(Resources))]
        InsuranceProviderSettlementSection = 7,

        [Display(Name = nameof(Resources.InsuranceProviderSettlementArea), ResourceType = typeof(Resources))]
        InsuranceProviderSettlementArea = 8,

        [Display(Name = nameof(Resources.TypeOfTreatment), ResourceType = typeof(Resources))]
        TypeOfTreatment = 9,

        [Display(Name = nameof(Resources.InvoiceRecipient), ResourceType = typeof(Resources))]
        InvoiceRecipient = 10,

        [Display(Name = nameof(Resources.InsurantNo), ResourceType = typeof(Resources))]
        InsurantNumber = 11,

        [Display(Name = nameof(Resources.InsurantIdent), ResourceType = typeof(Resources))]
        InsurantId = 12,

        [Display(Name = nameof(Resources.ClinicalData), ResourceType = typeof(Resources))]
        ClinicalData = 13
    }
    // ReSharper restore InconsistentNaming
    // ReSharper restore UnusedMember.Global
}
