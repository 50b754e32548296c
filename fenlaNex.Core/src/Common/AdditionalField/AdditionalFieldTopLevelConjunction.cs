/*
 * Joins the top-level conditions of an additional field with Or or And.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.AdditionalField
{
    public enum AdditionalFieldTopLevelConjunction
    {
        /// <summary>
        /// Or is zero, so an unset conjunction reads as Or.
        /// </summary>
        [Display(Name = nameof(Resources.Or), ResourceType = typeof(Resources))]
        Or = 0,

        [Display(Name = nameof(Resources.And), ResourceType = typeof(Resources))]
        And = 1
    }
}
