/*
 * Binds the partial push-notification class to the shared RestCoreFramework through an internal
 * constructor.
 */
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
    public partial class RestPushNotification : RestBase, IPushNotification
    {
        #region Constructor

        internal RestPushNotification(RestCoreFramework framework) : base(framework) { }

        #endregion
    }
}
