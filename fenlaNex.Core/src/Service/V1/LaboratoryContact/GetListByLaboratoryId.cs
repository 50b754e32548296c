/*
 * Lists, under a token, the contacts of one laboratory as LaboratoryContactInfo records, with a
 * status of Success or LaboratoryNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryContact
{
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }

    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.LaboratoryContactInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
            LaboratoryNotFound,
        }
    }
}
