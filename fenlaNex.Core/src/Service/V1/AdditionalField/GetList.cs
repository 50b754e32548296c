using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetListRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListAsync
    public class GetListRequest : INeedTokenRequest
    {
        public string Token { get; set; }
    }

    //STATUSCODE
    //0 Success							Anfrage wurde erfolgreich bearbeitet 
    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }
        /// <summary>
        /// Every field definition, in the single lookup's shape.
        /// </summary>
        public GetByIdResponse.AdditionalFieldInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
