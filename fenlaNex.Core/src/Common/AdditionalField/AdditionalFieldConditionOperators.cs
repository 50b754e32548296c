/*
 * Comparison operators for additional field conditions, each with a display name looked up in
 * Resources by the key passed to Display.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.AdditionalField
{
    public enum AdditionalFieldConditionOperators
    {
        /// <summary>
        /// Equals is zero, so a condition with no operator set reads as an equality test.
        /// </summary>
        [Display(Name = nameof(Resources.Operator_Equals), ResourceType = typeof(Resources))]
        Equals = 0,

        [Display(Name = nameof(Resources.Operator_NotEqualTo), ResourceType = typeof(Resources))]
        NotEqualTo = 1,

        /// <summary>
        /// StartsWith, EndsWith and Contains are named after text tests, while the members from
        /// GreaterThan on name ordering comparisons.
        /// </summary>
        [Display(Name = nameof(Resources.Operator_StartsWith), ResourceType = typeof(Resources))]
        StartsWith = 2,

        [Display(Name = nameof(Resources.Operator_EndsWith), ResourceType = typeof(Resources))]
        EndsWith = 3,

        [Display(Name = nameof(Resources.Operator_Contains), ResourceType = typeof(Resources))]
        Contains = 4,

        [Display(Name = nameof(Resources.Operator_GreaterThan), ResourceType = typeof(Resources))]
        GreaterThan = 5,

        /// <summary>
        /// The OrEqualTo variants sit right after their strict forms, at 6 and 8.
        /// </summary>
        [Display(Name = nameof(Resources.Operator_GreaterThanOrEqualTo), ResourceType = typeof(Resources))]
        GreaterThanOrEqualTo = 6,

        [Display(Name = nameof(Resources.Operator_LessThan), ResourceType = typeof(Resources))]
        LessThan = 7,
        
        [Display(Name = nameof(Resources.Operator_LessThanOrEqualTo), ResourceType = typeof(Resources))]
        LessThanOrEqualTo = 8
    }
}
