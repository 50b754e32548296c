/*
 * Request and response for fetching the additional field assignments of several requests in one
 * call. The entries reuse AdditionalFieldForRequestInfo from GetListByRequestIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalField
{
    //PATH:         AdditionalField/GetListRequestIdsRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetListByRequestIdsAsync
    public class GetListByMultipleRequestIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] RequestIds { get; set; }
    }

    //STATUSCODE
    //0 Success							Anfrage wurde erfolgreich bearbeitet 
    public class GetListByMultipleRequestIdsResponse : IStatusCodeResponse<GetListByMultipleRequestIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }
        /// <summary>
        /// Entries for all given ids come back in one flat array. Each entry carries a nullable
        /// RequestId rather than being grouped per id.
        /// </summary>
        public GetListByRequestIdResponse.AdditionalFieldForRequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success = 0
        }
    }
}
