/*
 * Requests, under a token, the creation of a form block from a FormBlockInfo template. It returns
 * the new block's id with a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.FormBlock
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.FormBlockInfo FormBlock { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewFormBlockId { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
