/*
 * Asks for forms across several sender ids in one token-authenticated call, and the response holds
 * FormInfo arrays in a Dictionary keyed by int.
 */
using fenlaNex.Core.Service.V1.Common;
using System.Collections.Generic;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListByMultipleSenderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] SenderIds { get; set; }
    }

    public class GetListByMultipleSenderIdsResponse : IStatusCodeResponse<GetListByMultipleSenderIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// An absent key throws KeyNotFoundException when indexed, and TryGetValue avoids that for
        /// sender ids that may have no entry.
        /// </summary>
        public Dictionary<int, GetByIdResponse.FormInfo[]> Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
