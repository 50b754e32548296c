/*
 * Request and response listing the additional fields assigned to one request.
 * AdditionalFieldForRequestInfo, defined here, is also the entry type of both multi-id lookups.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetListRequestIdAndFormBlockIdsRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByRequestIdAsync
    public class GetListByRequestIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
    }

    //STATUSCODE
    //0 Success							Anfrage wurde erfolgreich bearbeitet 
    public class GetListByRequestIdResponse : IStatusCodeResponse<GetListByRequestIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }
        public AdditionalFieldForRequestInfo[] Entries { get; set; }

        public class AdditionalFieldForRequestInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// AdditionalFieldId refers to the definition, and Id refers to this assignment.
            /// </summary>
            public int AdditionalFieldId { get; set; }
            /// <summary>
            /// RequestId is nullable, so an assignment may come without a request id.
            /// </summary>
            public int? RequestId { get; set; }
            /// <summary>
            /// IsMandatory pairs with ErrorMessage, the text tied to this field.
            /// </summary>
            public bool IsMandatory { get; set; }
            public string ErrorMessage { get; set; }
            /// <summary>
            /// FormBlockItemId, FormBlockId and GroupId are all nullable placement references.
            /// </summary>
            public int? FormBlockItemId { get; set; }
            public int? FormBlockId { get; set; }
            public int? GroupId { get; set; }
        }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
