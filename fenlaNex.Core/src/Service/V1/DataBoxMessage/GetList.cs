using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.DataBoxMessage
{
    //PATH:         DataBoxMessage/GetListRequest
    //HTTP METHODE:  GET
    //ALIAS METHODE: GetListRequestASync
    public class GetListRequest : INeedTokenRequest
    {
        /// <summary>
        /// The token is the only input, so the listing is not narrowed by data box.
        /// </summary>
        public String Token { get; set; }
    }

    //STATUSCODE
    //0: Success        Anfrage wurde erfolgreich bearbeitet
    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Every entry uses the shared message shape.
        /// </summary>
        public GetByIdResponse.DataBoxMessageInformation[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Success is the only code, so failures can only surface outside this status.
            /// </summary>
            Success = 0
        }
    }
}
