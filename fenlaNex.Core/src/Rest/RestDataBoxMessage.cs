/*
 * Maps each IDataBoxMessage operation onto a remote call. Every method builds the matching
 * request, sets its token from the framework's current authentication token, and passes it to
 * Framework.CallRestFunction or CallRestFunctionAsync. Each call carries the Service
 * implementation type, version 1, this class's controller name and an operation name. Each
 * synchronous method has an asynchronous partner that builds the same request and awaits the
 * framework call.
 */
using fenlaNex.Core.Service.V1.DataBoxMessage;
using fenlaNex.Core.Api;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// REST implementation of interface IDataBoxMessage
    /// </summary>
    public class RestDataBoxMessage : RestBase, IDataBoxMessage
    {
        /// <summary>
        /// Controller name sent with every call below; all message operations share it.
        /// </summary>
        private const string RemoteControllerName = "DataBoxMessage";
        /// <summary>
        /// Internal, so only this assembly can create it; the framework goes to RestBase and is
        /// reached through Framework.
        /// </summary>
        internal RestDataBoxMessage(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Takes a message description of the nested type GetById returns, so a fetched message can
        /// serve as the template.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessage = dataBoxMessage
            };

            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        public GetByIdResponse GetById(int id)
        {
            // The id is sent as DataBoxMessageId, not as DataBoxId, unlike the data box classes.
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessageId = id
            };

            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        /// <summary>
        /// The whole message description is sent as given.
        /// </summary>
        public UpdateResponse Update(GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            UpdateRequest request = new UpdateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessage = dataBoxMessage
            };

            return Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", request);
        }

        /// <summary>
        /// No filter is sent; the request holds only the token.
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
        /// Lists messages for one data box, with the integer sent as DataBoxId.
        /// </summary>
        public GetListByDataBoxIdResponse GetListByDataBoxId(int dataBoxId)
        {
            GetListByDataBoxIdRequest request = new GetListByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            return Framework.CallRestFunction<GetListByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataBoxId", request);
        }

        /// <summary>
        /// Lists messages by a retrieval id, as returned by the retrieval class, sent as
        /// DataBoxRetrievalId.
        /// </summary>
        public GetListByDataBoxRetrievalIdResponse GetListByDataBoxRetrievalId(int dataBoxRetrievalId)
        {
            GetListByDataBoxRetrievalIdRequest request = new GetListByDataBoxRetrievalIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrievalId = dataBoxRetrievalId
            };

            return Framework.CallRestFunction<GetListByDataBoxRetrievalIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataBoxRetrievalId", request);
        }

        // Async versions

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            // Asynchronous partners from here mirror the synchronous methods exactly, including
            // operation names, and await CallRestFunctionAsync.
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessage = dataBoxMessage
            };

            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // Field is DataBoxMessageId here too, matching the synchronous GetById.
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessageId = id
            };

            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.DataBoxMessageInformation dataBoxMessage)
        {
            UpdateRequest request = new UpdateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxMessage = dataBoxMessage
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

        public async Task<GetListByDataBoxIdResponse> GetListByDataBoxIdAsync(int dataBoxId)
        {
            GetListByDataBoxIdRequest request = new GetListByDataBoxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            // Operation name and request type must stay identical to the synchronous
            // GetListByDataBoxId.
            return await Framework.CallRestFunctionAsync<GetListByDataBoxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataBoxId", request);
        }

        public async Task<GetListByDataBoxRetrievalIdResponse> GetListByDataBoxRetrievalIdAsync(int dataBoxRetrievalId)
        {
            GetListByDataBoxRetrievalIdRequest request = new GetListByDataBoxRetrievalIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrievalId = dataBoxRetrievalId
            };

            // Same route and fields as the synchronous GetListByDataBoxRetrievalId.
            return await Framework.CallRestFunctionAsync<GetListByDataBoxRetrievalIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataBoxRetrievalId", request);
        }
    }
}
