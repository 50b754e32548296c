using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// Result of removing requests from a directory.
    /// </summary>
    public class RemoveRequestsByIdResponse: IStatusCodeResponse<RemoveRequestsByIdResponse.StatusCode>
    {
        public RemoveRequestsByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// RequestDirectoryNotFound is the only failure code listed for a remove.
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
