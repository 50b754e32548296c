/*
 * Asks for the requests available for one ContainerId, together with a SearchTerm string, and
 * carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetAvailableRequestsByContainerIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
        public string SearchTerm { get; set; }
    }
}
