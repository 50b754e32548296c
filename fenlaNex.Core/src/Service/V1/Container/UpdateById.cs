using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/UpdateByIdRequest
    //HTTP METHODE: PUT
    //ALIAS METHODE: UpdateByIdAsync
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// Id inside the container picks what is updated; its other fields are the new values.
        /// </summary>
        public GetByIdResponse.ContainerInfo Container { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1
        }
    }
}
