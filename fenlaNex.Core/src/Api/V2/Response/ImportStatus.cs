/*
 * Import outcome with Unhandled as the zero default, then Success or MissingData.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public enum ImportStatus
    {
        Unhandled = 0,
        Success = 1,
        MissingData = 2
    }
}
