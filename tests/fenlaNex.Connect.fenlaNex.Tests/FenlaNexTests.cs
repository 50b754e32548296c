/*
 * End-to-end tests that drive the transform plugin against a local lab server started per test,
 * plus one unit test of the order mapper. Each server test starts a Server on a free loopback port
 * with a sender list, configures a TestPlugin with that server's address and credentials, and
 * imports an order. It then polls the server state or the plugin until the expected preparation,
 * navigation, dialog or export shows up, and stops the server at the end. UI cases use TestInvoker
 * with a UiThread so forms are created and touched on one thread. Non-UI cases pass null, which
 * makes main-thread actions run inline.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Proxy;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.fenlaNex.BL.Services;
using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.Transform.Processing;
using fenlaNex.Connect.fenlaNex.Transform.Processing.Browser.Control;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using LabServer;
using Xunit;

namespace fenlaNex.Connect.fenlaNex.Tests
{
    public class FenlaNexTests
    {
        private static Server StartServer(string senders)
        {
            // A new port per server lets each test have its own server and data folder.
            int port = Loopback.FreePort();
            // The data folder is named after the port under the temp path, so two servers never
            // share one; Stop deletes it recursively.
            var server = new Server(new Settings { Port = port, Username = "praxis", Password = "geheim", TwoFactorCode = "", Senders = senders, DataFolder = Path.Combine(Path.GetTempPath(), "labdata-" + port) });
            server.Start();
            return server;
        }

        private static void Stop(Server server)
        {
            // The server is stopped before its folder is deleted.
            server.Stop();
            Directory.Delete(server.State.DataFolder, true);
        }

        private static OrderPrepare NewOrder(string lastname)
        {
            var order = new OrderPrepare();
            order.Patient.Lastname = lastname;
            order.Patient.Firstname = "Erika";
            order.Patient.DateOfBirth = new DateZero(1980, 2, 1);
            order.Patient.Gender = Gender.Female;
            order.Patient.ExternalPatientId = "4711";
            order.Order.Insurance.AccountType = OrderPrepareAccountType.PanelPatient;
            // global:: is required because inside namespace fenlaNex.Connect.fenlaNex a leading
            // fenlaNex would resolve to that enclosing namespace.
            order.Order.OrderRequests.Add(new global::fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepareOrderRequest { Form = "Muster 10", Requests = new List<string> { "HB", "CRP" } });
            return order;
        }

        /// <summary>
        /// Polls until the function yields non-null: 300 tries with 100 ms pauses, so about 30
        /// seconds, then throws TimeoutException. The function is also how callers read UI state
        /// through Invoke.
        /// </summary>
        private static T WaitFor<T>(Func<T> value) where T : class
        {
            for (int i = 0; i < 300; i++)
            {
                T result = value();
                if (result != null) return result;
                Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        [Fact]
        public void ImportedOrderIsPreparedOnTheServerAndItsPageOpensInTheOrderDialogUntilItsCloseLink()
        {
            // A single sender with a single doctor; this test installs no Answer, and its
            // assertions expect sender 100 without any answer being given.
            Server server = StartServer("100=Praxis Sommer:1 Dr. Sommer");
            var invoker = new TestInvoker(new UiThread());
            var plugin = new TestPlugin(server, receiveData: false, captureNavigation: false);
            plugin.Start(invoker);
            plugin.HandleImportData(new[] { NewOrder("Musterfrau") });

            LabState.Preparation prepared = WaitFor(() => server.State.Preparations.FirstOrDefault());
            Assert.Equal(100, prepared.Sender.Id);
            Assert.Equal("Musterfrau", (string)prepared.Orders[0]["Patient"]["Lastname"]);
            Assert.Equal("PanelPatient", (string)prepared.Orders[0]["Order"]["Insurance"]["AccountType"]);

            // The lambda returns the dialog only once its address ends with the page of this
            // preparation, and null otherwise, so WaitFor keeps polling.
            TransformForm dialog = WaitFor(() => invoker.Ui.Invoke(() => plugin.Dialog?.CurrentAddress?.EndsWith("/Order/Page/" + prepared.Id) == true ? plugin.Dialog : null));
            invoker.Ui.Invoke(() =>
            {
                var browser = dialog.Controls.OfType<BrowserControl>().Single().Browser;
                // Loading the page's one link with the fenlanex: scheme is what the test expects
                // to close the dialog.
                browser.Load(browser.Links.Single(link => link.StartsWith("fenlanex:")));
                return dialog;
            });
            // The dialog is returned, ending the wait, only once it is no longer visible.
            WaitFor(() => invoker.Ui.Invoke(() => dialog.Visible ? null : dialog));
            Stop(server);
        }

        [Fact]
        public void WithSeveralSendersTheSenderAndDoctorAreAskedAndTheOrderIsSentAgain()
        {
            // Two senders separated by ';', the second with two doctors; the assertions below
            // expect ids 100 and 200 to be offered and sender 200 with doctor 3 to be used.
            Server server = StartServer("100=Praxis Sommer:1 Dr. Sommer;200=MVZ Nord:2 Dr. Nord,3 Dr. Winter");
            var plugin = new TestPlugin(server, receiveData: false, captureNavigation: true) { Answer = ("200", "3") };
            // With no UiThread, main-thread actions run inline; this works because the sender
            // dialog is answered and navigation is only recorded.
            plugin.Start(new TestInvoker(null));
            plugin.HandleImportData(new[] { NewOrder("Musterfrau") });

            string url = WaitFor(() => plugin.NavigatedTo);
            LabState.Preparation prepared = server.State.Preparations.Single();
            // The captured URL is the server's order page for this preparation.
            Assert.Equal(server.BaseAddress + "Order/Page/" + prepared.Id, url);
            Assert.Equal(new[] { "100", "200" }, plugin.OfferedSenders);
            Assert.Equal(200, prepared.Sender.Id);
            Assert.Equal("3", prepared.Doctor.Id);
            Stop(server);
        }

        [Fact]
        public void TheDoctorChosenInTheSenderDialogIsTheOneTheOrderIsPreparedFor()
        {
            // One sender with two doctors; with no Answer the real sender dialog opens.
            Server server = StartServer("100=Praxis Sommer:1 Dr. Sommer,2 Dr. Winter");
            var invoker = new TestInvoker(new UiThread());
            var plugin = new TestPlugin(server, receiveData: false, captureNavigation: true);
            plugin.Start(invoker);
            plugin.HandleImportData(new[] { NewOrder("Musterfrau") });

            // The dialog is found among the application's open forms on the UI thread.
            SelectSenderForm form = WaitFor(() => invoker.Ui.Invoke(() => Application.OpenForms.OfType<SelectSenderForm>().FirstOrDefault()));
            invoker.Ui.Invoke(() =>
            {
                // The last combo box at index 1 picks the second doctor, whose id the assertion
                // expects to be "2".
                form.Controls.OfType<ComboBox>().Last().SelectedIndex = 1;
                ((Button)form.AcceptButton).PerformClick();
            });
            Assert.Equal("2", WaitFor(() => server.State.Preparations.FirstOrDefault()).Doctor.Id);
            Stop(server);
        }

        [Fact]
        public void OrderSentByTheLabIsPushedAndComesOutAsTransformDataAndTheExportDocumentGoesBack()
        {
            Server server = StartServer("100=Praxis Sommer:1 Dr. Sommer");
            var invoker = new TestInvoker(null);
            // receiveData true makes the plugin take orders pushed by the lab and raise
            // TransformDataReady.
            var plugin = new TestPlugin(server, receiveData: true, captureNavigation: true);
            TransformData[] received = null;
            plugin.TransformDataReady += (_, e) => received = e.Data;
            plugin.Start(invoker);
            plugin.HandleImportData(new[] { NewOrder("Musterfrau") });
            string page = WaitFor(() => plugin.NavigatedTo);

            // Requesting the Send path of the captured page URL makes the lab send the prepared
            // order, which comes back through the push connection.
            new WebClient().DownloadString(page.Replace("/Order/Page/", "/Order/Send/"));

            TransformData data = WaitFor(() => received)?.Single();
            Assert.Equal("Musterfrau", data.Patient.Lastname);
            Assert.Equal(new DateZero(1980, 2, 1), data.Patient.DateOfBirth);
            Assert.Equal(new[] { "HB", "CRP" }, data.Requests.Select(r => r.Ident));
            // The lab order id in the transform data must match the id the server recorded for the
            // preparation.
            Assert.Equal(server.State.Preparations.Single().LabOrderIds.Single(), data.Order.LabOrderId);

            // The generated output file for the received data is what must reach the server as an
            // export document with the same lab order id and the same bytes.
            invoker.RaiseOutputFileGenerated(received, "/tmp/befund.gdt", new byte[] { 1, 2, 3 }, "Befund");
            var exported = WaitFor(() => server.State.ExportDocuments.FirstOrDefault());
            Assert.Equal(data.Order.LabOrderId, exported.LabOrderId);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(exported.Path));
            // The plugin is shut down before the server stops.
            plugin.Shutdown();
            Stop(server);
        }

        [Fact]
        public void WhenTheServerTurnsThePushConnectionAwayItIsTriedAgainOnlyAfterAPause()
        {
            Server server = StartServer("100=Praxis Sommer:1 Dr. Sommer");
            // The server is stopped only to free its port; server.Settings.Port still gives the
            // number to reuse.
            Stop(server);
            // In the server's place a listener that drops every connection and counts them.
            var listener = new TcpListener(IPAddress.Loopback, server.Settings.Port);
            listener.Start();
            int attempts = 0;
            // Each accepted client is closed at once and counted atomically; Stop on the listener
            // makes AcceptTcpClient throw, which ends the thread.
            new Thread(() => { try { while (true) { listener.AcceptTcpClient().Close(); Interlocked.Increment(ref attempts); } } catch (Exception) { } }) { IsBackground = true }.Start();
            var plugin = new TestPlugin(server, receiveData: true, captureNavigation: true);
            plugin.Start(new TestInvoker(null));

            Thread.Sleep(2000);
            plugin.Shutdown();
            listener.Stop();
            // Within two seconds only one or two connection attempts may occur, so a refused push
            // connection is not retried in a tight loop.
            Assert.InRange(attempts, 1, 2);
        }

        [Fact]
        public void MapperConvertsEnumsByNameAndKeepsOneEntryPerOrder()
        {
            OrderPrepare first = NewOrder("Erste");
            first.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioneer;
            first.Order.Insurance.PrivateTariff = OrderPreparePrivateTariffType.PostB;
            first.Order.DmpIdentifier = DmpIdentifier.AsthmaDiabetesType2AndKhk; // 36 in the model, 19 on the wire
            // Null attachments must map to an empty list, and the unset pregnancy to null.
            first.Attachments = null;
            OrderPrepare second = NewOrder("Zweite");
            // A null birth date must stay null, while the other order's date maps to the string
            // 1980-02-01T00:00:00.
            second.Patient.DateOfBirth = null;
            second.Order.Pregnancy = new OrderPreparePregnancyInformation { DurationInWeeks = 12 };

            var mapped = OrderDataMapper.Map(new[] { first, second });

            Assert.Equal(new[] { "Erste", "Zweite" }, mapped.Select(m => m.Patient.Lastname));
            Assert.Equal(OrderPrepareInsuranceInfoInsuranceType.Pensioner, mapped[0].Order.Insurance.InsuranceType);
            Assert.Equal(OrderPrepareInsuranceInfoPrivateTariff.Post, mapped[0].Order.Insurance.PrivateTariff);
            Assert.Equal(OrderPrepareOrderDetailsDmpIdentifier.AsthmaDiabetesType2AndKhk, mapped[0].Order.DmpIdentifier);
            Assert.Equal("1980-02-01T00:00:00", mapped[0].Patient.DateOfBirth);
            Assert.Empty(mapped[0].Attachments);
            Assert.Null(mapped[0].Order.Pregnancy);
            Assert.Null(mapped[1].Patient.DateOfBirth);
            Assert.Equal(12, mapped[1].Order.Pregnancy.DurationWeeks);
        }
    }

    /// <summary>The exported plugin as the host joins it; the sender dialog answered unless Answer is null, navigation optionally captured.</summary>
    internal class TestPlugin : Transform.TransformPlugin
    {
        /// <summary>
        /// When set, NavigateTo only records the URL instead of opening the order dialog.
        /// </summary>
        private readonly bool captureNavigation;

        public TestPlugin(Server server, bool receiveData, bool captureNavigation)
        {
            this.captureNavigation = captureNavigation;
            // The password is stored as the output of Crypt, not as plain text.
            SetConfiguration(new Dictionary<string, string>
            {
                { "ServerAddress", server.BaseAddress }, { "Username", "praxis" }, { "Password", Crypt("geheim") },
                { "Workstation", "Test" }, { "ReceiveData", receiveData.ToString() }
            });
        }

        public TransformForm Dialog => OrderDialog;
        public (string Sender, string Doctor)? Answer { get; set; }
        public string[] OfferedSenders { get; private set; }
        public string NavigatedTo { get; private set; }

        protected override bool ShowSelectSenderAndDoctorDialog(IEnumerable<Sender> senders, string initialSelectedSenderId, string initialSelectedDoctorId, out string selectedSenderId, out string selectedDoctorId)
        {
            // With no Answer the real dialog is shown, as the sender dialog test needs.
            if (Answer == null) return base.ShowSelectSenderAndDoctorDialog(senders, initialSelectedSenderId, initialSelectedDoctorId, out selectedSenderId, out selectedDoctorId);
            // The offered sender ids are kept so a test can check which senders were offered.
            OfferedSenders = senders.Select(s => s.Id).ToArray();
            (selectedSenderId, selectedDoctorId) = Answer.Value;
            return true;
        }

        protected override void NavigateTo(string url, bool noUserConfirmationOnClose)
        {
            if (captureNavigation) NavigatedTo = url;
            else base.NavigateTo(url, noUserConfirmationOnClose);
        }
    }

    /// <summary>
    /// Shares the name of the global base class, so the base must be named with global::.
    /// </summary>
    internal class TestInvoker : global::TestInvoker
    {
        public TestInvoker(UiThread ui) : base("fenlanex") => Ui = ui;
        public UiThread Ui { get; }
        /// <summary>
        /// With no UiThread the action runs synchronously on the caller's thread.
        /// </summary>
        public override void InvokeOnMainThread(Action action) { if (Ui == null) action(); else Ui.Invoke(action); }
        /// <summary>
        /// Messages go to the console instead of a dialog, so no test blocks on one.
        /// </summary>
        public override void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => Console.WriteLine(messageType + ": " + message);
    }
}
