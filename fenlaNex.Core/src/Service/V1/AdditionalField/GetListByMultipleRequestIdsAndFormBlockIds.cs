/*
 * Request and response for additional field assignments filtered by both a set of request ids and
 * a set of form block ids. The entries use the same AdditionalFieldForRequestInfo shape as the
 * single-request lookup.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetListRequestIdAndFormBlockIdsRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByRequestIdAsync
    public class GetListByMultipleRequestIdsAndFormBlockIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] RequestIds { get; set; }
        /// <summary>
        /// Entries expose FormBlockId and RequestId as nullable values, so either may be absent on
        /// a returned item.
        /// </summary>
        public int[] FormBlockIds { get; set; }
    }

    //STATUSCODE
    //0 Success							Anfrage wurde erfolgreich bearbeitet 
    public class GetListByMultipleRequestIdsAndFormBlockIdsResponse : IStatusCodeResponse<GetListByMultipleRequestIdsAndFormBlockIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }
        public GetListByRequestIdResponse.AdditionalFieldForRequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
