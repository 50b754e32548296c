/*
 * Exposes two remote lookups of request profile items, each in an awaitable and a blocking form.
 * Each method builds a request carrying the framework's current authentication token and passes
 * it, with the controller and function names, to the shared framework call, which returns the
 * typed response. All four calls target the Service implementation at version 1. The single-id and
 * multi-id forms differ only in request type, function name and whether one id or an array of ids
 * is sent.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Service.V1.RequestProfileItem;
using JetBrains.Annotations;

namespace fenlaNex.Core.Rest
{
    /// <inheritdoc />
    [UsedImplicitly]
    public class RestRequestProfileItem : RestBase, Api.IRequestProfileItem
    {
        //###Do not change the name of this variable. It is used for a call by reflection###
        private const string RemoteControllerName = "RequestProfileItem";

        /// <inheritdoc />
        public async Task<GetListByRequestProfileIdResponse> GetListByRequestProfileIdAsync(int requestProfileId) =>
            await Framework.CallRestFunctionAsync<GetListByRequestProfileIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestProfileId",
                new GetListByRequestProfileIdRequest { Token = Framework.AuthenticationToken, RequestProfileId = requestProfileId });

        /// <inheritdoc />
        public async Task<GetListByMultipleRequestProfileIdsResponse> GetListByMultipleRequestProfileIdsAsync(int[] requestProfileIds) =>
            await Framework.CallRestFunctionAsync<GetListByMultipleRequestProfileIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestProfileIds",
                new GetListByMultipleRequestProfileIdsRequest { Token = Framework.AuthenticationToken, RequestProfileIds = requestProfileIds });

        /// <summary>
        /// Internal, so instances can only be created by code inside this assembly. The framework
        /// handed to RestBase is what every method here uses, both for the remote call and for the
        /// token. The token is read from it anew on each call rather than kept in this class, so a
        /// token set after construction is still the one sent.
        /// </summary>
        internal RestRequestProfileItem(RestCoreFramework framework) : base(framework) { }

        /// <inheritdoc />
        public GetListByRequestProfileIdResponse GetListByRequestProfileId(int requestProfileId) => Framework.CallRestFunction<GetListByRequestProfileIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestProfileId",
            new GetListByRequestProfileIdRequest { Token = Framework.AuthenticationToken, RequestProfileId = requestProfileId });

        /// <inheritdoc />
        public GetListByMultipleRequestProfileIdsResponse GetListByMultipleRequestProfileIds(int[] requestProfileIds) => Framework.CallRestFunction<GetListByMultipleRequestProfileIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleRequestProfileIds",
            new GetListByMultipleRequestProfileIdsRequest { Token = Framework.AuthenticationToken, RequestProfileIds = requestProfileIds });
    }
}
