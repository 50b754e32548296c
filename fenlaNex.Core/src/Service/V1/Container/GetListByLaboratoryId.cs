/*
 * Request and response listing the containers of one laboratory in the shared ContainerInfo shape.
 */
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/GetListByLaboratoryIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByLaboratoryIdAsync
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public GetByIdResponse.ContainerInfo[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Only Success is defined, so an unknown laboratory id has no status code of its own.
            /// </summary>
            Success = 0
        }
    }
}
