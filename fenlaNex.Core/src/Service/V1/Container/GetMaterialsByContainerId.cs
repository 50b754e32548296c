/*
 * Request and response listing the materials currently assigned to one container, using
 * MaterialInfo from Material.GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/GetMaterialsByContainerIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetMaterialsByContainerIdAsync
    public class GetMaterialsByContainerIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    public class GetMaterialsByContainerIdResponse : IStatusCodeResponse<GetMaterialsByContainerIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// The array is named Materials, not Entries. Unlike
        /// GetAvailableMaterialsByContainerIdResponse, this response defines no ContainerNotFound
        /// status.
        /// </summary>
        public Material.GetByIdResponse.MaterialInfo[] Materials { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
