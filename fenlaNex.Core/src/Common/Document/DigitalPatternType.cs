/*
 * Digital pattern choices for documents, each labelled through Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Document
{
    public enum DigitalPatternType
    {
        /// <summary>
        /// NotUsed is zero, so a document with no pattern set reads as using none.
        /// </summary>
        [Display(Name = nameof(Resources.NotUsed), ResourceType = typeof(Resources))]
        NotUsed = 0,

        [Display(Name = nameof(Resources.Pattern6), ResourceType = typeof(Resources))]
        Pattern6 = 1,

        [Display(Name = nameof(Resources.Pattern10), ResourceType = typeof(Resources))]
        Pattern10 = 2,

        /// <summary>
        /// Values run 0 to 4 in declaration order, independent of the digits in the names.
        /// </summary>
        [Display(Name = nameof(Resources.Pattern10A), ResourceType = typeof(Resources))]
        Pattern10A = 3,

        [Display(Name = nameof(Resources.Pattern39), ResourceType = typeof(Resources))]
        Pattern39 = 4,
    }
}
