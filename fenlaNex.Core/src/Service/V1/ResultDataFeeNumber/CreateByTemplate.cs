/*
 * Request and response for creating a fee number entry from a ResultDataFeeNumberInfo template;
 * GetByIdResponse here resolves to the class in this ResultDataFeeNumber namespace. The id of the
 * created entry comes back in NewResultDataFeeNumberId.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDataFeeNumber
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDataFeeNumberInfo ResultDataFeeNumber { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewResultDataFeeNumberId { get; set; }
    }
}
