/*
 * Exercises two import paths: the Medistar plugin, which watches a configured input file and turns
 * its key:value lines into one order, and the command-line plugin, which builds an IBS order from
 * /data= arguments. The cross-process tests start this assembly a second time through Sender.Run,
 * whose Main passes the arguments to the plugin started in the test. The exit code of that second
 * process tells whether the handover worked. Every event handler stores what arrives and sets a
 * ManualResetEventSlim, so each test waits on that signal and shuts the plugin down before reading
 * the results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using Xunit;

namespace fenlaNex.Connect.Import.Tests
{
    public class MedistarImportTests
    {
        [Fact]
        public void DropFileWithPatientAndCardRecordBecomesOneOrder()
        {
            // A fresh folder per run, so no file left from an earlier run is picked up.
            string folder = Path.Combine(Path.GetTempPath(), "medistar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "medistar.txt");

            var plugin = new Medistar.Import.ImportPlugin();
            plugin.SetConfiguration(new Dictionary<string, string> { { "InputFile", file } });
            var received = new List<ImportDataReadyEventArgs>();
            var done = new ManualResetEventSlim();
            plugin.ImportDataReady += (sender, e) => { received.Add(e); done.Set(); };
            // The plugin is started before the file exists, so the appearance of the file is what
            // triggers the import.
            plugin.Start(new TestInvoker());

            // WOP, status, DMP, KVK number, valid until, remark end, VKNR, valid from, filler: 51 characters
            string card = "38" + "1" + "00" + "04" + "108018007" + "31122025" + "00000000" + "38825" + "01012024" + "000000";
            // GESCH:W is expected to become Female and the two-digit year in PATGEB to become
            // 1985. COMMAND goes to TransformerCommand rather than into the order, and the unknown
            // key XYZ must survive as an attachment.
            string[] lines = { "PATNAM:Müller,Hans", "GESCH:W", "PATGEB:01.02.85", "PATNUM:4711", "KIK:1234567", "LANR:123456789",
                "CARD:" + card, "COMMAND:.SetPrototype A3", "XYZ:unbekannt" };
            // Encoded in code page 437, the same code page the attachment text is decoded with
            // below, so the umlaut in the name must round-trip.
            File.WriteAllBytes(file, Encoding.GetEncoding(437).GetBytes(string.Join(Environment.NewLine, lines)));

            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            plugin.Shutdown();

            // Single twice: exactly one event, carrying exactly one order.
            OrderPrepare order = received.Single().Data.Single();
            Assert.Equal(".SetPrototype A3", received[0].TransformerCommand);
            Assert.Equal("Müller", order.Patient.Lastname);
            Assert.Equal("Hans", order.Patient.Firstname);
            Assert.Equal(Gender.Female, order.Patient.Gender);
            Assert.Equal(1985, order.Patient.DateOfBirth.Year);
            Assert.Equal("4711", order.Patient.ExternalPatientId);
            Assert.Equal("123456789", order.Order.Lanr);
            Assert.Equal("38", order.Order.Insurance.Wop);
            Assert.Equal(OrderPrepareInsuranceType.Member, order.Order.Insurance.InsuranceType);
            Assert.Equal(OrderPrepareAccountType.PanelPatient, order.Order.Insurance.AccountType);
            Assert.Equal(DmpIdentifier.DiabetesType1, order.Order.DmpIdentifier);
            Assert.Equal("108018007", order.Order.Insurance.HealthInsuranceNumber);
            Assert.Equal("38825", order.Order.Insurance.BillingVKNR);
            Assert.Equal(new DateTime(2025, 12, 31), order.Order.Insurance.LastReadTimeOfInsuranceCard);
            Assert.Equal(new DateTime(2024, 1, 1), order.Order.Insurance.InsuranceCoverageBeginning);
            Assert.Equal("unbekannt", Encoding.GetEncoding(437).GetString(order.Attachments.Single(a => a.Name == "Medistar.UnhandledField.XYZ").Data));
            // The plugin removes the input file once it has read it.
            Assert.False(File.Exists(file));
        }
    }

    public class CommandLineImportTests
    {
        [Fact]
        public void DataArgumentsBuildIbsOrder()
        {
            // Order.Diagnosis is given twice on purpose: repeated diagnosis keys are collected
            // into a list, unlike the repeated Patient.Lastname that makes
            // RepeatedKeyFailsInSecondProcessOnly fail.
            string[] args = { "/data=Patient.Lastname=Meier", "/data=Patient.Gender=Male", "/data=Insurance.AccountType=PanelPatient",
                "/data=Order.Diagnosis=E11.9", "/data=Order.Diagnosis=I10", "/data=Order.KisIdent=K-1" };

            Assert.True(Command.BL.Import.ImportPlugin.IsDataCommandLineGiven(args));
            // Calls the parser directly through ParserAccess, without starting a plugin.
            OrderPrepareIbsExtended order = ParserAccess.Create(args);

            Assert.Equal("Meier", order.Patient.Lastname);
            Assert.Equal(Gender.Male, order.Patient.Gender);
            Assert.Equal(OrderPrepareAccountType.PanelPatient, order.Order.Insurance.AccountType);
            // Insurance.InsuranceType is not among the arguments, yet Member is expected.
            Assert.Equal(OrderPrepareInsuranceType.Member, order.Order.Insurance.InsuranceType);
            Assert.Equal(new[] { "E11.9", "I10" }, order.Order.Diagnosis);
            Assert.Equal("K-1", order.HospitalOrder.KisIdent);
        }

        [Fact]
        public void SecondProcessHandsOrderToRunningPlugin()
        {
            var plugin = new Command.Windows.Import.ImportPlugin();
            var received = new List<OrderPrepare>();
            var done = new ManualResetEventSlim();
            plugin.ImportDataReady += (sender, e) => { received.AddRange(e.Data); done.Set(); };
            plugin.Start(new TestInvoker());

            // Runs in a separate process; exit code 0 means the running plugin accepted the
            // arguments.
            int exitCode = Sender.Run("/data=Patient.Lastname=Schulz", "/data=Order.PatientNumber=P42");

            Assert.Equal(0, exitCode);
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            plugin.Shutdown();
            // Orders from the command line arrive as OrderPrepareIbsExtended, which carries the
            // HospitalOrder part.
            var order = (OrderPrepareIbsExtended)received.Single();
            Assert.Equal("Schulz", order.Patient.Lastname);
            Assert.Equal("P42", order.HospitalOrder.PatientNumber);
        }

        [Fact]
        public void RepeatedKeyFailsInSecondProcessOnly()
        {
            var plugin = new Command.Windows.Import.ImportPlugin();
            var received = new List<OrderPrepare>();
            var done = new ManualResetEventSlim();
            plugin.ImportDataReady += (sender, e) => { received.AddRange(e.Data); done.Set(); };
            plugin.Start(new TestInvoker());

            // The repeated key makes the second process fail, and nothing from it reaches the
            // plugin: the only order received is the one from the following valid call.
            Assert.NotEqual(0, Sender.Run("/data=Patient.Lastname=A", "/data=Patient.Lastname=B"));
            Assert.Equal(0, Sender.Run("/data=Patient.Lastname=Schulz"));

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            plugin.Shutdown();
            Assert.Equal("Schulz", received.Single().Patient.Lastname);
        }

        [Fact]
        public void WithoutRunningInstanceSendingFails()
        {
            // No plugin is started here, so the second process has no instance to hand its
            // arguments to, and Main returns 1.
            Assert.Equal(1, Sender.Run("/data=Patient.Lastname=Schulz"));
        }
    }

    /// <summary>
    /// Derives from the command-line plugin only to reach
    /// CreateOrderPrepareFromCommandLineArguments through a public static method.
    /// </summary>
    internal class ParserAccess : Command.BL.Import.ImportPlugin
    {
        public static OrderPrepareIbsExtended Create(string[] args) => CreateOrderPrepareFromCommandLineArguments(args);
    }

    /// <summary>
    /// The second program start: Main sends its arguments to the running instance, as the host's Main does.
    /// </summary>
    public static class Sender
    {
        /// <summary>
        /// Run starts this assembly as a program, which enters here. It returns 0 if the handover
        /// succeeded and 1 otherwise, the codes the tests assert on.
        /// </summary>
        public static int Main(string[] args)
        {
            return Command.Windows.Import.ImportPlugin.TrySendCommandLineDataArgumentsToRunningProcess(args, new TestInvoker()) ? 0 : 1;
        }

        public static int Run(params string[] args)
        {
            // CodeBase is a file URI; LocalPath turns it into the path passed to mono.
            string exe = new Uri(typeof(Sender).Assembly.CodeBase).LocalPath;
            // Each argument is wrapped in double quotes so it reaches Main as one argument; the
            // call then blocks until the child exits.
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }

    internal class TestInvoker : global::TestInvoker
    {
        /// <summary>
        /// Any message the plugin would show becomes an exception carrying its text, so a notice or
        /// error fails the test instead of waiting for a user.
        /// </summary>
        public override void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => throw new Exception(message);
    }
}
