/*
 * Sends a full OrderInfo back to the service for an update. The reply carries a status and an
 * EntityHasChanged flag.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.OrderInfo Order { get; set; }
        /// <summary>
        /// IgnoreModification is false unless a caller sets it.
        /// </summary>
        public bool IgnoreModification { get; set; } = false;
    }

    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            OrderNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public bool EntityHasChanged { get; set; }
    }
}
