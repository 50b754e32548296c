/*
 * Exposes RestUser's async user queries (by id, current user, full list, online list) on IUser
 * references by casting the receiver to RestUser and awaiting the matching method; other IUser
 * implementations throw InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.User;

namespace fenlaNex.Core.Rest
{
    public static class RestUserExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IUser user, int userId) =>
            await ((RestUser) user).GetByIdAsync(userId);

        public static async Task<GetCurrentResponse> GetCurrentAsync(this IUser user) =>
            await ((RestUser) user).GetCurrentAsync();

        public static async Task<GetListResponse> GetListAsync(this IUser user) =>
            await ((RestUser) user).GetListAsync();

        public static async Task<GetListOnlineResponse> GetListOnlineAsync(this IUser user) =>
            await ((RestUser) user).GetListOnlineAsync();

    }
}
