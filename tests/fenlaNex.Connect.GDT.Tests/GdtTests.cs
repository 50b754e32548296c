/*
 * Tests the GDT plugins and reader against real files. Import starts the exported import plugin on
 * a watched folder, drops a file in and waits for the event or a reported message. Other tests
 * call GdtReader directly, or run the export plugin and check the lines it writes. xUnit makes a
 * new instance per test, so each test gets its own temp folder, deleted in Dispose. The local
 * TestInvoker records messages instead of showing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Components;
using Xunit;

namespace fenlaNex.Connect.GDT.Tests
{
    public class GdtTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gdt-" + Guid.NewGuid())).FullName;

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Each argument is a four-character field number followed by its value. GdtLine.ToString
        /// adds the three-digit length and the line end: "3101Muster" gives "0153101Muster", 3 + 4
        /// + 6 characters plus CR LF = 15.
        /// </summary>
        private static string Gdt(params string[] fieldValues) =>
            string.Concat(fieldValues.Select(x => new GdtLine(x.Substring(0, 4), x.Substring(4)).ToString()));

        /// <summary>
        /// Starts the exported import plugin on a watched folder, then drops the file in (written
        /// beside it and moved, as a practice system would) and waits for the event.
        /// </summary>
        private ImportDataReadyEventArgs Import(TestInvoker invoker, byte[] file, Dictionary<string, string> settings)
        {
            var plugin = new Windows.Import.ImportPlugin();
            settings["ImportType"] = "Path";
            settings["ImportPath"] = Path.Combine(folder, "in");
            settings["ImportFileExtensions"] = "*.gdt";
            Directory.CreateDirectory(settings["ImportPath"]);
            plugin.SetConfiguration(settings);
            ImportDataReadyEventArgs received = null;
            plugin.ImportDataReady += (_, e) => received = e;
            plugin.Start(invoker);
            // Writing beside the folder and moving it in makes the file appear there complete.
            File.WriteAllBytes(Path.Combine(folder, "order.tmp"), file);
            File.Move(Path.Combine(folder, "order.tmp"), Path.Combine(folder, "in", "order.gdt"));
            // Waits at most 300 × 100 ms = 30 s, and stops early on the event or on a message,
            // such as the error report.
            for (int i = 0; i < 300 && received == null && invoker.Messages.Count == 0; i++) Thread.Sleep(100);
            plugin.Shutdown();
            return received;
        }

        [Fact]
        public void DroppedGdtOrderIsImportedWithPatientInsuranceAndDiagnoses()
        {
            // Encoded in code page 437, the one the 9206 value "2" stands for in the GDT mapping
            // checked in CoreTests.
            var file = Encoding.GetEncoding(437).GetBytes(Gdt("80006301", "92062", "3000P17", "3101Müller", "3102Anna", "310315031980", "31102",
                "31081", "8609K", "2002AOK Bayern", "41321", "6001E11.9", "6000Diabetes mellitus", "8410GLU"));
            var settings = new Dictionary<string, string> { { "ImportDmpIdentifier", "Fk4132Ldt" }, { "CustomizeDiagnoses", "True" }, { "DiagnosesAction", "ApplyAll" } };

            var order = Import(new TestInvoker(), file, settings).Data.Single();

            Assert.Equal("Müller", order.Patient.Lastname);
            Assert.Equal(Gender.Female, order.Patient.Gender);
            Assert.Equal(new DateTime(1980, 3, 15), (DateTime?)order.Patient.DateOfBirth);
            Assert.Equal(OrderPrepareInsuranceType.Member, order.Order.Insurance.InsuranceType);
            Assert.Equal(OrderPrepareAccountType.PanelPatient, order.Order.Insurance.AccountType);
            Assert.Equal("AOK Bayern", order.Order.Insurance.HealthInsuranceName);
            Assert.Equal(DmpIdentifier.DiabetesType2, order.Order.DmpIdentifier);
            Assert.Contains(order.Order.Diagnosis, x => x.Contains("E11.9") && x.Contains("Diabetes mellitus"));
            Assert.Equal(new[] { "GLU" }, order.Order.Orders);
            // The import removes the file from the input folder once it has been read.
            Assert.False(File.Exists(Path.Combine(folder, "in", "order.gdt")));
        }

        [Fact]
        public void SixDigitBirthDateOfThisCenturyIsReadAs20xx()
        {
            var path = Path.Combine(folder, "order.gdt");
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes(Gdt("80006301", "3101Muster", "3103150322")));

            // "150322" has six digits; the test expects the year 22 to be read as 2022.
            Assert.Equal(new DateTime(2022, 3, 15), (DateTime?)new GdtReader().ParseGdtFile(path).Patient.DateOfBirth);
        }

        [Fact]
        public void LineParseTakesAnEmptyInsuranceTypeAsUnknown()
        {
            // The length 009 is 3 + 4 digits plus the line end, so field 4112 has an empty value.
            var order = new GdtReader().ParseGdtLinesIgnoreEncoding(new[] { "01380006301", "0094112", "0153101Muster" });

            Assert.Equal(OrderPrepareInsuranceType.Unknown, order.Order.Insurance.InsuranceType);
            Assert.Equal("Muster", order.Patient.Lastname);
        }

        [Fact]
        public void UnreadableFileIsMovedToTheErrorFolderAndReported()
        {
            var invoker = new TestInvoker();
            Directory.CreateDirectory(Path.Combine(folder, "error"));
            var settings = new Dictionary<string, string> { { "ErrorHandling", "Move" }, { "ErrorPath", Path.Combine(folder, "error") } };

            // Month 13 in the birth date makes the reader fail.
            Assert.Null(Import(invoker, Encoding.ASCII.GetBytes(Gdt("80006301", "3101Muster", "310315131980")), settings));

            Assert.Equal(PluginMessageType.Error, invoker.Messages.Single().Value);
            // The failed file is moved to the error folder under a name ending in "_order.gdt".
            Assert.EndsWith("_order.gdt", Directory.GetFiles(Path.Combine(folder, "error")).Single());
        }

        [Fact]
        public void ReaderTakesTheEncodingFromField9206UnlessOneIsForced()
        {
            var path = Path.Combine(folder, "x.gdt");
            // "01" is no valid line and is skipped.
            File.WriteAllBytes(path, Encoding.GetEncoding(1252).GetBytes(Gdt("80006301", "92063", "3101Müller") + "01\r\n"));

            Assert.Equal("Müller", new GdtReader().ParseGdtFile(path).Patient.Lastname);
            // "ü" is the single byte 0xFC in code page 1252; forcing 437 reads that byte as the
            // character 437 gives it.
            Assert.Equal("M" + Encoding.GetEncoding(437).GetString(new byte[] { 0xFC }) + "ller",
                new GdtReader().ParseGdtFile(path, Encoding.GetEncoding(437), true).Patient.Lastname);
        }

        [Fact]
        public void ResultIsWrittenAsGdt6310FileAndListedAsNotImported()
        {
            var plugin = new Windows.Export.ExportPlugin();
            plugin.SetConfiguration(new Dictionary<string, string>
            {
                { "ExportFilePath", folder }, { "ExportFileName", "{nachname}_{id}.gdt" }, { "OutputEncoding", "437" }, { "SenderId", "LAB" },
                { "RequestField", "6228" }, { "RequestExportType", "IdentAndName" }, { "SettlementTypeInformation", "HealthInsuranceEbm=K" },
                { "StaticLines", "8402=EKG01" },
            });
            plugin.Start(new TestInvoker());

            plugin.HandleTransformData(new TransformData
            {
                Patient = { ExternalId = "P17", Lastname = "Müller", Firstname = "Anna", DateOfBirth = new DateZero(1980, 3, 15), Gender = Gender.Female },
                Order = { OrderNo = "4711", SettlementType = SettlementType.HealthInsuranceEbm },
                Requests = { new TransformDataRequest { Ident = "GLU", Name = "Glucose" } },
            });

            // The name comes from the {nachname}_{id} template, filled with Lastname and
            // ExternalId.
            var bytes = File.ReadAllBytes(Path.Combine(folder, "Müller_P17.gdt"));
            var lines = Encoding.GetEncoding(437).GetString(bytes).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("01380006310", lines[0]);
            // Field 8100 holds the whole file's byte count in five digits; with 3 + 4 + 5
            // characters plus CR LF, its line length is 014.
            Assert.Contains($"0148100{bytes.Length:00000}", lines);
            Assert.Contains("0153101Müller", lines);
            // Gender.Female is written as "2" in field 3110.
            Assert.Contains("0103110" + "2", lines);
            Assert.Contains("0128316LAB", lines);
            Assert.Contains("0148402EKG01", lines);
            // The K from HealthInsuranceEbm=K goes before the order number: "Auftragsnummer:
            // K4711" has 21 characters, and 3 + 4 + 21 + 2 = 30.
            Assert.Contains("0306228Auftragsnummer: K4711", lines);
            // IdentAndName writes the ident and the name separated by a comma.
            Assert.Contains("0216228GLU, Glucose", lines);
            Assert.True(plugin.GetMenuItems().Single().IsEnabled());
        }
    }

    /// <summary>
    /// Holds the gdt_import and gdt_export keys and collects messages in its own list, which Import
    /// polls, instead of showing them.
    /// </summary>
    internal class TestInvoker : global::TestInvoker
    {
        public TestInvoker() : base("gdt_import", "gdt_export") { }
        public new List<KeyValuePair<string, PluginMessageType>> Messages { get; } = new List<KeyValuePair<string, PluginMessageType>>();
        public override string ClientName => "fenlaNex Connect";
        public override void ShowMessage(string message, PluginMessageType messageType = PluginMessageType.Notice, string title = "fenlaNex") => Messages.Add(new KeyValuePair<string, PluginMessageType>(message, messageType));
    }
}
