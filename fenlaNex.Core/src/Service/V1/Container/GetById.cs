/*
 * Request and response for reading one container by id. Status 1 reports an unknown id.
 * ContainerInfo is the shared container shape used by the create, update, delete and
 * laboratory-list messages.
 */
using fenlaNex.Core.Common.Laboratory;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Container
{
    //PATH:         Container/GetByIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetByIdAsync
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ContainerId { get; set; }
    }

    //STATUSCODE
    //0 Success                     Anfrage wurde erfolgreich bearbeitet 
    //1 ContainerNotFound           Container wurde nicht gefunden
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        public ContainerInfo Container { get; set; }

        public class ContainerInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// LaboratoryId is the key that GetListByLaboratoryIdRequest filters on.
            /// AddMaterialsById rejects materials from other laboratories with status 2.
            /// </summary>
            public int LaboratoryId { get; set; }
            public string Name { get; set; }
            public string Shortcut { get; set; }
            public decimal Volume { get; set; }
            /// <summary>
            /// SubjectArea is typed as RequestSupport from Common.Laboratory.
            /// </summary>
            public RequestSupport SubjectArea { get; set; }
            /// <summary>
            /// HasPicture pairs with GetPictureByContainerId, which reports ContainerHasNoPicture
            /// when no picture is stored.
            /// </summary>
            public bool HasPicture { get; set; }
        }

        public enum StatusCode
        {
            Success = 0,
            ContainerNotFound = 1
        }
    }
}
