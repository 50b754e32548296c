using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// Result of adding requests to a directory; there is no payload beyond the status.
    /// </summary>
    public class AddRequestsByIdResponse : IStatusCodeResponse<AddRequestsByIdResponse.StatusCode>
    {
        public AddRequestsByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// Apart from Success, the codes name the checks an add can fail: the directory, the
        /// laboratory, the requests and the subject areas.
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
            /// Das Zufügen von Requests die von einem anderen Labor erstellt wurden ist nicht erlaubt
            /// </summary>
            RequestsFromOtherLaboratoriesNotAllowed = 2,
            /// <summary>
            /// Angegebene Requests wurden nicht gefunden oder sind nicht zugeordnet
            /// </summary>
            RequestsNotFound = 3,
            /// <summary>
            /// Der Request hat nicht die gleichen Untersuchungsbereiche wie das angegeben RequestVerzeichnis
            /// </summary>
            RequestsWithOtherSubjectAreasNotAllowed = 4
        }
    }

}
