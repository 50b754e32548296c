/*
 * Request and response for the forms of one client, returned as a FormInfo array. Neither class
 * implements the INeedTokenRequest or IStatusCodeResponse interfaces that its neighbours use.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListByClientIdRequest
    {
        public string Token { get; set; }
        public int ClientId { get; set; }
    }

    public class GetListByClientIdResponse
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
