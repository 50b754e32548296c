using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Telvenor.Core.PDF;
using Telvenor.SmartCardManager;
using Xunit;
using WindowsPlugin = fenlaNex.Connect.ValraRo.Windows.Standalone.StandalonePlugin;

namespace fenlaNex.Connect.ValraRo.Tests
{
    public class QesSigningTests
    {
        private const string Pin = "123456";
        private static readonly string Temp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "qes-" + Guid.NewGuid().ToString("N").Substring(0, 6));
        private static readonly string Readers = Path.Combine(Temp, "readers");

        static QesSigningTests()
        {
            Directory.CreateDirectory(Readers);
            Environment.SetEnvironmentVariable("SOFTWARE_CARD_READERS", Readers);
        }

        [Fact]
        public async Task Documents_from_the_folder_and_the_lab_are_signed_with_the_eHBA_and_the_lab_gets_the_feedback()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            string data = Path.Combine(Temp, "lab" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "Soldavia", "100"));
            File.WriteAllBytes(Path.Combine(data, "Soldavia", "100", "auftrag.pdf"), Pdf());
            int port = FreePort();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "LabServer.exe"));
            using (var lab = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} Username=praxis Password=geheim \"Senders=100=Praxis\" \"DataFolder={data}\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                try
                {
                    for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(100);
                    var plugin = new TestPlugin { Pin = Pin };
                    var invoker = Start(plugin, Ehba(), unsigned, signed, new FenlaNexServer { Name = "", ServerAddress = $"http://127.0.0.1:{port}/", Username = "praxis", Password = "geheim", Workstation = "" });

                    await plugin.DoQesSignatureAsync();

                    Assert.Empty(invoker.Messages);
                    foreach (var file in new[] { "muster10.pdf", "d_1.pdf" })
                    {
                        using (var pdf = File.OpenRead(Path.Combine(signed, file))) Assert.True(PdfUtils.VerifySignature(pdf), file);
                    }
                    // Signed (SignedPassed), the document is no longer among the lab's unsigned ones.
                    Assert.Empty(await FenlaNexService.Instance.GetDocumentsAsync());
                }
                finally
                {
                    lab.Kill();
                }
            }
        }

        [Fact]
        public async Task A_wrong_PIN_signs_nothing_and_tells_the_user()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            var plugin = new TestPlugin { Pin = "999999" };
            var invoker = Start(plugin, Ehba(), unsigned, signed, null);

            await plugin.DoQesSignatureAsync();

            Assert.Equal(new[] { "Pin nicht korrekt!" }, invoker.Messages.ToArray());
            Assert.Empty(Directory.GetFiles(signed));
        }

        [Fact]
        public async Task Without_a_card_the_user_is_asked_to_insert_one_and_nothing_is_signed()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            string reader = "Leerer Leser " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(Path.Combine(Readers, reader));
            var plugin = new TestPlugin { Pin = Pin };
            Start(plugin, reader, unsigned, signed, null);

            await plugin.DoQesSignatureAsync();

            Assert.Equal(1, plugin.InsertCardAsked);
            Assert.Empty(Directory.GetFiles(signed));
        }

        private static TestInvoker Start(TestPlugin plugin, string reader, string unsigned, string signed, FenlaNexServer server)
        {
            var configuration = new Dictionary<string, string>
            {
                ["CardReaderType"] = "PCSC", ["CardReaderIdentifier"] = reader, ["PathOfUnsignedFiles"] = unsigned, ["PathOfSignedFiles"] = signed
            };
            if (server != null)
            {
                // Stored as the host stores it: the password protected as the plugin's Crypt does.
                server.Password = plugin.Crypt(server.Password);
                configuration["Server_0"] = JsonConvert.SerializeObject(server);
            }
            plugin.SetConfiguration(configuration);
            var invoker = new TestInvoker();
            plugin.Start(invoker);
            return invoker;
        }

        private static (string, string) Folders()
        {
            string root = Path.Combine(Temp, Guid.NewGuid().ToString("N"));
            return (Directory.CreateDirectory(Path.Combine(root, "unsigned")).FullName, Directory.CreateDirectory(Path.Combine(root, "signed")).FullName);
        }

        private static byte[] Pdf()
        {
            using (var document = new PdfSharp.Pdf.PdfDocument())
            using (var stream = new MemoryStream())
            {
                document.AddPage();
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A software eHBA (see stubs/SoftwareCardReader) with a QES key and certificate made here, PIN 123456.
        /// </summary>
        private static string Ehba()
        {
            string name = "Software eHBA " + Guid.NewGuid().ToString("N").Substring(0, 6);
            string qes = Directory.CreateDirectory(Path.Combine(Readers, name, "D27600006601")).FullName;
            File.WriteAllText(Path.Combine(Readers, name, "ATR"), "3BD497FF81B1FE451F078081052D04");
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                var keys = DotNetUtilities.GetRsaKeyPair(rsa);
                var generator = new X509V3CertificateGenerator();
                generator.SetSerialNumber(BigInteger.One);
                generator.SetIssuerDN(new X509Name("CN=Test HBA-qCA"));
                generator.SetSubjectDN(new X509Name("CN=Dr. Test Arzt"));
                generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
                generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
                generator.SetPublicKey(keys.Public);
                File.WriteAllBytes(Path.Combine(qes, "C000.10"), generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private)).GetEncoded());
                File.WriteAllText(Path.Combine(qes, "PRK.04.xml"), rsa.ToXmlString(true));
            }
            File.WriteAllLines(Path.Combine(qes, "PIN.01"), new[] { "pin=" + Pin, "retries=3", "max=3", "puk=12345678", "pukretries=10" });
            return name;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// The Windows plugin with the user's part played by the test: the sign window hands over the folder's
        /// PDFs and the lab's unsigned documents (fetched as the window fetches them) and the PIN.
        /// </summary>
        private class TestPlugin : WindowsPlugin
        {
            public string Pin;
            public int InsertCardAsked;

            protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign, out string reason, out string location, out string locationCaption, out string signatureGraphicFilePath)
            {
                var files = new List<ISignatureFileSource>();
                foreach (var file in Directory.GetFiles(PathOfUnsignedFiles, "*.pdf")) files.Add(new LocalSignatureFileSource(file, Path.GetFileName(file)));
                if (Servers.Length > 0) files.AddRange(GetRemoteDocumentsAsync().GetAwaiter().GetResult());
                filesToProcess = files.ToArray();
                deleteFilesAfterSign = false;
                reason = RecentReason;
                location = "Berlin";
                locationCaption = "Ort: ";
                signatureGraphicFilePath = null;
                return true;
            }

            protected override bool ShowPleaseEnterPin(out string pin)
            {
                pin = Pin;
                return true;
            }

            protected override bool ShowPleaseInsertCard()
            {
                InsertCardAsked++;
                return false;
            }

            protected override SignProcessWorker GetSignProcessWorker(ISCard card) => new Worker(card);

            protected override void OnSignProcessWorkerStarted(SignProcessWorker signProcessWorker)
            {
            }

            private class Worker : SignProcessWorker
            {
                public Worker(ISCard card) : base(card)
                {
                }
            }
        }

        private class TestInvoker : IPluginInvoker
        {
            public ConcurrentQueue<string> Messages { get; } = new ConcurrentQueue<string>();
            public string[] AllowedComponents => new[] { "soldavia_qes" };
            public string ClientName => "test";
            public bool IsCustomerBranded => false;
            public event PluginOutputFileGeneratedEvent OutputFileGenerated { add { } remove { } }
            public string AppendClientHash(string value) => value + "_test";
            public string AppendClientHash(string prefix, string postfix) => prefix + postfix + "_test";
            public void InvokeOnMainThread(Action action) => action();
            public bool TryGetEnvironmentVariable(string name, out string value) => (value = null) != null;
            public void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => Messages.Enqueue(message);
            public void AddRuntimeSetting(IPluginCommon plugin, string key, string value) { }
            public bool TryGetRuntimeSetting(IPluginCommon plugin, string key, out string value) => (value = null) != null;
            public bool ExecuteWithProxySupport(Action action, Core.Proxy.ProxyCredentialResolveCallback callback) { action(); return true; }
            public async Task<bool> ExecuteWithProxySupportAsync(Func<Task> action, Core.Proxy.ProxyCredentialResolveCallback callback) { await action(); return true; }
            public void NotifyOnOutputFileGenerated(Core.Transform.TransformData[] data, string filePath, byte[] fileContent, string title) { }
        }
    }
}
