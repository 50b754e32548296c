using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/RemoveMaterialsByIdRequest
    //HTTP METHODE: PUT
    //ALIAS METHODE: RemoveMaterialsByIdAsync
    public class RemoveMaterialsByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
        /// <summary>
        /// Ids to detach; success does not show whether every id was attached.
        /// </summary>
        public int[] MaterialId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet  
    //1 ContainerNotFound           Container wurde nicht gefunden
    public class RemoveMaterialsByIdResponse : IStatusCodeResponse<RemoveMaterialsByIdResponse.StatusCode>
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
