/*
 * Request and response for listing the fee number entries of one result data row. Entries is an
 * array of this namespace's ResultDataFeeNumberInfo, and ResultDataNotFound reports an unknown
 * ResultDataId.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDataFeeNumber
{
    public class GetListByResultDataIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultDataId { get; set; }
    }

    public class GetListByResultDataIdResponse : IStatusCodeResponse<GetListByResultDataIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ResultDataFeeNumberInfo[] Entries { get; set; }
    }
}
