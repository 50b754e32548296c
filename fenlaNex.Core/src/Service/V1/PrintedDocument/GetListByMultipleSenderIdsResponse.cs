/*
 * Lists printed documents for several senders in Entries, each in the PrintedDocumentInfo shape.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class GetListByMultipleSenderIdsResponse : IStatusCodeResponse<GetListByMultipleSenderIdsResponse.StatusCode>
    {
        public GetListByMultipleSenderIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.PrintedDocumentInfo[] Entries { get; set; }

        /// <summary>
        /// The only declared value is Success = 0, which is also the default of an unset Status.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }
}
