/*
 * Registers and unregisters a device token with the remote push-notification service through two
 * REST calls to one controller, each sending the current authentication token in the request body;
 * each method turns the response into a bool.
 */
namespace fenlaNex.Core.Rest
{
    public partial class RestPushNotification
    {
        private const string RemoteControllerName = "PushNotification";

        #region Members

        /// <summary>
        /// The service answers with the JSON literal true when the device token was stored.
        /// </summary>
        public bool RegisterDevice(string token, string uniqueIdentifier, string twoDigitLanguageCode)
        {
            // true.Equals succeeds only for a boxed bool true, so null or any other response value
            // yields false.
            return true.Equals(Framework.CallRestFunction<object>(RemoteImplementationType.Api, 2, RemoteControllerName, "RegisterDevice",
                            new
                            {
                                Token = Framework.AuthenticationToken,
                                DeviceToken = token,
                                UniqueIdentifier = uniqueIdentifier,
                                TwoDigitLanguageCode = twoDigitLanguageCode
                            }));
        }

        /// <summary>
        /// Same call pattern as RegisterDevice, without the language code.
        /// </summary>
        public bool UnregisterDevice(string deviceToken, string uniqueIdentifier)
        {
            return true.Equals(Framework.CallRestFunction<object>(RemoteImplementationType.Api, 2, RemoteControllerName, "UnregisterDevice",
                            new
                            {
                                Token = Framework.AuthenticationToken,
                                DeviceToken = deviceToken,
                                UniqueIdentifier = uniqueIdentifier
                            }));
        }

        #endregion
    }
}
