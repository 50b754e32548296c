using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to get notification infomation.
    /// </summary>
    public class GetNotificationInfoRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// The notification information flags.
        /// </summary>
        public NotificationInfoMask NotificationInfo { get; set; }
    }
}
