/*
 * Returns the search matches for a laboratory as RequestInfo entries. Success is the only status
 * code, so a search with no hits is not reported through Status.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListForLaboratoryBySearchCriteriaResponse : IStatusCodeResponse<GetListForLaboratoryBySearchCriteriaResponse.StatusCode>
    {
        public GetListForLaboratoryBySearchCriteriaResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Sorted by SearchBehavior sorting.
        /// </remarks>
        public GetByIdResponse.RequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
