/*
 * Maps each IDataBox operation onto a remote call. Every method builds the matching request
 * object, stamps it with the framework's current authentication token, and passes it to the
 * framework's CallRestFunction or CallRestFunctionAsync. Along with the request go an
 * implementation type, a version number, this class's controller name and an operation name. Most
 * operations go to the Service side at version 1. GetMessagesForExport and GetAvailableDataBoxes,
 * in both their synchronous and asynchronous forms, go to the Api side at version 2 instead. The
 * class holds no state besides the controller name, so the token is read anew on every call.
 */
using fenlaNex.Core.Service.V1.DataBox;
using fenlaNex.Core.Api.V2.Request.DataBox;
using fenlaNex.Core.Api.V2.Response.DataBox;
using fenlaNex.Core.Api;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// REST implementation of interface IDataBox
    /// </summary>
    public class RestDataBox : RestBase, IDataBox
    {
        /// <summary>
        /// Controller name passed with every call in this class; changing it redirects all of its
        /// operations, synchronous and asynchronous alike.
        /// </summary>
        private const string RemoteControllerName = "DataBox";

        /// <summary>
        /// Internal, so only code in this assembly can create it. The framework is handed to
        /// RestBase, and every method below reaches the token and the remote call through
        /// Framework.
        /// </summary>
        internal RestDataBox(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Takes a description of the same nested type that GetById returns, so a record fetched
        /// with GetById can be passed straight in as the template.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxInformation databox)
        {
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = databox
            };

            // The operation name string must match the remote operation exactly, since nothing
            // here checks it; a typo only shows up when the call is made.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        /// <summary>
        /// The id is sent unchanged as DataBoxId; no range check is made here, so zero or negative
        /// values reach the remote side as they are.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = id
            };

            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        /// <summary>
        /// The whole description object goes into the request as given, not just changed fields.
        /// </summary>
        public UpdateResponse Update(GetByIdResponse.DataBoxInformation databox)
        {
            UpdateRequest request = new UpdateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = databox
            };

            return Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", request);
        }

        /// <summary>
        /// The request carries only the token and no filter of any kind.
        /// </summary>
        public GetListResponse GetList()
        {
            GetListRequest request = new GetListRequest()
            {
                Token = Framework.AuthenticationToken
            };

            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", request);
        }

        /// <summary>
        /// Same pattern as GetById, but the integer is sent as SenderId.
        /// </summary>
        public GetListBySenderIdResponse GetListBySenderId(int senderId)
        {
            GetListBySenderIdRequest request = new GetListBySenderIdRequest()
            {
                Token = Framework.AuthenticationToken,
                SenderId = senderId
            };

            return Framework.CallRestFunction<GetListBySenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListBySenderId", request);
        }

        /// <summary>
        /// The integer is sent as UserId; nothing here relates it to the user behind the token.
        /// </summary>
        public GetListByUserIdResponse GetListByUserId(int userId)
        {
            GetListByUserIdRequest request = new GetListByUserIdRequest()
            {
                Token = Framework.AuthenticationToken,
                UserId = userId
            };

            return Framework.CallRestFunction<GetListByUserIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByUserId", request);
        }

        /// <summary>
        /// Reads the processes of one data box; SetProcessesByDataBoxId below writes the same kind
        /// of entries back.
        /// </summary>
        public GetProcessesByDataBoxIdResponse GetProcessesByDataBoxId(int dataBoxId)
        {
            GetProcessesByDataBoxIdRequest request = new GetProcessesByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            return Framework.CallRestFunction<GetProcessesByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetProcessesByDataBoxId", request);
        }

        /// <summary>
        /// The processes array uses the nested type declared on GetProcessesByDataBoxIdResponse, so
        /// entries read through GetProcessesByDataBoxId can be edited and sent back. The array is
        /// placed in the request as passed, null or empty included.
        /// </summary>
        public SetProcessesByDataBoxIdResponse SetProcessesByDataBoxId(int dataBoxId, GetProcessesByDataBoxIdResponse.DataBoxProcessInformation[] processes)
        {
            SetProcessesByDataBoxIdRequest request = new SetProcessesByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId,
                Processes = processes
            };

            return Framework.CallRestFunction<SetProcessesByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "SetProcessesByDataBoxId", request);
        }

        /// <summary>
        /// Takes the full data box description rather than a bare id, and sends it whole in the
        /// request.
        /// </summary>
        public DeleteByIdResponse DeleteById(GetByIdResponse.DataBoxInformation dataBox)
        {
            DeleteByIdRequest request = new DeleteByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = dataBox
            };

            return Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", request);
        }

        /// <summary>
        /// Several data box ids travel in a single request; the array is passed through without
        /// copying or checking.
        /// </summary>
        public GetMessagesForExportResponse GetMessagesForExport(int[] dataBoxIds)
        {
            GetMessagesForExportRequest request = new GetMessagesForExportRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxIds = dataBoxIds
            };

            // Unlike the earlier operations, this one goes to the Api side at version 2, matching
            // its request and response types from the Api.V2 namespaces. The implementation type
            // and version must stay in step with those types.
            return Framework.CallRestFunction<GetMessagesForExportResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetMessagesForExport", request);
        }

        /// <summary>
        /// Carries only the token, like GetList, but is served by the Api side at version 2.
        /// </summary>
        public GetAvailableDataBoxesResponse GetAvailableDataBoxes()
        {
            GetAvailableDataBoxesRequest request = new GetAvailableDataBoxesRequest()
            {
                Token = Framework.AuthenticationToken
            };

            // Api side, version 2, the same route as GetMessagesForExport.
            return Framework.CallRestFunction<GetAvailableDataBoxesResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetAvailableDataBoxes", request);
        }

        // Async versions

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.DataBoxInformation databox)
        {
            // From here on, each asynchronous method mirrors its synchronous partner field for
            // field and uses the same implementation type, version and operation name, awaiting
            // CallRestFunctionAsync instead. A change to one form of an operation has to be
            // repeated in the other.
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = databox
            };

            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = id
            };

            // Same request as GetById; only the awaited call differs.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.DataBoxInformation databox)
        {
            UpdateRequest request = new UpdateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = databox
            };

            return await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", request);
        }

        public async Task<GetListResponse> GetListAsync()
        {
            GetListRequest request = new GetListRequest()
            {
                Token = Framework.AuthenticationToken
            };

            return await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", request);
        }

        public async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(int senderId)
        {
            GetListBySenderIdRequest request = new GetListBySenderIdRequest()
            {
                Token = Framework.AuthenticationToken,
                SenderId = senderId
            };

            return await Framework.CallRestFunctionAsync<GetListBySenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListBySenderId", request);
        }

        public async Task<GetListByUserIdResponse> GetListByUserIdAsync(int userId)
        {
            GetListByUserIdRequest request = new GetListByUserIdRequest()
            {
                Token = Framework.AuthenticationToken,
                UserId = userId
            };

            return await Framework.CallRestFunctionAsync<GetListByUserIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByUserId", request);
        }

        public async Task<GetProcessesByDataBoxIdResponse> GetProcessesByDataBoxIdAsync(int dataBoxId)
        {
            GetProcessesByDataBoxIdRequest request = new GetProcessesByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            return await Framework.CallRestFunctionAsync<GetProcessesByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetProcessesByDataBoxId", request);
        }

        public async Task<SetProcessesByDataBoxIdResponse> SetProcessesByDataBoxIdAsync(int dataBoxId, GetProcessesByDataBoxIdResponse.DataBoxProcessInformation[] processes)
        {
            SetProcessesByDataBoxIdRequest request = new SetProcessesByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId,
                Processes = processes
            };

            // Processes are sent together with the data box id; the array is not copied before the
            // call.
            return await Framework.CallRestFunctionAsync<SetProcessesByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "SetProcessesByDataBoxId", request);
        }

        public async Task<DeleteByIdResponse> DeleteByIdAsync(GetByIdResponse.DataBoxInformation dataBox)
        {
            DeleteByIdRequest request = new DeleteByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBox = dataBox
            };

            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", request);
        }

        public async Task<GetMessagesForExportResponse> GetMessagesForExportAsync(int[] dataBoxIds)
        {
            GetMessagesForExportRequest request = new GetMessagesForExportRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxIds = dataBoxIds
            };

            // Api side at version 2, matching the synchronous GetMessagesForExport.
            return await Framework.CallRestFunctionAsync<GetMessagesForExportResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetMessagesForExport", request);
        }

        public async Task<GetAvailableDataBoxesResponse> GetAvailableDataBoxesAsync()
        {
            GetAvailableDataBoxesRequest request = new GetAvailableDataBoxesRequest()
            {
                Token = Framework.AuthenticationToken
            };

            // Api side at version 2, like its synchronous partner; it is the last of the two
            // Api-routed operations in this class.
            return await Framework.CallRestFunctionAsync<GetAvailableDataBoxesResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetAvailableDataBoxes", request);
        }
    }
}
