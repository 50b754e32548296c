/*
 * Answers a single request directory lookup with a Status, its description and the directory
 * record. The RequestDirectoryInfo shape is reused by the update request and by both directory
 * list responses.
 */
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public RequestDirectoryInfo RequestDirectory { get; set; }

        public class RequestDirectoryInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// A plain settable flag. It holds whatever value the sender set and is not derived
            /// from anything in this class.
            /// </summary>
            public bool IsDeletable { get; set; }
            public int LaboratoryId { get; set; }
            public string Name { get; set; }
            public RequestSupport SubjectArea { get; set; }
            public string Url { get; set; }
        }

        /// <summary>
        /// Success = 0 is the default of an unset Status, and RequestDirectoryNotFound = 1 is the
        /// only failure.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Request Directory not found
            /// </summary>
            RequestDirectoryNotFound = 1
        }
    }
}
