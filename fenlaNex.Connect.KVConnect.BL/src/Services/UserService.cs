using com.telvenor.KVConnectClient;
using com.telvenor.KVConnectClient.System;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.KVConnect.BL.Services
{
    /// <summary>
    /// Password changes need no login, so Client is not used.
    /// </summary>
    public class UserService : KVCService
    {
        public UserService(string sendingSystem) : base(sendingSystem)
        {
        }

        /// <summary>
        /// Changes the users password.
        /// </summary>
        /// <param name="system">The system the user is registered in.</param>
        /// <param name="userName">The users name.</param>
        /// <param name="oldPassword">The users old password.</param>
        /// <param name="newPassword">The users new password.</param>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>Returns a task for async handling.</returns>
        /// <exception cref="KVConnectException">Thrown if no system with the given name exists.</exception>
        public async Task ChangePasswordAsync(string system, string userName, string oldPassword, string newPassword, CancellationToken cancellationToken)
        {
            // Unlike ConnectAsync, an unknown system name throws here instead of returning
            // silently.
            var sys = KVConnectSysteme.GetFromName(system);
            if (sys == null)
            {
                throw new KVConnectException("Kein KV-Connect-System mit dem Namen " + system + " gefunden!");
            }
            // ConfigureAwait(false) lets the continuations run off the caller's context.
            var kvcClient = await com.telvenor.KVConnectClient.Client.CreateAsync(sys, this.SendingSystem, cancellationToken)
                .ConfigureAwait(false);
            await kvcClient.ChangePasswordAsync(userName, oldPassword, newPassword, cancellationToken)
                .ConfigureAwait(false);
        }
    }
}
