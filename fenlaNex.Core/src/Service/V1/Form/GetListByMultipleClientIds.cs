/*
 * Asks for forms across several client ids in one token-authenticated call, and the response holds
 * FormInfo arrays in a Dictionary keyed by int.
 */
using fenlaNex.Core.Service.V1.Common;
using System.Collections.Generic;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListByMultipleClientIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] ClientIds { get; set; }
    }

    public class GetListByMultipleClientIdsResponse : IStatusCodeResponse<GetListByMultipleClientIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Reading a key that is absent from this dictionary throws KeyNotFoundException, so
        /// TryGetValue is the way to read ids that may have no entry.
        /// </summary>
        public Dictionary<int, GetByIdResponse.FormInfo[]> Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
