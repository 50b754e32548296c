/*
 * Enumerates the two options, EMail (0, the default) and Sms (1), labelled via Display from
 * Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.User
{
    public enum SendAccessDataPasswordType
    {
        [Display(Name = nameof(Resources.EMail), ResourceType = typeof(Resources))]
        EMail = 0,

        [Display(Name = nameof(Resources.Sms), ResourceType = typeof(Resources))]
        Sms = 1
    }
}
