/*
 * Plugin that writes one prepared order as an XML file into a configured directory. Start stores
 * the invoker used for user messages, and SetConfiguration supplies the three settings.
 * HandleImportData then checks the settings, expands environment variables in the directory and
 * creates it if needed. It also expands the file name pattern for the first order and writes the
 * file through XmlWriter. Errors from the settings check, directory creation and writing are shown
 * as messages rather than thrown.
 */
namespace fenlaNex.Connect.Ibs.BL.Transform
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using fenlaNex.Connect.Core;
    using fenlaNex.Connect.Core.Transform;
    using fenlaNex.Connect.Shared;

    using Processing;

    /// <summary>
    /// Writes an order as XML file for the IBSv3 client.
    /// </summary>
    [Component("ibs")]
    public abstract class TransformPlugin : ITransformPlugin, IPluginCommon, IDisposable
    {
        /// <summary>
        /// Set by Start and cleared by Shutdown. Every message call uses ?., so no message is shown
        /// while this is null.
        /// </summary>
        private IPluginInvoker pluginInvoker;

        public event TransformDataReadyEvent TransformDataReady;

        /// <summary>
        /// Gets the vendor/hersteller/provider of the plugin.
        /// </summary>
        public string Vendor => "telvenor software solutions GmbH";

        /// <summary>
        /// Gets the displayname of the plugin.
        /// </summary>
        public string Name => "IBS";

        /// <summary>
        /// Gets whether or not the plugin is currently running.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Gets the plugins capability mask.
        /// </summary>
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.WritesFile;

        /// <summary>
        ///  Gets or sets destination path.
        /// </summary>
        public string DestinationPath { get; protected set; }

        /// <summary>
        /// Gets or sets destination filename.
        /// </summary>
        public string DestinationFileName { get; protected set; }

        /// <summary>
        /// Gets or sets sender loginname.
        /// </summary>
        public string SenderLoginname { get; protected set; }

        /// <summary>
        /// Keys shared by GetConfiguration and SetConfiguration, so a dictionary returned by one
        /// can be passed back to the other.
        /// </summary>
        private const string DestinationPathKey = "DestinationPath";
        private const string DestinationFileNameKey = "DestinationFileName";
        private const string SenderLoginnameKey = "SenderLoginname";

        /// <summary>
        /// Left to subclasses.
        /// </summary>
        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Starts the plugin and passes the Plugin Invoker.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            this.pluginInvoker = invoker;
        }

        /// <summary>
        /// Shutdown the plugin.
        /// </summary>
        public void Shutdown()
        {
            this.pluginInvoker = null;
        }

        public IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>
            {
                { TransformPlugin.DestinationPathKey, this.DestinationPath },
                { TransformPlugin.DestinationFileNameKey, this.DestinationFileName },
                { TransformPlugin.SenderLoginnameKey, this.SenderLoginname }
            };
        }

        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            // A missing key sets the value to an empty string, which
            // AssertValidConfigurationForUsage later rejects.
            this.DestinationPath = configuration.TryGetValue(TransformPlugin.DestinationPathKey, out var value) ? value : "";
            this.DestinationFileName = configuration.TryGetValue(TransformPlugin.DestinationFileNameKey, out value) ? value : "";
            this.SenderLoginname = configuration.TryGetValue(TransformPlugin.SenderLoginnameKey, out value) ? value : "";
        }

        /// <summary>
        /// All three settings must be non-blank. The first blank one throws, and HandleImportData
        /// shows its message as a warning.
        /// </summary>
        protected virtual void AssertValidConfigurationForUsage()
        {
            if (String.IsNullOrWhiteSpace(this.DestinationPath))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen einen Zieldateipfad für den IBSv3-Client an.");
            }

            if (String.IsNullOrWhiteSpace(this.DestinationFileName))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen einen Ziel-Dateinamen für den IBSv3-Client an.");
            }

            if (String.IsNullOrWhiteSpace(this.SenderLoginname))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen die Anmeldekennung für den IBSv3-Client an.");
            }
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            // The plugin offers no menu items; callers get NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Vorbereiten und senden Sie den Auftrag
        /// </summary>
        /// <param name="data">Der zu ladene Auftrag</param>
        /// <param name="transformerCommand">Variabler Parameter für den aufrufenden Prozess.<br />
        /// Kann freiwillig verwendet werden, um untergeornete Skripte auszuführen (z.B. Filter für Aufträge).</param>
        public void HandleImportData(fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare[] data, string transformerCommand = "")
        {
            try
            {
                // Invalid settings end the call with a warning, and no file is written.
                this.AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException exception)
            {
                this.pluginInvoker?.ShowMessage(exception.Message, PluginMessageType.Warning, "fenlaNex");
                return;
            }

            // %name% references are replaced from the environment, for example %userprofile%;
            // unknown ones stay as written.
            string expandedDestinationPath = EnvironmentVariablesHelper.ExpandEnvironmentVariables(this.DestinationPath);

            if (!this.TryToCreateDirectoryIfNotExists(expandedDestinationPath))
            {
                this.pluginInvoker?.ShowMessage("Das Ausgabeverzeichnis für den IBSv3-Client kann nicht erstellt werden.", PluginMessageType.Warning, "fenlaNex");
                return;
            }

            // Only one file is written per call; extra orders are skipped after an information
            // message.
            if (data.Length > 1)
            {
                this.pluginInvoker?.ShowMessage("Es ist mehr als ein Auftrag zur Übermittlung vorhanden. Das wird nicht unterstützt. Es wird nur der erste Auftrag übermittelt.", PluginMessageType.Information, "fenlaNex");
            }

            // data must hold at least one order, since First throws on an empty array. This step
            // and the file name expansion run outside any try, so their exceptions reach the
            // caller.
            var firstData = data.First();
            var expandedDestinationFileName = FileNamePatternProcessor.GenerateExportFileNameFromPattern(this.DestinationFileName, firstData);
            var destinationPath = Path.Combine(expandedDestinationPath, expandedDestinationFileName);

            try
            {
                // Serialization and file errors are caught and shown as a warning with the
                // exception message, and the method then returns normally.
                XmlWriter xmlWriter = new XmlWriter(firstData, this.SenderLoginname);
                xmlWriter.WriteToFile(destinationPath);
            }
            catch (Exception ex)
            {
                this.pluginInvoker?.ShowMessage(ex.Message, PluginMessageType.Warning, "fenlaNex");
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the directory cannot be created. CreateDirectory
        /// also creates any missing parent directories, and the method is virtual so subclasses can
        /// replace it.
        /// </summary>
        protected virtual bool TryToCreateDirectoryIfNotExists(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            // The class holds no unmanaged resources; Dispose only suppresses finalization.
            GC.SuppressFinalize(this);
        }
    }
}
