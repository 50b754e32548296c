using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    /// <summary>
    /// Sex of a <see cref="Organisation.Patients.Patient"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unbekannt
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Unknown")]
        Unknown = 0,

        /// <summary>
        /// Weiblich
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Female")]
        Female = 1,

        /// <summary>
        /// Maennlich
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Male")]
        Male = 2,

        /// <summary>
        /// Sonstiges.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Undefined")]
        Undefined = 3,

        /// <summary>
        /// Diverse
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Diverse")]
        Diverse = 4
    }
}
