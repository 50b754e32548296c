/*
 * Extension methods that let a caller holding only an IArztTelex reach the two lookups of
 * RestArztTelex. Each casts the receiver and awaits the method of the same name, so any other
 * implementation fails the cast when the returned task is awaited.
 */
using fenlaNex.Core.Api.V2.ArztTelex;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestArzttelexExtensions
    {
        /// <summary>
        /// options may stay null; it is passed on unchanged, as are request_ident and typ.
        /// </summary>
        public static async Task<fenlaNex.Core.Api.V2.ArztTelex.GetArzttelexResponse> GetArzttelexAsync(this IArztTelex arztbrief, string request_ident, int typ, GetArzttelexOptions options = null)
        {
            return await ((RestArztTelex)arztbrief).GetArzttelexAsync(request_ident, typ, options);
        }

        public static async Task<fenlaNex.Core.Api.V2.ArztTelex.GetArzttelexInfoResponse> GetArzttelexInfoAsync(this IArztTelex arztbrief, string request_ident, int typ, string value)
        {
            return await ((RestArztTelex)arztbrief).GetArzttelexInfoAsync(request_ident, typ, value);
        }
    }
}
