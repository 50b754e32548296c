/*
 * Lists request directories in Entries, in the RequestDirectoryInfo shape of this namespace's
 * GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;
using static fenlaNex.Core.Service.V1.Request.GetByIdResponse;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetDirectoriesByRequestIdResponse : IStatusCodeResponse<GetDirectoriesByRequestIdResponse.StatusCode>
    {
        public GetDirectoriesByRequestIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// GetByIdResponse here resolves to the RequestDirectory type, because types in the
        /// enclosing namespace take precedence over the using static import above.
        /// </summary>
        public GetByIdResponse.RequestDirectoryInfo[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
        }
    }
}
