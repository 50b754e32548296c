/*
 * A token-authenticated request for the forms of one sender. It is answered with a FormInfo array
 * and a status whose only defined value is Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListBySenderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int SenderId { get; set; }
    }

    public class GetListBySenderIdResponse : IStatusCodeResponse<GetListBySenderIdResponse.StatusCode>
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
