using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/GetPictureByContainerIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetPictureByContainerIdAsync
    public class GetPictureByContainerIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    //2 ContainerHasNoPicture       Container hat kein Bild
    public class GetPictureByContainerIdResponse : IStatusCodeResponse<GetPictureByContainerIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Tells how to read PictureData; both are empty unless Status is Success.
        /// </summary>
        public string PictureMimeType { get; set; }
        public byte[] PictureData { get; set; }

        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1,
            /// <summary>
            /// Returned when the container exists but HasPicture is false.
            /// </summary>
            ContainerHasNoPicture = 2
        }
    }
}
