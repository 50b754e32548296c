using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/GetAvailableMaterialsByContainerIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetAvailableMaterialsByContainerIdAsync
    public class GetAvailableMaterialsByContainerIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
        /// <summary>
        /// Text that narrows the list of materials that can still be added.
        /// </summary>
        public string SearchTerm { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    public class GetAvailableMaterialsByContainerIdResponse : IStatusCodeResponse<GetAvailableMaterialsByContainerIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Empty or null when Status is ContainerNotFound.
        /// </summary>
        public Material.GetByIdResponse.MaterialInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1
        }
    }
}
