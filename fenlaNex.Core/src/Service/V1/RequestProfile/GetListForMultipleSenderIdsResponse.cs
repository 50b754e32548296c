/*
 * Returns profiles grouped per sender id in an ILookup keyed by int. Int keys compare by value, so
 * no custom key type is needed. Status starts at Success and can report SenderNotFound.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using System.Linq;

namespace fenlaNex.Core.Service.V1.RequestProfile
{
    public class GetListForMultipleSenderIdsResponse : IStatusCodeResponse<GetListForMultipleSenderIdsResponse.StatusCode>
    {
        public GetListForMultipleSenderIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Please sort by <see cref="GetListForMultipleSenderIdsRequest.SenderIds"/>.
        /// </remarks>
        public ILookup<int, GetByIdResponse.RequestProfileInfo> Entries { get; set; }

        public enum StatusCode
        {
            Success,
            SenderNotFound,
        }
    }
}
