/*
 * Edit state of a laboratory document.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Laboratory
{
    public enum LaboratoryDocumentState
    {
        /// <summary>
        /// These names are string literals rather than nameof, so each must match a Resources
        /// property by hand, and the compiler checks none of them.
        /// </summary>
        [Display(Name = "PendingDraft", ResourceType = typeof(Resources))]
        PendingDraft = 0,

        [Display(Name = "EditableNoPendingDraft", ResourceType = typeof(Resources))]
        EditableNoPendingDraft = 1,

        [Display(Name = "NotEditable", ResourceType = typeof(Resources))]
        NotEditable = 2
    }
}
