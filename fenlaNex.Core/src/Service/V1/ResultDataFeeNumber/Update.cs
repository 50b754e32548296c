/*
 * Request and response for updating one fee number entry sent as a ResultDataFeeNumberInfo. The
 * response holds only a status, which separates an unknown entry from an unknown result data row.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDataFeeNumber
{
    public class UpdateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDataFeeNumberInfo ResultDataFeeNumber { get; set; }
    }

    public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataFeeNumberNotFound = 1,
            ResultDataNotFound = 2
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
