/*
 * Enumerates examination methods 0 to 3, each labelled through its Display attribute by a
 * Resources entry; Unknown, at 0, is the default value.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    public enum ExaminationMethod
    {
        [Display(Name = nameof(Resources.NotSpecified), ResourceType = typeof(Resources))]
        Unknown = 0,

        /// <summary>
        /// Member name and resource key differ here: ContractService shows the OrderBenefit text.
        /// </summary>
        [Display(Name = nameof(Resources.OrderBenefit), ResourceType = typeof(Resources))]
        ContractService = 1,

        [Display(Name = nameof(Resources.ConsultantExamination), ResourceType = typeof(Resources))]
        ConsultativeExamination = 2,

        [Display(Name = nameof(Resources.CoTreatment), ResourceType = typeof(Resources))]
        CoOrFurtherTreatment = 3
    }
    // ReSharper restore UnusedMember.Global
}
