/*
 * Exercises the TI services against the TiStandIns fixture: card terminals and cards, PIN checks,
 * PDF signing by the Konnektor, KIM mail over SMTP and POP3, LDAP lookup and pushed card events.
 * Each SOAP handler gets its endpoints from ServiceDirectoryCache, refreshed from the fixture's
 * SDS URL, plus a Mandant/client system/workplace context and the fixture's server certificate.
 * standIns.Control sends query strings such as pinpad?pin=… or insert?… that set what the fixture
 * does next. Tests that depend on such a setting call Control just before the step that uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Services;
using fenlaNex.Connect.TI.Services.CardService;
using fenlaNex.Connect.TI.Services.ConnectorCommon;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.Ldap;
using fenlaNex.Connect.TI.Services.MailService;
using fenlaNex.Connect.TI.Services.Soap;
using fenlaNex.Connect.TI.Services.Soap.SignatureService;
using Xunit;

namespace fenlaNex.Connect.TI.Tests
{
    /// <summary>
    /// The TI jobs through fenlaNex.Connect.TI.Services' own classes (and
    /// fenlaNex.Connect.TI.Infrastructure's where the program goes through it), against the
    /// stand-ins, the way the TI plugins join them: service directory, then the endpoints it names.
    /// </summary>
    public class TiTests : IClassFixture<TiStandIns>
    {
        private readonly TiStandIns standIns;

        public TiTests(TiStandIns standIns)
        {
            this.standIns = standIns;
        }

        /// <summary>
        /// Refreshes the cache on every call and then takes the HTTP endpoint of the version that
        /// ConnectorDefaults names as supported for the service.
        /// </summary>
        private async Task<string> EndpointAsync(string service)
        {
            await ServiceDirectoryCache.Instance.RefreshAsync(standIns.SdsUrl);
            return ServiceDirectoryCache.Instance.GetServiceVersion(service, ConnectorDefaults.GetSupportedServiceVersion(service)).EndpointHttp;
        }

        /// <summary>
        /// Card operations need both the event service and the card service endpoint, resolved in
        /// that order.
        /// </summary>
        private async Task<CardTerminalHandlerSoap> CardTerminalHandlerAsync() =>
            new CardTerminalHandlerSoap(await EndpointAsync(ConnectorDefaults.EventServiceName), await EndpointAsync(ConnectorDefaults.CardServiceName),
                Context.Build("Mandant1", "CS1", "AP1"), standIns.ServerCertificate);

        private async Task<string> CardHandleAsync(string cardType)
        {
            var handler = await CardTerminalHandlerAsync();
            // First throws if terminal CT_ID_0001 holds no card of the requested type.
            return (await handler.GetCardsAsync("CT_ID_0001", cardType, default)).First().CardHandle;
        }

        [Fact]
        public async Task ListsTerminalsAndCards()
        {
            var handler = await CardTerminalHandlerAsync();

            // Single also checks that the fixture reports exactly one terminal.
            var terminal = (await handler.GetCardTerminalsAsync()).Single();
            var cards = await handler.GetCardsAsync(terminal.CtId);
            var report = await handler.BuildCardTerminalAndCardsInfoAsync(terminal, cards);

            Assert.Equal("CT_ID_0001", terminal.CtId);
            Assert.Contains(cards, c => c.CardType == "HBA" && c.CardHolderName == "Dr. Erika Mustermann");
            Assert.Contains(cards, c => c.CardType == "SMC-B");
            Assert.Contains("verbunden: Ja", report);
            Assert.Contains("PinStatus: PIN.QES:", report);
            // The text before the first "Typ: SMC-B" must not mention PIN.SMC, so that PIN can
            // appear only from the SMC-B section on.
            Assert.DoesNotContain("PIN.SMC", report.Split(new[] { "Typ: SMC-B" }, StringSplitOptions.None)[0]);
        }

        [Fact]
        public async Task WrongPinIsRejectedThenRightPinVerifies()
        {
            var handler = await CardTerminalHandlerAsync();
            var hba = await CardHandleAsync("HBA");

            // The PIN pad is set to enter a wrong PIN, and the next verify is rejected with two
            // tries left.
            standIns.Control("pinpad?pin=000000");
            var rejected = await handler.TryVerifyPinAsync(hba, "PIN.CH");
            // The setting is changed before the second attempt, which then verifies; the status
            // check that follows reads VERIFIED.
            standIns.Control("pinpad?pin=123456");
            var verified = await handler.TryVerifyPinAsync(hba, "PIN.CH");
            var status = await handler.TryGetPinStatusAsync(hba, "PIN.CH");

            Assert.Equal(PinResultEnum.REJECTED, rejected.Result);
            Assert.Equal(2, rejected.TriesLeft);
            Assert.Equal(PinResultEnum.OK, verified.Result);
            Assert.Equal(PinStatusEnum.VERIFIED, status.Status);
            // The HBA has no PIN.SMC, and the status call gives null for it instead of throwing.
            Assert.Null(await handler.TryGetPinStatusAsync(hba, "PIN.SMC"));
        }

        [Fact]
        public async Task SignsPdfWithTheHba()
        {
            // Signing goes to the signature service endpoint; the event service endpoint comes
            // first, as for card handling.
            var signer = new SignDocumentHandlerSoap(await EndpointAsync(ConnectorDefaults.EventServiceName), await EndpointAsync(ConnectorDefaults.SignatureServiceName),
                Context.Build("Mandant1", "CS1", "AP1"), standIns.ServerCertificate);
            var unsigned = Path.Combine(standIns.Dir, "brief.pdf");
            File.WriteAllBytes(unsigned, TiStandIns.MinimalPdf("Muster 6"));
            var document = new Document { Base64Data = new Base64Data { MimeType = "application/pdf", Text = Convert.ToBase64String(File.ReadAllBytes(unsigned)) } };

            // A job number is fetched first and passed along with the signing call.
            var jobNumber = await signer.GetJobNumberAsync();
            // The single request is tagged "Doc1", and the response echoes that tag in RequestID.
            var response = await signer.SignDocumentsAsync(jobNumber, await CardHandleAsync("HBA"), new List<SignRequest> { signer.CreateSignRequestObject(document, "Doc1") });
            var signed = Path.Combine(standIns.Dir, "brief-signiert.pdf");
            // The signed PDF comes back Base64-encoded in the signature object and is written to
            // disk so the file-based checks can read it.
            File.WriteAllBytes(signed, Convert.FromBase64String(response.SignResponse.Single().SignatureObject.Base64Signature.Text));

            Assert.Equal("Doc1", response.SignResponse.Single().RequestID);
            Assert.Equal("OK", response.SignResponse.Single().Status.Result);
            Assert.False(PdfInformationProvider.IsSignedPdf(unsigned));
            Assert.True(PdfInformationProvider.IsSignedPdf(signed));
            // A PDF titled "Muster 6" maps to the KBV title "Muster06".
            Assert.Equal("Muster06", PdfInformationProvider.GetKbvMappedTitle(File.ReadAllBytes(signed)));
        }

        [Fact]
        public async Task PdfSignedByTheKonnektorVerifies()
        {
            var signer = new SignDocumentHandlerSoap(await EndpointAsync(ConnectorDefaults.EventServiceName), await EndpointAsync(ConnectorDefaults.SignatureServiceName),
                Context.Build("Mandant1", "CS1", "AP1"), standIns.ServerCertificate);
            var document = new Document { Base64Data = new Base64Data { MimeType = "application/pdf", Text = Convert.ToBase64String(TiStandIns.MinimalPdf("Muster 6")) } };

            var response = await signer.SignDocumentsAsync(await signer.GetJobNumberAsync(), await CardHandleAsync("HBA"), new List<SignRequest> { signer.CreateSignRequestObject(document, "Doc1") });

            var signed = Convert.FromBase64String(response.SignResponse.Single().SignatureObject.Base64Signature.Text);
            // The signature of the returned bytes verifies as they are.
            Assert.True(Telvenor.Core.PDF.PdfUtils.VerifySignature(new MemoryStream(signed)));
            // A line added after signing leaves the file unsigned as a whole.
            Assert.False(Telvenor.Core.PDF.PdfUtils.VerifySignature(new MemoryStream(signed.Concat(System.Text.Encoding.ASCII.GetBytes("%Nachtrag\n")).ToArray())));
        }

        [Fact]
        public async Task SigningWithACardThatIsNoHbaFailsWithTheKonnektorsFault()
        {
            var signer = new SignDocumentHandlerSoap(await EndpointAsync(ConnectorDefaults.EventServiceName), await EndpointAsync(ConnectorDefaults.SignatureServiceName),
                Context.Build("Mandant1", "CS1", "AP1"), standIns.ServerCertificate);
            // The request itself is valid, so the failure below can only come from the card that
            // is used.
            var document = new Document { Base64Data = new Base64Data { MimeType = "application/pdf", Text = Convert.ToBase64String(TiStandIns.MinimalPdf("x")) } };

            var smcb = await CardHandleAsync("SMC-B");
            // The job number is given directly instead of fetched; ThrowsAsync wants exactly
            // FaultException<WebException>, not a subtype.
            var fault = await Assert.ThrowsAsync<FaultException<System.Net.WebException>>(() =>
                signer.SignDocumentsAsync("FNX-001", smcb, new List<SignRequest> { signer.CreateSignRequestObject(document, "Doc1") }));

            // The fault message must carry the Konnektor's German text about the missing HBA.
            Assert.Contains("kein HBA", fault.Message);
        }

        [Fact]
        public async Task SendsKimMailAndFetchesItBackWithAttachments()
        {
            var files = Path.Combine(standIns.Dir, "send");
            var inbox = Path.Combine(standIns.Dir, "inbox");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(inbox);
            // The file on disk and the name in the mail differ, and the mail must carry FileName,
            // not the name of the file on disk.
            var pdf = new KbvAttachment { FilePath = Path.Combine(files, "brief.pdf"), FileName = "befund_Müller.pdf" };
            var xml = new KbvAttachment { FilePath = Path.Combine(files, "brief.xml"), FileName = "brief.xml" };
            File.WriteAllBytes(pdf.FilePath, TiStandIns.MinimalPdf("Arztbrief"));
            File.WriteAllText(xml.FilePath, "<ClinicalDocument/>");
            // Each attachment gets prepared for its eArztbrief role, as an unsigned PDF or as XML,
            // before the messages are created.
            new KbvAttachmentProvider(pdf).ProvideDataForEarztbriefUnsignedPdf();
            new KbvAttachmentProvider(xml).ProvideDataForEarztbriefXml();

            var smtp = new MailKitSmtpClient("127.0.0.1", standIns.SmtpPort, null);
            await smtp.ConnectAsync();
            // The login is the mail address, then "#", then the host and port of the KIM service.
            await smtp.AuthenticateAsync("praxis@sender.kim.telematik#127.0.0.1:" + standIns.SmtpPort, "geheim");
            // One call may produce several messages, and each one is sent over the same
            // connection.
            foreach (var message in smtp.CreatePlainMessages("praxis@sender.kim.telematik", "labor@empfaenger.kim.telematik", "eArztbrief", "Text",
                new List<KbvAttachment> { pdf, xml }, KimConstants.KimServiceIdentifier_eArztBrief, true))
            {
                await smtp.SendMessageAsync(message);
            }
            await smtp.DisconnectAsync();

            var downloaded = new List<string>();
            var manager = new EmailDownloadManager(inbox);
            var pop3 = new MailKitPop3Client("127.0.0.1", standIns.Pop3Port);
            // Mail is saved into the inbox folder and its names are added to downloaded; the
            // client is disconnected after each run.
            await manager.DownloadEmailsFromServerAsync(downloaded, pop3, "labor@empfaenger.kim.telematik#127.0.0.1:" + standIns.Pop3Port, "geheim");
            await pop3.DisconnectAsync();
            var again = new List<string>();
            // A second run right after the first must add nothing.
            await manager.DownloadEmailsFromServerAsync(again, pop3, "labor@empfaenger.kim.telematik#x", "geheim");
            await pop3.DisconnectAsync();

            var mail = EmailShortInfoProvider.GetEmailShortInfos(inbox, "*.eml").Single();
            Assert.Single(downloaded);
            Assert.Empty(again);
            Assert.Equal(KimConstants.KimServiceIdentifier_eArztBrief, mail.ServiceIdentifier);
            // The names of the attachments come back sorted, as given in FileName.
            Assert.Equal(new[] { "befund_Müller.pdf", "brief.xml" }, mail.Attachments.OrderBy(a => a));
        }

        [Fact]
        public void FindsKimAddressInTheDirectory()
        {
            using (var ldap = new LdapClient("127.0.0.1", standIns.LdapsPort, true))
            {
                // The search uses the first name and part of the last name; the directory returns
                // both accounts that match.
                var accounts = ldap.FindAccountListByName("Erika", "Muster");

                Assert.Equal(new[] { "erika.mustermann@praxis.kim.telematik", "praxis.mustermann@praxis.kim.telematik" }, accounts.Select(a => a.MailAddress).OrderBy(m => m));
                Assert.All(accounts, a => Assert.Equal("Mustermann", a.Lastname));
                // The directory matches without regard to case; its hits for a lower-case or starred name stay.
                Assert.Equal(accounts.Count, ldap.FindAccountListByName("erika", "muster").Count);
                Assert.Equal(accounts.Count, ldap.FindAccountListByName("", "muster*").Count);
            }
        }

        [Fact]
        public async Task ReceivesPushedCardInsertedEvent()
        {
            var port = Loopback.FreePort();
            // Continuations run apart from the event server's thread, which the second send needs.
            var received = new TaskCompletionSource<EventMessageReceivedArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The event server disposes the certificate it is given, so it gets its own copy.
            using (var eventServer = new ConnectorEventSslServer(port, new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(standIns.Dir, "server.p12"), TiStandIns.Password)))
            {
                // TrySetResult ignores any further events once the task is set.
                eventServer.OnMessageReceived += (s, e) => received.TrySetResult(e);
                // StartAsync is not awaited, so the server keeps listening while the test goes on.
                var _ = eventServer.StartAsync();
                var eventService = await EndpointAsync(ConnectorDefaults.EventServiceName);
                // A SOAP Subscribe that asks the event service to push CARD events to the cetp
                // address of this server.
                var subscribe = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><Subscribe xmlns=\"http://ws.gematik.de/conn/EventService/v7.2\">" +
                    $"<Subscription><EventTo>cetp://127.0.0.1:{port}</EventTo><Topic>CARD</Topic></Subscription></Subscribe></s:Body></s:Envelope>";
                await new SoapRequester(eventService, eventService + "/Subscribe", subscribe, null).RequestAsync();

                // The fixture inserts an HBA into slot 3 of the one terminal, which should raise
                // CardInserted.
                standIns.Control("insert?ctid=CT_ID_0001&slot=3&type=HBA");
                // Waits at most 10 s; if the delay wins, the Assert.Same below fails.
                var completed = await Task.WhenAny(received.Task, Task.Delay(10000));

                Assert.Same(received.Task, completed);
                var first = await received.Task;
                Assert.Equal(EventTopic.CardInserted, first.EventMessage.Topic);
                // The pushed event names the new card by a handle that starts with "HBA-".
                Assert.Contains(first.EventMessage.Parameters, p => p.Key == "CardHandle" && p.Value.StartsWith("HBA-"));

                // A sender that ends the same message with the reader's end marker gets the same event.
                received = new TaskCompletionSource<EventMessageReceivedArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
                using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                using (var tls = new System.Net.Security.SslStream(client.GetStream(), false, (s, c, ch, e) => true))
                {
                    tls.AuthenticateAsClient("localhost");
                    // The raw text of the first event is sent again with "<EOF>" after it, over a
                    // TLS connection of its own.
                    var bytes = System.Text.Encoding.UTF8.GetBytes(first.RawMessage + "<EOF>");
                    tls.Write(bytes, 0, bytes.Length);
                    Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(10000)));
                }
                // The server is stopped before the last check, which reads the event that had
                // already arrived.
                eventServer.Stop();
                Assert.Equal(EventTopic.CardInserted, (await received.Task).EventMessage.Topic);
            }
        }
    }
}
