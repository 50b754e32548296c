/*
 * Tests the app's plugin pipeline with the MEF-exported test plugins at the end of the file, each
 * keyed by a Component attribute. StartBehindTheCheck clears the static plugin lists in AppData
 * and starts a PluginHost with a licence holding the given keys, without any licence server. The
 * loader keeps only plugins whose key the licence holds; AppData then holds the current plugins
 * and settings. The tests cover import to transform to export, saving and reloading settings,
 * reconfiguring from the main window, and the account type rules. The refused-licence test runs in
 * a generated program against a local server. AppData is static and shared, so each test sets the
 * values it depends on before starting.
 */
using fenlaNex.Connect.App.DataHandler;
using fenlaNex.Connect.App.Forms;
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.App.Licensing;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using Zenlabex.Client.License;
using Zenlabex.Client.Tests;
using Zenlabex.Core;

namespace fenlaNex.Connect.App.Tests
{
    public class AppTests
    {
        /// <summary>
        /// CodeBase is a URI, so it is turned into a local path before taking its folder.
        /// </summary>
        private static readonly string TestFolder = Path.GetDirectoryName(new Uri(typeof(AppTests).Assembly.CodeBase).LocalPath);

        // settings.json goes to the test folder, not to the user's.
        static AppTests() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(TestFolder, "config"));

        [Fact]
        public void LicenceRefusedByTheServerLoadsNoPlugin()
        {
            int port = Loopback.FreePort();
            // Console output is captured to check the host's log line and restored in finally,
            // together with stopping the server.
            HttpListener server = LicenseServer.Program.Start(port);
            var console = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(console);
            try
            {
                // "False 0" means the licence was not granted and no plugin was loaded.
                Assert.Equal("False 0", RunInProgram($"http://127.0.0.1:{port}/"));
                Assert.Contains("GetByIdentifier -> licence not found", console.ToString());
            }
            finally
            {
                Console.SetOut(stdout);
                server.Stop();
            }
        }

        [Fact]
        public void LoaderKeepsExactlyThePluginsWhoseKeysTheLicenceHolds()
        {
            // Only LicensedImport and TestTransform have keys in this licence; ConfiguredImport,
            // UnlicensedImport and TestExport stay out, while the default import and export
            // plugins carry no key and are loaded anyway.
            StartBehindTheCheck("gdt_import", "fenlanex");

            // Sorted, so the check does not depend on the order in which plugins are found.
            Assert.Equal(new[] { nameof(DefaultImportPlugin), nameof(LicensedImport) }, AppData.ImportPlugins.Select(x => x.GetType().Name).OrderBy(x => x));
            Assert.Equal(new[] { nameof(TestTransform) }, AppData.TransformPlugins.Select(x => x.GetType().Name));
            Assert.Equal(new[] { nameof(DefaultExportPlugin) }, AppData.ExportPlugins.Select(x => x.GetType().Name));
            Assert.IsType<DefaultImportPlugin>(AppData.CurrentImportPlugin);
            Assert.True(AppData.CurrentImportPlugin.IsRunning);
        }

        [Fact]
        public void ImportPassesThroughTheCurrentTransformToTheExportPlugin()
        {
            // The choices are stored before the host starts so that it takes these plugins as
            // current.
            AppData.Set(Configuration.ConfigurationKey.ImportPlugin, typeof(LicensedImport).FullName);
            AppData.Set(Configuration.ConfigurationKey.TransformPlugin, typeof(TestTransform).FullName);
            AppData.Set(Configuration.ConfigurationKey.ExportPlugin, typeof(TestExport).FullName);
            AppData.ExtendInsuranceDataMode = ExtendInsuranceDataMode.Never;
            StartBehindTheCheck("gdt_import", "fenlanex", "ldt_export");

            var order = new OrderPrepare();
            order.Patient.Lastname = "Muster";
            ((LicensedImport)AppData.CurrentImportPlugin).Raise(order);

            // The transform gets the very order instance raised by the import; the export sees the
            // TransformData that TestTransform builds from the first order's last name.
            Assert.Same(order, ((TestTransform)AppData.CurrentTransformPlugin).Received.Single());
            Assert.Equal("Muster", ((TestExport)AppData.CurrentExportPlugin).Received.Single().Patient.Lastname);
        }

