/*
 * Extension methods that cast an IProfile to RestProfile and await its lookups by profile id, by
 * several sender ids or by several form ids.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Profile;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestProfileExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IProfile profile, int profileId)
        {
            return await ((RestProfile) profile).GetByIdAsync(profileId);
        }

        /// <summary>
        /// Sender ids here and form ids below are both int arrays, so passing one where the other
        /// is meant still compiles.
        /// </summary>
        public static async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(this IProfile profile, int[] senderIds)
        {
            return await ((RestProfile) profile).GetListByMultipleSenderIdsAsync(senderIds);
        }

        public static async Task<GetListByMultipleFormIdsResponse> GetListByMultipleFormIdsAsync(this IProfile profile, int[] formIds)
        {
            return await ((RestProfile) profile).GetListByMultipleFormIdsAsync(formIds);
        }
    }
}
