/*
 * Wraps the data box endpoints of the remote server. Each method attaches the framework's current
 * AuthenticationToken, which is null until a login has stored one, and returns the deserialized
 * reply unchanged. GetByIdAsync uses the version 1 service path, the other two the version 2 API
 * path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.DataBox;
using fenlaNex.Core.Api.V2.Response.DataBox;
using fenlaNex.Core.Service.V1.DataBox;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest
{
	/// <summary>
	/// Provides methods for working with data boxes and their messages.
	/// </summary>
	public class RestDataBox : IDataBox
	{
		private const string RemoteControllerName = "DataBox";

		private readonly FenlaNexRestCallFramework Framework;

		internal RestDataBox(FenlaNexRestCallFramework framework)
		{
			Framework = framework;
		}

		public async Task<GetByIdResponse> GetByIdAsync(int id)
		{
			GetByIdResponse response = await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
			{
				Token = Framework.AuthenticationToken,
				DataBoxId = id
			});

			return response;
		}

		/// <summary>
		/// The id array, retrieval limit and optional offset are passed through unchanged; a null
		/// offset is sent as null, with no default chosen here.
		/// </summary>
		public async Task<GetMessagesForExportResponse> GetMessagesForExportAsync(int[] dataBoxIds, int retrievalLimit, int? offset = default)
		{
			GetMessagesForExportResponse response = await Framework.CallRestFunctionAsync<GetMessagesForExportResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetMessagesForExport", new GetMessagesForExportRequest
			{
				Token = Framework.AuthenticationToken,
				DataBoxIds = dataBoxIds,
				RetrievalLimit = retrievalLimit,
				Offset = offset,
			});

			return response;
		}

		public async Task<GetAvailableDataBoxesResponse> GetAvailableDataBoxesAsync()
		{
			GetAvailableDataBoxesResponse response = await Framework.CallRestFunctionAsync<GetAvailableDataBoxesResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetAvailableDataBoxes", new GetAvailableDataBoxesRequest()
			{
				Token = Framework.AuthenticationToken
			});

			return response;
		}

	}
}
