using System;
using System.Net.Http;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.RequestDocument;
 

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Read-only client for the links between requests and documents. Each call exists twice: an
    /// async form, which passes the default token and so cannot be cancelled, and a blocking form.
    /// </summary>
    public class RestRequestDocument : RestBase, IRequestDocument
    {
        /// <summary>
        /// Controller segment shared by the async and blocking methods.
        /// </summary>
        private const string RemoteControllerName = "RequestDocument";

        /// <summary>
        /// Gets detailed information about a specific request document assignment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // default is passed as the cancellation token, so once started this call cannot be
            // cancelled by the caller.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDocumentId = id
                },  default);
        }

        /// <summary>
        /// Gets request document assignments by a document id
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public async Task<GetListByDocumentIdResponse> GetListByDocumentIdAsync(int documentId)
        {
            return await Framework.CallRestFunctionAsync<GetListByDocumentIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByDocumentId", new GetListByDocumentIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    DocumentId = documentId
                },  default);
        }

        /// <summary>
        /// Gets detailed information about request document assignments, by a request id
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId)
        {
            return await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                },  default);
        }

        /// <summary>
        /// Gets request document assignments by multiple request ids
        /// </summary>
        /// <param name="requestIds"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(int[] requestIds)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = requestIds
                },  default);
        }
        
        /// <summary>
        /// Created only by the framework, which supplies the connection and the token.
        /// </summary>
        internal RestRequestDocument(RestCoreFramework framework) : base(framework)
        {

        }

        /// <summary>
        /// Gets detailed information about a specific request document assignment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetByIdResponse GetById(int id)
        {
            // Blocking form of GetByIdAsync. It holds the calling thread until the service
            // answers, so avoid calling it from a thread that must stay responsive.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetById", new GetByIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestDocumentId = id
                });
        }

        /// <summary>
        /// Gets request document assignments by a document id
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public GetListByDocumentIdResponse GetListByDocumentId(int documentId)
        {
            return Framework.CallRestFunction<GetListByDocumentIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByDocumentId", new GetListByDocumentIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    DocumentId = documentId
                });
        }

        /// <summary>
        /// Gets detailed information about request document assignments, by a request id
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public GetListByRequestIdResponse GetListByRequestId(int requestId)
        {
            return Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId
                });
        }

        /// <summary>
        /// Gets request document assignments by multiple request ids
        /// </summary>
        /// <param name="requestIds"></param>
        /// <returns></returns>
        public GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] requestIds)
        {
            return Framework.CallRestFunction<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "GetListByMultipleRequestIds", new GetListByMultipleRequestIdsRequest()
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = requestIds
                });
        }
    }
}
