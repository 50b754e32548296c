using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// Result of updating a request directory.
    /// </summary>
    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public UpdateByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// RequestDirectoryNotFound is the only failure code listed for an update.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Angegebenes RequestVerzeichnis wurde nicht gefunden
            /// </summary>
            RequestDirectoryNotFound = 1
        }
    }
}
