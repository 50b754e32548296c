/*
 * Overall API call status; Error is zero, so an unset status reads as an error.
 */
namespace fenlaNex.Core.Common
{
    public enum ApiStatusCode
    {
        Error = 0,
        Success = 1,
        SuccessWithWarnings = 2
    }
}
