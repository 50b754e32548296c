/*
 * Kinds of document cleanup, with display names localized through Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Cleanup
{
    public enum TypeOfCleanup
    {
        /// <summary>
        /// Numbering starts at one, so the default value zero names no cleanup type.
        /// </summary>
        [Display(Name = nameof(Resources.ResultDocumentsCleanup), ResourceType = typeof(Resources))]
        ResultDocumentCleanup = 1,

        [Display(Name = nameof(Resources.OrderDocumentsCleanup), ResourceType = typeof(Resources))]
        OrderDocumentCleanup = 2
    }
}
