/*
 * Lists requested materials in Entries, each in the RequestMaterialInfo shape from
 * GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestMaterial
{
    public class GetListByMultipleRequestIdsResponse : IStatusCodeResponse<GetListByMultipleRequestIdsResponse.StatusCode>
    {
        public GetListByMultipleRequestIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.RequestMaterialInfo[] Entries { get; set; }

        /// <summary>
        /// Success = 0 is the only status value and the default of a new response.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }

}
