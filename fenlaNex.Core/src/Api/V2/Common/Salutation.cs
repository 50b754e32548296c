/*
 * Lists salutations with explicit values zero to three, each shown through a Resources entry whose
 * key differs from the member name, e.g. Undefined uses SalutationDearSirOrMadam.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Api.V2.Common
{
    public enum Salutation
    {
        [Display(ResourceType = typeof(Resources), Name = "SalutationDearSirOrMadam")]
        Undefined = 0,

        [Display(ResourceType = typeof(Resources), Name = "SalutationDearMale")]
        Male = 1,

        [Display(ResourceType = typeof(Resources), Name = "SalutationDearFemale")]
        Female = 2,

        [Display(ResourceType = typeof(Resources), Name = "SalutationDearFamily")]
        Family = 3
    }
}
