/*
 * Declares the asynchronous contract for request directories: listing a laboratory's directories,
 * creating, reading, updating and deleting one, and moving requests in or out. Every member takes
 * a CancellationToken and returns a task of a response.
 */
using fenlaNex.Core.Service.V1.RequestDirectory;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Core.Api
{
    public interface IRequestDirectory
    {
        Task <GetDirectoriesByLaboratoryIdResponse> GetDirectoriesByLaboratoryIdAsync(Int32 laboratoryId, CancellationToken cancellationToken);
        Task <GetRequestsByRequestDirectoryIdResponse> GetRequestsByRequestDirectoryIdAsync(Int32 requestDirectoryId, CancellationToken cancellationToken);
        /// <summary>
        /// Create needs only a laboratory id and a name, while UpdateByIdAsync takes the full info
        /// object that GetByIdAsync returns.
        /// </summary>
        Task <CreateResponse> CreateAsync(Int32 laboratoryId, String name, CancellationToken cancellationToken);
        Task <DeleteByIdResponse> DeleteByIdAsync(Int32 requestDirectoryId, CancellationToken cancellationToken);
        Task<GetByIdResponse> GetByIdAsync(Int32 id, CancellationToken cancellationToken);
        Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.RequestDirectoryInfo requestDirectory, CancellationToken cancellationToken);
        /// <summary>
        /// Both take the directory id plus an array of request ids, so several requests move per
        /// call.
        /// </summary>
        Task<AddRequestsByIdResponse> AddRequestsByIdAsync(Int32 requestDirectoryId, Int32[] requestId, CancellationToken cancellationToken);
        Task<RemoveRequestsByIdResponse> RemoveRequestsByIdAsync(Int32 requestDirectoryId, Int32[] requestId, CancellationToken cancellationToken);
        Task<GetDirectoriesByRequestIdResponse> GetDirectoriesByRequestIdAsync(Int32 requestId, CancellationToken cancellationToken);


	    Task<GetAvailableRequestsByContainerIdResponse> GetAvailableRequestsByContainerIdAsync(int id, String searchTerm, CancellationToken cancellationToken);
    }
}
