using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/AddMaterialsByIdRequest
    //HTTP METHODE: PUT
    //ALIAS METHODE: AddMaterialsByIdAsync
    public class AddMaterialsByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
        /// <summary>
        /// Several materials go in one call; one unknown id gives MaterialsNotFound.
        /// </summary>
        public int[] MaterialId { get; set; }
    }

    //STATUSCODE
    //0 Success                             Anfrage wurde erfolgreich bearbeitet
    //1 ContainerNotFound                   Container wurde nicht gefunden
    //2 MaterialsFromOtherLaboratoriesNotAllowed   Nur Verwendung von Material aus dem eigenen Labor erlaubt
    //3 MaterialsNotFound                   Mind. ein Material wurde nicht gefunden
    public class AddMaterialsByIdResponse : IStatusCodeResponse<AddMaterialsByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// Materials must belong to the container's laboratory, else code 2.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1,
            MaterialsFromOtherLaboratoriesNotAllowed = 2,
            MaterialsNotFound = 3
        }
    }
}
