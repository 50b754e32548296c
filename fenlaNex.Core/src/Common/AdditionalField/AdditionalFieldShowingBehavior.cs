/*
 * Controls when an additional field shows: always, or shown or hidden depending on a condition,
 * with ShowAlways as the zero default.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.AdditionalField
{
    public enum AdditionalFieldShowingBehavior
    {
        ShowAlways = 0,

        ShowConditionally = 1,
        
        HideConditionally = 2
    }
}