        [Fact]
        public void NullSettingSavedOnExitLetsTheProgramStartAgain()
        {
            // With no stored configuration, ConfiguredImport keeps Folder null, and
            // GetConfiguration hands that null back on shutdown.
            AppData.Plugin.Clear();
            AppData.Set(Configuration.ConfigurationKey.ImportPlugin, typeof(ConfiguredImport).FullName);
            StartBehindTheCheck("configured").Shutdown();
            // The settings file holds the null value after shutdown.
            Assert.Contains("\"Folder\": null", File.ReadAllText(AppData.SettingsFilePath));

            // SetConfiguration calls Trim on a present key's value, so the restart can only end
            // with the plugin running if a null read back from the file does not reach that call.
            AppData.Load();
            StartBehindTheCheck("configured");

            Assert.True(AppData.CurrentImportPlugin.IsRunning);
        }

        [Fact]
        public void NewConfigurationOfTheCurrentPluginTakesEffectAtOnce()
        {
            AppData.Set(Configuration.ConfigurationKey.ImportPlugin, typeof(ConfiguredImport).FullName);
            StartBehindTheCheck("configured");

            // The menu path is the first main menu entry, then "Plugin konfigurieren", then the
            // entry with the plugin's Name.
            using (MainWindow window = new MainWindow(new PluginInvoker()))
            {
                ToolStripMenuItem configure = ((ToolStripMenuItem)window.MainMenuStrip.Items[0]).DropDownItems.OfType<ToolStripMenuItem>().Single(x => x.Text == "Plugin konfigurieren");
                configure.DropDownItems.OfType<ToolStripMenuItem>().Single(x => x.Text == nameof(ConfiguredImport)).PerformClick();
            }

            // WatchedFolder is set only in Start, so "neu" shows that the plugin was started again
            // with the folder its dialog set.
            Assert.Equal("neu", ((ConfiguredImport)AppData.CurrentImportPlugin).WatchedFolder);
        }

        [Fact]
        public void AccountTypeRulesOfThePreProcessor()
        {
            AppData.ExtendInsuranceDataMode = ExtendInsuranceDataMode.Never;
            AppData.AccountType = OrderPrepareAccountType.OtherInvoiceRecipient;
            AppData.AccountTypeHandling = AccountTypeHandlingMode.Automatic;
            // Under Automatic, an unknown type is told from the insurant id: a letter and nine
            // digits give PanelPatient, ten digits give PrivatePatient.
            Assert.Equal(OrderPrepareAccountType.PanelPatient, PreProcess("A123456789", OrderPrepareAccountType.Unknown));
            Assert.Equal(OrderPrepareAccountType.PrivatePatient, PreProcess("1234567890", OrderPrepareAccountType.Unknown));
            // Two letters: no type can be told, so the configured substitute is taken.
            Assert.Equal(OrderPrepareAccountType.OtherInvoiceRecipient, PreProcess("AB12345678", OrderPrepareAccountType.Unknown));
            // A type the source sent is kept.
            Assert.Equal(OrderPrepareAccountType.PrivatePatient, PreProcess("A123456789", OrderPrepareAccountType.PrivatePatient));

            AppData.AccountTypeHandling = AccountTypeHandlingMode.Overwrite;
            // Overwrite puts the configured type in place even of one the source sent.
            Assert.Equal(OrderPrepareAccountType.OtherInvoiceRecipient, PreProcess("A123456789", OrderPrepareAccountType.PanelPatient));

            AppData.AccountTypeHandling = AccountTypeHandlingMode.Keep;
            // Keep leaves an unknown type as it is.
            Assert.Equal(OrderPrepareAccountType.Unknown, PreProcess("A123456789", OrderPrepareAccountType.Unknown));
        }

        /// <summary>
        /// Builds an order with the given id and type, requires the pre-processor to accept it and
        /// returns the type it leaves behind.
        /// </summary>
        private static OrderPrepareAccountType PreProcess(string insurantId, OrderPrepareAccountType accountType)
        {
            var order = new OrderPrepare();
            order.Order.Insurance.InsurantId = insurantId;
            order.Order.Insurance.AccountType = accountType;
            Assert.True(OrderDataPreProcessor.PreProcessOrderData(order, null));
            return order.Order.Insurance.AccountType;
        }

        /// <summary>Starts the program behind the licence check with a licence holding the given keys.</summary>
        private static PluginHost StartBehindTheCheck(params string[] components)
        {
            // The lists are static in AppData, so plugins from an earlier test are removed before
            // the host loads its own.
            AppData.ImportPlugins.Clear();
            AppData.TransformPlugins.Clear();
            AppData.ExportPlugins.Clear();
            AppData.StandalonePlugins.Clear();
            Environment.CurrentDirectory = TestFolder;
            PluginHost host = new PluginHost(new PluginInvoker(), null);
            // A licence object is passed straight to Start, so no signature or server is involved.
            host.Start(new License { Components = components.ToList() });
            return host;
        }

