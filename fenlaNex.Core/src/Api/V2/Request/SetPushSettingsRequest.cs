using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Setting properties for mobile push configuration
    /// </summary>
    public class SetPushSettingsRequest : PushProperties
    {
        /// <summary>
        /// Login token to authenticate user
        /// </summary>
        public string Token { get; set; }
    }
}
