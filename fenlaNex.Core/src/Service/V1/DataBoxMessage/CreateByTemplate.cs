using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:         DataBoxMessage/CreateByTemplateRequest
    //HTTP METHODE: POST
    //ALIAS METHODE:  CreateByTemplateAsync
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public String Token { get; set; }
        /// <summary>
        /// Template in the message's read shape; the service assigns the new message's Id.
        /// </summary>
        public GetByIdResponse.DataBoxMessageInformation DataBoxMessage { get; set; }
    }

    //STATUSCODE
    //0: Success        Anfrage wurde erfolgreich bearbeitet
    //1: DataBoxNotFound    DataBox existiert nicht
    //2: ReseultNotFound    Ergebnis existiert nicht
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Nullable because a failed create has no new message; only read it when Status is
        /// Success.
        /// </summary>
        public int? DataBoxMessageId { get; set; }

        /// <summary>
        /// DataBoxNotFound and ResultNotFound report the template's DataBoxId and ResultId not
        /// existing.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            DataBoxNotFound = 1,
            ResultNotFound = 2
        }
    }
}
