using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.Statistic
{
    /// <summary>
    /// Request to get all statistics
    /// </summary>
    public class GetStatisticRequest
    {
        /// <summary>
        /// <c>login</c> informations identifying the access
        /// </summary>
        public LoginRequest Authentication { get; set; }
    }
}
