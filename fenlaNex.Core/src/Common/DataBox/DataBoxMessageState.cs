/*
 * Lifecycle states of a data box message, with Ready as the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.DataBox
{
    public enum DataBoxMessageState
    {
        /// <summary>
        /// These display names are plain strings with no ResourceType, so DisplayAttribute returns
        /// them as written instead of looking them up.
        /// </summary>
        [Display(Name = "messageState_Ready")]
        Ready = 0,

        [Display(Name = "messageState_Sent")]
        Sent = 1,

        [Display(Name = "messageState_Delivered")]
        Delivered = 2,

        [Display(Name = "messageState_Outdated")]
        Outdated = 3,

        [Display(Name = "messageState_Error")]
        Error = 4,

        [Display(Name = "messageState_Waiting")]
        Waiting = 5
    }
}
