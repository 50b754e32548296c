/*
 * Fetches several forms by their ids in one token-authenticated call. The shared FormInfo records
 * come back as a flat array with a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListByMultipleIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] FormIds { get; set; }
    }

    public class GetListByMultipleIdsResponse : IStatusCodeResponse<GetListByMultipleIdsResponse.StatusCode>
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
