/*
 * Casts an INews to RestNews and awaits its news query. laboratoryId is nullable but has no
 * default, so callers must pass null explicitly.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Response.News;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestNewsExtensions
    {
        public static async Task<GetNewsResponse> GetAsync(this INews news, int? laboratoryId)
        {
            return await ((RestNews)news).GetAsync(laboratoryId);
        }
    }
}
