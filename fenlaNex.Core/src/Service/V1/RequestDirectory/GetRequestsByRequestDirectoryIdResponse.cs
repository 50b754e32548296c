/*
 * Lists the requests of one directory in Entries, each in the RequestInfo shape.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetRequestsByRequestDirectoryIdResponse : IStatusCodeResponse<GetRequestsByRequestDirectoryIdResponse.StatusCode>
    {
        public GetRequestsByRequestDirectoryIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Request.GetByIdResponse names the type in the sibling Request namespace, not the
        /// RequestDirectory GetByIdResponse.
        /// </summary>
        public Request.GetByIdResponse.RequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }
}
