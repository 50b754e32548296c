/*
 * Wraps the remote AdditionalCommunication controller so callers can fetch an entry by id, list
 * entries by order, and remove entries by order, each in an awaitable and a blocking form. Every
 * method builds a request object holding the framework's authentication token and its one
 * argument. It passes that request, the controller name and an operation name string to the shared
 * RestCoreFramework, whose call returns the typed response. The class keeps no state beyond the
 * framework held by RestBase, so its methods can be called in any order.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.AdditionalCommunication;

namespace fenlaNex.Core.Rest
{
    public class RestAdditionalCommunication : RestBase, IAdditionalCommunication
    {
        /// <summary>
        /// Every call in this class sends this name, so changing it changes which remote controller
        /// all six methods reach; the operation strings passed beside it are matched against that
        /// controller.
        /// </summary>
        private const string RemoteControllerName = "AdditionalCommunication";

        /// <summary>
        /// Only code in this assembly can create instances; the framework passed in is kept by
        /// RestBase and used by every call below.
        /// </summary>
        internal RestAdditionalCommunication(RestCoreFramework framework) : base(framework)
        {
        }

        #region GetById

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {

            // The token is read from Framework when the request is built, not when this object is
            // constructed, so a token set later is still sent.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
            {
                Token = Framework.AuthenticationToken,
                AdditionalCommunicationId = id
            });


        }

        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest
            {
                Token = Framework.AuthenticationToken,
                AdditionalCommunicationId = id
            });
        }

        #endregion

        #region GetListByOrderId

        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
        {
            return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,

                OrderId = orderId,
            });
        }

        public GetListByOrderIdResponse GetListByOrderId(int orderId)
        {
            return Framework.CallRestFunction<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,
                OrderId = orderId,
            });
        }

        #endregion

        #region RemoveByOrderId

        public async Task<RemoveByOrderIdResponse> RemoveByOrderIdAsync(int orderId)
        {
            return await Framework.CallRestFunctionAsync<RemoveByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "RemoveByOrderId", new RemoveByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,

                OrderId = orderId,
            });
        }

        public RemoveByOrderIdResponse RemoveByOrderId(int orderId)
        {
            return Framework.CallRestFunction<RemoveByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "RemoveByOrderId", new RemoveByOrderIdRequest
            {
                Token = Framework.AuthenticationToken,
                OrderId = orderId,
            });
        }

        #endregion
    }
}
