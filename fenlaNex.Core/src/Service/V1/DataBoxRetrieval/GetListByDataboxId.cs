using System;
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Service.V1.DataBoxMessage;
using fenlaNex.Core.Common.DataBox;

namespace fenlaNex.Core.Service.V1.DataBoxRetrieval
{
    //PATHE:         DataBoxRetrieval/GetListByDataboxIdRequest
    //HTTP METHODE:  GET
    //ALIAS METHODE: GetListByDataboxIdAsync
    public class GetListByDataboxIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Sent with every call; the service checks it before looking up the data box.
        /// </summary>
        public String Token { get; set; }
        public int DataBoxId { get; set; }
    }

    //STATUSCODE
    //0:  Success                       Anfrage wurde erfolgreich bearbeitet 
    //1:  DataBoxRetrievalNotFound      Retrieval wurde nicht gefunden

    /*
     * Statuscodes:
     * Success                      - Anfrage wurde erfolgreich bearbeitet
     * DataBoxRetrievalNotFound     - Retrieval wurde nicht gefunden
     */

    public class GetListByDataboxIdResponse
    {
        /// <summary>
        /// Numbers match the single lookup's codes, so one mapping can serve both responses.
        /// </summary>
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// Entries reuse the single lookup's retrieval shape, so a change there also changes this
        /// list.
        /// </summary>
        public List<GetByIdResponse.DataBoxRetrievalInformation> DataBoxRetrievals { get; set; }

        /// <summary>
        /// Success is 0 and DataBoxRetrievalNotFound is 1; renumbering breaks clients that compare
        /// raw values.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            DataBoxRetrievalNotFound = 1
        }
    }
}
