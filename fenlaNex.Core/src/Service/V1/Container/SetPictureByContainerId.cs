using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/SetPictureByContainerIdRequest
    //HTTP METHODE: PUT
    //ALIAS METHODE: SetPictureByContainerIdAsync
    public class SetPictureByContainerIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
        /// <summary>
        /// Raw image bytes; unreadable data gives PictureIsInvalid.
        /// </summary>
        public byte[] PictureData { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    //2 PictureIsInvalid            Bild ist ungültig
    public class SetPictureByContainerIdResponse : IStatusCodeResponse<SetPictureByContainerIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1,
            PictureIsInvalid = 2
        }
    }
}
