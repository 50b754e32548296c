/*
 * Sets or clears the archived state for every order in OrderIds in one call. A single status
 * answers for the whole batch, and the response has no per-id result.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class SetArchivedStateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] OrderIds { get; set; }
        public bool IsArchived { get; set; }
    }

    public class SetArchivedStateByIdResponse : IStatusCodeResponse<SetArchivedStateByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            OrderNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
