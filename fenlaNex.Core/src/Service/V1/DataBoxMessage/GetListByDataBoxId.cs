using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:          DataBoxMessage/GetListByDataBoxIdRequest
    //HTTP METHODE:  GET
    //ALIAS METHODE: GetListByDataBoxIdASync
    public class GetListByDataBoxIdRequest : INeedTokenRequest
    {
        public String Token { get; set; }
        /// <summary>
        /// Data box whose messages are listed; an unknown id yields DataBoxNotFound.
        /// </summary>
        public int DataBoxId { get; set; }
    }

    //STATUSCODE
    //0: Success                            Anfrage wurde erfolgreich bearbeitet 
    //1: DataBoxNotFound                    DataBox existiert nicht
   
    public class GetListByDataBoxIdResponse : IStatusCodeResponse<GetListByDataBoxIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Empty or null when Status is not Success.
        /// </summary>
        public GetByIdResponse.DataBoxMessageInformation[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0,
            /// <summary>
            /// Trailing comma is allowed in C# enums and does not add a member.
            /// </summary>
            DataBoxNotFound = 1,
        }
    }
}
