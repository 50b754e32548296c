/*
 * Importance level of a news item, with display names looked up in Resources by the key given to
 * Display.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Api.V2.Response.News
{
    public enum NewsImportance
    {
        /// <summary>
        /// Normal is zero, so a news item with no importance set reads as normal.
        /// </summary>
        [Display(Name = nameof(Resources.NormalImportance), ResourceType = typeof(Resources))]
        Normal = 0,

        [Display(Name = nameof(Resources.HighImportance), ResourceType = typeof(Resources))]
        High = 1
    }
}
