using fenlaNex.Connect.App.Configuration;
using fenlaNex.Connect.App.Proxy;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Proxy;
using fenlaNex.Connect.Core.Transform;
using log4net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace fenlaNex.Connect.App
{
    /// <summary>
    /// The host services that every plugin gets through Start.
    /// </summary>
    public class PluginInvoker : IPluginInvoker
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PluginInvoker));

        private readonly Dictionary<string, string> runtimeSettings = new Dictionary<string, string>();

        /// <summary>Proxy credentials the user gave through a credentials callback without saving them.</summary>
        private NetworkCredential proxyCredential;

        /// <summary>The main window: InvokeOnMainThread runs actions on its thread.</summary>
        public Control MainThread { get; set; }

        /// <summary>The tray icon for messages; without it (before the window exists) messages are only logged.</summary>
        public NotifyIcon NotifyIcon { get; set; }

        public string ClientName => AssemblyAttributeProvider.ClientName;

        /// <summary>This build carries no customer branding.</summary>
        public bool IsCustomerBranded => false;

        /// <summary>
        /// Appends a Guid made from the client name and the user, so that kernel object and IPC names
        /// of two clients or two users on one machine differ.
        /// </summary>
        public string AppendClientHash(string value)
        {
            return value + ClientHash;
        }

        public string AppendClientHash(string prefix, string postfix)
        {
            return prefix + ClientHash + postfix;
        }

        private string ClientHash
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes($@"{ClientName}\{Environment.UserDomainName}\{Environment.UserName}".ToUpperInvariant()))).ToString();
                }
            }
        }

        /// <summary>The component keys of the licence.</summary>
        public string[] AllowedComponents { get; set; } = new string[0];

        public event PluginOutputFileGeneratedEvent OutputFileGenerated;

        public void InvokeOnMainThread(Action action)
        {
            if (MainThread != null && MainThread.InvokeRequired)
            {
                MainThread.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public bool TryGetEnvironmentVariable(string name, out string value)
        {
            value = Environment.GetEnvironmentVariable(name);
            return value != null;
        }

        /// <summary>
        /// Errors and warnings come as a message box, other messages as a balloon of the tray icon.
        /// </summary>
        public void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex")
        {
            Log.Info($"[{messageType}] {title}: {message}");
            if (NotifyIcon == null)
            {
                return;
            }

            InvokeOnMainThread(() =>
            {
                if (messageType == PluginMessageType.Error || messageType == PluginMessageType.Warning)
                {
                    MessageBox.Show(MainThread, message, title, MessageBoxButtons.OK, messageType == PluginMessageType.Error ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
                }
                else
                {
                    NotifyIcon.ShowBalloonTip(5000, title, message, ToolTipIcon.Info);
                }
            });
        }

        public void AddRuntimeSetting(IPluginCommon plugin, string key, string value)
        {
            lock (runtimeSettings)
            {
                runtimeSettings[plugin.GetType().FullName + "|" + key] = value;
            }
        }

        public bool TryGetRuntimeSetting(IPluginCommon plugin, string key, out string value)
        {
            lock (runtimeSettings)
            {
                return runtimeSettings.TryGetValue(plugin.GetType().FullName + "|" + key, out value);
            }
        }

        public bool ExecuteWithProxySupport(Action action, ProxyCredentialResolveCallback getProxyCredentialsCallback)
        {
            // The action runs synchronously inside, so waiting here cannot block on a context.
            return ExecuteWithProxySupportAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, getProxyCredentialsCallback).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs the action with the proxy of the settings. When the proxy asks for authentication (407),
        /// the callback is asked for credentials and the action runs again; false when the user gives
        /// none. Other errors pass to the caller.
        /// </summary>
        public async Task<bool> ExecuteWithProxySupportAsync(Func<Task> action, ProxyCredentialResolveCallback getProxyCredentialsCallback)
        {
            while (true)
            {
                ApplyProxySettings();
                HttpWebResponse response;
                try
                {
                    await action();
                    return true;
                }
                catch (Exception ex) when ((response = GetProxyAuthenticationRequired(ex)) != null)
                {
                    Log.Info("Proxy verlangt Anmeldung (407)");
                    string realm = Regex.Match(response.Headers["Proxy-Authenticate"] ?? string.Empty, "realm=\"([^\"]*)\"").Groups[1].Value;
                    if (getProxyCredentialsCallback == null || !getProxyCredentialsCallback(this, response, realm, out ProxyCredentialInformation credentials) || credentials?.Credential == null)
                    {
                        return false;
                    }

                    proxyCredential = credentials.Credential;
                    if (credentials.SavePassword)
                    {
                        AppData.Set(ConfigurationKey.ProxyNeedAuthentication, true);
                        AppData.Set(ConfigurationKey.ProxyUsername, credentials.Credential.UserName);
                        AppData.Set(ConfigurationKey.ProxyPassword, credentials.Credential.Password);
                        AppData.Save();
                    }
                }
            }
        }

        private static HttpWebResponse GetProxyAuthenticationRequired(Exception exception)
        {
            for (Exception ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is WebException webException && webException.Response is HttpWebResponse response && response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                {
                    return response;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the proxy of every web request from the settings: none, the system's, or the custom one.
        /// </summary>
        public void ApplyProxySettings()
        {
            ProxySettings settings = AppData.CustomProxySettings;
            IWebProxy proxy = AppData.ProxyType == ProxyType.Disabled ? null
                : AppData.ProxyType == ProxyType.Custom ? new WebProxy(settings.Address, settings.Port) { BypassProxyOnLocal = settings.BypassLocal }
                : WebRequest.GetSystemWebProxy();
            if (proxy != null)
            {
                proxy.Credentials = proxyCredential ?? (settings.NeedAuthentication ? new NetworkCredential(settings.Username, settings.Password) : CredentialCache.DefaultCredentials);
            }

            WebRequest.DefaultWebProxy = proxy;
        }

        public void NotifyOnOutputFileGenerated(TransformData[] data, string filePath, byte[] fileContent, string title)
        {
            OutputFileGenerated?.Invoke(this, new PluginOutputFileGeneratedEventArgs(data, filePath, fileContent, title));
        }
    }
}
