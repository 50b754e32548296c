using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Drug;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IDrug interface.
    /// Use RestCoreFramework.Drug to access.
    /// </summary>
    public class RestDrug : RestBase, IDrug
    {
        /// <summary>
        /// The GetList calls in this class pass null instead of a request object, so unlike the
        /// other classes they set no Token field.
        /// </summary>
        private const string RemoteControllerName = "Drug";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public async Task<GetListResponse> GetListAsync()
        => await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", null);

        /// <summary>
        /// Created only inside this assembly, through RestCoreFramework.Drug. The blocking GetList
        /// mirrors the async one and also sends null.
        /// </summary>
        internal RestDrug(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public GetListResponse GetList()
        => Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", null);

    }
}
