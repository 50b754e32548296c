/*
 * Channels for reaching an additional recipient, labelled through Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Order
{
    public enum AdditionalRecipientType
    {
        /// <summary>
        /// Unknown is zero, the value of an unset channel.
        /// </summary>
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = nameof(Resources.Paper), ResourceType = typeof(Resources))]
        Paper = 1,

        [Display(Name = nameof(Resources.Phone), ResourceType = typeof(Resources))]
        Phone = 2,

        [Display(Name = nameof(Resources.Fax), ResourceType = typeof(Resources))]
        Fax = 3,

        [Display(Name = nameof(Resources.EMail), ResourceType = typeof(Resources))]
        EMail = 4,

        /// <summary>
        /// RDT takes its label from the DFUE resource key.
        /// </summary>
        [Display(Name = nameof(Resources.DFUE), ResourceType = typeof(Resources))]
        RDT = 5,

        [Display(Name = nameof(Resources.TourPost), ResourceType = typeof(Resources))]
        TourPost = 6,

        /// <summary>
        /// Values run 0 to 7 with no gaps.
        /// </summary>
        [Display(Name = nameof(Resources.KVConnect), ResourceType = typeof(Resources))]
        KVConnect = 7

    }
}
