/*
 * Request and response for reading one data box message by id. Status 1 reports an unknown id.
 * DataBoxMessageInformation is the shared message shape used by create, update and every list
 * response in this namespace.
 */
using fenlaNex.Core.Common.DataBox;
using fenlaNex.Core.Service.V1.Common;
using System;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:         DataBoxMessage/GetByIdRequest
    //HTTP METHODE:  GET
    //ALIAS METHODE: GetByIdASync
    public class GetByIdRequest : INeedTokenRequest
    {
        public String Token { get; set; }
        public int DataBoxMessageId { get; set; }
    }

    //STATUSCODE
    //0: Success                            Anfrage wurde erfolgreich bearbeitet 
    //1: DataBoxMessageNotFound             Message wurde nicht gefunden
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public DataBoxMessageInformation DataBoxMessage { get; set; }

        public class DataBoxMessageInformation
        {
            public int Id { get; set; }
            /// <summary>
            /// CreateByTemplate and Update report DataBoxNotFound when this id does not resolve.
            /// </summary>
            public int DataBoxId { get; set; }
            /// <summary>
            /// ResultId is nullable. An id that does not resolve makes CreateByTemplate and Update
            /// report ResultNotFound.
            /// </summary>
            public int? ResultId { get; set; }
            public string DeletedResultLabNo { get; set; }
            public string InputFilePath { get; set; }
            public string OutputFilePath { get; set; }
            public string DestinationFilename { get; set; }
            public DataBoxMessageState State { get; set; }
            /// <summary>
            /// A new instance defaults to None, so a template built in code without setting it
            /// sends None.
            /// </summary>
            public DataBoxMessageCharacteristics Characteristics { get; set; }
                = DataBoxMessageCharacteristics.None;

            /// <summary>
            /// FirstRetrieval holds a nullable time and a nullable user id.
            /// AdditionalRetrievalsPossibleUntil is also nullable.
            /// </summary>
            public RetrievalInformation FirstRetrieval { get; set; }
            public DateTime? AdditionalRetrievalsPossibleUntil { get; set; }
            public CreationInformation Created { get; set; }
            /// <summary>
            /// FileEncoding is carried as a string, not as an Encoding object.
            /// </summary>
            public string FileEncoding { get; set; }

            public class RetrievalInformation
            {
                public DateTime? On { get; set; }
                public int? ByUserId { get; set; }
            }

            /// <summary>
            /// Unlike RetrievalInformation, both fields here are non-nullable, so an unset Created
            /// value reads DateTime.MinValue and user 0.
            /// </summary>
            public class CreationInformation
            {
                public DateTime On { get; set; }
                public int ByUserId { get; set; }
            }
        }

        public enum StatusCode
        {
            Success = 0,
            DataBoxMessageNotFound = 1,
        }
    }
}
