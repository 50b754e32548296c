/*
 * Declares the asynchronous request contract: reading, updating, creating and deleting requests,
 * searching them per laboratory, and editing their materials, tests, aliases and directory
 * memberships. Every member takes a CancellationToken and returns a task of a response type.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using fenlaNex.Core.Service.V1.Request;

namespace fenlaNex.Core.Api
{
    public interface IRequest
    {
        Task<GetByIdResponse> GetByIdAsync(Int32 id, CancellationToken cancellationToken);
        Task<GetByIdentResponse> GetByIdentAsync(Int32 laboratoryId, String requestIdent, CancellationToken cancellationToken);
        /// <summary>
        /// Update takes the nested RequestInfo that GetByIdAsync returns, so callers read, modify
        /// and send back the same object.
        /// </summary>
        Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.RequestInfo request, CancellationToken cancellationToken);
        /// <summary>
        /// Creating from a template takes that same RequestInfo type, so a fetched request can seed
        /// a new one.
        /// </summary>
        Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.RequestInfo request, CancellationToken cancellationToken);

        Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(Int32 laboratoryId, CancellationToken cancellationToken);
        /// <summary>
        /// These batch lookups each take an id array and return one list response for the whole
        /// set.
        /// </summary>
        Task<GetListByMultipleIdsResponse> GetListByMultipleIdsAsync(Int32[] ids, CancellationToken cancellationToken);
        Task<GetIndividualRequestsBySenderIdsResponse> GetIndividualRequestsBySenderIdsAsync(Int32[] senderIds, CancellationToken cancellationToken);
        Task<GetListByMultipleProfileIdsResponse> GetListByMultipleProfileIdsAsync(Int32[] profileIds, CancellationToken cancellationToken);
        Task<GetListByMultipleOrderIdsResponse> GetListByMultipleOrderIdsAsync(Int32[] orderIds, CancellationToken cancellationToken);
        /// <summary>
        /// The search is scoped to one laboratory and pairs a text term and a request id array,
        /// each with its own behaviour enum, plus a special-purpose flag.
        /// </summary>
        Task<GetListForLaboratoryBySearchCriteriaResponse> GetListForLaboratoryBySearchCriteriaAsync(Int32 laboratoryId, String searchTerm, GetListForLaboratoryBySearchCriteriaRequest.SearchBehavior behavior, Int32[] requestIds, GetListForLaboratoryBySearchCriteriaRequest.RequestBehavior requestIdBehavior, GetListForLaboratoryBySearchCriteriaRequest.SearchSpecialPurposeFlag specialPurpose, CancellationToken cancellationToken);

        /// <summary>
        /// Takes only the request id, unlike RemoveMaterialsByMaterialIdsAsync, which names the
        /// materials to drop.
        /// </summary>
        Task<RemoveFromMaterialsByIdResponse> RemoveFromMaterialsByIdAsync(Int32 requestId, CancellationToken cancellationToken);
        Task<RemoveFromRequestDirectoriesByIdResponse> RemoveFromRequestDirectoriesByIdAsync(Int32 requestId, CancellationToken cancellationToken);
        Task<AddMaterialsByIdResponse> AddMaterialsByIdAsync(Int32 requestId, Int32[] materialIds, CancellationToken cancellationToken);
        Task<GetAliasListByRequestIdResponse> GetAliasListByRequestIdAsync(Int32 requestId, CancellationToken cancellationToken);
        /// <summary>
        /// Aliases are removed by their ids but added as strings, both scoped by the owning request
        /// id.
        /// </summary>
        Task<RemoveAliasesByIdsResponse> RemoveAliasesByIdsAsync(Int32 requestId, Int32[] aliasIds, CancellationToken cancellationToken);
        Task<AddAliasesResponse> AddAliasesAsync(Int32 requestId, String[] aliases, CancellationToken cancellationToken);

        Task<DeleteByIdResponse> DeleteByIdAsync(Int32 id, CancellationToken cancellationToken);

        Task<RemoveMaterialsByMaterialIdsResponse> RemoveMaterialsByMaterialIdsAsync(Int32 requestId, Int32[] materialIdsToRemove, CancellationToken cancellationToken);

        Task<RemoveTestsByTestIdsResponse> RemoveTestsByTestIdsAsync(Int32 requestId, Int32[] testIdsToRemove, CancellationToken cancellationToken);

        Task<SetAddtionalInformationReadResponse> SetAddtionalInformationReadAsync(int requestId, CancellationToken cancellationToken);
    }
}
