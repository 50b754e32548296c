/*
 * Enumerates user gender values 0 to 5, each labelled via Display from Resources, with
 * NotSpecified (0) as the default.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.User
{
    public enum UserGender
    {
        [Display(Name = nameof(Resources.NotSpecified), ResourceType = typeof(Resources))]
        NotSpecified = 0,

        [Display(Name = nameof(Resources.Female), ResourceType = typeof(Resources))]
        Female = 1,

        [Display(Name = nameof(Resources.Male), ResourceType = typeof(Resources))]
        Male = 2,

        /// <summary>
        /// Undefined (3) and NotSpecified (0) are separate members with separate labels, so code
        /// testing for an unset value must check 0, not 3.
        /// </summary>
        [Display(Name = nameof(Resources.Undefined), ResourceType = typeof(Resources))]
        Undefined = 3,

        [Display(Name = nameof(Resources.Diverse), ResourceType = typeof(Resources))]
        Diverse = 4,

        [Display(Name = nameof(Resources.Company), ResourceType = typeof(Resources))]
        Company = 5
    }
}
