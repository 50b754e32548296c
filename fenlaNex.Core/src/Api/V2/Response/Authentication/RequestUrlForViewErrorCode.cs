/*
 * Error codes for a view URL request; Success is zero, so an unset code reads as success.
 */
namespace fenlaNex.Core.Api.V2.Response.Authentication
{
    public enum RequestUrlForViewErrorCode
    {
        Success = 0,
        PatientNotFound = 1,
        NoOrdersFound = 2,
        AdditionalIdentificationNeeded = 3
    }
}
