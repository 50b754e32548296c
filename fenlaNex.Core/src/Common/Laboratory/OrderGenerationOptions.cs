/*
 * How orders are generated: Unkown is the zero default, then PerForm or PerBillingType.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum OrderGenerationOptions
    {
        Unkown = 0,
        PerForm = 1,
        PerBillingType = 2
    }
}
