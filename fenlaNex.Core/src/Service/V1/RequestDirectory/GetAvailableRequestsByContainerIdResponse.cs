using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// List of available requests for a container.
    /// </summary>
    public class GetAvailableRequestsByContainerIdResponse : IStatusCodeResponse<GetAvailableRequestsByContainerIdResponse.StatusCode>
    {
        public GetAvailableRequestsByContainerIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Entries use the request shape from the Request namespace, not a directory type.
        /// </summary>
        public Request.GetByIdResponse.RequestInfo[] Entries { get; set; }

        /// <summary>
        /// The only failure code speaks of a request directory, although the request passes a
        /// ContainerId.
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
