/*
 * Overloads without a cancellation token for IRequest, built the same way as the request-directory
 * extensions. Each method casts the receiver to RestRequest, calls its method of the same name
 * with CancellationToken.None, and awaits the result. Cancellation is therefore not possible
 * through these methods. A receiver of another IRequest type fails the cast with
 * InvalidCastException. A null receiver passes the cast and fails with NullReferenceException on
 * the call. Both faults surface through the returned task, since the methods are async. Arguments
 * are forwarded without checks, so empty arrays, null strings and unknown ids reach RestRequest
 * unchanged.
 */
namespace fenlaNex.Core.Rest
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using Newtonsoft.Json;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using fenlaNex.Core.Api.V2.Common;
	using fenlaNex.Core.Service.V1.Request;
	using fenlaNex.Core.Api;
	using fenlaNex.Core.Common;

	/// <summary>
	/// Each new RestRequest endpoint needs its own forwarding method here; nothing is generated.
	/// </summary>
	public static class RestRequestExtensions
	{
		/// <summary>
		/// The receiver is named _request because request is the RequestInfo template being
		/// forwarded.
		/// </summary>
		public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IRequest _request, GetByIdResponse.RequestInfo request)
		{
			return await ((RestRequest)_request).CreateByTemplateAsync(request, CancellationToken.None);
		}

		/// <summary>
		/// The cast makes the call bind to RestRequest's GetByIdAsync with a token parameter, not
		/// back to this extension.
		/// </summary>
		public static async Task<GetByIdResponse> GetByIdAsync(this IRequest request, int id)
		{
			return await ((RestRequest)request).GetByIdAsync(id, CancellationToken.None);
		}

		/// <summary>
		/// As with CreateByTemplateAsync, _request is the service and request is the data to send.
		/// </summary>
		public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IRequest _request, GetByIdResponse.RequestInfo request)
		{
			return await ((RestRequest)_request).UpdateByIdAsync(request, CancellationToken.None);
		}

		public static async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(this IRequest request, int laboratoryId)
		{
			return await ((RestRequest)request).GetListByLaboratoryIdAsync(laboratoryId, CancellationToken.None);
		}

		/// <summary>
		/// Only laboratoryId, searchTerm and behavior are required. Omitted arguments are forwarded
		/// as requestIds null, requestIdBehavior Include and specialPurpose None, so a call with
		/// three arguments sends exactly those defaults.
		/// </summary>
		public static async Task<GetListForLaboratoryBySearchCriteriaResponse> GetListForLaboratoryBySearchCriteriaAsync(this IRequest request, int laboratoryId, string searchTerm, GetListForLaboratoryBySearchCriteriaRequest.SearchBehavior behavior, int[] requestIds = null, GetListForLaboratoryBySearchCriteriaRequest.RequestBehavior requestIdBehavior = GetListForLaboratoryBySearchCriteriaRequest.RequestBehavior.Include, GetListForLaboratoryBySearchCriteriaRequest.SearchSpecialPurposeFlag specialPurpose = GetListForLaboratoryBySearchCriteriaRequest.SearchSpecialPurposeFlag.None)
		{
			return await ((RestRequest)request).GetListForLaboratoryBySearchCriteriaAsync(laboratoryId, searchTerm, behavior, requestIds, requestIdBehavior, specialPurpose, CancellationToken.None);
		}

		public static async Task<RemoveFromMaterialsByIdResponse> RemoveFromMaterialsByIdAsync(this IRequest request, int requestId)
		{
			return await ((RestRequest)request).RemoveFromMaterialsByIdAsync(requestId, CancellationToken.None);
		}

		public static async Task<RemoveFromRequestDirectoriesByIdResponse> RemoveFromRequestDirectoriesByIdAsync(this IRequest request, int requestId)
		{
			return await ((RestRequest)request).RemoveFromRequestDirectoriesByIdAsync(requestId, CancellationToken.None);
		}

		/// <summary>
		/// Because of params, ids can be written inline: AddMaterialsByIdAsync(5, 1, 2) forwards
		/// requestId 5 and materialIds {1, 2}, while AddMaterialsByIdAsync(5) forwards an empty
		/// array.
		/// </summary>
		public static async Task<AddMaterialsByIdResponse> AddMaterialsByIdAsync(this IRequest request, int requestId, params int[] materialIds)
		{
			return await ((RestRequest)request).AddMaterialsByIdAsync(requestId, materialIds, CancellationToken.None);
		}

		public static async Task<GetListByMultipleIdsResponse> GetListByMultipleIdsAsync(this IRequest request, int[] ids)
		{
			return await ((RestRequest)request).GetListByMultipleIdsAsync(ids, CancellationToken.None);
		}

		public static async Task<GetListByMultipleProfileIdsResponse> GetListByMultipleProfileIdsAsync(this IRequest request, int[] profileIds)
		{
			return await ((RestRequest)request).GetListByMultipleProfileIdsAsync(profileIds, CancellationToken.None);
		}

		public static async Task<GetListByMultipleOrderIdsResponse> GetListByMultipleOrderIdsAsync(this IRequest request, int[] orderIds)
		{
			return await ((RestRequest)request).GetListByMultipleOrderIdsAsync(orderIds, CancellationToken.None);
		}

		public static async Task<GetIndividualRequestsBySenderIdsResponse> GetIndividualRequestsBySenderIdsAsync(this IRequest request, int[] senderIds)
		{
			return await ((RestRequest)request).GetIndividualRequestsBySenderIdsAsync(senderIds, CancellationToken.None);
		}

		/// <summary>
		/// Looks a request up by laboratoryId plus the requestIdent string, both passed through
		/// unchanged.
		/// </summary>
		public static async Task<GetByIdentResponse> GetByIdentAsync(this IRequest _request, int laboratoryId, string requestIdent)
		{
			return await ((RestRequest)_request).GetByIdentAsync(laboratoryId, requestIdent, CancellationToken.None);
		}

		public static async Task<GetAliasListByRequestIdResponse> GetAliasListByRequestIdAsync(this IRequest _request, int requestId)
		{
			return await ((RestRequest)_request).GetAliasListByRequestIdAsync(requestId, CancellationToken.None);
		}

		public static async Task<RemoveAliasesByIdsResponse> RemoveAliasesByIdsAsync(this IRequest _request, int requestId, int[] aliasIds)
		{
			// requestId and aliasIds are forwarded together, along with the unused-by-caller token
			// CancellationToken.None.
			return await ((RestRequest)_request).RemoveAliasesByIdsAsync(requestId,aliasIds, CancellationToken.None);
		}

		public static async Task<AddAliasesResponse> AddAliasesAsync(this IRequest _request, int requestId, string[] aliases)
		{
			// Aliases are forwarded as strings; duplicates or empty entries are not filtered here.
			return await ((RestRequest)_request).AddAliasesAsync(requestId,aliases, CancellationToken.None);
		}

		public static async Task<DeleteByIdResponse> DeleteByIdAsync(this IRequest _request, int id)
		{
			return await ((RestRequest)_request).DeleteByIdAsync(id, CancellationToken.None);
		}

		/// <summary>
		/// The single id and the array of material ids are passed in this order, matching
		/// RestRequest's parameter order.
		/// </summary>
		public static async Task<RemoveMaterialsByMaterialIdsResponse> RemoveMaterialsByMaterialIdsAsync(this IRequest _request, int id, int[] materialIdsToRemove)
		{
			return await ((RestRequest)_request).RemoveMaterialsByMaterialIdsAsync(id,materialIdsToRemove, CancellationToken.None);
		}

		public static async Task<RemoveTestsByTestIdsResponse> RemoveTestsByTestIdsAsync(this IRequest _request, int requestId, int[] testIdsToRemove)
		{
			return await ((RestRequest)_request).RemoveTestsByTestIdsAsync(requestId,testIdsToRemove, CancellationToken.None);
		}

		/// <summary>
		/// The method name is spelled SetAddtionalInformationRead here and on RestRequest, and the
		/// two must stay identical for the call to bind.
		/// </summary>
		public static async Task<SetAddtionalInformationReadResponse> SetAddtionalInformationReadAsync(this IRequest _request, int requestId)
		{
			return await ((RestRequest)_request).SetAddtionalInformationReadAsync(requestId, CancellationToken.None);
		}
	}
}
