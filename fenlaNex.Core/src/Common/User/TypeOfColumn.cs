/*
 * Enumerates column types 0 to 9, each labelled via Display from Resources; None (0, the default)
 * shows the NotSelected text.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.User
{
    // ReSharper disable UnusedMember.Global

    public enum TypeOfColumn
    {
        [Display(Name = nameof(Resources.NotSelected), ResourceType = typeof(Resources))]
        None = 0,

        /// <summary>
        /// Member names and resource keys differ in places: Patient shows Subject,
        /// OrderTemplateOrOrder shows OrderTemplateAndNumbers and AdditionalField shows
        /// AdditionalFields, so look up a label by the key in its attribute.
        /// </summary>
        [Display(Name = nameof(Resources.Subject), ResourceType = typeof(Resources))]
        Patient = 1,

        [Display(Name = nameof(Resources.DateOfBirth), ResourceType = typeof(Resources))]
        DateOfBirth = 2,

        [Display(Name = nameof(Resources.Department), ResourceType = typeof(Resources))]
        Department = 3,

        [Display(Name = nameof(Resources.OrderTemplateAndNumbers), ResourceType = typeof(Resources))]
        OrderTemplateOrOrder = 4,

        [Display(Name = nameof(Resources.Taking), ResourceType = typeof(Resources))]
        Taking = 5,

        [Display(Name = nameof(Resources.Date), ResourceType = typeof(Resources))]
        Date = 6,

        [Display(Name = nameof(Resources.AdditionalFields), ResourceType = typeof(Resources))]
        AdditionalField = 7,

        [Display(Name = nameof(Resources.Doctor), ResourceType = typeof(Resources))]
        Doctor = 8,

        [Display(Name = nameof(Resources.TypeOfAccount), ResourceType = typeof(Resources))]
        TypeOfAccount = 9
    }
    // ReSharper restore UnusedMember.Global
}
