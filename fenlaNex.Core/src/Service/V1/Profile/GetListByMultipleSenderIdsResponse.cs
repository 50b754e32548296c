/*
 * Lists profiles in Entries in the ProfileInfo shape from GetByIdResponse.
 */
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetListByMultipleSenderIdsResponse : IStatusCodeResponse<GetListByMultipleSenderIdsResponse.StatusCode>
    {
        public GetListByMultipleSenderIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ProfileInfo[] Entries { get; set; }

        /// <summary>
        /// Success = 0 is the single declared status and the default of a new response.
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
