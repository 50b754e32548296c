/*
 * Supplies the credential callback for proxy authentication: it shows the login dialog on the main
 * thread and turns the entered name, password and save flag into a ProxyCredentialInformation. The
 * dialog runs as an application-modal loop that its OnClose handler ends after reading the input.
 */
using System;
using System.Net;
using fenlaNex.Connect.Core.Proxy;
using AppKit;
using log4net;

namespace fenlaNex.Connect.Core.Mac.Forms.Proxy
{
    public class ProxySupport
    {
        private ProxySupport() { }

        public static ProxyCredentialResolveCallback GetResolveCredentialsDelegate()
        {
            var proxySupport = new ProxySupport();
            // Each call binds the callback to a new instance; the private constructor leaves this
            // method as the only way to get one.
            return proxySupport.ResolveProxyCredential;
        }

        protected bool ResolveProxyCredential(IPluginInvoker pluginInvoker, HttpWebResponse httpWebResponse, string realm, out ProxyCredentialInformation credentials)
        {
            var username = "";
            var password = "";
            var savePassword = false;
            var userEnteredNameAndPassword = false;
            // Out and ref parameters cannot be used inside a lambda, so the dialog writes into
            // locals that are read right after InvokeOnMainThread returns.
            pluginInvoker.InvokeOnMainThread(() =>
            {
                userEnteredNameAndPassword = ShowProxyCredentialDialog(httpWebResponse, realm, ref username, ref password, ref savePassword);
            });

            // A cancelled dialog or an empty field yields false and null credentials.
            if (userEnteredNameAndPassword)
            {
                credentials = new ProxyCredentialInformation(new NetworkCredential(username, password), savePassword);
                return true;
            }
            else
            {
                credentials = null;
                return false;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a missing response, host or realm before any window is
        /// shown; host and realm go into the German prompt.
        /// </summary>
        private bool ShowProxyCredentialDialog(HttpWebResponse httpWebResponse, string realm, ref string username, ref string password, ref bool savePassword)
        {
            if (httpWebResponse == null)
            {
                throw new ArgumentNullException(nameof(httpWebResponse));
            }
            var host = httpWebResponse.ResponseUri.Host;
            if (host == null)
            {
                throw new ArgumentNullException(nameof(host));
            }
            if (realm == null)
            {
                throw new ArgumentNullException(nameof(realm));
            }

            var result = false;
            var title = "Proxy-Authentifizierung benötigt";
            var message = $"Der Server {host} an {realm} erfordert einen Benutzernamen und ein Kennwort.";
            string uName = string.Empty;
            string pw = string.Empty;
            var savePw = false;

            using (var window = new ProxyCredentialWindowController())
            {
                window.OnClose += (sender, e) =>
                {
                    if (window.HasEnteredUserCredentials())
                    {
                        result = true;
                        uName = window.Username;
                        pw = window.Password;
                        savePw = window.SavePassword;
                    }
                    // The input is read before StopModal, so RunModalForWindow returns only after
                    // it is captured; the controller is disposed when the using block ends.
                    NSApplication.SharedApplication.StopModal();
                };
                window.OnLoadDone += (sender, e) =>
                {
                    window.InitializeComponents(title, message);
                };
                NSApplication.SharedApplication.RunModalForWindow(window.Window);
            }

            // Copied out after the modal loop because ref parameters cannot be captured by the
            // lambdas; without valid input they stay empty strings and false.
            username = uName;
            password = pw;
            savePassword = savePw;

            return result;
        }
    }
}
