/*
 * Request and response for updating a result data row sent as a ResultDataInfo. The response
 * carries NewResultDataId alongside the status, and the status separates an unknown row from an
 * unknown result.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultData
{
    public class UpdateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDataInfo ResultData { get; set; }
    }

    public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataNotFound = 1,
            ResultNotFound = 2
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewResultDataId { get; set; }
    }
}
