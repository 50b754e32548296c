/*
 * Token-bearing request and response for listing the additional communication channels of one
 * order. The entries reuse the AdditionalCommunicationInfo shape from GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalCommunication
{
    //PATH:         AdditionalCommunication/GetListByOrderIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByOrderIdAsync
    public class GetListByOrderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    public class GetListByOrderIdResponse : IStatusCodeResponse<GetListByOrderIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Each entry carries its own OrderId. Success is the only status defined, so there is no
        /// separate code for an order without channels.
        /// </summary>
        public GetByIdResponse.AdditionalCommunicationInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
