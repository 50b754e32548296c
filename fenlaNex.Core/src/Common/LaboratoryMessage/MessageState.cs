/*
 * Processing state of a laboratory message, labelled through Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.LaboratoryMessage
{
    public enum MessageState
    {
        /// <summary>
        /// Open is zero, so a message with no state set reads as Open.
        /// </summary>
        [Display(Name = nameof(Resources.StateOpen), ResourceType = typeof(Resources))]
        Open = 0,

        [Display(Name = nameof(Resources.StateProcessed), ResourceType = typeof(Resources))]
        Processed = 1,

        [Display(Name = nameof(Resources.StateDone), ResourceType = typeof(Resources))]
        Done = 2
    }
}
