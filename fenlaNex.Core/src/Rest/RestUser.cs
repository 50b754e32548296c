/*
 * Wraps the remote "User" controller the same way RestSender wraps "Sender". Each of the four
 * operations exists as an async method and a blocking method. Both forms send the same request
 * with the current authentication token through Framework, together with
 * RemoteImplementationType.Service, the literal 1 and the operation name. The request and response
 * types come from the User service namespace, so GetByIdRequest and GetListResponse here are not
 * the Sender types of the same name.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.User;

namespace fenlaNex.Core.Rest
{
    public class RestUser : RestBase, IUser
    {
        /// <summary>
        /// Controller name for all eight calls; the operation names are literals beside it.
        /// </summary>
        private const string RemoteControllerName = "User";

        /// <summary>
        /// The only operation with an argument; userId is sent in UserId.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int userId)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetById",
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    UserId = userId
                });
        }

        /// <summary>
        /// Sends no user id, only the token.
        /// </summary>
        public async Task<GetCurrentResponse> GetCurrentAsync()
        {
            return await Framework.CallRestFunctionAsync<GetCurrentResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetCurrent",
                new GetCurrentRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        public async Task<GetListResponse> GetListAsync()
        {
            return await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetList",
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Like GetList it sends only the token, but it has its own request and response types.
        /// </summary>
        public async Task<GetListOnlineResponse> GetListOnlineAsync()
        {
            return await Framework.CallRestFunctionAsync<GetListOnlineResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetListOnline",
                new GetListOnlineRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Internal constructor; the framework is handed to RestBase and read through Framework by
        /// each method.
        /// </summary>
        internal RestUser(RestCoreFramework framework) : base(framework)
        {
        }

        /// <summary>
        /// Blocking counterpart of GetByIdAsync; keep the operation name and request fields
        /// identical in both forms.
        /// </summary>
        public GetByIdResponse GetById(int userId)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetById",
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    UserId = userId
                });
        }

        public GetCurrentResponse GetCurrent()
        {
            return Framework.CallRestFunction<GetCurrentResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetCurrent",
                new GetCurrentRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        public GetListResponse GetList()
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetList",
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        public GetListOnlineResponse GetListOnline()
        {
            return Framework.CallRestFunction<GetListOnlineResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetListOnline",
                new GetListOnlineRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }
    }
}
