/*
 * Selects which form-block value is meant; None is the zero default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum FormblockRequestValueType
    {
        None,
        Name,
        MarkerPosition
    }
}
