/*
 * Document kinds handled by the system, each with a display name looked up in Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Document
{
    public enum DocumentType
    {
        /// <summary>
        /// Unknown is zero, the value of an unset document type.
        /// </summary>
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        /// <summary>
        /// Several resource keys differ from member names; OrderForm shows as OrderDocument and
        /// Offer as CostEstimate, so renaming a member leaves its label unchanged.
        /// </summary>
        [Display(Name = nameof(Resources.OrderDocument), ResourceType = typeof(Resources))]
        OrderForm = 1,

        [Display(Name = nameof(Resources.LabelForMaterial), ResourceType = typeof(Resources))]
        Label = 2,

        [Display(Name = nameof(Resources.LabelForOrder), ResourceType = typeof(Resources))]
        OrderLabel = 3,

        [Display(Name = nameof(Resources.CumulativeReport), ResourceType = typeof(Resources))]
        CumulativReport = 4,

        [Display(Name = nameof(Resources.AdditionalDocumentForOrderEntry), ResourceType = typeof(Resources))]
        AdditionalDocument = 5,

        /// <summary>
        /// AdditionalLabel takes its label from LabelForOwnPurpose, and ZPasLabel below from
        /// LabelForPatientInformation.
        /// </summary>
        [Display(Name = nameof(Resources.LabelForOwnPurpose), ResourceType = typeof(Resources))]
        AdditionalLabel = 6,

        [Display(Name = nameof(Resources.ShippingList), ResourceType = typeof(Resources))]
        ShippingList = 7,

        [Display(Name = nameof(Resources.CostEstimate), ResourceType = typeof(Resources))]
        Offer = 8,

        [Display(Name = nameof(Resources.UserInformation), ResourceType = typeof(Resources))]
        PatientUserDocument = 9,

        [Display(Name = nameof(Resources.LabelForPatientInformation), ResourceType = typeof(Resources))]
        ZPasLabel = 10,

        [Display(Name = nameof(Resources.CancellationDocument), ResourceType = typeof(Resources))]
        CancellationDocument = 11,
        
        /// <summary>
        /// Values run 0 to 12 without gaps, and stored numbers depend on each one staying fixed.
        /// </summary>
        [Display(Name = nameof(Resources.ListLabelPrinterDefinitionFile), ResourceType = typeof(Resources))]
        ListLabelPrinterDefinitionFile = 12
    }
}
