/*
 * Exposes the remote "ExclusionNumber" operations: lookup by numeric id, lookup by number string,
 * and the full list. Each is offered as an async method and a blocking twin that build identical
 * requests. Every request carries Framework.AuthenticationToken, read when the request is built.
 * It goes out with RemoteImplementationType.Service, the literal 1 and the controller name below.
 * GetById puts its argument in ExclusionNumberId, GetByNumber puts its string in Number, and
 * GetList sends only the token. Arguments are not checked here, so a null number string is sent as
 * it stands.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.ExclusionNumber;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IExclusionNumber interface.
    /// Use RestCoreFramework.ExclusionNumber to access.
    /// </summary>
    public class RestExclusionNumber : RestBase, IExclusionNumber
    {
        /// <summary>
        /// Controller segment shared by all six calls in this class. Each function name is a
        /// separate literal, such as "GetByNumber", and it must stay equal to the remote function's
        /// name. The async and blocking methods of each pair use the same literal, so renaming one
        /// of them means changing both.
        /// </summary>
        private const string RemoteControllerName = "ExclusionNumber";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        => await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            ExclusionNumberId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public async Task<GetByNumberResponse> GetByNumberAsync(string number)
        => await Framework.CallRestFunctionAsync<GetByNumberResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByNumber", new GetByNumberRequest()
        { 
            Token = Framework.AuthenticationToken,
            Number = number
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public async Task<GetListResponse> GetListAsync()
        => await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

        /// <summary>
        /// Internal constructor, so callers reach this object through
        /// RestCoreFramework.ExclusionNumber. The framework goes to RestBase, and all methods here
        /// use the inherited Framework member for the token and for the call itself.
        /// </summary>
        internal RestExclusionNumber(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetByIdResponse GetById(int id)
        => Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            ExclusionNumberId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public GetByNumberResponse GetByNumber(string number)
        => Framework.CallRestFunction<GetByNumberResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByNumber", new GetByNumberRequest()
        { 
            Token = Framework.AuthenticationToken,
            Number = number
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public GetListResponse GetList()
        => Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

    }
}
