using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Class for cleanup resquests
    /// </summary>
    public class CleanupRequest : INeedTokenRequest
    {
        /// <summary>
        /// Session token required by INeedTokenRequest.
        /// </summary>
        public string Token { get; set; }
    }
}
