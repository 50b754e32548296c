/*
 * End-to-end tests of KV-Connect messaging, run against one KVConnectStandIns fixture that the
 * class's tests share. In each test a practice account and a lab account send each other real
 * messages, and the test checks what the postbox window, the background plugin, the LDT job and
 * the system services make of them. Windows run on one lazily created STA thread through
 * OnUiThread. Plugins come from Plugin, which passes a configuration through GetConfiguration and
 * SetConfiguration. The unqualified names Sender, Praxis, Labor, Pin, Neu, SystemName and Password
 * are statics of KVConnectStandIns, brought in by the static using.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.Attachments;
using com.telvenor.KVConnectClient.Messages.ENachricht;
using com.telvenor.KVConnectClient.Messages.LDT3;
using com.telvenor.KVConnectClient.Messages.SoldaVia;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.KVConnect.BL.Models;
using fenlaNex.Connect.KVConnect.BL.Processing;
using fenlaNex.Connect.KVConnect.BL.Processing.LDT;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.BL.Standalone.Postbox;
using fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox;
using fenlaNex.Connect.KVConnect.Windows.Standalone.ValraRo;
using fenlaNex.Connect.ValraRo.BL.Services;
using Newtonsoft.Json;
using Telvenor.Core.PDF;
using Telvenor.SmartCardManager.Tests;
using Xunit;
using static fenlaNex.Connect.KVConnect.Tests.KVConnectStandIns;
using WindowsPlugin = fenlaNex.Connect.KVConnect.Windows.Standalone.StandalonePlugin;

namespace fenlaNex.Connect.KVConnect.Tests
{
    /// <summary>
    /// xunit creates one KVConnectStandIns for the whole class and passes that same instance to
    /// every test, so its directory, server and users carry over from one test to the next.
    /// </summary>
    public class KVConnectTests : IClassFixture<KVConnectStandIns>
    {
        private readonly KVConnectStandIns standIns;

        public KVConnectTests(KVConnectStandIns standIns)
        {
            this.standIns = standIns;
        }

        [Fact]
        public async Task A_message_sent_to_the_lab_shows_in_its_postbox_window_and_is_decrypted_and_verified()
        {
            // The practice side connects with the fixture's user for its address before it sends
            // anything; SendMessageAsync returns the sent message, and its MessageId is what the
            // later checks look for.
            var praxis = new KVCMessageService(Sender);
            await praxis.ConnectAsync(standIns.User(Praxis), CancellationToken.None);
            // The attachment's content is only the eight bytes of a PDF header, which is enough
            // for the round trip to check the type and file name.
            var befund = new PDFAttachment("Befund_Müller.pdf", Encoding.ASCII.GetBytes("%PDF-1.4")) { Name = "Befund_Müller.pdf" };
            var sent = await praxis.SendMessageAsync(new ENachrichtLieferung { To = Labor, Text = "Bitte Befund 4711 nachreichen.", Anhaenge = { befund } }, CancellationToken.None);

            // The lab's plugin, set up from stored settings, feeds the inbox window that is opened
            // next.
            var plugin = Plugin(Labor);
            // Everything that touches the form runs on the UI thread; the lambda returns the rows
            // from the first load and the row count left after two overlapping refreshes.
            var (rows, afterOverlappingRefreshes) = OnUiThread(() =>
            {
                using (var form = new PostboxForm(PostboxType.Inbox, plugin))
                {
                    form.Show();
                    var list = (ListView)form.Controls["MessagesListView"];
                    // Pumps the message loop for up to 300 × 50 ms = 15 s until at least one row
                    // appears, since the form fills its list through that loop.
                    for (var i = 0; i < 300 && list.Items.Count == 0; i++) { Application.DoEvents(); Thread.Sleep(50); }
                    // Each row's Tag holds a MessageInfoWrapper; GetObject gives back the list
                    // entries the fake service replays below.
                    var shown = list.Items.Cast<ListViewItem>().Select(x => (BL.Wrapper.MessageInfoWrapper)x.Tag).ToList();
                    // A refresh whose answer comes only after a later refresh has finished.
                    var heldBack = new TaskCompletionSource<List<MessageMetaInfoWithState>>();
                    // Swaps the form's private service through reflection: the first
                    // GetMessagesAsync call gets the held-back task, and the second gets the same
                    // rows at once.
                    typeof(PostboxForm).GetField("kvcMessageService", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(form, new AnsweringMessageService(heldBack.Task, Task.FromResult(shown.Select(x => x.GetObject()).ToList())));
                    // RefreshMailListAsync is private, so it is found and called through
                    // reflection; the first call stays waiting on heldBack.
                    var refresh = typeof(PostboxForm).GetMethod("RefreshMailListAsync", BindingFlags.NonPublic | BindingFlags.Instance);
                    var first = (Task)refresh.Invoke(form, new object[] { CancellationToken.None });
                    ((Task)refresh.Invoke(form, new object[] { CancellationToken.None })).Wait();
                    // Releasing the answer now makes the older refresh finish last, after the
                    // newer one.
                    heldBack.SetResult(shown.Select(x => x.GetObject()).ToList());
                    // Gives the older refresh up to 300 × 10 ms = 3 s of message pumping, so it
                    // can finish on the UI thread.
                    for (var i = 0; i < 300 && !first.IsCompleted; i++) { Application.DoEvents(); Thread.Sleep(10); }
                    return (shown, list.Items.Count);
                }
            });
            // The window shows the id with angle brackets around it, whereas the value returned by
            // SendMessageAsync has none.
            Assert.Contains(rows, x => x.MessageId == "<" + sent.MessageId + ">" && x.From == Praxis);
            // The older refresh finishing last must leave exactly as many rows as the first load
            // showed: none doubled and none lost.
            Assert.Equal(rows.Count, afterOverlappingRefreshes);

            var labor = new KVCMessageService(Sender);
            await labor.ConnectAsync(standIns.User(Labor), CancellationToken.None);
            // Fetching as the lab gives the decrypted content, which is checked field by field
            // against what the practice sent.
            var received = (ENachrichtLieferung)await labor.GetMessageAsync(sent.MessageId, CancellationToken.None);
            Assert.Equal(Praxis, received.From);
            Assert.Equal("Bitte Befund 4711 nachreichen.", received.Text.Trim());
            Assert.Equal("Befund_Müller.pdf", Assert.IsType<PDFAttachment>(received.Anhaenge.Single()).Filename);

            // The lab's user with another PIN must fail to connect with the provider's exception.
            var wrongPin = standIns.User(Labor);
            wrongPin.Pin = "654321";
            await Assert.ThrowsAsync<com.telvenor.KVConnectClient.Provider.KVConnectProviderException>(() => new KVCMessageService(Sender).ConnectAsync(wrongPin, CancellationToken.None));
        }

        [Fact]
        public async Task The_plugin_files_the_labs_receipt_to_the_sent_message_and_removes_it_from_the_server()
        {
            // The same user's OutboxPath is where the plugin later files the lab's receipt.
            var user = standIns.User(Praxis);
            var praxis = new KVCMessageService(Sender);
            await praxis.ConnectAsync(user, CancellationToken.None);
            var sent = await praxis.SendMessageAsync(new ENachrichtLieferung { To = Labor, Text = "Mit Eingangsbestätigung" }, CancellationToken.None);
            // The sent message is also stored in the local outbox archive, because the plugin can
            // only mark a message that is already there.
            var outbox = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);
            outbox.Connect(user.OutboxPath);
            await outbox.SendMessageAsync(sent, CancellationToken.None);
            var lab = await standIns.ConnectAsync(Labor);
            // The receipt refers to the sent message through OriginalMessageId.
            var receipt = await lab.SendMessageAsync(new ENachrichtEingangsbestaetigung { To = Praxis, OriginalMessageId = sent.MessageId });

            var plugin = Plugin(Praxis);
            // The plugin works in the background, so the loop polls the outbox up to 100 times,
            // 100 ms apart (about 10 s), until the message reaches VersendetMdn.
            plugin.Start(new TestInvoker());
            MessageMetaInfoWithState filed = null;
            for (var i = 0; i < 100 && filed?.State != MessageMetaInfoWithState.MessageState.VersendetMdn; i++)
            {
                Thread.Sleep(100);
                // Single also fails the test if the outbox has lost the message or holds it twice.
                filed = (await outbox.GetMessagesAsync(CancellationToken.None)).Single(x => x.MessageId == sent.MessageId);
            }
            plugin.Shutdown();

            Assert.Equal(MessageMetaInfoWithState.MessageState.VersendetMdn, filed.State);
            // Once the receipt is filed it must no longer be on the server; server ids carry angle
            // brackets.
            Assert.DoesNotContain((await praxis.Client.GetMessageShortMetaDataListAsync()), x => x.MessageId == "<" + receipt.MessageId + ">");
        }

        [Fact]
        public async Task The_LDT_result_request_is_answered_by_the_lab_and_the_result_file_is_written()
        {
            var user = standIns.User(Praxis);
            var output = Path.Combine(standIns.Dir, "ldt-output");
            // The job fetches LDT results from the lab and writes each delivered file into output.
            var job = new JobConfig { Name = "Befundabruf Labor", Type = JobTypes.GetLdtBefund, Active = true, From = Labor, OutputPath = output };
            // The lab sends these exact bytes, CRLF line ends included, and the output file must
            // match them byte for byte.
            var ldt = Encoding.ASCII.GetBytes("01380008220\r\n014810000204\r\n");
            var ldtFile = Path.Combine(Directory.CreateDirectory(Path.Combine(standIns.Dir, "lab")).FullName, "befund.ldt");
            File.WriteAllBytes(ldtFile, ldt);
            var lab = await standIns.ConnectAsync(Labor);
            // The lab answers a request as it arrives: receipt, status "in progress", delivery.
            Action<string, string> answer = (to, id) =>
            {
                // The handler sees every delivered mail; it ignores mail not sent to the lab and
                // anything that is not a LaborBefundTrigger.
                if (to != Labor || !(lab.GetMessageAsync(id).Result is LaborBefundTrigger trigger)) return;
                // The answers are sent one after another, each blocking, so the receipt, the
                // status and the delivery reach the practice in this order.
                lab.SendMessageAsync(new LaborBefundEingangsbestaetigung { To = trigger.From, OriginalMessageId = trigger.MessageId }).Wait();
                lab.SendMessageAsync(new LaborBefundStatus3 { To = trigger.From, OriginalMessageId = trigger.MessageId }).Wait();
                lab.SendMessageAsync(new LaborBefundLieferung { To = trigger.From, BefundLDT = new BefundLDT(ldtFile) }).Wait();
            };
            standIns.Server.MailDelivered += answer;
            try
            {
                // One run of the job; the assertions below expect it to have sent the request and
                // taken in all three answers.
                await JobFactory.Current.CreateJob(job, user, Sender).RunAsync(CancellationToken.None);
            }
            finally
            {
                // The handler is removed in finally so that later tests on the shared server get
                // no automatic answers.
                standIns.Server.MailDelivered -= answer;
            }

            Assert.Equal(ldt, File.ReadAllBytes(Path.Combine(output, "befund.ldt")));
            // The job stores its run state as JSON in the run folder's processed subfolder, and
            // exactly one such file must be there.
            var run = JsonConvert.DeserializeObject<LDTBefundGetRunState>(File.ReadAllText(Directory.GetFiles(Path.Combine(job.GetOrCreateRunFolder(user), "processed")).Single()));
            Assert.True(run.IsReady);
            // 3 matches the LaborBefundStatus3 the lab sent.
            Assert.Equal(3, run.StatusReturn);
            Assert.Empty(run.LieferungMsgIdsError);
            // The lab gets the receipt for its delivery.
            Assert.Contains(await lab.GetMessageShortMetaDataListAsync(), x => x.Subject == "LDT-Laborbefund-Eingangsbestaetigung"
                && x.MessageId == "<" + run.LieferungMdnMsgIds.Values.Single() + ">");
        }

        /// <summary>An empty one-page PDF at folder/name, in a folder of the stand-ins' directory.</summary>
        private string NewPdf(string folder, string name)
        {
            // The folder is created under the fixture's directory if needed, so repeated calls
            // with the same folder still work.
            var pdf = Path.Combine(Directory.CreateDirectory(Path.Combine(standIns.Dir, folder)).FullName, name);
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                document.AddPage();
                document.Save(pdf);
            }
            return pdf;
        }

        /// <summary>Signs the sources with the eHBA and sends them to the lab through the status dialog, which must end OK.</summary>
        private void SignAndSend(params ISignatureFileSource[] sources)
        {
            // The reader name of the eHBA card, used both to open the reader and in the worker's
            // settings.
            var readerName = TestCards.Ehba();
            using (var reader = CardReaderService.CreateReader(CardReaderType.PCSC, readerName, 0, 0, 1))
            {
                // The reader must be connected before GetCard, and the worker takes the card from
                // it.
                reader.Connect();
                // The worker signs each source with the card and PIN, then sends the result from
                // the practice user to the lab and asks for a receipt.
                var worker = new SignAndSendStatusForm.WFSignAndSendProcessWorker(Sender, reader.GetCard())
                {
                    SourceFiles = sources,
                    Reader = readerName, CardPin = Pin, Reason = "SoldaVia Laborauftrag", Location = "Berlin",
                    FromConfig = standIns.User(Praxis), ToAddress = Labor, RequestMDN = true
                };
                // ShowDialog returns once the status form closes after the worker has finished;
                // the form needs the UI thread.
                var result = OnUiThread(() =>
                {
                    using (var form = new SignAndSendStatusForm(worker)) return form.ShowDialog();
                });
                // A non-null PopupMessage is the worker's error text, so it becomes the failure
                // message.
                Assert.True(worker.PopupMessage == null, worker.PopupMessage);
                Assert.Equal(DialogResult.OK, result);
            }
        }

        [Fact]
        public async Task A_PDF_is_signed_with_the_eHBA_and_sent_to_the_lab_without_a_fenlaNex_server()
        {
            SignAndSend(new LocalSignatureFileSource(NewPdf("unsigned", "muster10.pdf"), "muster10.pdf") { SoldaViaType = "Muster10" });

            var lab = await standIns.ConnectAsync(Labor);
            // Last picks the newest SoldaVia message, so earlier tests' messages on the shared lab
            // account do not matter.
            var header = (await lab.GetMessageShortMetaDataListAsync()).Last(x => x.Subject == "SoldaVia");
            var delivery = (SoldaViaLieferung)await lab.GetMessageAsync(header.MessageId);
            // The Muster10 content taken from the delivery must carry a signature that PdfUtils
            // verifies.
            Assert.True(PdfUtils.VerifySignature(new MemoryStream(delivery.Muster.OfType<Muster10>().Single().Content)));
        }

        [Fact]
        public async Task A_lab_document_signed_and_sent_together_with_a_local_PDF_leaves_the_local_PDF_in_place()
        {
            var pdf = NewPdf("mixed", "muster06.pdf");
            var labData = Path.Combine(standIns.Dir, "labdata");
            // The same PDF is also put into the lab data folder under Soldavia/100, where the
            // local server looks for documents for sender 100.
            File.Copy(pdf, Path.Combine(Directory.CreateDirectory(Path.Combine(labData, "Soldavia", "100")).FullName, "auftrag.pdf"));
            var port = Loopback.FreePort();
            // The server runs as its own process on a free loopback port; its arguments give the
            // login and map sender 100 to Praxis.
            var labServer = Loopback.StartLabServer(port, $"Username=praxis Password=geheim \"Senders=100=Praxis\" \"DataFolder={labData}\"");
            try
            {
                // Points the client service at that server with the same login; the server's
                // single document becomes the second source.
                FenlaNexService.Instance.SetCredentials(new Uri($"http://127.0.0.1:{port}/"), "praxis", "geheim", "", "", "", "", "");
                SignAndSend(new LocalSignatureFileSource(pdf, "muster06.pdf") { SoldaViaType = "Muster06" }, (await FenlaNexService.Instance.GetDocumentsAsync()).Single());
            }
            finally
            {
                // The server process is killed in finally, so it ends even when signing fails.
                labServer.Kill();
            }

            // No deletion was asked for.
            Assert.True(File.Exists(pdf));
        }

        [Fact]
        public async Task A_certificate_request_is_issued_into_a_new_keystore_and_the_password_can_be_changed()
        {
            var service = new KVConnectSystemService(Sender);
            var keystore = Path.Combine(standIns.Dir, "neu.p12");

            // Creates the keystore at the given path, protected by Pin, and has the request issued
            // for the user Neu.
            await service.CreateOrUpdateKSCSRAsync(SystemName, Neu, Password, keystore, Pin, CancellationToken.None);

            // The keystore state text is compared word for word with the German message.
            Assert.Equal("Zertifikat ist gültig!", service.GetKeyStoreState(keystore, Pin).CertState);
            var client = await standIns.ConnectAsync(Neu);
            var serverCertificate = await client.GetCertificateAsync(client.LoginAccount);
            var keystoreCertificate = com.telvenor.KVConnectClient.Base.CryptoUtil.LoadPkcs12Store(new MemoryStream(File.ReadAllBytes(keystore)), Pin.ToCharArray());
            // The certificate in the keystore's only alias must match the server's certificate for
            // the login byte for byte.
            Assert.Equal(keystoreCertificate.GetCertificate(keystoreCertificate.Aliases.Single()).Certificate.GetEncoded(), serverCertificate.GetRawCertData());

            // After the change only the new password connects, and the old one must fail.
            await new UserService(Sender).ChangePasswordAsync(SystemName, Neu, Password, "neu-geheim", CancellationToken.None);
            await service.ConnectionTestAsync(SystemName, Neu, "neu-geheim", CancellationToken.None);
            await Assert.ThrowsAnyAsync<Exception>(() => service.ConnectionTestAsync(SystemName, Neu, Password, CancellationToken.None));
            // The password is set back so that the fixture's Password works again for later tests.
            await new UserService(Sender).ChangePasswordAsync(SystemName, Neu, "neu-geheim", Password, CancellationToken.None);
        }

        /// <summary>
        /// The program's UI thread: one STA thread with a message loop that runs the windows (Mono's
        /// WinForms synchronization context belongs to the first UI thread, and xunit's own context
        /// would carry the windows' callbacks to other threads).
        /// </summary>
        private static readonly Lazy<UiThread> UiThread = new Lazy<UiThread>(() => new UiThread());

        /// <summary>
        /// Hands the function to the single UI thread and returns its result, including a form's
        /// DialogResult.
        /// </summary>
        private static T OnUiThread<T>(Func<T> window) => UiThread.Value.Invoke(window);

        /// <summary>The live message service with the given message lists as its answers, one per call, in order.</summary>
        private class AnsweringMessageService : KVCMessageService, IMessageService
        {
            /// <summary>
            /// The answers are handed out in the order given; Dequeue throws once there are more
            /// calls than answers.
            /// </summary>
            private readonly Queue<Task<List<MessageMetaInfoWithState>>> answers;

            public AnsweringMessageService(params Task<List<MessageMetaInfoWithState>>[] answers) : base(Sender) => this.answers = new Queue<Task<List<MessageMetaInfoWithState>>>(answers);

            /// <summary>
            /// new hides the base method, and declaring IMessageService again routes interface
            /// calls here; a call through a KVCMessageService reference still reaches the base
            /// method.
            /// </summary>
            public new Task<List<MessageMetaInfoWithState>> GetMessagesAsync(CancellationToken cancellationToken) => answers.Dequeue();
        }

        /// <summary>
        /// The Windows plugin as the host sets it up from stored settings (passwords encrypted), with one
        /// KV-Connect user.
        /// </summary>
        private WindowsPlugin Plugin(string address)
        {
            // This plugin only holds the user so that its configuration can be read out.
            var configured = new WindowsPlugin { Users = new[] { standIns.User(address) } };
            var plugin = new WindowsPlugin();
            // The plugin under test sees the user only through this configuration round trip, as
            // the host would hand it over.
            plugin.SetConfiguration(configured.GetConfiguration());
            return plugin;
        }
    }
}