        /// <summary>Runs RefusedLicenceJob in a program with the publisher's key and a company (see LicensedProgram).</summary>
        private static string RunInProgram(string server) =>
            LicensedProgram.Run(ConnectLicenseManager.PublisherPublicKey, "TestClient", typeof(RefusedLicenceJob).GetMethod(nameof(RefusedLicenceJob.Run)), ("server", server));
    }

    /// <summary>The program's side: a licence id sent to the server that refuses it.</summary>
    public static class RefusedLicenceJob
    {
        public static void Run()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            // The host takes the refusal from the server; the result string joins whether the
            // licence was granted with the number of loaded plugins.
            bool granted = new PluginHost(new PluginInvoker(), null).ActivateLicense(new ConnectLicenseManager(), new Uri((string)domain.GetData("server")), Guid.NewGuid());
            domain.SetData("result", $"{granted} {AppData.AllPlugins.Count()}");
        }
    }

    /// <summary>
    /// Shared base of the test plugins: Start and Shutdown toggle IsRunning, and Name is the class
    /// name, which the menu lookup and the loader assertions rely on. The configure dialog throws
    /// unless a subclass overrides it.
    /// </summary>
    public abstract class TestPlugin : IPluginCommon
    {
        public string Vendor => "Test";
        public string Name => GetType().Name;
        public bool IsRunning { get; private set; }
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.None;
        public virtual bool ShowConfigureDialog() => throw new NotSupportedException();
        public virtual void SetConfiguration(IDictionary<string, string> configuration) { }
        public virtual IDictionary<string, string> GetConfiguration() => null;
        public IEnumerable<PluginMenuItem> GetMenuItems() => null;
        public virtual void Start(IPluginInvoker invoker) => IsRunning = true;
        public void Shutdown() => IsRunning = false;
        public void Dispose() { }
    }

    [Export(typeof(IImportPlugin)), Component("gdt_import")]
    public class LicensedImport : TestPlugin, IImportPlugin
    {
        public event ImportDataReadyEvent ImportDataReady;
        /// <summary>
        /// Does nothing when no one has subscribed to ImportDataReady.
        /// </summary>
        public void Raise(params OrderPrepare[] data) => ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(data));
    }

    /// <summary>Like the GDT import: watches the folder of its settings from Start on; its dialog sets a new one.</summary>
    [Export(typeof(IImportPlugin)), Component("configured")]
    public class ConfiguredImport : TestPlugin, IImportPlugin
    {
        public event ImportDataReadyEvent ImportDataReady;
        public string Folder { get; private set; }
        public string WatchedFolder { get; private set; }
        public override bool ShowConfigureDialog() { Folder = "neu"; return true; }
        /// <summary>
        /// A missing key gives null; a present value is trimmed.
        /// </summary>
        public override void SetConfiguration(IDictionary<string, string> configuration) => Folder = configuration.TryGetValue("Folder", out string folder) ? folder.Trim() : null;
        public override IDictionary<string, string> GetConfiguration() => new Dictionary<string, string> { { "Folder", Folder } };
        /// <summary>
        /// Folder is copied only here, so a later configuration shows in WatchedFolder only after a
        /// restart.
        /// </summary>
        public override void Start(IPluginInvoker invoker) { base.Start(invoker); WatchedFolder = Folder; }
    }

    /// <summary>
    /// Its key is in none of the licences these tests start with, so the loader never keeps it.
    /// </summary>
    [Export(typeof(IImportPlugin)), Component("medistar_import")]
    public class UnlicensedImport : TestPlugin, IImportPlugin
    {
        public event ImportDataReadyEvent ImportDataReady;
    }

    [Export(typeof(ITransformPlugin)), Component("fenlanex")]
    public class TestTransform : TestPlugin, ITransformPlugin
    {
        public event TransformDataReadyEvent TransformDataReady;
        public OrderPrepare[] Received { get; private set; }

        /// <summary>
        /// Keeps the orders it got and forwards a TransformData holding the first order's last
        /// name, so at least one order must be passed.
        /// </summary>
        public void HandleImportData(OrderPrepare[] data, string transformerCommand = "")
        {
            Received = data;
            TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(new TransformData { Patient = { Lastname = data[0].Patient.Lastname } }));
        }
    }

    [Export(typeof(IExportPlugin)), Component("ldt_export")]
    public class TestExport : TestPlugin, IExportPlugin
    {
        public TransformData[] Received { get; private set; }
        public void HandleTransformData(params TransformData[] data) => Received = data;
    }
}
