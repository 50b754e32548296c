/*
 * Options for how a taking time is chosen, with display names looked up from Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Client
{
    public enum TakingTimeOption
    {
        /// <summary>
        /// None is 0, so an unset TakingTimeOption reads as the empty option.
        /// </summary>
        [Display(Name = "EmptyOption", ResourceType = typeof(Resources))]
        None = 0,
        [Display(Name = "FixedValue", ResourceType = typeof(Resources))]
        FixedValue = 1,
        [Display(Name = "CurrentTime", ResourceType = typeof(Resources))]
        CurrentTime = 2
    }
}
