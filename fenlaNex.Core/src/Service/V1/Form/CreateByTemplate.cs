/*
 * Carries a token-authenticated request to create a form from a FormInfo template and returns the
 * new form's id with a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.FormInfo FormTemplate { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewFormId { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
