/*
 * Laboratory response status; Success is zero, so an unset code reads as Success.
 */
namespace fenlaNex.Core.Api.V2.Response.Laboratory
{
    public enum StatusCode
    {
        Success = 0,
        ResultNotFound = 1,
    }
}
