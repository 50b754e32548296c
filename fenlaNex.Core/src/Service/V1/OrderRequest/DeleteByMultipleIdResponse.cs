/*
 * Answers a multi-id delete with a status and description. Success is the only status, so an
 * unassigned Status also reads as Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class DeleteByMultipleIdResponse : IStatusCodeResponse<DeleteByMultipleIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
