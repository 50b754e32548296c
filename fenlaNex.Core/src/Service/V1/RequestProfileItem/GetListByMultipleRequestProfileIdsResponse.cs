/*
 * Groups profile items by profile id in an ILookup keyed by int. Each RequestProfileItemInfo also
 * carries its own RequestProfileId. Success is the only status code.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using System.Linq;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetListByMultipleRequestProfileIdsResponse :
        IStatusCodeResponse<GetListByMultipleRequestProfileIdsResponse.StatusCode>
    {
        public GetListByMultipleRequestProfileIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <remarks>
        /// Memo: Please sort by the provided RequestProfileIds.
        /// </remarks>
        public ILookup<int, GetByIdResponse.RequestProfileItemInfo> Entries { get; set; }

        public enum StatusCode
        {
            Success,
        }
    }
}
