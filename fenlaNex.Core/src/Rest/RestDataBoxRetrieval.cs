/*
 * Maps each IDataBoxRetrieval operation onto a remote call to the Service side at version 1. Every
 * method fills the matching request with the framework's current token and one argument, then
 * passes it to CallRestFunction or CallRestFunctionAsync under this class's controller name. Each
 * synchronous method has an awaited asynchronous partner.
 */
using fenlaNex.Core.Service.V1.DataBoxRetrieval;
using fenlaNex.Core.Api;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// REST implementation of interface IDataBoxRetrieval
    /// </summary>
    public class RestDataBoxRetrieval : RestBase, IDataBoxRetrieval
    {
        /// <summary>
        /// Controller name shared by every call in this class.
        /// </summary>
        private const string RemoteControllerName = "DataBoxRetrieval";
        /// <summary>
        /// Internal constructor; the framework is kept by RestBase and reached through Framework.
        /// </summary>
        internal RestDataBoxRetrieval(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Takes a retrieval description of the nested type GetById returns.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxRetrievalInformation dataBoxRetrieval)
        {
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrieval = dataBoxRetrieval
            };

            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        public GetByIdResponse GetById(int id)
        {
            // The id is sent as DataBoxRetrievalId.
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrievalId = id
            };

            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        /// <summary>
        /// The method, request type and operation name all spell "Databox" with a lower-case b; the
        /// string must match the remote name as written.
        /// </summary>
        public GetListByDataboxIdResponse GetListByDataboxId(int dataBoxId)
        {
            GetListByDataboxIdRequest request = new GetListByDataboxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            return Framework.CallRestFunction<GetListByDataboxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataboxId", request);
        }

        /// <summary>
        /// The message id is sent as MessageId to list the retrievals of one message.
        /// </summary>
        public GetRetrievalsByMessageIdResponse GetRetrievalsByMessageId(int messageId)
        {
            GetRetrievalsByMessageIdRequest request = new GetRetrievalsByMessageIdRequest()
            {
                Token = Framework.AuthenticationToken,
                MessageId = messageId
            };

            return Framework.CallRestFunction<GetRetrievalsByMessageIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRetrievalsByMessageId", request);
        }

        // Async versions

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.DataBoxRetrievalInformation dataBoxRetrieval)
        {
            // Asynchronous partners mirror the synchronous methods field for field and await
            // CallRestFunctionAsync.
            CreateByTemplateRequest request = new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrieval = dataBoxRetrieval
            };

            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", request);
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            GetByIdRequest request = new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxRetrievalId = id
            };

            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", request);
        }

        public async Task<GetListByDataboxIdResponse> GetListByDataboxIdAsync(int dataBoxId)
        {
            GetListByDataboxIdRequest request = new GetListByDataboxIdRequest()
            {
                Token = Framework.AuthenticationToken,
                DataBoxId = dataBoxId
            };

            // Keeps the lower-case "GetListByDataboxId" spelling used by the synchronous method.
            return await Framework.CallRestFunctionAsync<GetListByDataboxIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByDataboxId", request);
        }

        public async Task<GetRetrievalsByMessageIdResponse> GetRetrievalsByMessageIdAsync(int messageId)
        {
            GetRetrievalsByMessageIdRequest request = new GetRetrievalsByMessageIdRequest()
            {
                Token = Framework.AuthenticationToken,
                MessageId = messageId
            };

            // Same route and field as the synchronous GetRetrievalsByMessageId.
            return await Framework.CallRestFunctionAsync<GetRetrievalsByMessageIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRetrievalsByMessageId", request);
        }
    }
}
