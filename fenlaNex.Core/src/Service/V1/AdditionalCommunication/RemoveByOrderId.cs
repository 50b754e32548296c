using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalCommunication
{
    //PATH:         AdditionalCommunication/RemoveByOrderIdRequest
    //HTTP METHODE: DELETE
    //ALIAS METHODE: RemoveByOrderIdAsync
    public class RemoveByOrderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// Removes every channel of the order; success is the only code.
        /// </summary>
        public int OrderId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    public class RemoveByOrderIdResponse : IStatusCodeResponse<RemoveByOrderIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
