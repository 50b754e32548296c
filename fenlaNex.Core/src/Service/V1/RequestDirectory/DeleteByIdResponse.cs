using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// Result of deleting a request directory; there is no payload beyond the status.
    /// </summary>
    public class DeleteByIdResponse: IStatusCodeResponse<DeleteByIdResponse.StatusCode>
    {
        public DeleteByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// RequestDirectoryNotEmpty means the requests have to be removed from the directory before
        /// it can be deleted.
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
            RequestDirectoryNotFound = 1,
            /// <summary>
            /// Das RequestVerzeichnis ist nicht leer. Bitte zuerst löschen alle Requests aus dem Verzeichnis löschen
            /// </summary>
            RequestDirectoryNotEmpty = 2
        }
    }
}
