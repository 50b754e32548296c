/*
 * Enumerates the two options, Numeric (0, the default) and ValueList (1), each labelled via
 * Display.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Request
{
    public enum ManualResultationOption
    {
        [Display(Name = nameof(Resources.NumericValues), ResourceType = typeof(Resources))]
        Numeric = 0,

        [Display(Name = nameof(Resources.ValueList), ResourceType = typeof(Resources))]
        ValueList = 1
    }
}
