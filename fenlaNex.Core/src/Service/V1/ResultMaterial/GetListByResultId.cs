/*
 * Request and response for listing the materials of one result by ResultId, with entries as an
 * array of this namespace's ResultMaterialInfo. Success is the only status code.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultMaterial
{
    public class GetListByResultIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
    }

    public class GetListByResultIdResponse : IStatusCodeResponse<GetListByResultIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ResultMaterialInfo[] Entries { get; set; }
    }
}
