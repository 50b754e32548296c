/*
 * Plugin component that offers menu entries for signing and sending eArztbriefe and for the KIM
 * inbox and outbox, and exposes its settings as key/value pairs. GetConfiguration gathers common,
 * connector and mail settings into one dictionary, with passwords passed through Crypt. Start
 * stores the invoker, marks the plugin as running and starts the TI environment between virtual
 * hooks, and Shutdown undoes these steps. DoSignAndSend records LastSelectedHba through the
 * invoker, so that takes effect only while an invoker is set.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using fenlaNex.Connect.EArzt.BL.Standalone.Process;

namespace fenlaNex.Connect.EArzt.BL.Standalone
{
    #region StandalonePlugin

    /// <summary>
    /// Die Hauptkomponente – alle Einstiegspunkte, um die Funktionen prozessweise nutzen zu können.
    /// </summary>
    /// <remarks>
    /// Daher mehrere Codedateien, abhängig vom Kontext des Benutzers.
    /// </remarks>
    [Component("e_arzt")]
    public abstract partial class StandalonePlugin : ValraRo.TI.BL.Standalone.StandalonePlugin
	{
		#region Component Properties
		/// <summary>
		/// Get the name of the component.
		/// </summary>
		/// <value>The name of the component.</value>
		public override string Name 
		{ 
			get { return "Versand von eArztbriefen"; }
		}

		/// <summary>
		/// Get a description of what this component do
		/// </summary>
		/// <value>A description of what the component do.</value>
		public override string Description 
		{ 
			get { return "Stellt Menüeinträge und Konfigurationsmöglichkeiten für den Versand von eArztbriefen bereit."; }
		}
		#endregion

		#region Configuration
		/// <summary>
		/// Gets the component configutation as collection of key/value pairs. 
		/// </summary>
		/// <returns>Collection of key/value pairs.</returns>
		public override IDictionary<string, string> GetConfiguration()
		{
			// Dictionary.Add throws on a duplicate key, so the keys used across the three helper
			// methods must stay distinct.
			var configuration = new Dictionary<string, string>();
            AddCommonSettings(configuration);
            AddConnectorSettings(configuration);
			AddMailSettings(configuration);
			return configuration;
		}

		/// <summary>
		/// Sets the configuration.
		/// </summary>
		/// <param name="configuration">Collection of key/value pairs.</param>
		public new void SetConfiguration(IDictionary<string, string> configuration)
		{
            // This method hides the base method with new instead of overriding it. A caller
            // holding a base-class reference therefore runs only base.SetConfiguration.
            base.SetConfiguration(configuration);

			foreach (String key in configuration.Keys)
			{
				// next configuration
			}
		}
		#endregion

		#region Menu Items
		public override IEnumerable<PluginMenuItem> GetMenuItems()
		{
		    // Iterator that yields a single parent item named after the component. The sub-item
		    // lambdas call their methods only when an entry is chosen, not when the menu is built.
		    var parentMenuItem = new PluginMenuItem(Name);
            parentMenuItem.SubItems.Add(new PluginMenuItem("Signieren und Versenden", () => DoSignAndSend()));
            parentMenuItem.SubItems.Add(new PluginMenuItem("KIM-Posteingang", () => ShowEmailInbox()));
            parentMenuItem.SubItems.Add(new PluginMenuItem("KIM-Postausgang", () => ShowEmailOutbox()));
            yield return parentMenuItem;
		}

        public void DoSignAndSend(CancellationToken cancellationToken = default(CancellationToken))
        {
            Debug.WriteLine("Processing SIGN AND SEND...");

            ShowSignForm(out ISignatureFileSource[] signFilesSource, out bool downloadCardInfo);
            // Because of the null-conditional call, nothing is recorded when no invoker is set,
            // such as before Start or after Shutdown.
            PluginInvoker?.AddRuntimeSetting(this, "LastSelectedHba", LastSelectedHba);
        }

        public override void Shutdown()
        {
            // Runs in this order: pre-hook, running flag cleared, invoker released, TI environment
            // stopped, event server disposed if one exists, then the post-hook. PluginInvoker is
            // already null while StopTiEnvironment runs.
            OnShuttingDown();

            IsRunning = false;

            PluginInvoker = null;

            StopTiEnvironment();

            EventServer?.Dispose();
            OnShuttedDown();
        }

        /// <summary>
        /// Starts this component with specified invoker object.
        /// </summary>
        /// <param name="invoker">The invoker object.</param>
        public override void Start(IPluginInvoker invoker)
        {
            // OnStarting runs before the invoker is set, so overrides cannot rely on PluginInvoker
            // there. OnStarted runs only after the TI environment start has been attempted.
            OnStarting();

            PluginInvoker = invoker;

            IsRunning = true;

            TryStartTiEnvironment();

            OnStarted();
        }

        /// <summary>
        /// Empty hooks for derived classes, which do nothing unless overridden.
        /// </summary>
        protected virtual void OnStarting()
        {
        }

        protected virtual void OnStarted()
        {
        }

        protected virtual void OnShuttingDown()
        {
        }

        protected virtual void OnShuttedDown()
        {
        }

        private void AddCommonSettings(Dictionary<string, string> configuration)
        {
            configuration.Add("PathOfUnsignedFiles", PathOfUnsignedFiles);
            configuration.Add("PathOfSignedFiles", PathOfSignedFiles);
            configuration.Add("LastSelectedHba", LastSelectedHba);
        }

        /// <summary>
        /// The event service port is stored as text via ToString and the certificate password via
        /// Crypt, so every value in the dictionary is a string.
        /// </summary>
        private void AddConnectorSettings(Dictionary<string, string> configuration)
        {
            configuration.Add("MandantId", MandantId);
            configuration.Add("ClientId", ClientId);
            configuration.Add("Workplace", Workplace);
            configuration.Add("UserId", UserId);
            configuration.Add("ConnectorHostIp", ConnectorHostIp);
            configuration.Add("EventServicePort", EventServicePort.ToString());
            configuration.Add("CertificateFilePath", CertificateFilePath);
            configuration.Add("CertificatePassword", Crypt(CertificatePassword));
            configuration.Add("CardTerminalId", CardTerminalId);
        }

        /// <summary>
        /// Collects LDAP, SMTP sending, POP3 receiving and mail folder settings. Both mail
        /// passwords go through Crypt, and ports and flags are stored via ToString.
        /// </summary>
        private void AddMailSettings(Dictionary<string, string> configuration)
        {
            configuration.Add("LdapServerPort", LdapServerPort.ToString());
            configuration.Add("MailSenderUsername", MailSenderUsername);
            configuration.Add("MailSenderPassword", Crypt(MailSenderPassword));
            configuration.Add("SmptServer", SmtpServer);
            configuration.Add("SmptServerPort", SmtpServerPort.ToString());
            configuration.Add("MailReceiverUsername", MailReceiverUsername);
            configuration.Add("MailReceiverPassword", Crypt(MailReceiverPassword));
            configuration.Add("Pop3Server", Pop3Server);
            configuration.Add("Pop3ServerPort", Pop3ServerPort.ToString());
            configuration.Add("DeleteMailsAfterReceipt", DeleteMailsAfterReceipt.ToString());
            configuration.Add("EmailDownloadPath", EmailDownloadPath);
            configuration.Add("EmailOutboxPath", EmailOutboxPath);
            configuration.Add("RequestDeliveryNotification", RequestDeliveryNotification.ToString());
        }
        #endregion
    }

    #endregion
}
