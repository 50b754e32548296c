/*
 * Sends, under a token, a laboratory id and a list of contact ids whose sequence is the payload.
 * The response reports only Success or LaboratoryNotFound.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryContact
{
    using System.Collections.Generic;

    public class SetOrderByIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public IList<int> OrderedLaboratoryContactIds { get; set; }
        public int LaboratoryId { get; set; }
    }

    public class SetOrderByIdsResponse : IStatusCodeResponse<SetOrderByIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            Success,
            LaboratoryNotFound,
        }
    }
}
