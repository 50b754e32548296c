using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Api.V2.Common
{
    /// <summary>
    /// Age unit of a <see cref="Organisation.Patients.Patient"/>.
    /// </summary>
    public enum AgeType
    {
        /// <summary>
        /// Unknown Age unit
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Unknown")]
        Unknown = 0,

        /// <summary>
        /// Day
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Days")]
        Day = 1,

        /// <summary>
        /// Week
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Weeks")]
        Week = 2,

        /// <summary>
        /// Month
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Months")]
        Month = 3,

        /// <summary>
        /// Year
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Years")]
        Year = 4
    }
}
