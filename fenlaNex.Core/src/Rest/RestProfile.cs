/*
 * Reads profiles from the remote Profile controller, either one by id or as lists filtered by
 * several sender ids or several form ids, and offers each read as an async and a blocking method.
 * Every call builds a request carrying the framework's current authentication token and the
 * caller's arguments. It passes that request with the Service implementation type, the number 1,
 * the controller name and an action name to the framework, returning the typed response untouched.
 * There are no write operations, and no state beyond the controller name.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Profile;

namespace fenlaNex.Core.Rest
{
    public class RestProfile : RestBase, IProfile
    {
        #region Fields

        /// <summary>
        /// Controller segment for all six calls; the action strings are passed unchanged.
        /// </summary>
        private const string RemoteControllerName = "Profile";

        #endregion

        #region Constructor

        /// <summary>
        /// Internal constructor; the framework is stored through RestBase and read via Framework by
        /// each call.
        /// </summary>
        internal RestProfile(RestCoreFramework framework) : base(framework) { }

        #endregion

        #region Members

        /// <summary>
        /// Fetches one profile by id, with no check on the id's value.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int profileId)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           ProfileId = profileId
                       });
        }

        /// <summary>
        /// The array is forwarded as given; unlike the patient search it is not params, so callers
        /// must build the array themselves, and null or an empty array is sent unchanged.
        /// </summary>
        public async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(int[] senderIds)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleSenderIds",
                       new GetListByMultipleSenderIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderIds = senderIds
                       });
        }

        /// <summary>
        /// Same pass-through rule for formIds: no filtering, null or empty arrays go into the
        /// request as they are.
        /// </summary>
        public async Task<GetListByMultipleFormIdsResponse> GetListByMultipleFormIdsAsync(int[] formIds)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleFormIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleFormIds",
                       new GetListByMultipleFormIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           FormIds = formIds
                       });
        }
        #endregion

        #region Members

        public GetByIdResponse GetById(int profileId)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           ProfileId = profileId
                       });
        }

        /// <summary>
        /// Blocking twin of GetListByMultipleSenderIdsAsync; keep action and request identical.
        /// </summary>
        public GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds)
        {
            return Framework.CallRestFunction<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleSenderIds",
                       new GetListByMultipleSenderIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderIds = senderIds
                       });
        }

        public GetListByMultipleFormIdsResponse GetListByMultipleFormIds(int[] formIds)
        {
            return Framework.CallRestFunction<GetListByMultipleFormIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleFormIds",
                       new GetListByMultipleFormIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           FormIds = formIds
                       });
        }
        #endregion
    }
}
