using System;
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxRetrieval
{
    //PATH:          DataBoxRetrieval/GetRetrievalsByMessageIdRequest    
    //HTTP METHODE:  GET
    //ALIAS METHODE: GetRetrievalsByMessageIdASync
    public class GetRetrievalsByMessageIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Sent with every call; the service checks it before looking up retrievals.
        /// </summary>
        public String Token { get; set; }
        /// <summary>
        /// Id of the data box message whose retrievals are listed.
        /// </summary>
        public int MessageId { get; set; }
    }

    //STATUSCODE
    //  0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //  1 DataBoxRetrievalNotFound    Retrieval wurde in Datenbank nicht gefunden
    public class GetRetrievalsByMessageIdResponse
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// Same retrieval shape as the single lookup, so each entry also lists all messages of that
        /// retrieval.
        /// </summary>
        public List<GetByIdResponse.DataBoxRetrievalInformation> DataBoxRetrievals { get; set; }


        /// <summary>
        /// Numbers are part of the wire contract and must stay fixed.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            DataBoxRetrievalNotFound = 1
        }
    }
}
