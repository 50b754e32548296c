/*
 * Four extension methods on IRequestDocument, each casting to RestRequestDocument and awaiting its
 * same-named method. They read a request document by id or list them by document id, by request id
 * or by several request ids. A receiver of another type faults the returned task with
 * InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestDocument;

namespace fenlaNex.Core.Rest
{
    public static class RestRequestDocumentExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IRequestDocument requestDocument, int id)
        {
            return await ((RestRequestDocument) requestDocument).GetByIdAsync(id);
        }

        public static async Task<GetListByDocumentIdResponse> GetListByDocumentIdAsync(this IRequestDocument requestDocument, int documentId)
        {
            return await ((RestRequestDocument) requestDocument).GetListByDocumentIdAsync(documentId);
        }

        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this IRequestDocument requestDocument, int requestId)
        {
            return await ((RestRequestDocument) requestDocument).GetListByRequestIdAsync(requestId);
        }

        /// <summary>
        /// Array form of GetListByRequestIdAsync; the array is handed on by reference without any
        /// checks.
        /// </summary>
        public static async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(this IRequestDocument requestDocument, int[] requestIds)
        {
            return await ((RestRequestDocument) requestDocument).GetListByMultipleRequestIdsAsync(requestIds);
        }
    }
}
