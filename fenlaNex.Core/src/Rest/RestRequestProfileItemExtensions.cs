/*
 * Extension methods that cast an IRequestProfileItem to RestRequestProfileItem to list items of
 * one request profile or of several.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestProfileItem;

namespace fenlaNex.Core.Rest
{
    public static class RestRequestProfileItemExtensions
    {
        public static async Task<GetListByRequestProfileIdResponse> GetListByRequestProfileIdAsync(this IRequestProfileItem _requestProfileItem, int requestProfileId)
        {
            return await ((RestRequestProfileItem) _requestProfileItem).GetListByRequestProfileIdAsync(requestProfileId);
        }

        /// <summary>
        /// The array is passed on by reference, so a null or empty array reaches
        /// RestRequestProfileItem as is.
        /// </summary>
        public static async Task<GetListByMultipleRequestProfileIdsResponse> GetListByMultipleRequestProfileIdsAsync(this IRequestProfileItem _requestProfileItem, int[] requestProfileIds)
        {
            return await ((RestRequestProfileItem) _requestProfileItem).GetListByMultipleRequestProfileIdsAsync(requestProfileIds);
        }
    }
}
