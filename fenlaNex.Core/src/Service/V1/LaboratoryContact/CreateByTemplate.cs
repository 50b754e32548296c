/*
 * Creates a laboratory contact from a LaboratoryContactInfo template under a token. The response
 * returns NewLaboratoryContactId with a status of Success or LaboratoryNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryContact
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.LaboratoryContactInfo LaboratoryContact { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        /// <summary>
        /// Because this is a plain int, it reads 0 when it is never assigned.
        /// </summary>
        public int NewLaboratoryContactId { get; set; }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            LaboratoryNotFound,
        }
    }
}
