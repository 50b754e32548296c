/*
 * Exposes the two remote "Document" operations, a single document by id and a list by laboratory
 * id, each as an async method and a blocking twin. Each method builds a request carrying
 * Framework.AuthenticationToken plus its id. It then sends it through the framework with
 * RemoteImplementationType.Service, the literal 1 and the controller name below. The ids go out as
 * given, with no local range check.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Document;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IDocument interface.
    /// Use RestCoreFramework.Document to access.
    /// </summary>
    public class RestDocument : RestBase, IDocument
    {
        /// <summary>
        /// Controller segment for all four calls in this class. The function names "GetById" and
        /// "GetListByLaboratoryId" are repeated as literals in each async and blocking pair.
        /// </summary>
        private const string RemoteControllerName = "Document";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        => await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DocumentId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <returns></returns>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        => await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId", new GetListByLaboratoryIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            LaboratoryId = laboratoryId
        });

        /// <summary>
        /// Internal, so instances come only from this assembly, reached through
        /// RestCoreFramework.Document. The inherited Framework member supplies the token and the
        /// call methods used above and below.
        /// </summary>
        internal RestDocument(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetByIdResponse GetById(int id)
        => Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DocumentId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <returns></returns>
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        => Framework.CallRestFunction<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId", new GetListByLaboratoryIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            LaboratoryId = laboratoryId
        });

    }
}
