/*
 * Request carrying only the session token for listing available data boxes.
 */
namespace fenlaNex.Core.Api.V2.Request.DataBox
{
    public class GetAvailableDataBoxesRequest
    {
        public string Token { get; set; }
    }
}
