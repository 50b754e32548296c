/*
 * Extension methods that cast an IRequestProfile to RestRequestProfile to read one profile or list
 * those of several senders.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestProfile;

namespace fenlaNex.Core.Rest
{
    public static class RestRequestProfileExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IRequestProfile _requestProfile, int profileId)
        {
            return await ((RestRequestProfile) _requestProfile).GetByIdAsync(profileId);
        }

        /// <summary>
        /// params lets callers write the sender ids directly; calling with none passes an empty
        /// array rather than null.
        /// </summary>
        public static async Task<GetListForMultipleSenderIdsResponse> GetListForMultipleSenderIdsAsync(this IRequestProfile _requestProfile, params int[] senderIds)
        {
            return await ((RestRequestProfile) _requestProfile).GetListForMultipleSenderIdsAsync(senderIds);
        }
    }
}
