/*
 * Returns the RequestInfo found by ident. Status starts at Success and tells a missing request
 * (RequestNotFound) apart from a missing laboratory (LaboratoryNotFound).
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetByIdentResponse : IStatusCodeResponse<GetByIdentResponse.StatusCode>
    {
        public GetByIdentResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.RequestInfo Request { get; set; }

        public enum StatusCode
        {
            Success,
            RequestNotFound,
            LaboratoryNotFound
        }
    }
}
