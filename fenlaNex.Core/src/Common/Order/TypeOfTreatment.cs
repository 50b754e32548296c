/*
 * Enumerates treatment types from Unknown (0, the default) to EvidenceMedicalTreatment (4), each
 * labelled via Display from a Resources entry of the same name.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable InconsistentNaming
    // ReSharper disable UnusedMember.Global
    public enum TypeOfTreatment
    {
        /// <summary>
        /// Unknown reuses the Resources.Unknown key shared with KindOfInsurance and PrivateTariff,
        /// so editing that resource changes all three labels.
        /// </summary>
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = nameof(Resources.Curative), ResourceType = typeof(Resources))]
        Curative = 1,

        [Display(Name = nameof(Resources.Preventive), ResourceType = typeof(Resources))]
        Preventive = 2,

        [Display(Name = nameof(Resources.Abortion), ResourceType = typeof(Resources))]
        Abortion = 3,

        [Display(Name = nameof(Resources.EvidenceMedicalTreatment), ResourceType = typeof(Resources))]
        EvidenceMedicalTreatment = 4
    }
    // ReSharper restore UnusedMember.Global
    // ReSharper restore InconsistentNaming
}
