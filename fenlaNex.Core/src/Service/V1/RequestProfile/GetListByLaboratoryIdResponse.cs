/*
 * Returns the profiles of one laboratory as RequestProfileInfo entries, the type from this
 * namespace's GetByIdResponse. Success is the only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfile
{
    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public GetListByLaboratoryIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public GetByIdResponse.RequestProfileInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
