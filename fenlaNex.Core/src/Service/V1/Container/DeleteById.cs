using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/DeleteByIdRequest
    //HTTP METHODE: DELETE
    //ALIAS METHODE: DeleteByIdAsync
    public class DeleteByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// The whole container is sent, though only its id is needed to find it.
        /// </summary>
        public GetByIdResponse.ContainerInfo Container { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    public class DeleteByIdResponse : IStatusCodeResponse<DeleteByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// ContainerNotFound is 1, the same number used by the other container calls.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1
        }
    }
}
