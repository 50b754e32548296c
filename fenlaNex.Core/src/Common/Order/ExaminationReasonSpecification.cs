/*
 * Enumerates examination reason specifications numbered 1 to 12, labelled through Display by
 * Resources keys prefixed ExaminationReasonSpecification_; like ExaminationReason, it has no
 * member for 0.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    public enum ExaminationReasonSpecification
    {
        /// <summary>
        /// Because 0 is undefined, default(ExaminationReasonSpecification) names no member and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Procedure), ResourceType = typeof(Resources))]
        Procedure = 1,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_DrugAdministration), ResourceType = typeof(Resources))]
        DrugAdministration = 2,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_UnclearFever), ResourceType = typeof(Resources))]
        UnclearFever = 3,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Infection), ResourceType = typeof(Resources))]
        Infection = 4,

        /// <summary>
        /// Rheumatism is 5 here but 10 in DmpIdentifier; the enums share only the name, so casting
        /// this Rheumatism (5) to DmpIdentifier gives Asthma.
        /// </summary>
        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Rheumatism), ResourceType = typeof(Resources))]
        Rheumatism = 5,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Allergy), ResourceType = typeof(Resources))]
        Allergy = 6,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Cardiovascular), ResourceType = typeof(Resources))]
        Cardiovascular = 7,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Tumor), ResourceType = typeof(Resources))]
        Tumor = 8,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Vaccinations), ResourceType = typeof(Resources))]
        Vaccinations = 9,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Travelling), ResourceType = typeof(Resources))]
        Travelling = 10,

        [Display(Name = nameof(Resources.ExaminationReasonSpecification_ImmunityAfterInfection), ResourceType = typeof(Resources))]
        ImmunityAfterInfection = 11,

        /// <summary>
        /// Other is the highest value, 12; new specifications need 13 onward so existing numbers
        /// keep their meaning.
        /// </summary>
        [Display(Name = nameof(Resources.ExaminationReasonSpecification_Other), ResourceType = typeof(Resources))]
        Other = 12
    }
    // ReSharper restore UnusedMember.Global
}
