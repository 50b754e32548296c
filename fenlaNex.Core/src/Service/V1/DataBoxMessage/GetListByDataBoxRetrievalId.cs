using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:         DataBoxMessage/GetListByDataBoxRetrievalIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByDataBoxRetrievalId
    public class GetListByDataBoxRetrievalIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// Id of the retrieval whose messages are listed.
        /// </summary>
        public int DataBoxRetrievalId { get; set; }
    }

    //STATUSCODE
    //0: Success                        Anfrage wurde erfolgreich bearbeitet
    //1: RetrievalNotFound              der Retrieval wurde nicht gefunden
    public class GetListByDataBoxRetrievalIdResponse : IStatusCodeResponse<GetListByDataBoxRetrievalIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// Same message shape as the single lookup, including file paths and retrieval details.
        /// </summary>
        public GetByIdResponse.DataBoxMessageInformation[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0,
            /// <summary>
            /// Returned when the retrieval id is unknown, so Entries then carries no data.
            /// </summary>
            RetrievalNotFound = 1
        }
    }
}
