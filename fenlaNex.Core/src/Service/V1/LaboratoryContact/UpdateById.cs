/*
 * Sends a full LaboratoryContactInfo to update a stored contact under a token. The response
 * returns no data, only Success or LaboratoryContactNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryContact
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.LaboratoryContactInfo LaboratoryContact { get; set; }
    }

    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            LaboratoryContactNotFound,
        }
    }
}
