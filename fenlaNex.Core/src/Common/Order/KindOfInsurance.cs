/*
 * Enumerates kinds of insurance from Unknown (0, the default) to Pensioner (3); Unknown uses the
 * shared Resources.Unknown key that PrivateTariff and TypeOfTreatment also use.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    public enum KindOfInsurance
    {
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = nameof(Resources.Member), ResourceType = typeof(Resources))]
        Member = 1,

        [Display(Name = nameof(Resources.FamilyInsurance), ResourceType = typeof(Resources))]
        FamilyInsurance = 2,

        [Display(Name = nameof(Resources.Pensioner), ResourceType = typeof(Resources))]
        Pensioner = 3
    }
}
