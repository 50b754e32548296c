/*
 * Placement of the Elv search on a form, relative to its blocks.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Form
{
    public enum ElvSearchPosition
    {
        [Display(Name = nameof(Resources.DoNotShow), ResourceType = typeof(Resources))]
        Hidden = 0,

        [Display(Name = nameof(Resources.BelowTheBlocks), ResourceType = typeof(Resources))]
        Bottom = 1,

        /// <summary>
        /// Top is 2 and Bottom is 1, so numeric order does not follow screen order; Hidden is the
        /// zero default.
        /// </summary>
        [Display(Name = nameof(Resources.AboveTheBlocks), ResourceType = typeof(Resources))]
        Top = 2
    }
}
