/*
 * Fetches the FAQ list from the remote side, using RemoteImplementationType.Api and the literal 2
 * where the other classes here use Service and 1. The request types come from the Api.V2
 * namespaces only.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IFaq interface.
    /// Use RestCoreFramework.Faq to access.
    /// </summary>
    public class RestFaq : RestBase, IFaq
    {
        /// <summary>
        /// Controller segment; both methods call function "Get", not "GetFaqs", on it.
        /// </summary>
        private const string RemoteControllerName = "Faq";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public async Task<IList<GetFaqsResponse>> GetFaqsAsync()
        => await Framework.CallRestFunctionAsync<IList<GetFaqsResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "Get", new GetFaqsRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

        /// <summary>
        /// Internal; reached through RestCoreFramework.Faq, using the inherited Framework.
        /// </summary>
        internal RestFaq(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public IList<GetFaqsResponse> GetFaqs()
        => Framework.CallRestFunction<IList<GetFaqsResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "Get", new GetFaqsRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

    }
}
