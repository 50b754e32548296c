/*
 * Returns the requests of several profiles, with one RequestForProfileInfo per profile pairing a
 * ProfileId with its RequestInfo array. Success is the only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleProfileIdsResponse :
        IStatusCodeResponse<GetListByMultipleProfileIdsResponse.StatusCode>
    {
        public GetListByMultipleProfileIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Please sort by the provided ProfileIds.
        /// </remarks>
        public RequestForProfileInfo[] Entries { get; set; }

        /// <summary>
        /// Grouping is explicit here, with an array instead of an ILookup, so the order of profiles
        /// is the order of this array.
        /// </summary>
        public class RequestForProfileInfo
        {
            public int ProfileId { get; set; }
            public GetByIdResponse.RequestInfo[] Entries { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
