/*
 * Reads and writes push-notification flags through the remote Push controller, each in async and
 * blocking form. Unlike the Service-based classes, these calls pass the Api implementation type
 * with the number 2 and use request and response types from the Api.V2 namespaces. Each request
 * carries the framework's current authentication token.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Rest
{
    public class RestPushSetting : RestBase, IPushSetting
    {
        #region Fields

        /// <summary>
        /// Controller segment for both actions; the action strings GetPushProperties and
        /// SetPushProperties differ from the method names, so renaming a method must leave them
        /// alone.
        /// </summary>
        private const string RemoteControllerName = "Push";

        #endregion

        #region Constructor

        internal RestPushSetting(RestCoreFramework framework) : base(framework) { }

        #endregion

        #region Members

        /// <summary>
        /// The request carries only the token, so the returned settings are those the server links
        /// to that token.
        /// </summary>
        public async Task<GetPushSettingsResponse> GetPushSettingsAsync()
        {
            return await Framework.CallRestFunctionAsync<GetPushSettingsResponse>(RemoteImplementationType.Api,
                            2,
                            RemoteControllerName, "GetPushProperties",
                            new GetPushSettingsRequest()
                            {
                                Token = Framework.AuthenticationToken
                            });
        }

        /// <summary>
        /// Copies the six flags one by one from properties into the request; a flag added to
        /// PushProperties is not sent until it is copied here and in SetPushSettings too. A null
        /// properties throws NullReferenceException while the request is built, and because this is
        /// an async method that exception is stored in the returned task.
        /// </summary>
        public async Task<SetPushSettingsResponse> SetPushSettingsAsync(PushProperties properties)
        {
            return await Framework.CallRestFunctionAsync<SetPushSettingsResponse>(RemoteImplementationType.Api,
                            2,
                            RemoteControllerName, "SetPushProperties",
                            new SetPushSettingsRequest()
                            {
                                Token = Framework.AuthenticationToken,
                                PushNormal = properties.PushNormal,
                                PushPatho = properties.PushPatho,
                                PushHighPatho = properties.PushHighPatho,
                                PushUrgent = properties.PushUrgent,
                                PushConfirmable = properties.PushConfirmable,
                                PushNews = properties.PushNews,
                            });
        }

        #endregion

        #region Members

        public GetPushSettingsResponse GetPushSettings()
        {
            return Framework.CallRestFunction<GetPushSettingsResponse>(RemoteImplementationType.Api,
                2,
                RemoteControllerName, "GetPushProperties",
                new GetPushSettingsRequest()
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Same six-flag copy as the async version, but here a null properties throws directly at
        /// the call.
        /// </summary>
        public SetPushSettingsResponse SetPushSettings(PushProperties properties)
        {
            return Framework.CallRestFunction<SetPushSettingsResponse>(RemoteImplementationType.Api,
                       2,
                       RemoteControllerName, "SetPushProperties",
                       new SetPushSettingsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PushNormal = properties.PushNormal,
                           PushPatho = properties.PushPatho,
                           PushHighPatho = properties.PushHighPatho,
                           PushUrgent = properties.PushUrgent,
                           PushConfirmable = properties.PushConfirmable,
                           PushNews = properties.PushNews,
                       });
        }
        #endregion
    }
}
