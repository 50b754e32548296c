/*
 * Convenience overloads on IRequestDirectory that drop the cancellation token. Each one casts the
 * receiver to RestRequestDirectory, calls its method of the same name with CancellationToken.None,
 * and awaits the result. As a result, callers cannot cancel any of these calls. If the receiver is
 * another IRequestDirectory implementation, the cast throws InvalidCastException. A null receiver
 * passes the cast and then throws NullReferenceException. In both cases the exception arrives
 * through the returned task, because the methods are async.
 */
namespace fenlaNex.Core.Rest
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using fenlaNex.Core.Api;
    using fenlaNex.Core.Service.V1.RequestDirectory;

    /// <summary>
    /// Every method here has the same shape, so a new endpoint on RestRequestDirectory needs a
    /// matching cast-and-forward method added by hand.
    /// </summary>
    public static class RestRequestDirectoryExtensions
    {
        public static async Task<GetDirectoriesByLaboratoryIdResponse> GetDirectoriesByLaboratoryIdAsync(this IRequestDirectory requestDirectory, int laboratoryId)
        {
            // The cast lets the call bind to RestRequestDirectory's overload that takes a
            // CancellationToken, not to this extension.
            return await ((RestRequestDirectory)requestDirectory).GetDirectoriesByLaboratoryIdAsync(laboratoryId, CancellationToken.None);
        }

        public static async Task<GetRequestsByRequestDirectoryIdResponse> GetRequestsByRequestDirectoryIdAsync(this IRequestDirectory requestDirectory, int requestDirectoryId)
        {
            return await ((RestRequestDirectory)requestDirectory).GetRequestsByRequestDirectoryIdAsync(requestDirectoryId, CancellationToken.None);
        }

        public static async Task<CreateResponse> CreateAsync(this IRequestDirectory requestDirectory, int laboratoryId, string name)
        {
            return await ((RestRequestDirectory)requestDirectory).CreateAsync(laboratoryId, name, CancellationToken.None);
        }

        public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IRequestDirectory requestDirectory, int requestDirectoryId)
        {
            return await ((RestRequestDirectory)requestDirectory).DeleteByIdAsync(requestDirectoryId, CancellationToken.None);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IRequestDirectory requestDirectory, int id)
        {
            return await ((RestRequestDirectory)requestDirectory).GetByIdAsync(id, CancellationToken.None);
        }

        /// <summary>
        /// The receiver is named _requestDirectory because requestDirectory is the directory data,
        /// which is forwarded unchanged.
        /// </summary>
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IRequestDirectory _requestDirectory, GetByIdResponse.RequestDirectoryInfo requestDirectory)
        {
            return await ((RestRequestDirectory)_requestDirectory).UpdateByIdAsync(requestDirectory, CancellationToken.None);
        }

        /// <summary>
        /// requestId is an array of ids passed through as-is; empty or null arrays are not checked
        /// here.
        /// </summary>
        public static async Task<AddRequestsByIdResponse> AddRequestsByIdAsync(this IRequestDirectory requestDirectory, int requestDirectoryId, int[] requestId)
        {
            return await ((RestRequestDirectory)requestDirectory).AddRequestsByIdAsync(requestDirectoryId, requestId, CancellationToken.None);
        }

        public static async Task<RemoveRequestsByIdResponse> RemoveRequestsByIdAsync(this IRequestDirectory requestDirectory, int requestDirectoryId, int[] requestId)
        {
            return await ((RestRequestDirectory)requestDirectory).RemoveRequestsByIdAsync(requestDirectoryId, requestId, CancellationToken.None);
        }

        public static async Task<GetDirectoriesByRequestIdResponse> GetDirectoriesByRequestIdAsync(this IRequestDirectory requestDirectory, int requestId)
        {
            return await ((RestRequestDirectory)requestDirectory).GetDirectoriesByRequestIdAsync(requestId, CancellationToken.None);
        }

        /// <summary>
        /// searchTerm defaults to null and is forwarded as null when omitted; what that means for
        /// filtering is up to RestRequestDirectory.
        /// </summary>
        public static async Task<GetAvailableRequestsByContainerIdResponse> GetAvailableRequestsByContainerIdAsync(this IRequestDirectory requestDirectory, int id, string searchTerm = null)
        {
            return await ((RestRequestDirectory)requestDirectory).GetAvailableRequestsByContainerIdAsync(id, searchTerm, CancellationToken.None);
        }
    }
}
