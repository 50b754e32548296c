/*
 * Roles a person can take, each labelled through a Resources key prefixed PersonStatus_.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common
{
    public enum PersonStatus
    {
        /// <summary>
        /// Numbering starts at one, so the zero default of this enum matches no role.
        /// </summary>
        [Display(Name = nameof(Resources.PersonStatus_FirstInducer), ResourceType = typeof(Resources))]
        FirstInducer = 1,

        [Display(Name = nameof(Resources.PersonStatus_SenderDoctor), ResourceType = typeof(Resources))]
        SenderDoctor = 2,

        [Display(Name = nameof(Resources.PersonStatus_SenderOther), ResourceType = typeof(Resources))]
        SenderOther = 3,

        [Display(Name = nameof(Resources.PersonStatus_Insurant), ResourceType = typeof(Resources))]
        Insurant = 4,

        [Display(Name = nameof(Resources.PersonStatus_InvoiceRecipient), ResourceType = typeof(Resources))]
        InvoiceRecipient = 5,

        [Display(Name = nameof(Resources.PersonStatus_Representative), ResourceType = typeof(Resources))]
        Representative = 6,

        /// <summary>
        /// Every member has an explicit value, so reordering the declarations does not change
        /// stored numbers.
        /// </summary>
        [Display(Name = nameof(Resources.PersonStatus_LaboratoryDoctor), ResourceType = typeof(Resources))]
        LaboratoryDoctor = 7,

        [Display(Name = nameof(Resources.PersonStatus_ServiceProvider), ResourceType = typeof(Resources))]
        ServiceProvider = 8,

        [Display(Name = nameof(Resources.PersonStatus_SoftwareResponsible), ResourceType = typeof(Resources))]
        SoftwareResponsible = 9,

        [Display(Name = nameof(Resources.PersonStatus_AdditionalResultRecipient), ResourceType = typeof(Resources))]
        AdditionalResultRecipient = 10,

        [Display(Name = nameof(Resources.PersonStatus_Owner), ResourceType = typeof(Resources))]
        Owner = 11,

        /// <summary>
        /// Patient is 12 and Remitter is 14; no member has the value 13, so a stored 13 has no
        /// name, though a cast still accepts it and Enum.IsDefined returns false for it.
        /// </summary>
        [Display(Name = nameof(Resources.PersonStatus_Patient), ResourceType = typeof(Resources))]
        Patient = 12,

        [Display(Name = nameof(Resources.PersonStatus_Remitter), ResourceType = typeof(Resources))]
        Remitter = 14,

        [Display(Name = nameof(Resources.PersonStatus_GovernmentInstitution), ResourceType = typeof(Resources))]
        GovernmentInstitution = 15,

        [Display(Name = nameof(Resources.PersonStatus_OtherLegalPerson), ResourceType = typeof(Resources))]
        OtherLegalPerson = 16,

        /// <summary>
        /// OtherMedicalInstitution, at 17, is the highest value.
        /// </summary>
        [Display(Name = nameof(Resources.PersonStatus_OtherMedicalInstitution), ResourceType = typeof(Resources))]
        OtherMedicalInstitution = 17,
    }
}
