using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Veterinary
{
    /// <summary>
    /// An enumeration of all veterinary account types.
    /// </summary>
    public enum VeterinaryAccountType
    {
        /// <summary>
        /// Sender is declared first, so it is the default value (0). The display name comes from
        /// Resources.
        /// </summary>
        [Display(Name = "Sender", ResourceType = typeof(Resources))]
        Sender,
        [Display(Name = "Customer", ResourceType = typeof(Resources))]
        Customer
    }
}
