/*
 * Labelling modes, with display names looked up in Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Laboratory
{
    public enum LabelMode
    {
        /// <summary>
        /// Unknown is the zero default and has no Display attribute, so it has no localized name.
        /// </summary>
        Unknown = 0,

        [Display(Name = nameof(Resources.MaterialLabeling), ResourceType = typeof(Resources))]
        Material = 1,

        [Display(Name = nameof(Resources.DynamicGroupedLabeling), ResourceType = typeof(Resources))]
        DynamicGrouped = 2,
        
        [Display(Name = nameof(Resources.DynamicSingleLabeling), ResourceType = typeof(Resources))]
        DynamicSingle = 3
    }
}
