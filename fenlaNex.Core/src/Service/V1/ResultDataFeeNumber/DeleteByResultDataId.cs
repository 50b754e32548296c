/*
 * Request and response for deleting the fee number entries attached to one result data row, chosen
 * by ResultDataId. ResultDataNotFound is the only failure code.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDataFeeNumber
{
    public class DeleteByResultDataIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultDataId { get; set; }
    }

    public class DeleteByResultDataIdResponse : IStatusCodeResponse<DeleteByResultDataIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
