/*
 * Request and response for creating a container from a ContainerInfo template, the same shape
 * GetByIdResponse returns. The response reports the id of the new container.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/CreateByTemplateRequest
    //HTTP METHODE: PUT
    //ALIAS METHODE: CreateByTemplateAsync
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ContainerInfo ContainerTemplate { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// This is a non-nullable int, so it reads 0 if the server leaves it unset.
        /// </summary>
        public int NewContainerId { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
