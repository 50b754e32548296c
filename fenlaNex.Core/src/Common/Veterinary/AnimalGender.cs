/*
 * Lists animal genders, each labelled by a Display name that is looked up as a key in the
 * Resources class.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Veterinary
{
    /// <summary>
    /// The animals gender.
    /// </summary>
    public enum AnimalGender
    {
        /// <summary>
        /// Implicitly 0, so a default value reads as Unknown.
        /// </summary>
        [Display(Name = "Unknown", ResourceType = typeof(Resources))]
        Unknown,
        [Display(Name = "Female", ResourceType = typeof(Resources))]
        Female,
        [Display(Name = "Male", ResourceType = typeof(Resources))]
        Male
    }
}
