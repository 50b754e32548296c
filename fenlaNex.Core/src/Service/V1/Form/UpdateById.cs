/*
 * Sends a full FormInfo, under a token, to update the stored form. The response returns no data,
 * only Success or a status naming the missing form, investigation type or document, or the need
 * for at least one column.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.FormInfo Form { get; set; }
    }

    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            FormNotFound,
            AtLeastOneColumnNeeded,
            InvestigationTypeNotFound,
            DocumentNotFound,
        }
    }
}
