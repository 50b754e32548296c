/*
 * Returns the RequestInfo entries of one laboratory as an array. Success is the only status code,
 * so no failure is named through Status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public GetListByLaboratoryIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public GetByIdResponse.RequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
