/*
 * Runs the Windows standalone signing plugin end to end against PC/SC test card readers and a
 * local folder of unsigned PDFs; two tests also start a local lab server process holding one
 * unsigned document. Each test builds fresh folders, starts the lab if needed, configures and
 * starts a TestPlugin through Start, then awaits DoQesSignatureAsync. It then checks the signed
 * folder, the messages the invoker collected or the lab's console output. TestPlugin answers the
 * plugin's dialogs in code: it offers every folder PDF plus the lab's documents, supplies a fixed
 * PIN and declines the insert-card prompt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using Newtonsoft.Json;
using Telvenor.Core.PDF;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.Tests;
using Xunit;
using WindowsPlugin = fenlaNex.Connect.ValraRo.Windows.Standalone.StandalonePlugin;

namespace fenlaNex.Connect.ValraRo.Tests
{
    public class QesSigningTests
    {
        /// <summary>
        /// Shared by all tests of the class; each test adds its own GUID-named subfolder below it,
        /// so tests in the same run do not write into each other's folders.
        /// </summary>
        private static readonly string Temp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "qes-" + Guid.NewGuid().ToString("N").Substring(0, 6));

        [Fact]
        public async Task Documents_from_the_folder_and_the_lab_are_signed_with_the_eHBA_and_the_lab_gets_the_feedback()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            using (var lab = StartLab("auftrag.pdf", Pdf(), out FenlaNexServer server))
            {
                try
                {
                    var plugin = new TestPlugin { Pin = TestCards.Pin };
                    var invoker = Start(plugin, TestCards.Ehba(), unsigned, signed, server);

                    await plugin.DoQesSignatureAsync();

                    // The plugin showed no message to the user during the whole run.
                    Assert.Empty(invoker.Messages);
                    // The folder PDF keeps its name, while the lab document is expected under
                    // d_1.pdf rather than its lab name auftrag.pdf.
                    foreach (var file in new[] { "muster10.pdf", "d_1.pdf" })
                    {
                        using (var pdf = File.OpenRead(Path.Combine(signed, file))) Assert.True(PdfUtils.VerifySignature(pdf), file);
                    }
                    // Signed (SignedPassed), the document is no longer among the lab's unsigned ones.
                    Assert.Empty(await FenlaNexService.Instance.GetDocumentsAsync());
                }
                finally
                {
                    // Killed in finally so a failing assertion does not leave the server process
                    // running and holding its port.
                    lab.Kill();
                }
            }
        }

        [Fact]
        public async Task A_lab_document_that_fails_to_sign_reaches_the_lab_as_ReceivedFailed()
        {
            var (unsigned, signed) = Folders();
            // Bytes that are not a PDF, so signing this lab document fails.
            using (var lab = StartLab("kaputt.pdf", Encoding.ASCII.GetBytes("kein PDF"), out FenlaNexServer server))
            {
                try
                {
                    var plugin = new TestPlugin { Pin = TestCards.Pin };
                    Start(plugin, TestCards.Ehba(), unsigned, signed, server);

                    await plugin.DoQesSignatureAsync();
                }
                finally
                {
                    lab.Kill();
                }
                // Read after Kill, so ReadToEnd reaches the end of the closed output instead of
                // waiting on a live process; the expected status line names the document's id,
                // file name and ReceivedFailed.
                Assert.Contains("SoldaVia document 1 (kaputt.pdf): ReceivedFailed", lab.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public async Task A_wrong_PIN_signs_nothing_and_tells_the_user()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            // Any PIN other than TestCards.Pin, so the card rejects it.
            var plugin = new TestPlugin { Pin = "999999" };
            // No server, so Servers is empty and the sign form offers only the folder PDF.
            var invoker = Start(plugin, TestCards.Ehba(), unsigned, signed, null);

            await plugin.DoQesSignatureAsync();

            Assert.Equal(new[] { "Pin nicht korrekt!" }, invoker.Messages.ToArray());
            Assert.Empty(Directory.GetFiles(signed));
        }

        [Fact]
        public async Task Without_a_card_the_user_is_asked_to_insert_one_and_nothing_is_signed()
        {
            var (unsigned, signed) = Folders();
            File.WriteAllBytes(Path.Combine(unsigned, "muster10.pdf"), Pdf());
            var plugin = new TestPlugin { Pin = TestCards.Pin };
            // A reader with no card in it, which leads the plugin to call ShowPleaseInsertCard.
            Start(plugin, TestCards.EmptyReader(), unsigned, signed, null);

            await plugin.DoQesSignatureAsync();

            // Declining the prompt ends the run, so it is shown exactly once.
            Assert.Equal(1, plugin.InsertCardAsked);
            Assert.Empty(Directory.GetFiles(signed));
        }

        /// <summary>
        /// Builds the configuration and calls SetConfiguration before Start. The given server
        /// object is changed in place, with its Password replaced by the Crypt result, so one
        /// server instance must not be passed in twice.
        /// </summary>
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
                // The single lab entry is stored as JSON under the Server_0 key.
                configuration["Server_0"] = JsonConvert.SerializeObject(server);
            }
            plugin.SetConfiguration(configuration);
            var invoker = new TestInvoker("soldavia_qes");
            plugin.Start(invoker);
            return invoker;
        }

        /// <summary>The lab stand-in holding one unsigned SoldaVia document of sender 100, and the server entry that reaches it.</summary>
        private static Process StartLab(string document, byte[] content, out FenlaNexServer server)
        {
            // A fresh data folder per lab, so each process serves only the document written here.
            string data = Path.Combine(Temp, "lab" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "Soldavia", "100"));
            // The document sits under Soldavia/100, matching sender 100 in the Senders argument
            // below.
            File.WriteAllBytes(Path.Combine(data, "Soldavia", "100", document), content);
            int port = Loopback.FreePort();
            // Username and Password match the lab's start arguments; the password stays plain here
            // and Start encrypts it later.
            server = new FenlaNexServer { Name = "", ServerAddress = $"http://127.0.0.1:{port}/", Username = "praxis", Password = "geheim", Workstation = "" };
            return Loopback.StartLabServer(port, $"Username=praxis Password=geheim \"Senders=100=Praxis\" \"DataFolder={data}\"");
        }

        /// <summary>
        /// Returns the full paths of new, empty unsigned and signed folders under a unique root.
        /// </summary>
        private static (string, string) Folders()
        {
            string root = Path.Combine(Temp, Guid.NewGuid().ToString("N"));
            return (Directory.CreateDirectory(Path.Combine(root, "unsigned")).FullName, Directory.CreateDirectory(Path.Combine(root, "signed")).FullName);
        }

        /// <summary>
        /// A minimal valid PDF of one blank page, used wherever a signable document is needed.
        /// </summary>
        private static byte[] Pdf()
        {
            using (var document = new PdfSharp.Pdf.PdfDocument())
            using (var stream = new MemoryStream())
            {
                document.AddPage();
                // Passing false leaves the MemoryStream open, so ToArray can still read it.
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The Windows plugin with the user's part played by the test: the sign window hands over the folder's
        /// PDFs and the lab's unsigned documents (fetched as the window fetches them) and the PIN.
        /// </summary>
        private class TestPlugin : WindowsPlugin
        {
            public string Pin;
            public int InsertCardAsked;

            /// <summary>
            /// Replaces the sign window. It lists every *.pdf in PathOfUnsignedFiles as a local
            /// source and, when a server is configured, blocks on GetRemoteDocumentsAsync for the
            /// remote ones; returning true confirms the dialog.
            /// </summary>
            protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign, out string reason, out string location, out string locationCaption, out string signatureGraphicFilePath)
            {
                var files = new List<ISignatureFileSource>();
                foreach (var file in Directory.GetFiles(PathOfUnsignedFiles, "*.pdf")) files.Add(new LocalSignatureFileSource(file, Path.GetFileName(file)));
                if (Servers.Length > 0) files.AddRange(GetRemoteDocumentsAsync().GetAwaiter().GetResult());
                filesToProcess = files.ToArray();
                // Keeps the unsigned originals in place after signing.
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

            /// <summary>
            /// Counts each prompt; returning false declines it.
            /// </summary>
            protected override bool ShowPleaseInsertCard()
            {
                InsertCardAsked++;
                return false;
            }

            protected override SignProcessWorker GetSignProcessWorker(ISCard card) => new Worker(card);

            /// <summary>
            /// Left empty, so none of the base reaction to a started worker runs.
            /// </summary>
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
    }
}
