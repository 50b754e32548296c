/*
 * A token-authenticated request for the forms of one laboratory. It is answered with an array of
 * the shared FormInfo records and a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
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
        public GetByIdResponse.FormInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
