/*
 * Request and response for creating a result data row from a ResultDataInfo template;
 * GetByIdResponse here resolves to the class in this ResultData namespace, not the one in Result.
 * The id of the new row comes back in NewResultDataId.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultData
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDataInfo ResultData { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewResultDataId { get; set; }
    }
}
