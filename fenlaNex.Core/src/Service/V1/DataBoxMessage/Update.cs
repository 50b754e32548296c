using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:         DataBoxMessage/UpdateReuqest
    //HTTP METHODE:  PUT
    //ALIAS METHODE: UpdateASync
    public class UpdateRequest : INeedTokenRequest
    {
        public String Token { get; set; }
        /// <summary>
        /// Whole message in the read shape; the ids inside choose which message, data box and
        /// result to check.
        /// </summary>
        public GetByIdResponse.DataBoxMessageInformation DataBoxMessage { get; set; }
    }

    //STATUSCODE
    //0: Success                            Anfrage wurde erfolgreich bearbeitet 
    //1: DataBoxMessageNotFound             Message wurde nicht gefunden
    //2: DataBoxNotFound                    DataBox existiert nicht
    //3: ResultNotFound                     Ergebnis existiert nicht
    public class UpdateResponse : IStatusCodeResponse<UpdateResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Codes follow the lookup order: message, then data box, then result.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            DataBoxMessageNotFound = 1,
            DataBoxNotFound = 2,
            ResultNotFound = 3
        }
    }
}
