/*
 * Lists the request directories of a laboratory in Entries, each in the RequestDirectoryInfo
 * shape.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetDirectoriesByLaboratoryIdResponse : IStatusCodeResponse<GetDirectoriesByLaboratoryIdResponse.StatusCode>
    {
        public GetDirectoriesByLaboratoryIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.RequestDirectoryInfo[] Entries { get; set; }

        /// <summary>
        /// Success = 0 is the only value, so an unset Status already reads as Success.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
        }
    }
}
