/*
 * Returns RequestInfo entries for several request ids in one array. The array has no key, so each
 * entry's own Id is what links it back to the requested ids. Success is the only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleIdsResponse : IStatusCodeResponse<GetListByMultipleIdsResponse.StatusCode>
    {
        public GetListByMultipleIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Please sort by the provided RequestIds.
        /// </remarks>
        public GetByIdResponse.RequestInfo[] Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
