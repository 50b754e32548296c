/*
 * Login data for a view URL whose PushConnectionId and DocumentFormat hide those of LoginRequest,
 * keeping the same defaults.
 */
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    public class RequestUrlForViewAuthentication : LoginRequest
    {
        public new string PushConnectionId { get; set; } = null;

        public new DocumentFormat DocumentFormat { get; set; } = DocumentFormat.XPS;
    }
}
