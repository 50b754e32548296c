/*
 * Lets the user answer a proxy authentication challenge. GetResolveCredentialsDelegate hands out
 * ResolveProxyCredential as a ProxyCredentialResolveCallback. That callback runs
 * ShowProxyCredentialDialog on the host's main thread through the plugin invoker, and turns the
 * typed username, password and save choice into a ProxyCredentialInformation. The dialog reuses
 * EnterUsernameAndPasswordForm and adds a save checkbox and an explanatory label naming the host
 * and realm.
 */
using System;
using System.Net;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Proxy;

namespace fenlaNex.Connect.Core.Forms.Proxy
{
    public class ProxySupport
    {
        private ProxySupport() { }

        /// <summary>
        /// The private constructor makes this the only way to get an instance. Each call creates a
        /// new one and returns its method as the callback.
        /// </summary>
        public static ProxyCredentialResolveCallback GetResolveCredentialsDelegate()
        {
            var proxySupport = new ProxySupport();
            return proxySupport.ResolveProxyCredential;
        }

        /// <summary>
        /// Returns false with null credentials when the dialog is cancelled or either field is left
        /// empty. The dialog runs on the main thread of the host.
        /// </summary>
        protected bool ResolveProxyCredential(IPluginInvoker pluginInvoker, HttpWebResponse httpWebResponse, string realm, out ProxyCredentialInformation credentials)
        {
            var username = "";
            var password = "";
            var savePassword = false;
            var userEnteredNameAndPassword = false;
            // The dialog's results go into these captured locals because ref parameters cannot be
            // used inside a lambda. They are read right after InvokeOnMainThread returns, so they
            // reflect the dialog only if the action has run by then.
            pluginInvoker.InvokeOnMainThread(() =>
            {
                userEnteredNameAndPassword = ShowProxyCredentialDialog(httpWebResponse, realm, ref username, ref password, ref savePassword);
            });

            if (userEnteredNameAndPassword)
            {
                credentials = new ProxyCredentialInformation(new NetworkCredential(username, password), savePassword);
                return true;
            }
            credentials = null;
            return false;
        }

        private bool ShowProxyCredentialDialog(HttpWebResponse httpWebResponse, string realm, ref string username, ref string password, ref bool savePassword)
        {
            if (httpWebResponse == null)
                throw new ArgumentNullException(nameof(httpWebResponse));
            if (realm == null)
                throw new ArgumentNullException(nameof(realm));

            using (var form = new EnterUsernameAndPasswordForm())
            {
                var save = new CheckBox { Text = "Kennwort speichern", Left = 12, Top = 72, Width = 140 };
                form.Controls.Add(save);
                form.Text = "Proxy-Authentifizierung benötigt";
                form.Controls.Add(new Label
                {
                    Text = $"Der Server {httpWebResponse.ResponseUri.Host} an {realm} erfordert einen Benutzernamen und ein Kennwort.",
                    Left = 12, Top = 100, Width = 300, Height = 32
                });
                // Enlarged after construction so that the label at Top 100, 32 pixels high, fits
                // inside the 140-pixel client height.
                form.ClientSize = new System.Drawing.Size(324, 140);
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                username = form.Username;
                password = form.Password;
                savePassword = save.Checked;
                return true;
            }
        }
    }
}
