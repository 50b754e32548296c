/*
 * Rule kinds shown through localized Display names; the Resources keys need not equal the member
 * names.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Service.Models.CoreData
{
    public enum EbmCoreDataRuleType
    {
        [Display(Name = "None", ResourceType = typeof(Resources))]
        None,
        /// <summary>
        /// The resource key is Exclusion, not ExclusionRule.
        /// </summary>
        [Display(Name = "Exclusion", ResourceType = typeof(Resources))]
        ExclusionRule,
        [Display(Name = "Inclusion", ResourceType = typeof(Resources))]
        InclusionRule
    }
}
