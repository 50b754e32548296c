/*
 * Returns laboratories as an array of the LaboratoryInfo record used by the single-laboratory
 * lookup. Success is the only declared status code.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
    {
        public enum StatusCode { Success = 0 }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.LaboratoryInfo[] Entries { get; set; }
    }
}
