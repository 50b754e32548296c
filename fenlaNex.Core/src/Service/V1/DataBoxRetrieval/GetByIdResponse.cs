/*
 * Response for one data box retrieval, carrying the device, timestamp, box id and the outcome for
 * each message fetched. DataBoxRetrievalInformation is also the list item of
 * GetListByDataboxIdResponse and GetRetrievalsByMessageIdResponse.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxRetrieval
{
    //STATUSCODE
    //  0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //  1 DataBoxRetrievalNotFound    Retrieval wurde in Datenbank nicht gefunden
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public DataBoxRetrievalInformation DataBoxRetrieval { get; set; }

        public class DataBoxRetrievalInformation
        {
            public int Id { get; set; }
            public int DeviceId { get; set; }
            public DateTime Timestamp { get; set; }
            /// <summary>
            /// There is one item per message in the retrieval. Each item links to a data box
            /// message by DataBoxMessageId and records Success and IsFirstRetrieval.
            /// </summary>
            public IEnumerable<DataBoxRetrievalMessageInformation> DataBoxMessages { get; set; }
            public int DataboxId { get; set; }
            public string DeviceName { get; set; }
        }

        public class DataBoxRetrievalMessageInformation
        {
            public int DataBoxMessageId { get; set; }
            public bool Success { get; set; }
            public bool IsFirstRetrieval { get; set; }
        }

        public enum StatusCode
        {
            Success = 0,
            /// <summary>
            /// Reports a retrieval id that does not resolve.
            /// </summary>
            DataBoxRetrievalNotFound = 1
        }
    }
}
